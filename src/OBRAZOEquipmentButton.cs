/*
 * Stores the button's starting scale on Awake and animates around it: Dance enlarges the button,
 * and DeDance shrinks it back unless Lock is set. Presses reach listeners through DispatchPressed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;


public class OBRAZOEquipmentButton : MonoBehaviour {

	public delegate void HandlerOBRAZOEquipmentButton(OBRAZOEquipmentButton sender);

	public event HandlerOBRAZOEquipmentButton OnOBRAZOEquipmentButtonPressed;

	private Vector3 _original_scale;

	public bool LockScale;

	private bool _active;

	private bool _lock = false;

	public bool Active
	{
		get { return _active; }
		set { _active = value; }
	}
	
	public bool Lock
	{
		get { return _lock; }
		set { _lock = value; }
	}

	void Awake()
	{
		_original_scale = transform.localScale;
	}

	public void DispatchPressed()
	{
		if(OnOBRAZOEquipmentButtonPressed != null)
		{
			OnOBRAZOEquipmentButtonPressed(this);
		}
	}

	/// <summary>
	/// Ignores Lock; a scale of (1,1,1) grows to (1.5,1.5,1.5) over 0.3 seconds.
	/// </summary>
	public void Dance()
	{
		iTween.Stop(gameObject);
		Hashtable hashtable = new Hashtable();
		hashtable.Add("scale", _original_scale * 1.5f);
		hashtable.Add("time", 0.3f);
		
		iTween.ScaleTo(gameObject, hashtable);
	}

	/// <summary>
	/// Only unlocked buttons return to the scale saved in Awake.
	/// </summary>
	public void DeDance()
	{
		if(!Lock)
		{
			iTween.Stop(gameObject);
			Hashtable hashtable = new Hashtable();
			hashtable.Add("scale", _original_scale);
			hashtable.Add("time", 0.3f);
			
			iTween.ScaleTo(gameObject, hashtable);
		}
	}
}
