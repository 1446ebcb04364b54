/*
 * Weapon component that shows one held object from a list at a time. SpawnObj activates one entry
 * and records its index, and DropAll hides them all.
 */
using System.Collections.Generic;
using UnityEngine;

public class Liker : MonoBehaviour, IWeapon
{
    public bool _Acquired;

    public float MaxRange;
    public float MinRange;

    public List<GameObject> Hold;

    /// <summary>
    /// Index of the last object shown by SpawnObj, used again by DropAll.
    /// </summary>
    int _index;

    /// <summary>
    /// -1 means nothing is held; otherwise it matches the index passed to SpawnObj.
    /// </summary>
    [HideInInspector]
    public int HoldingID = -1;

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

    /// <summary>
    /// Hides every entry, then shows the chosen one; an index outside Hold makes the list indexer
    /// throw.
    /// </summary>
    public void SpawnObj(int index)
    {
        for (int x = 0; x < Hold.Count; x++)
            Hold[x].SetActive(false);

        Hold[index].SetActive(true);
        HoldingID = index;
        _index = index;
    }

    /// <summary>
    /// The loop has already hidden every entry; HoldingID is reset to -1 to mark empty hands.
    /// </summary>
    public void DropAll()
    {
        for (int x = 0; x < Hold.Count; x++)
            Hold[x].SetActive(false);

        Hold[_index].SetActive(false);
        HoldingID = -1;
    }
}
