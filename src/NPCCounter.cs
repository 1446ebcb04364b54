#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine;
using PixelCrushers.DialogueSystem;

public class NPCCounter : MonoBehaviour
{
	public string Variable;
	public float Count;

	/// <summary>
	/// Raised each time the counter is at or past Count, so it can fire again on later increments.
	/// </summary>
	public event NPCCounter.HandlerNPCCounter OnDone;

	/// <summary>
	/// The dialogue variable is read as a float, starts from whatever is stored and goes up by 1
	/// per call.
	/// </summary>
	public void AddToVar(string vari)
	{
		float total = DialogueLua.GetVariable(vari).AsFloat;
		total += 1f;
		DialogueLua.SetVariable(vari, total);
		if (total >= this.Count && this.OnDone != null)
		{
			this.OnDone(this);
		}
	}
	public delegate void HandlerNPCCounter(NPCCounter sender);
}
