/// <summary>
/// Bacteria catalogue numbers. Each value is the bacterium's index in cInstituteManager._infolist
/// (index 0 and 30-32 are empty there); the comment gives the stage whose clear unlocks it.
/// air_1..air_3 are the defence game's flyers, which have no catalogue entry. END is the last
/// entry ("c32") and also stands for "none".
/// </summary>
public enum eBarteriaNUMBER
{
	Spiky = 1,		// 1_1
	Yellow,			// 2_1
	Up,				// 2_15
	Green,			// 3_1
	Crown,			// 3_13
	Lightning,		// 1_4
	Spin,			// 2_7
	XBu,			// 3_6
	Mathew,			// 3_8
	Uranus,			// 1_18
	Basilo,			// 2_10
	Tilo,			// 3_4
	Wye,			// 3_16
	Mist,			// 1_6
	VolcanPipe,		// 2_4
	VolcanMiddle,	// 3_11
	Digitizing,		// 1_13
	Acespinker,		// 2_17
	Tooth,			// 3_13
	Magnet,			// 1_9
	Marcia,			// 1_23
	NebirosWarhead,	// 1_26
	Kirby,			// 2_30
	NebirosMachine,	// 1_30
	Ki,				// 3_20
	Tonel,			// 3_2
	DoPi,			// 2_25
	Sid,			// 2_20
	VolcanCoin,		// 2_2
	air_1,
	air_2,
	air_3,
	Silver,			// 2_25
	Wind,			// 1_9
	END
}
