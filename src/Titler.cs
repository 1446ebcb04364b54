using UnityEngine;

/// <summary>
/// Holds the text and timing that the screen controller passes to jallaviaUI.ShowTitle.
/// </summary>
public class Titler : MonoBehaviour
{
	public string Title;
	public float Duration;
	public float FadeSpeed;
	public bool OnlyOnce;
}
