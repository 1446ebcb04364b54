/*
 * Forwards OnActive to the IOnActivate found on SwitchDerivative in Awake; without one, OnActive
 * throws.
 */
using UnityEngine;

public class OBRAZOSwitch : MonoBehaviour {

	public GameObject SwitchDerivative;

	private IOnActivate _derivative;

	void Awake()
	{
		if(SwitchDerivative != null)
		_derivative = SwitchDerivative.GetComponent<IOnActivate>();
	}
	
	public void OnActive()
	{
		_derivative.OnActive();
	}
}
