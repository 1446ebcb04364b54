/*
 * Shows one dish from a list by index and hides it again when grabbed.
 */
using UnityEngine;
using System.Collections.Generic;

public class Dish : MonoBehaviour
{
    [HideInInspector]
    public bool Ready;

    [HideInInspector]
    public int ID;

    public List<GameObject> Dishes;
    
    public void SpawnDish(int index)
    {
        ID = index;
        for (int i = 0; i < Dishes.Count; i++)
        {
            Dishes[i].SetActive(false);
        }

        Dishes[index].SetActive(true);
        Ready = true;
    }

    public void Grabbed()
    {
        // Ready stays true after a grab; only SpawnDish sets it.
        Dishes[ID].SetActive(false);
    }
}
