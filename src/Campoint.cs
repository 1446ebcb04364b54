using UnityEngine;

/// <summary>
/// A spot worth photographing. ID is its starting state in LikesPlacement (1 means taken) and
/// CamNumber its slot there. Taking it raises OnPhoto once and it says Goodbye.
/// </summary>
public class Campoint : MonoBehaviour, IPhotosensible
{
	public delegate void HandlerCampoint(Campoint sender);
	public event HandlerCampoint OnPhoto;

	public int ID;
	public int CamNumber;

	private bool _taken = false;

	public bool Taken
	{
		get
		{
			return this._taken;
		}
	}

	/// <summary>
	/// Taken for good: it leaves the world and no longer counts.
	/// </summary>
	public void Goodbye()
	{
		this._taken = true;
		this.gameObject.SetActive(false);
	}

	/// <summary>
	/// A photo of a campoint already taken does nothing.
	/// </summary>
	public void OnCaptured()
	{
		if (!this._taken)
		{
			if (this.OnPhoto != null)
			{
				this.OnPhoto(this);
			}
			this.Goodbye();
		}
	}
}
