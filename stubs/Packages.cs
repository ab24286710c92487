// Stand-ins for outside code that can't be had here: the first-person player package (only the
// fields used), the ad service (it says what it would show) and the cloud data sheet connector.
using System.Collections.Generic;
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
	public bool invisible;
}

public class PlayerWeapons : MonoBehaviour
{
	public int firstWeapon;
}

public class AddsManager
{
	public static readonly AddsManager Instance = new AddsManager();

	public void Exit()
	{
		Debug.Log("ad: the exit ad would show here");
	}
}

public class UnityDataConnector : MonoBehaviour
{
	public List<string> rows = new List<string>();

	public void SaveDataOnTheCloud(string name, float speed)
	{
		rows.Add(name + "," + speed);
		Debug.Log("data sheet row: " + rows[rows.Count - 1]);
	}
}
