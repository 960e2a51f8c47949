using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A bottom tab button of the hub; its NGUI button calls cManagerMainScene.ButtonOnOff with its
/// place. _onObj shows while its area is open, _offObj otherwise.
/// </summary>
public class cButtonOnOff : MonoBehaviour
{
    public Vector2 _oldPosition;
    public GameObject _onObj;
    public GameObject _offObj;
    public List<UITweener> _listtween;

    public void _Swap()
    {
        _onObj.SetActive(!_onObj.activeSelf);
        _offObj.SetActive(!_offObj.activeSelf);
    }
}
