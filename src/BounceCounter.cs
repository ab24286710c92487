/*
 * On each collision, when trackBounces is on, sends this object's name and impact speed to conn.
 */
using UnityEngine;

public class BounceCounter : MonoBehaviour
{
	public UnityDataConnector conn;
	public bool trackBounces=true;

	void OnCollisionEnter(Collision c)
	{
		if(trackBounces)
			conn.SaveDataOnTheCloud(name,c.relativeVelocity.magnitude);
	}
}
