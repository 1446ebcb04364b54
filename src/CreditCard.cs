/*
 * Weapon component that describes a credit card: its tier, a slow flag, a credit amount, range
 * limits and the IWeapon acquired flag.
 */
using UnityEngine;

public class CreditCard : MonoBehaviour, IWeapon
{
    public bool isSlow;

    public enum CardType
    {
        Bronze, Silver, Gold, Platinum
    }

    public bool _Acquired;

    public CardType Type;

    /// <summary>
    /// Both credit values start at 3000, so a card begins with full credit unless the inspector
    /// changes them.
    /// </summary>
    public int MaxCredit =3000;
    public int ActualCredit=3000;

    public float MaxRange;
    public float MinRange;
   

    public bool Acquired
    {
        get
        {
            return _Acquired;
        }
        set
        {
            _Acquired = value;
        }
    }
}
