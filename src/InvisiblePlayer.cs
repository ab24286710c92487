/*
 * Keeps the scene's FPSPlayer marked invisible while a collider whose root object is tagged Player
 * is inside this trigger, and clears the mark when it leaves.
 */
using UnityEngine;

public class InvisiblePlayer : MonoBehaviour {
	private FPSPlayer player;

	void Start()
	{
		player = FindObjectOfType<FPSPlayer>();
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.transform.root.tag == "Player") 
		{
			player.invisible = true;
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (other.transform.root.tag == "Player") 
		{
			player.invisible = false;
		}
	}

	/// <summary>
	/// Sets the flag again on every physics step inside the zone, so an exit from an overlapping
	/// zone that cleared it is undone on the next step.
	/// </summary>
	void OnTriggerStay(Collider other)
	{
		if (other.transform.root.tag == "Player") 
		{
			player.invisible = true;
		}
	}
}
