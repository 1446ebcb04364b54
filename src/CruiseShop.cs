/*
 * Restocks a store from a fresh copy of the Package0 prefab: GameStart drops the old list and
 * copy, loads a new copy under the store, lists its purchasable children, then starts the store.
 */
using UnityEngine;
using UnityEngine.UI;

public class CruiseShop : MonoBehaviour
{
    public Store _Store;
    public GameObject Prefab;
    public GameObject WinTrigger;

    public void Resetti()
    {
        if (Prefab != null)
        {
            Destroy(Prefab);
        }
    }

    public void GameStart()
    {
        // estrenada is reset only when the list held items.
        if (_Store.Items.Count > 0)
        {
            _Store.Items.Clear();
            _Store.estrenada = false;
        }

        if (Prefab != null)
        {
            Destroy(Prefab);
        }
        Prefab = Instantiate(Resources.Load("Package0", typeof(GameObject))) as GameObject;
        Prefab.transform.parent = _Store.transform;
        Prefab.transform.name = "Package0";
        // Direct children only; purchasable props nested deeper are skipped.
        foreach (Transform child in Prefab.transform)
        {
            if (child.GetComponent<Prop>() != null && child.GetComponent<Prop>().CanPurchase == true)
            {
                _Store.Items.Add(child.gameObject);
            }
        }
         _Store.StartTheShite();
    }

    public void Win()
    {
        WinTrigger.SetActive(true);
    }
}
