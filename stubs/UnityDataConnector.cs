// Stand-in for the cloud data sheet connector, which can't be reached here: it keeps each row it
// is sent in rows and prints it.
using System.Collections.Generic;
using UnityEngine;

public class UnityDataConnector : MonoBehaviour
{
	public List<string> rows = new List<string>();

	public void SaveDataOnTheCloud(string name, float speed)
	{
		rows.Add(name + "," + speed);
		Debug.Log("data sheet row: " + rows[rows.Count - 1]);
	}
}
