/*
 * Marks a gold piece DIE whenever it is disabled, freeing it for reuse.
 */
using UnityEngine;

public class cGold : MonoBehaviour {

    public _eFeverGoldState _state;

    void OnDisable()
    {
        _state = _eFeverGoldState.DIE;
    }
}
