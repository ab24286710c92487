/// <summary>
/// Names the kind of a level; Example prints it first in each gameplay report.
/// </summary>
public enum LevelMode {
	FreeTime,
	TimeTrial
}
