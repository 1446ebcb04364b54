/*
 * Drives a UI map. Child MapArea components report when the player enters them, and the handler
 * moves the pointer to that area's map coordinate and shows its Url text.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MapController : MonoBehaviour
{
   public GameObject Pointer;
   public Text Url;

   List<MapArea> Areas;

   public Vector3 StartPointerPos;

    /// <summary>
    /// Only direct children are searched, so deeper MapAreas are not tracked.
    /// </summary>
    void Awake()
    {
        Areas = new List<MapArea>();

        foreach (Transform node in this.transform)
        {
            MapArea child = node.GetComponent<MapArea>();
            if (child != null)
                Areas.Add(child);
        }

        for (int x = 0;x < Areas.Count;x++)
        {
            Areas[x].OnPlayerEnter += HandlePlayerEnter;
        } 
    }

    /// <summary>
    /// Removes the same handlers added in Awake, so areas that outlive this object don't call into
    /// it.
    /// </summary>
    void OnDestroy()
    {
        for (int x = 0;x < Areas.Count;x++)
        {
            Areas[x].OnPlayerEnter -= HandlePlayerEnter;
        } 
    }

    /// <summary>
    /// Pointer must have a RectTransform; the area's MapCoordinate becomes its anchored position.
    /// </summary>
    void HandlePlayerEnter(MapArea sender)
    {
        Pointer.GetComponent<RectTransform>().anchoredPosition = sender.MapCoordinate;
        Url.text = sender.Url;
    }
}
