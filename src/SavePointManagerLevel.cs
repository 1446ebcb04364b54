using UnityEngine;

/// <summary>
/// Has no behaviour. It only marks a level save point.
/// </summary>
public class SavePointManagerLevel : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{

	}
}
