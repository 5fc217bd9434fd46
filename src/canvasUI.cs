/*
 * Drives the in-game menu UI. It animates the menu, the menu button, the controller and the panel
 * through In and Out triggers. While the menu is open it pauses the move component on the object
 * named Cube. Each In/Out pair keeps a flag, so a trigger fires only when the shown state actually
 * changes. Start fills the text labels once from the Languages tables.
 */
using UnityEngine;
using UnityEngine.UI;


public class canvasUI : MonoBehaviour
{

	public Color[] colors;
	public Image frame;
	public Text MoveText;
	public Text CountText;
	public Text LevelNameText;
	public GameObject Controller;
	public GameObject MenuBtn;
	public GameObject Panel;

	private Animator MenuAnm;
	private Animator MenuBtnAnm;
	private Animator ControllerAnm;
    private Animator PanelAnm;

    private bool menuInOut;
	private bool menubtn;
	bool controllerbtn;
    private bool panel;
    private move _move;
	
	void Awake(){
        PanelAnm = Panel.GetComponent<Animator> ();
		MenuBtnAnm = MenuBtn.GetComponent<Animator>();
		MenuAnm = gameObject.GetComponent<Animator> ();
		ControllerAnm = Controller.GetComponent <Animator> ();
        // Awake needs an object named exactly Cube that has a move component; MenuInOut, Select
        // and joystic all use this reference.
        _move = GameObject.Find("Cube").GetComponent<move>();
    }

    public Text _resumeRes;
    public Text _restartRes;
    public Text _levelsRes;
    public Text _mainMenuRes;
    public Text _menuRes;

    void Res()
    {
        int index = Languages.languages.FindIndex(x => x == Application.systemLanguage.ToString());
        // FindIndex returns -1 when the system language name is not in Languages.languages; the
        // code then uses entry 1 of every table.
        if (index == -1) index = 1;

        _resumeRes.text = Languages.resumeRes[index];
        _restartRes.text = Languages.restartRes[index];
        _levelsRes.text = Languages.levelsRes[index];
        _mainMenuRes.text = Languages.mainMenuRes[index];
        _menuRes.text = Languages.menuRes[index];

    }

    void Start()
    {
        Res();
    }

	/// <summary>
	/// Cikis hides every element but leaves menuInOut as it was.
	/// </summary>
	public void Cikis(){
        MenuAnm.SetTrigger ("Out");
        ControllerOut ();
        PanelOut();
        MenuBtnOut ();
	}

    public void MenuInOut()
    {
          
        if (menuInOut == false)
        {
            MenuAnm.SetTrigger("In");
            // Opening the menu sets timerStart and kitli to 0; closing it sets both to 1 and also
            // clears touchYon.
            _move.timerStart = 0;
			_move.kitli = 0;
			ControllerOut ();
			PanelOut ();

	
		}
        else {
            MenuAnm.SetTrigger("Out");
            _move.timerStart = 1;
			_move.kitli = 1;
			ControllerIn ();
			PanelIn ();
			_move.touchYon = 0;

		}
		menuInOut = !menuInOut;
    }

	public void ControllerIn()
    {		if(!controllerbtn)
        {
            // The flag makes repeated calls harmless: calling ControllerIn twice sends In only
            // once.
            ControllerAnm.SetTrigger("In");
            controllerbtn = true;
        }
	}
	public void ControllerOut()
	{
        if (controllerbtn)
        {
            ControllerAnm.SetTrigger("Out");
            controllerbtn = false;
        }
    }
	public void MenuBtnIn()
	{
        if (!menubtn)
        {
            MenuBtnAnm.SetTrigger("In");
            menubtn = true;
        }
    }

	public void MenuBtnOut()
	{
        if (menubtn)
        {
            MenuBtnAnm.SetTrigger("Out");
            menubtn = false;
        }
    }

    public void PanelIn()
    {
        if (!panel)
        {
			PanelAnm.SetTrigger("In");
            panel = true;
        }
    }

    public void PanelOut()
    {
        if (panel)
        {
			PanelAnm.SetTrigger("Out");
            panel = false;
        }
    }

	public void Select(int i)
	{
        _move.Select(i);
	}

    public void joystic(int i)
    {
        _move.touchYon = i;
    }

}
