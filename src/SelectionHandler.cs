using UnityEngine;

/// <summary>
/// The level-selection screen's script. Each stage sets TotalUnlockLevel before it loads this
/// screen.
/// </summary>
public class SelectionHandler : MonoBehaviour {

	public static int TotalUnlockLevel;
}
