using UnityEngine;

/// <summary>
/// A weed choking a motor. The first katana slash kills it: Dead becomes true, OnDie is raised and
/// the weed leaves the world. Later slashes do nothing.
/// </summary>
public class MotorWeed : MonoBehaviour, ICanDie
{
	public event HandlerCanDie OnDie;

	private bool _dead = false;

	public bool Dead
	{
		get
		{
			return this._dead;
		}
	}

	public void Slashed()
	{
		if (!this._dead)
		{
			this._dead = true;
			if (this.OnDie != null)
			{
				this.OnDie(this);
			}
			this.gameObject.SetActive(false);
		}
	}
}
