using UnityEngine;

public class ActiveMouseOnPlay : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Frees the cursor when this object starts, so menus can be clicked.
		Cursor.lockState = CursorLockMode.None;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
