/*
 * Runs a dock of equipment buttons. Prepare marks it active and subscribes to the press event of
 * every direct child that has an OBRAZOEquipmentButton, and OnDestroy removes those same
 * subscriptions. A press, or a call to ActivateEquipmentIcon, enlarges and locks the matching
 * entry of _EquipmentButtons, shrinks and unlocks the others, and stores its index in Chosen.
 * Show, Hide and Hid only set the Animator's Index parameter. Of the three, only Hide raises
 * OnHidden; OnShow fires only through DispatchShowed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;


public class Dock : MonoBehaviour {

	public delegate void HandlerDock(Dock sender);
	
	public event HandlerDock OnShow;
	
	public event HandlerDock OnHidden;
	
	public List<OBRAZOEquipmentButton> _EquipmentButtons;
	
	public float _TimeToHide = 10f;
	
	
	private bool _active;
	
	private int _chosen;
	
	private Coroutine _corhidedock;
	
	public bool Active
	{
		get {return _active;}
		set {_active = value;}
	}

	public int Chosen
	{
		get { return _chosen; }
		set { _chosen = value; }
	}

	void OnDestroy()
	{
		foreach (Transform item in this.transform)
		{
			OBRAZOEquipmentButton button = item.GetComponent<OBRAZOEquipmentButton>();
			if(button != null)
			{
				button.OnOBRAZOEquipmentButtonPressed -= new OBRAZOEquipmentButton.HandlerOBRAZOEquipmentButton(this.HandleOnOBRAZOEquipmentButtonPressed);
			}
		}
	}


	public void Prepare()
	{
		_active = true;
		
		foreach (Transform item in this.transform)
		{
			OBRAZOEquipmentButton button = item.GetComponent<OBRAZOEquipmentButton>();
			if(button != null)
			{
				button.OnOBRAZOEquipmentButtonPressed += new OBRAZOEquipmentButton.HandlerOBRAZOEquipmentButton(this.HandleOnOBRAZOEquipmentButtonPressed);
			}
		}
	}

	public void DispatchShowed()
	{
		if (OnShow != null) 
		{
			OnShow(this);
		}
	}
	
	public void DispatchHidden()
	{
		if (OnHidden != null) 
		{
			OnHidden(this);
		}
	}
	
	/// <summary>
	/// Lock is set before Dance or DeDance because DeDance skips buttons that are still locked.
	/// With three listed buttons and the second pressed, index 1 grows and stays locked, indexes 0
	/// and 2 shrink, and Chosen becomes 1. A pressing child missing from the list leaves all of
	/// them unlocked and Chosen unchanged.
	/// </summary>
	private void HandleOnOBRAZOEquipmentButtonPressed(OBRAZOEquipmentButton sender)
	{
		for(int i = 0; i < _EquipmentButtons.Count; i++)
		{
			OBRAZOEquipmentButton button = _EquipmentButtons[i];
			
			if (button == sender) 
			{
				button.Lock = true;
				button.Dance();
				_chosen = i;
			}
			else
			{
				button.Lock = false;
				button.DeDance();
			}
		}
	}

	public void ActivateEquipmentIcon(int index)
	{
		for(int i = 0; i < _EquipmentButtons.Count; i++)
		{
			OBRAZOEquipmentButton button = _EquipmentButtons[i];
			
			// Compares by reference, so an index outside the list throws before any button
			// changes.
			if (button == _EquipmentButtons[index]) 
			{
				button.Lock = true;
				button.Dance();
				_chosen = i;
			}
			else
			{
				button.Lock = false;
				button.DeDance();
			}
		}
	}

	public void Show()
	{
		GetComponent<Animator>().StopPlayback();
		GetComponent<Animator>().SetInteger("Index",1);
	}
	
	public void Hide()
	{
		GetComponent<Animator>().StopPlayback();
		GetComponent<Animator>().SetInteger("Index",0);
		DispatchHidden();
	}

	public void Hid()
	{
		GetComponent<Animator>().StopPlayback();
		GetComponent<Animator>().SetInteger("Index",-1);
	}
	public void AddIcon(int index)
	{
		_EquipmentButtons[index].gameObject.SetActive(true);
	}

	public void RemoveIcon(int index)
	{
		_EquipmentButtons[index].gameObject.SetActive(false);
	}

}
