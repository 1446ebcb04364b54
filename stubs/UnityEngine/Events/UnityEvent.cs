// Stand-in for the Unity engine (UnityEngine.Events.UnityEvent): the game only constructs it.
namespace UnityEngine.Events
{
	public class UnityEvent
	{
	}
}
