using UnityEngine;

/// <summary>
/// Plays its Wwise event from this object each time the liker clicks it.
/// </summary>
public class PlayOnInteract : MonoBehaviour
{
	public string wwiseevent;

	public void Liked()
	{
		AkSoundEngine.PostEvent(this.wwiseevent, this.gameObject);
	}
}
