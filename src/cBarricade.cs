/*
 * Ends the defence game as soon as an air-layer monster enters this trigger.
 */
using UnityEngine;

public class cBarricade : MonoBehaviour {
	void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.layer == LayerMask.NameToLayer("Air_MonsterLayer"))
        {
            cDefenceGame._GetInst()._EndGame();
        }

    }
}
