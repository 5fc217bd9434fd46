/*
 * Spawns a Drop clone at startup, then reverses the Cube's last movement through its move
 * component whenever UNDO is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class undoMovement : MonoBehaviour
{
  public GameObject Drop;
  private move _move;
  public Text undoCount;

  private void Awake()
  {
    Instantiate(Drop, new Vector3(0.0f, 7.060886f, 0.0f), Quaternion.identity).name = "Drop";
    // Needs an active object named Cube carrying a move component when Awake runs.
    _move = GameObject.Find("Cube").GetComponent<move>();
    gameObject.GetComponent<CanvasGroup>().alpha = 0.5f;
  }

  public void UNDO()
  {
    _move.UndoMovement();
    // The flag is set only after UndoMovement returns.
    _move.isUndo = true;
  }
}
