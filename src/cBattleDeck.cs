/*
 * Inspector-set data for a battle deck slot: a rotation tween, an index and a mushroom.
 */
using UnityEngine;


public class cBattleDeck : MonoBehaviour 
{

    public TweenRotation _tweenRotation;
	public int _idx;
    public cMushRoom _base;
}
