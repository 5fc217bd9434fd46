/*
 * Escape shows or hides this canvas as an exit dialog. While it shows, Time.timeScale is 0 and the
 * move component on Cube has timerStart and kitli set to 0. Hiding it, with Escape or Cancel, sets
 * time scale back to 1, sets both fields to 1 and clears touchYon. Kapat quits the application.
 */
using UnityEngine;
using UnityEngine.UI;

public class exit : MonoBehaviour {

    private move _move;

    public Text _exitRes;
    public Text _yesRes;
    public Text _noRes;

    void Awake()
    {
        // If the scene has no Cube, _move stays null and only the canvas is switched;
        // Time.timeScale is not touched.
        if (GameObject.Find("Cube"))
        {
            _move = GameObject.Find("Cube").GetComponent<move>();
        }
    }
    void Res()
    {
        // An unknown system language falls back to index 1.
        int index = Languages.languages.FindIndex(x => x == Application.systemLanguage.ToString());
        if (index == -1) index = 1;

        _exitRes.text = Languages.exitRes[index];
        _yesRes.text = Languages.yesRes[index];
        _noRes.text = Languages.noRes[index];

    }

    void Start()
    {
        Res();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // The Canvas enabled flag serves as the open state; GraphicRaycaster is switched along
            // with it so that hidden buttons get no clicks.
            if (gameObject.GetComponent<Canvas>().enabled)
            {
                gameObject.GetComponent<Canvas>().enabled = false;
                gameObject.GetComponent<GraphicRaycaster>().enabled = false;
                if (_move)
                {
                    _move.timerStart = 1;
                    _move.kitli = 1;
                    _move.touchYon = 0;
                    Time.timeScale = 1f;

                }

            }
            else
            {
                gameObject.GetComponent<Canvas>().enabled = true;
                gameObject.GetComponent<GraphicRaycaster>().enabled = true;
                if (_move)
                {
                    _move.timerStart = 0;
                    _move.kitli = 0;
                    Time.timeScale = 0f;
                }

            }
        }

    }
    public void Kapat()
    {
        Application.Quit();
    }
    public void Cancel()
    {
        gameObject.GetComponent<Canvas>().enabled = false;
        gameObject.GetComponent<GraphicRaycaster>().enabled = false;
        if (_move)
        {
            _move.timerStart = 1;
            _move.kitli = 1;
            _move.touchYon = 0;
            Time.timeScale = 1f;

        }
    }



}
