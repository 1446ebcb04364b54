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

	/// <summary>
	/// An empty machine gives nothing and raises nothing.
	/// </summary>
	public void PunchIt()
	{
		if (this.Likes > 0)
		{
			this.Likes--;
			this.UpdateCount();
			if (this.OnSwipedWithAFuckingCreditCard != null)
			{
				this.OnSwipedWithAFuckingCreditCard(this);
			}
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
