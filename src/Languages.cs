/*
 * Holds UI strings as parallel lists: the entry at position i in each list is the text for the
 * language named at languages[i]. Callers find i by matching Application.systemLanguage.ToString()
 * in languages and fall back to 1 when there is no match.
 */
using System.Collections.Generic;
using UnityEngine;

public static class Languages  {
    /// <summary>
    /// The order here fixes the index for every list below. Adding a language means appending one
    /// entry to every list; a list that is too short throws when that index is read.
    /// </summary>
    public static List<string> languages = new List<string>() { "Turkish","English"};
    public static List<string> playRes = new List<string>() { "Oyna", "Play" };
		public static List<string> levelsRes = new List<string>() { "Bolumler", "Levels" };
		public static List<string> introRes = new List<string>() { "Intro", "Intro" };
    public static List<string> currentLevelRes = new List<string>() { "Mevcut Bolum", "Current Level" };
    public static List<string> totalPointRes = new List<string>() { "Toplam Puan", "Total Point" };
    public static List<string> mainMenuRes = new List<string>() { "Ana Menu", "Main Menu" };
    public static List<string> resumeRes = new List<string>() { "Devam", "Resume" };
    public static List<string> restartRes = new List<string>() { "Tekrar", "Restart" };
    public static List<string> playAgainRes = new List<string>() { "Tekrar Oyna", "Play Again" };
    public static List<string> nextRes = new List<string>() { "Sonraki", "Next" };
    public static List<string> goodRes = new List<string>() { "iyi", "Good" };
    public static List<string> elegantRes = new List<string>() { "Zekice", "Elegant" };
    public static List<string> excellentRes = new List<string>() { "Kusursuz", "Excellent" };
    public static List<string> menuRes = new List<string>() { "Menu", "Menu" };
    public static List<string> exitRes = new List<string>() { "Oyunu Kapat", "Exit the Game?" };
    public static List<string> yesRes = new List<string>() { "Evet", "Yes" };
    public static List<string> noRes = new List<string>() { "Hayir", "No" };

    public static List<string> achivementUndoTitleRes = new List<string>() { "Kazandin", "You Won" };
    public static List<string> achivementUndoNameRes = new List<string>() { "Hamle Geri Alma", "Undo Movements" };

}
