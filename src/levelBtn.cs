/*
 * Holds the widgets of one level button, which levels.StoreLevels fills in; a click saves
 * levelNumber as Clevel and selects it in the LevelMenu on Main.
 */
using UnityEngine;
using UnityEngine.UI;

public class levelBtn : MonoBehaviour {

    public Text Name;
    public Text Point;
    public Text Say;
    public Image[] Stars;
    public int levelNumber;
    public CanvasGroup[] lu;
    public Button btn;

    public void onClick()
    {
        PlayerPrefs.SetInt("Clevel", levelNumber);
        GameObject.Find("Main").GetComponent<LevelMenu>().Select(levelNumber);
    }

}
