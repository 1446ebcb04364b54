using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A cash machine holding likes. Each card swipe takes one like out and raises
/// OnSwipedWithAFuckingCreditCard; Count shows what is left.
/// </summary>
public class ATM : MonoBehaviour
{
	public delegate void HandlerATM(ATM sender);
	public event HandlerATM OnSwipedWithAFuckingCreditCard;

	public int Likes;
	public int ATMnumber;
	public Text Count;

	public void PunchIt()
	{
		this.Likes--;
		this.UpdateCount();
		if (this.OnSwipedWithAFuckingCreditCard != null)
		{
			this.OnSwipedWithAFuckingCreditCard(this);
		}
	}

	public void UpdateCount()
	{
		if (this.Count != null)
		{
			this.Count.text = this.Likes.ToString();
		}
	}
}
