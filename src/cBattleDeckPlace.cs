/*
 * A battle deck slot bought with coins. _Init shows the price and adds a cLabel, built from this
 * price, the coin currency and the two button objects, to the main scene's label list. Clicking
 * plays the OK sound. If the player can afford the slot, it opens the battle deck buy popup; if
 * not, it opens the coin shop prompt.
 */
using UnityEngine;

public class cBattleDeckPlace : MonoBehaviour
{
    //[0]: 구매버튼, [1]: 비활성화위에 보일 버튼
    public GameObject[] _obj;
    public int _index = 0;
    public int _gold = 0;
    public cManagerMainScene.cLabel _clabel;
    public UILabel _Labelgold;

    //처음에 테이블이 활성화될 때 단가 출력
    public void _Init()
    {
        _Labelgold.text = _gold.ToString();
        _clabel = new cManagerMainScene.cLabel
            (_gold, _eMoney.Momey, new cManagerMainScene.cButtons(ref _obj[0], ref _obj[1]));
        _clabel._Update();
        cManagerMainScene._GetInst()._listLabel.Add(_clabel);
    }

    private void OnClick()
    {
        if (cManagerMainScene._GetInst() != null)
            cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot
                (cManagerMainScene._GetInst()._OkButton);

        //create popup 구매
        if (false == cManagerMainScene._GetInst()._mushroomWindow._isenter)
        {
            // A price equal to the coin total counts as affordable.
            if (_gold <= cRoot._GetInst()._totalCoin)
            {
                GameObject popup =
                    GameObject.Instantiate<GameObject>
                    (cManagerMainScene._GetInst()._mushroomWindow._popupBattleDeckBuy,cManagerMainScene._GetInst()._mushroomWindow.transform);

                // Pushed onto the same back-key stack that the other popups pop from when they
                // close.
                cPopupAndBackKey._GetInst()._stackObject.Push(popup);
                cPopupBattleDeckBuy script = popup.GetComponent<cPopupBattleDeckBuy>();
                script._Init(this);
            }
            else
            {
                cManagerMainScene._GetInst()._shopManager._CreatePopupGoShop(cManagerMainScene._GetInst()._mushroomWindow.transform, _eMoney.Momey);
            }
        }

    }
}
