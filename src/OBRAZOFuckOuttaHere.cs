/*
 * Sends the game back to the 01Menu level through the assigned level manager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using PixelCrushers.DialogueSystem;

public class OBRAZOFuckOuttaHere : MonoBehaviour
{
	public PixelCrushers.DialogueSystem.LevelManager LvMgr;
	
	public void Ending()
	{
		LvMgr.LoadLevel("01Menu");
	}
}
