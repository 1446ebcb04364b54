/*
 * Weapon component holding camera lens flags, the selected filter ID, holding and eyeing states,
 * and the IWeapon acquired flag.
 */
using UnityEngine;

public class RainbowCamera : MonoBehaviour, IWeapon
{
    public bool isilluminatilens;

    public bool _Acquired;

    public bool isEye;

    /// <summary>
    /// Hidden in the inspector and starting at filter 0; other code sets it at runtime.
    /// </summary>
    [HideInInspector]
    public int FilterID = 0;

    [HideInInspector]
    public bool isHolding = false;

    [HideInInspector]
    public bool isEyeing = false;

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
