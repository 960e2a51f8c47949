using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lists the player's idle cards for a job room; a click on one hands it to
/// cJobManager._CardSelected (cJobDeck.OnClick).
/// </summary>
public class cPopupJobCardDeck : MonoBehaviour
{
    public Transform _grid;

    public void _Init()
    {
        List<cMushRoom> cards = cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist;
        for (int i = 0; i < cards.Count; i++)
        {
            if (!cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)cards[i]._number)._Open())
                continue;
            GameObject obj = Instantiate(cards[i].gameObject, _grid);
            obj.GetComponent<cMushRoom>()._isJobDeck = true;
            cJobDeck deck = obj.AddComponent<cJobDeck>();
            deck._SettingCard();
            deck._Init();
        }
    }
}
