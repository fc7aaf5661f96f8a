using UnityEngine;

/// <summary>
/// Marks the player object (tagged "Player") that TransformOtherCube moves.
/// </summary>
public class Player : MonoBehaviour
{
}
