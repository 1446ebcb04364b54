using UnityEngine;

/// <summary>
/// A way out of the level, walked into or liked. Scene names the scene it leads to ("Main" resumes
/// the saved level, "Quit" leaves the game).
/// </summary>
public class SceneTransition : MonoBehaviour
{
	public string Scene;
}
