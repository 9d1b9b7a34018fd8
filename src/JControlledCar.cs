using UnityEngine;

/// <summary>
/// The game's car controller; only the level being played is needed here.
/// </summary>
public class JControlledCar : MonoBehaviour {
	public static int currentlevel;
}
