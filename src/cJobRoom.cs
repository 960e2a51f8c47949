/*
 * Holds at most one mushroom card for a job room. Clicking an empty room opens the card-deck
 * popup, clicking a waiting card returns it to the deck, and clicking a working card does nothing.
 * _SetRoom and _Delete also switch the job's pay upgrade and its Start or idle buttons.
 */
using UnityEngine;

public class cJobRoom : MonoBehaviour
{
    public cJob _job;
    public int _idx;
    cMushRoom _room;
    void OnClick()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        // A click clears this job's notice entry, indexed by job number.
        cRoot._GetInst()._GetNotice(_eScenePlace.Job)._DeleteList((int)_job._number);
        if (_GetRoomEmptyCheck())
        {
            cManagerMainScene._GetInst()._jobManager._PopupCreateCardDeck(this);
        }
        else if (_room._belong == _MushRoomBelong.JobWaiting)
        {
            _Delete();
        }
        else if (_room._belong == _MushRoomBelong.JobWorking)
        {

        }
    }
    public bool _GetRoomEmptyCheck()
    {
        if (_room == null)
        {
            return true;
        }
        return false;
    }
    public cMushRoom _GetRoom()
    {
        if (_room == null)
        {
            return null;
        }
        return _room;
    }

    public void _Delete()
    {
        // The master card entry is marked back in the deck and shown, and the room's copy is
        // destroyed.
        cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[(int)_room._number]._belong = _MushRoomBelong.CardDeck;
        cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[(int)_room._number].gameObject.SetActive(true);
        DestroyObject(_room.gameObject);

        // Removing the designated mushroom drops the pay upgrade.
        if(_job._GetInformatrion()._GetMushroomNumber() == _room._number)
        {
            _job._NotUpGreadPay();
        }

        _room = null;
        _job._startButton.SetActive(false);
        _job._idleButton.SetActive(true);
    }
    public void _SetRoom(cMushRoom room)
    {
        room.transform.parent = transform;
        room.transform.localPosition = Vector2.zero;
        room.transform.localScale = new Vector2(0.75f, 0.75f);
        // Turning the object off and on makes Unity run its disable and enable callbacks again.
        room.gameObject.SetActive(false);
        room.gameObject.SetActive(true);
        room._ObjectArrow.SetActive(false);
        room.GetComponent<UIDragScrollView>().enabled = false;
        room.GetComponent<BoxCollider2D>().enabled = false;
        room._WaitingWork();
        _room = room;

        // The upgrade is applied once, by the first room that receives the designated mushroom.
        if(!_job._isupgread && _job._GetInformatrion()._GetMushroomNumber() == _room._number)
        {
            _job._UpGreadPay();
        }

        // One empty room returns early and leaves the buttons as they are.
        for(int i = 0; i < _job._listRoom.Count; i++)
        {
            if (_job._listRoom[i]._GetRoomEmptyCheck())
            {
                return;
            }
        }

        _job._idleButton.SetActive(false);
        _job._startButton.SetActive(true);
    }
}
