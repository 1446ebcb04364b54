using PixelCrushers.DialogueSystem;
using UnityEngine;

/// <summary>
/// A piece of a memorandum lying in the level. Clicking it picks it up: the Lua flag Variable
/// becomes true, an alert shows Alert, and the piece leaves the world.
/// </summary>
public class MemorandumPiece : MonoBehaviour
{
	public string Variable;
	public string Alert = "MEMORANDUM PIECE";

	public void Clicked()
	{
		DialogueLua.SetVariable(this.Variable, true);
		DialogueManager.ShowAlert(this.Alert);
		this.gameObject.SetActive(false);
	}
}
