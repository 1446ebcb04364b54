using UnityEngine;

/// <summary>
/// The player's hand. Its Animator's clip events call the public methods below at the right frame
/// of each swing, and each one raises the matching event for EdgeLord: the card swing reaches
/// PurchaseRay, the katana swing SliceRay, the camera raise and holster finish the camera change,
/// and the bookmarker jump sets the head back in place.
/// </summary>
public class EdgeLordHand : MonoBehaviour
{
	public delegate void HandlerHand(EdgeLordHand sender);
	public event HandlerHand OnCreditCardRay;
	public event HandlerHand OnDispatchKatanaed;
	public event HandlerHand OnCamPrepped;
	public event HandlerHand OnCamHolst;
	public event HandlerHand OnDispatchBook;

	/// <summary>
	/// Event of the "CreditCarded" state, when the card reaches the front.
	/// </summary>
	public void CreditCardRay()
	{
		if (this.OnCreditCardRay != null)
		{
			this.OnCreditCardRay(this);
		}
	}

	/// <summary>
	/// Event of the "Katanaed" state, when the blade crosses the view.
	/// </summary>
	public void DispatchKatanaed()
	{
		if (this.OnDispatchKatanaed != null)
		{
			this.OnDispatchKatanaed(this);
		}
	}

	/// <summary>
	/// Event at the end of the "CamPrep" state, once the camera is up.
	/// </summary>
	public void CamPrepped()
	{
		if (this.OnCamPrepped != null)
		{
			this.OnCamPrepped(this);
		}
	}

	/// <summary>
	/// Event at the end of the "CamHolst" state, once the camera is down. Named apart from
	/// EdgeLord.CamHolst so a message sent to the hand never starts the holster again.
	/// </summary>
	public void CamHolsted()
	{
		if (this.OnCamHolst != null)
		{
			this.OnCamHolst(this);
		}
	}

	/// <summary>
	/// Event of the "Bookmarker" state, after the jump to the bookmark.
	/// </summary>
	public void DispatchBook()
	{
		if (this.OnDispatchBook != null)
		{
			this.OnDispatchBook(this);
		}
	}
}
