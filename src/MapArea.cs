/*
 * When AreaActivate is called, swaps the map image to ToSet if a map is assigned and raises
 * OnPlayerEnter with this area as sender.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapArea : MonoBehaviour {
    public Vector3 MapCoordinate;
    public string Url;

    public delegate void HandlerMapArea(MapArea sender);
    public event HandlerMapArea OnPlayerEnter;


    public Image Map;
    public Sprite ToSet;

    public void AreaActivate() {
        if (Map != null) {
            Map.sprite = ToSet;
        }
        if (OnPlayerEnter != null) {
            OnPlayerEnter(this);
        }
    }
}
