// Stand-in for the ad service, which isn't rebuilt here: there are no ads, it only says what it
// would show.
using UnityEngine;

public class AddsManager
{
	public static readonly AddsManager Instance = new AddsManager();

	public void Exit()
	{
		Debug.Log("ad: the exit ad would show here");
	}
}
