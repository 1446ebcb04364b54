/*
 * Weapon component holding range limits and the IWeapon acquired flag, which is backed by a public
 * field.
 */
using UnityEngine;

public class Katana : MonoBehaviour, IWeapon
{
    public bool _Acquired;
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
