/*
 * Raises OnClicked with this bin as sender whenever DispatchBin runs and a handler is subscribed.
 */
using UnityEngine;
using DataY2;

public class Recyclebin : MonoBehaviour
{
	public delegate void HandlerBin(Recyclebin sender);
	public event HandlerBin OnClicked;

	public void DispatchBin()
	{
		if (OnClicked != null) {
			OnClicked (this);
		}
	}
}
