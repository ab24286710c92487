/*
 * Countdown level: mode is always TimeTrial, the clock starts from levelsTime, and star thresholds
 * come from the inspector. Getters copy these into the base properties, and setters ignore the
 * value given.
 */
using UnityEngine;

public class LevelTimeTrial : Level {

	public int levelsTime;
	public int timeFor3Star;
	public int timeFor2Star;

	public override LevelMode mode {
		get { return base.mode = LevelMode.TimeTrial; }
		set { base.mode = LevelMode.TimeTrial; }
	}

	public override int levelTime {
		get { return base.levelTime = levelsTime; }
		set { base.levelTime = levelsTime; }
	}

	public override int time3Star {
		get { return base.time3Star = timeFor3Star; }
		set { base.time3Star = timeFor3Star; }
	}

	public override int time2Star {
		get { return base.time2Star = timeFor2Star; }
		set { base.time2Star = timeFor2Star; }
	}
}
