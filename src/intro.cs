/*
 * Plays an intro: the camera starts behind an opaque fade, clears it over 3 s from 0.1 s, fades
 * back at 23.5 s and loads Home one second later; releasing Escape loads Home at once.
 */
using UnityEngine;

public class intro : MonoBehaviour {
    public GameObject kam;
    public GameObject music;
    public GameObject button;

    void Start()
    {
        iTween.CameraFadeAdd();
        iTween.CameraFadeFrom(1, 0);
        iTween.CameraFadeTo(1, 0);
        // Invoke finds methods by their name string, so renaming them breaks these calls.
        Invoke("fadeIn", 0.1f);
        Invoke("fadeOut", 23.5f);
        kam.animation.Play();


    }
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
            GO();

    }


    public void fadeIn()
    {
        iTween.CameraFadeTo(0, 3);
    }
    public void fadeOut()
    {
        iTween.CameraFadeTo(1, 1.2f);
        button.audio.Play();
        music.audio.Stop();
        Invoke("GO", 1);
    }
    public void GO()
    {
        Application.LoadLevel("Home");

    }
}
