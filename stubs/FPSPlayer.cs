// Stand-ins for the first-person player package's MonoBehaviours, which can't be had here: only
// the fields that the game's scripts use.
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
	public bool invisible;
}

public class PlayerWeapons : MonoBehaviour
{
	public int firstWeapon;
}
