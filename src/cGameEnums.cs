/*
 * Enums shared across the game for bars, mushrooms, cards, stored keys, effects, money, scenes,
 * waves and walls. None of the members is given an explicit value, so each enum numbers from 0 in
 * declaration order. Any code that casts these values to int or stores them as numbers depends on
 * that order staying unchanged.
 */
using UnityEngine;

public enum BARTYPE
{
	LEFT,
	RIGHT
}

public enum _MushRoomBelong
{
	CardDeck,
	BattleDeck,
	SkipEnterBattleDeck,
	EnterBattleDeck,
	OutBattDeckInCardDeck,
	Swap,
	Choose,
	JobWaiting,
	JobWorking,
	/// <summary>
	/// NULL is last after nine members, so its value is 9.
	/// </summary>
	NULL
}

public enum _eBarNUMBER
{
	Normal,
	Spiky,
	Sword,
	Electricity,
	Droplet,
	Bat
}

public enum _eBarState
{
	IDLE,
	UP,
	DOWN
}

public enum _eCardClass
{
	Normal,
	Rare,
	Unique
}

/// <summary>
/// The values run from 0 in this order, so inserting or moving a member changes the number of every
/// member after it.
/// </summary>
public enum _eDateKey
{
	BGMKey,
	EffectKey,
	LevelKey,
	GaugeKey,
	NormalKey,
	SpikyKey,
	LightningKey,
	DropletKey,
	BatKey,
	SwordKey,
	BarUseKey,
	Farm,
	Kind,
	Job,
	JobRoom,
	LastClear,
	PickKey,
	PickIndex,
	PickFirst,
	PickSetting,
	PickOpen,
	PickCount,
	NowTime,
	Daily48Time,
	DailySpecials,
	LifeKey,
	GoldKey,
	Rubykey,
	Forcekey,
	CouponKey,
	StageOpen,
	StageClear,
	StagePerfectClear,
	Ach_a,
	Ach_b,
	Ach_c,
	Ach_d,
	Ach_e,
	Ach_f,
	Ach_g,
	Ach_h,
	Ach_i,
	Ach_j,
	Ach_k,
	Ach_l,
	Ach_m,
	Ach_n,
	Tutorial,
	BattleDeckBuy,
	Pack1,
	Pack2,
	Pack3,
	Intro,
	Notice_Barteria,
	Notice_Mushroom,
	Notice_Job,
	ServiceAgree
}

public enum _eEffectSTATE
{
	NULL,
	ASH,
	Poison,
	Fire
}

public enum _eFeverGoldState
{
	DIE,
	WAIT,
	LIVE
}

public enum _eGameRule
{
	HomeScene,
	Loding,
	MainScene,
	GameScene,
	BallGame,
	Defence,
	Resume,
	ReStart
}

public enum _eHideSTATE
{
	Start,
	Idle,
	End
}

/// <summary>
/// This type differs from _eHideSTATE only in letter case; C# treats the two as separate types with
/// different members and values.
/// </summary>
public enum _eHidestate
{
	Start,
	Process,
	Idle,
	Retrun,
	End
}

public enum _eMoney
{
	Momey,
	Ruby,
	Force
}

public enum _eMushRoomNUMBER
{
	Head,
	Pipe,
	Wind,
	Spin,
	Sticky,
	Bomb,
	Spiky,
	Droplet,
	Lightning,
	Cannon,
	Fan,
	Coin,
	HeadCoin,
	WindSpiky,
	Lightnings,
	Poison,
	Flamethrower,
	Boomerang,
	/// <summary>
	/// NULL comes after 18 named kinds, so its value, 18, equals the number of real kinds.
	/// </summary>
	NULL
}

public enum _eMushRoomState
{
	InstallSet,
	Install,
	Awake,
	Idle,
	Attack,
	Attacking,
	Delay,
	Delayiing,
	Die,
	Seal,
	Sealing
}

public enum _eScenePlace
{
	Barteria,
	Bar,
	MushRoom,
	Home,
	Farm,
	Job,
	Shop,
	Achievement
}

public enum _eWaveState
{
	Awake,
	Start,
	cAppear,
	cAppearing,
	cIfTime,
	cIfNextRound,
	cWarning,
	cFinal,
	cSpecial,
	End,
	Clear,
	NULL
}

public enum eWall
{
	L,
	R,
	D,
	NULL
}
