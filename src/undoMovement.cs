public class undoMovement : UnityEngine.MonoBehaviour
{
  public UnityEngine.GameObject Drop;
  private move _move;
  public UnityEngine.UI.Text undoCount;

  private void Awake()
  {
    UnityEngine.GameObject i = (object) UnityEngine.Object.Instantiate((UnityEngine.Object) this.Drop, new UnityEngine.Vector3(0.0f, 7.060886f, 0.0f), UnityEngine.Quaternion.identity) as UnityEngine.GameObject;
    ((UnityEngine.Object) i).name = "Drop";
    // Find returns only an active object named "Cube"; if none exists this throws before the
    // button is dimmed.
    this._move = UnityEngine.GameObject.Find("Cube").GetComponent<move>();
    // Half alpha only dims the button; the CanvasGroup still accepts clicks, so UNDO stays
    // callable.
    this.gameObject.GetComponent<UnityEngine.CanvasGroup>().alpha = 0.5f;
  }

  public void UNDO()
  {
    this._move.UndoMovement();
    this._move.isUndo = true;
  }
}
