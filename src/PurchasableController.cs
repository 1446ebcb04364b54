using UnityEngine;

/// <summary>
/// A level's purchasable stock. The level controllers listen for OnOld; nothing here raises it.
/// </summary>
public class PurchasableController : MonoBehaviour
{
	public delegate void HandlerPurchasables(PurchasableController sender);
	public event HandlerPurchasables OnOld;
}
