/*
 * Gathers the ICanDie components of the listed objects in Awake, skipping objects without one, and
 * listens to their OnDie. After each death it checks whether every gathered one is Dead and logs
 * when all are.
 */
using System.Collections.Generic;
using UnityEngine;

public class OBRAZOObjCounterAndActive : MonoBehaviour
{
    public List<GameObject> ICanDie;
    
    private List<ICanDie> _i_can_die;
    
    void Awake()
    {
        _i_can_die = new List<ICanDie>();
        
        for(int i = 0; i < ICanDie.Count; i++)
        {
            if(ICanDie[i].GetComponent<ICanDie>() != null)
            {
            _i_can_die.Add(ICanDie[i].GetComponent<ICanDie>());
            ICanDie[i].GetComponent<ICanDie>().OnDie += SomeoneDied;
            }
        }
    }

    void SomeoneDied(ICanDie sender)
    {
        CheckStatus();
    }

    void CheckStatus()
    {
        bool isfinished = true;

        // Runs the full check after each death; once all are dead, every further OnDie logs again.
        for(int i = 0; i < _i_can_die.Count; i++)
        {
            if(_i_can_die[i].Dead == false)
            {
                isfinished = false;
            }
        }

        if(isfinished)
        {
            Finished();
        }
    }

    void Finished()
    {
        Debug.Log("Finished Destroying");
    }
}
