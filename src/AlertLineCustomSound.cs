/*
 * Provides a PlaySound method that, as written, performs no action.
 */
using UnityEngine;

public class AlertLineCustomSound : MonoBehaviour
{
    public void PlaySound()
    {
    }
}
