using UnityEngine;

/// <summary>
/// A chest holding Likes. The first like opens it, bursts it and raises OnOpenChest; later likes
/// find it empty.
/// </summary>
public class RarChest : MonoBehaviour
{
	public delegate void HandlerChest(RarChest sender);
	public event HandlerChest OnOpenChest;

	public int Likes;

	private bool _opened = false;

	public void Liked()
	{
		if (!this._opened)
		{
			this._opened = true;
			GameObject burst = Instantiate(Resources.Load("Chest Explosion", typeof(GameObject))) as GameObject;
			burst.transform.position = this.transform.position;
			if (this.OnOpenChest != null)
			{
				this.OnOpenChest(this);
			}
		}
	}
}
