using UnityEngine;

/// <summary>
/// Marks a group of campoints that count against the player. ScreenDomoParadisso only keeps a
/// list of them; nothing is read from them.
/// </summary>
public class NegativeCampointController : MonoBehaviour
{
}
