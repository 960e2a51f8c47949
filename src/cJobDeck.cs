/*
 * Wraps a mushroom card in the job card-deck popup: _SettingCard copies the card's current
 * belonging from the master card list, _Init removes the entry when that card is not in the deck,
 * and a click hands a deck card to the job manager.
 */
using UnityEngine;

public class cJobDeck : MonoBehaviour
{
    public cMushRoom _mushroom;

    public void _SettingCard()
    {
        _mushroom = GetComponent<cMushRoom>();
        _mushroom._Init();
        _mushroom._belong = cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[(int)_mushroom._number]._belong;
    }
    public void _Init()
    {
        if (_mushroom._belong != _MushRoomBelong.CardDeck)
        {
            _mushroom.transform.parent = null;
            this.transform.parent = null;
            DestroyObject(_mushroom.gameObject);
            DestroyObject(gameObject);
        }
    }
    void OnClick()
    {
        switch (_mushroom._belong)
        {
            case _MushRoomBelong.CardDeck:
                {
                    // The delegate always returns true, so the card goes into the room chosen when
                    // the popup opened.
                    cManagerMainScene._GetInst()._jobManager._CardSelected(delegate ()
                    {
                        return true;
                    }, _mushroom);
                }
                break;
            case _MushRoomBelong.JobWorking:
                break;
        }
    }
}
