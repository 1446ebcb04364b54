/*
 * Weapon component that holds a hookshot flag, range limits and the IWeapon acquired flag.
 */
using UnityEngine;

public class Pointer : MonoBehaviour,IWeapon
{
    public bool _Acquired;
    public bool isHookshot;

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
