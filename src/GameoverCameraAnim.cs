/*
 * Slides this camera from startPoint to endPoint each time the object is enabled, turning it
 * toward lookAtObject on every step, with a step size set by the distance between the markers and
 * by Speed.
 */
using UnityEngine;
using System.Collections;

public class GameoverCameraAnim : MonoBehaviour {

	[SerializeField]
	private GameObject startPoint;

	[SerializeField]
	private GameObject endPoint;

	[SerializeField]
	private float Speed;

	[SerializeField]
	private Transform lookAtObject;

	void OnEnable(){
		StartCoroutine (MoveCamera());
	}
	IEnumerator MoveCamera(){
		float distance = Vector3.Distance (endPoint.transform.position,startPoint.transform.position);
		Debug.Log ("distance  :  " + distance);
		// Each step adds distance / 40 * Speed to a 0..1 progress value. For example, a distance
		// of 20 with Speed 0.1 gives 0.05, so the camera arrives in 20 steps, and longer paths
		// take larger steps.
		float updatedDistance = distance/40.0f ;
		Debug.Log ("updatedDistance:  " + updatedDistance);
		updatedDistance *= Speed;
		Debug.Log ("Final Speed:  " + updatedDistance);
		float progress=0.0f;
		// The do/while runs the body at least once. Progress may pass 1, but Vector3.Lerp clamps
		// it, so the camera stops exactly on endPoint.
		do {
			progress += updatedDistance;
			transform.position = Vector3.Lerp (startPoint.transform.position, endPoint.transform.position,progress);
			transform.LookAt (lookAtObject);
			yield return new WaitForSeconds (Time.deltaTime);
		} while(progress<1.0f);
	}
}
