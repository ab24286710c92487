/*
 * Abstract description of one level: its waves, head-shot target, cash reward, player spawn point,
 * and mode and timing values that subclasses supply.
 */
using UnityEngine;

public abstract class Level : MonoBehaviour {
	
	public string LevelStartMessage;
	public Wave[] levelsWave;
	public int headShotCount;
	public int cashFor1Star;
	public Transform playerStartPosition;
	public int rewardFor1HeadShot = 100;
	public int rewardFor1SavedFriendly = 50;

	public virtual LevelMode mode { get; set; }
	public virtual int levelTime { get; set; }
	public virtual int time3Star { get; set; }
	public virtual int time2Star { get; set; }

	[System.Serializable]
	public class Wave
	{
		public GameObject waveParent;
		public int levelsEnemy;
		public int levelsFriendly;
	}
}
