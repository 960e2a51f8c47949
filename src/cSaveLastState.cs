/*
 * Sets up the stage map at start. Each stage under the chapter transforms is initialized with
 * 1-based numbers, and the last open stage is marked. The scroll view moves to that stage or to
 * the one stored on cRoot, and the house and map effect are placed over the open stage. Each frame
 * afterward, the arrow sprite depends on whether the arrow sits at or above that stage, and the
 * back button reapplies the same offset.
 */
using UnityEngine;

public class cSaveLastState : MonoBehaviour
{
    public Transform[] _Chapters;
    public GameObject _ObjHouse;
    public GameObject _ObjHouse2;
    public Sprite[] _arrows;
    public UI2DSprite _arrowSprite;
    public UIScrollView _stageview;
    public GameObject _ObjMapEffect;
    /// <summary>
    /// After Start these hold the 0-based chapter and stage indices of the last open stage; they
    /// stay 1 and 1 if no stage reports open.
    /// </summary>
    private int _chpater = 1;
    private int _stage = 1;
    /// <summary>
    /// Content-space position of that stage, used as the reference for the arrow sprite.
    /// </summary>
    private Vector2 _OldPos = Vector2.zero;

    private void Start()
    {
        // Later matches overwrite earlier ones, so the last open stage in chapter-then-child order
        // wins. Every child of a chapter must carry a cStage.
        for (int iCount = 0; iCount < _Chapters.Length; ++iCount)
        {
            for (int iChidCount = 0; iChidCount < _Chapters[iCount].childCount; ++iChidCount)
            {
                _Chapters[iCount].GetChild(iChidCount).GetComponent<cStage>()._Initialization(iCount + 1, iChidCount + 1);
                if (_Chapters[iCount].GetChild(iChidCount).GetComponent<cStage>()._GetOpen() == true)
                {
                    _chpater = iCount;
                    _stage = iChidCount;
                }
            }
        }

        // && binds tighter than ||, so this runs when cRoot holds chapter 3 stage 30, or when the
        // last open stage has indices 2 and 29, the same stage in 0-based form. The house and
        // effect then get fixed coordinates.
        if (cRoot._GetInst()._chapter == 3 && cRoot._GetInst()._stage == 30 || _chpater == 2 && _stage == 29)
        {
            // Negating the summed y moves the content by the stage's offset: a chapter at y 2000
            // and a stage at 300 give a move of -2300.
            GetComponent<UIScrollView>().MoveRelative(new Vector2(0, (_Chapters[_chpater].transform.localPosition.y + _Chapters[_chpater].GetChild(_stage).transform.localPosition.y) * -1));
            _ObjHouse.transform.localPosition = new Vector3(0, -21050);
            _ObjMapEffect.transform.localPosition = new Vector3(0, -21072);
        }
        else
        {
            // The first stage gets its markers and _NewOpenStage here, while any other last open
            // stage only gets _NewOpenStage. The lines after the scroll then place the markers in
            // both cases.
            if (_chpater == 0 && _stage == 0)
            {
                _ObjHouse.transform.localPosition = _Chapters[0].transform.localPosition + _Chapters[0].GetChild(0).transform.localPosition + new Vector3(0, 52);
                _ObjMapEffect.transform.localPosition = _Chapters[0].transform.localPosition + _Chapters[0].GetChild(0).transform.localPosition + new Vector3(0, 30);
                _Chapters[0].GetChild(0).GetComponent<cStage>()._NewOpenStage();
            }
            else
            {
                _Chapters[_chpater].GetChild(_stage).GetComponent<cStage>()._NewOpenStage();
            }

            // When cRoot's stage differs from the last open one, the view goes to cRoot's stage
            // unless cRoot still holds 0 and 0. Otherwise the view goes to the last open stage.
            if (cRoot._GetInst()._chapter - 1 != _chpater || cRoot._GetInst()._stage - 1 != _stage)
            {
                // cRoot's chapter and stage are 1-based (both 0 before any stage is played), so 1
                // is subtracted to compare and index them.
                if (cRoot._GetInst()._chapter == 0 && cRoot._GetInst()._stage == 0)
                {
                    GetComponent<UIScrollView>().MoveRelative(new Vector2(0, (_Chapters[_chpater].transform.localPosition.y + _Chapters[_chpater].GetChild(_stage).transform.localPosition.y) * -1));
                }
                else
                {
                    GetComponent<UIScrollView>().MoveRelative(new Vector2(0, (_Chapters[cRoot._GetInst()._chapter - 1].transform.localPosition.y + _Chapters[cRoot._GetInst()._chapter - 1].GetChild(cRoot._GetInst()._stage - 1).transform.localPosition.y) * -1));
                }
            }
            else
            {
                GetComponent<UIScrollView>().MoveRelative(new Vector2(0, (_Chapters[_chpater].transform.localPosition.y + _Chapters[_chpater].GetChild(_stage).transform.localPosition.y) * -1));
            }

            // The house sits 52 units and the effect 30 units above the stage.
            _ObjHouse.transform.localPosition = _Chapters[_chpater].transform.localPosition + _Chapters[_chpater].GetChild(_stage).transform.localPosition + new Vector3(0, 52);
            _ObjMapEffect.transform.localPosition = _Chapters[_chpater].transform.localPosition + _Chapters[_chpater].GetChild(_stage).transform.localPosition + new Vector3(0, 30);
        }

        // _OldPos always uses the last open stage, even when the view was moved to cRoot's stage.
        _OldPos = _Chapters[_chpater].transform.localPosition + _Chapters[_chpater].GetChild(_stage).transform.localPosition;

        _ObjHouse.SetActive(true);
        // Random.Range with int arguments excludes the upper bound, so each animator gets 0, 1 or
        // 2.
        _ObjHouse.GetComponent<Animator>().SetInteger("_random", Random.Range(0, 3));
        _ObjHouse2.GetComponent<Animator>().SetInteger("_random", Random.Range(0, 3));
        _ObjMapEffect.SetActive(true);

        // Adding clipOffset puts the arrow in content space. With clipOffset.y 2000, arrow y 250
        // and _OldPos.y 2300, the sum of 2250 is below, so _arrows[1] is used. _arrows needs at
        // least two entries.
        if (_stageview.panel.clipOffset.y + _arrowSprite.transform.localPosition.y >= _OldPos.y)
        {
            _arrowSprite.sprite2D = _arrows[0];
        }
        else
        {
            _arrowSprite.sprite2D = _arrows[1];
        }
    }

    /// <summary>
    /// Repeats the Start test each frame, after all Update calls.
    /// </summary>
    private void LateUpdate()
    {
        if (_stageview.panel.clipOffset.y + _arrowSprite.transform.localPosition.y >= _OldPos.y)
        {
            _arrowSprite.sprite2D = _arrows[0];
        }
        else
        {
            _arrowSprite.sprite2D = _arrows[1];
        }
    }

    public void _ButtonPositionBack()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);

        // After the button sound, passes the same negated offset of the last open stage that Start
        // uses.
        GetComponent<UIScrollView>()._MoveRelative(new Vector2(0, (_Chapters[_chpater].transform.localPosition.y + _Chapters[_chpater].GetChild(_stage).transform.localPosition.y) * -1));
    }
}
