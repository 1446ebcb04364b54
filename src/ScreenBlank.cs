/*
 * Scene controller with no behaviour: Prepare and Pause do nothing, and NextSceneID only stores
 * its value.
 */
using UnityEngine;

public class ScreenBlank : MonoBehaviour, IScrController
{
    int _next_scene_id;
    
    public event HandlerScr OnChangeScene;

    public void Prepare()
    {

    }

    public void Pause()
    {

    }

    public int NextSceneID
    {
        get { return _next_scene_id; }
        set { _next_scene_id = value; }
    }
}
