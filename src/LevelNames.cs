/*
 * Lists the 54 level names, at indices 0 to 53, which serve both as display names and as the level
 * count.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Index is the level number and must match the scene "level" plus index.
/// </summary>
public static class LevelNames {
    /// <summary>
    /// Other code depends on Count: FinishScreen sums stars and best scores over indices 0 to Count
    /// - 1 and sends Next to Home once level + 1 reaches Count, and Menu clamps CurrentLevel to
    /// Count - 1. Appending keeps earlier indices stable, while inserting or reordering changes
    /// which name each level shows.
    /// </summary>
    public static List<string> levelNames = new List<string>() {
        "Arya",           //0
        "Thales",         //1
        "Descartes",      //2
        "Aristotales",    //3
        "Kant",           //4
        "Sokrates",       //5
        "Nietzsche",      //6
        "Darwin",         //7
        "Marx",           //8
        "Farabi",         //9
        "Eistein",        //10
        "Babel",          //11
        "Bacon",          //12
        "Camus",          //13
        "Condillac",      //14
        "Nebute",          //15
        "Erasmus",        //16
        "Galilei",        //17
        "Gothe",          //18
        "Hegel",          //19
        "Popper",         //20
        "Locke",          //21
        "Marcus",         //22
        "Ser Pek",        //23 
        "Newton",         //24
        "Pisagor",        //25
        "Russel",         //26
        "Benjamin",       //27
        "Weber",          //28
        "Gauss",          //29
        "Arf",            //30
        "Turing",          //31
        "Lagrange",        //32
        "Laplace",        //33
        "Fourier",        //34
        "Euclid",          //35
        "Archimedes",          //36
        "Pascal",          //37
        "Celcius",          //38
        "Edison",          //39
        "Tesla",          //40
        "Hawking",          //41
        "Platon",          //42
        "Thomson",          //43
        "Bohr",          //44
        "Faraday",          //45
        "Songu",          //46
        "Friedman",          //47
        "Tollison",          //48
        "Soneror",          //49
        "Jefferson",          //50
        "Ricardo",          //51
        "Malthus",          //52
        "Kilcix",          //53
    };
}
