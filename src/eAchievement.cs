/// <summary>
/// Index of each achievement in cRoot._listAch, in the order cRoot builds them (Ach_a .. Ach_n).
/// </summary>
public enum eAchievement
{
	Pick,
	PickGood,
	StageClear,
	PerfectClear,
	BallGame,
	DefenceGame,
	BallGameTime,
	DefenceGameTime,
	Job,
	MushRoomLevel,
	MushRoomCollection,
	Barteria,
	Farm,
	Intro
}
