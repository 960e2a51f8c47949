/*
 * Chooses which label shows on a mushroom's click menu: the "in" label for cards in the card deck,
 * the "out" label for cards in the battle deck. Any other belong value leaves both labels
 * unchanged.
 */
using UnityEngine;

public class cClickObject : MonoBehaviour
{

    public UIButton _ButtonInfoAndUpgread;
    public UIButton _ButtonUse;
    public UILabel _LabelIn;
    public UILabel _LabelOut;
    public void _Init(_MushRoomBelong belong)
    {
        switch (belong)
        {
            case _MushRoomBelong.CardDeck:
                {
                    _LabelIn.gameObject.SetActive(true);
                    _LabelOut.gameObject.SetActive(false);
                }
                break;

            case _MushRoomBelong.BattleDeck:
                {
                    _LabelIn.gameObject.SetActive(false);
                    _LabelOut.gameObject.SetActive(true);
                
                }
                break;
        }

    }
}
