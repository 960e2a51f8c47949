/*
 * Enums for skill phases, life states, show patterns and map occupancy; the eBarteriaShow names
 * end in their own implicit values 0–7, and END is 8.
 */
using UnityEngine;

public enum _eBarteriaSkill
{
	Awake,
	Start,
	Update,
	Return
}

public enum eBarteriaSTATE
{
	NULL,
	Start,
	Live,
	Die
};

public enum eBarteriaShow
{
	Random_0,
	L_GO_R_1,
	R_GO_L_2,
	L_Stepping_stone_R_3,
	R_Stepping_stone_L_4,
	Out_Cross_In_5,
	In_Cross_Out_6,
	All_7,
	END	
};

public enum eMAPSTATE
{
	Empty,
	Crammed,
	Impossibility
};
