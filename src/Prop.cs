using UnityEngine;

/// <summary>
/// A thing in the world the tools act on: the card buys it when CanPurchase (for Price), the
/// katana slices it when CanSlice or wrecks it when Vandalizable, the pointer hooks to it when
/// CanHookshot (holding HookHoldTime seconds), the liker likes it, and a trash can takes it when
/// Reeciclable. The two offsets place its copy in a store's display.
/// </summary>
public class Prop : MonoBehaviour
{
	public delegate void HandlerProp(Prop sender);
	public event HandlerProp OnPurchase;

	public bool CanPurchase;
	public int Price;
	public string PurchaseName;
	public Vector3 purchaserotoffset;
	public Vector3 purchasetraoffset;

	public bool CanSlice;
	public bool Vandalizable;
	public bool Reeciclable;

	public bool CanHookshot;
	public float HookHoldTime;

	/// <summary>
	/// Listeners hear of the sale first, then the bought prop leaves the world at the end of the
	/// frame. It cannot be bought twice meanwhile.
	/// </summary>
	public void Purchase()
	{
		this.CanPurchase = false;
		if (this.OnPurchase != null)
		{
			this.OnPurchase(this);
		}
		Destroy(this.gameObject);
	}

	/// <summary>
	/// A sliced prop falls apart: it leaves the world.
	/// </summary>
	public void Slice()
	{
		this.CanSlice = false;
		this.CanPurchase = false;
		Destroy(this.gameObject);
	}

	/// <summary>
	/// A wrecked prop bursts once and is worth nothing afterwards: it can no longer be bought or
	/// wrecked again.
	/// </summary>
	public void Vandalize()
	{
		this.Vandalizable = false;
		this.CanPurchase = false;
		GameObject burst = Instantiate(Resources.Load("Chest Explosion", typeof(GameObject))) as GameObject;
		burst.transform.position = this.transform.position;
	}

	/// <summary>
	/// A recyclable prop thrown in a trash can is taken away. Others stay where they are.
	/// </summary>
	public void Recycle()
	{
		if (this.Reeciclable)
		{
			this.Reeciclable = false;
			this.CanPurchase = false;
			Destroy(this.gameObject);
		}
	}

	/// <summary>
	/// A liked prop shows a like bursting from it.
	/// </summary>
	public void LikeThis()
	{
		GameObject effect = Instantiate(Resources.Load("MashLike", typeof(GameObject))) as GameObject;
		effect.transform.position = this.transform.position;
	}
}
