// Stand-in for the Dialogue System asset (PixelCrushers.DialogueSystem): LevelManager, Selector and QuestLogWindow components.
using UnityEngine;
using UnityEngine.SceneManagement;

namespace PixelCrushers.DialogueSystem
{
	/// <summary>Loads levels by scene name.</summary>
	public class LevelManager : MonoBehaviour
	{
		public void LoadLevel(string levelName)
		{
			SceneManager.LoadScene(levelName);
		}
	}

	/// <summary>Lets the player pick things to talk to; the game only switches it on and off.</summary>
	public class Selector : MonoBehaviour
	{
	}

	/// <summary>The quest log window; it only tracks whether it is open.</summary>
	public class QuestLogWindow : MonoBehaviour
	{
		public bool IsOpen { get; private set; }

		public void Open()
		{
			IsOpen = true;
		}

		public void Close()
		{
			IsOpen = false;
		}
	}
}
