using UnityEngine;

/// <summary>
/// GameStart sets inPlayerInRange false while the level intro plays and true once the player has
/// control.
/// </summary>
public class Waypoints : MonoBehaviour {

	public static bool inPlayerInRange;
}
