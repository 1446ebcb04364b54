/*
 * Shows and hides a button's Image and, only while Active, its content objects: Show turns on each
 * non-null entry of _Content and Hide turns it off. Entries that carry a QuestLogWindow are opened
 * or closed through that window instead of being activated. Prepare just hides.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using PixelCrushers.DialogueSystem;


public class OBRAZOButton : MonoBehaviour {

	private bool _active;
	
	public bool Active
	{
		get {return _active;}
		set {_active = value;}
	}
	
#region OBRAZOButton implementation
	
	public List<GameObject> _Content;
	
	public delegate void HandlerOBRAZOButton(OBRAZOButton sender);
	
	public event HandlerOBRAZOButton OnOBRAZOButtonPressed;
	
	public void Prepare()
	{
		Hide();
	}
	
	public void DispatchPressed()
	{
		// Presses are ignored while the button is inactive.
		if (_active && !object.ReferenceEquals(OnOBRAZOButtonPressed, null)) {
			OnOBRAZOButtonPressed(this);
		}
	}
	
	public void Show()
	{
		GetComponent<Image>().enabled = true;
		// While inactive, only the Image changes and the content keeps its current state.
		if (_active && _Content != null)
		if (_Content.Count > 0) 
		{
			foreach (var item in _Content) 
			{
				if (item != null) 
				{
					if(item.GetComponent<QuestLogWindow>() != null)
					{
						item.GetComponent<QuestLogWindow>().Open();
					}
					else
					item.gameObject.SetActive(true);
				}
			}
		}
	}
	
	public void Hide()
	{
		GetComponent<Image>().enabled = false;
		if (_active && _Content != null)
		if (_Content.Count > 0) 
		{
			foreach (var item in _Content) 
			{
				if (item != null) 
				{
					if(item.GetComponent<QuestLogWindow>() != null)
					{
						item.GetComponent<QuestLogWindow>().Close();
					}
					else
					item.gameObject.SetActive(false);
				}
			}
		}
	}


#endregion
}
