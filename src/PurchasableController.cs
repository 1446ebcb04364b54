using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Watches a level's purchasable props. Once every one of them has been bought the stock is old
/// and OnOld is raised, once.
/// </summary>
public class PurchasableController : MonoBehaviour
{
	public delegate void HandlerPurchasables(PurchasableController sender);
	public event HandlerPurchasables OnOld;

	public List<Prop> Purchasables = new List<Prop>();

	private int _bought;

	void Awake()
	{
		for (int i = 0; i < this.Purchasables.Count; i++)
		{
			if (this.Purchasables[i] != null)
			{
				this.Purchasables[i].OnPurchase += this.HandlePurchase;
			}
		}
	}

	void HandlePurchase(Prop sender)
	{
		sender.OnPurchase -= this.HandlePurchase;
		this._bought++;
		if (this._bought == this.Purchasables.Count)
		{
			if (this.OnOld != null)
			{
				this.OnOld(this);
			}
		}
	}
}
