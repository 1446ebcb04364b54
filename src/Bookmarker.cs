/*
 * Weapon component that holds range limits, a bookmarked state flag, and the IWeapon acquired
 * flag.
 */
using UnityEngine;

public class Bookmarker : MonoBehaviour, IWeapon
{
    public bool _Acquired;

    public float MaxRange;
    public float MinRange;

    [HideInInspector]
    public bool isBookmarked = false;

    /// <summary>
    /// Reads and writes _Acquired directly, so the inspector field and the property always agree.
    /// </summary>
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
