/*
 * Count-up level: mode is always FreeTime, levelTime is always 0 so the clock starts at zero, and
 * star thresholds come from the two inspector fields.
 */
using UnityEngine;

public class LevelFreeTime : Level {
	
	public int timeFor3Star;
	public int timeFor2Star;

	public override LevelMode mode {
		// Each getter writes its fixed value into the base property before returning it, and each
		// setter ignores the value assigned.
		get { return base.mode = LevelMode.FreeTime; }
		set { base.mode = LevelMode.FreeTime; }
	}

	public override int levelTime {
		get { return base.levelTime = 0; }
		set { base.levelTime = 0; }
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
