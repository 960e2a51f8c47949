/*
 * Confirmation popup that buys one kind for gold. _Init sets the label for the kind's tier, stores
 * the price, and shows _objs[1] if the player can afford it or _objs[0] if not. _Buy checks the
 * coin total again before paying, then either adds the kind or sends the player to the shop.
 */
using UnityEngine;

public class cPopupShopBuyKind : MonoBehaviour {

    public UILabel _labelstate;
    public UILabel _labelCount;
    public GameObject[] _objs;

    int _gold;
    cKind._eKindNumber _kindnumber;

    public void _Init(int goldCount, cKind._eKindNumber kindnumber)
    {
        transform.localPosition = Vector2.zero;
        // A kind outside these three cases leaves the label text as it was.
        switch(kindnumber)
        {
            case cKind._eKindNumber.LowClass:
                _labelstate.text = string.Format("{0}", LanguageManager.GetInstance().GetWord("#ShopSpore_1"));
                break;
            case cKind._eKindNumber.MiddleClass:
                _labelstate.text = string.Format("{0}", LanguageManager.GetInstance().GetWord("#ShopSpore_2"));
                break;
            case cKind._eKindNumber.UpperClass:
                _labelstate.text = string.Format("{0}", LanguageManager.GetInstance().GetWord("#ShopSpore_3"));
                break;
        }
        _gold = goldCount;
        _labelCount.text = _gold.ToString();
        _kindnumber = kindnumber;
        if (cRoot._GetInst()._totalCoin >= _gold)
        {
            _objs[0].SetActive(false);
            _objs[1].SetActive(true);
        }
        else
        {
            _objs[0].SetActive(true);
            _objs[1].SetActive(false);
        }
    }
    public void _Buy()
    {
        if (cRoot._GetInst()._totalCoin >= _gold)
        {
            cRoot._GetInst()._SetCoin(-_gold);
            // The enum value is used as the list index, so _lisfkind must be ordered like
            // _eKindNumber.
            cManagerMainScene._GetInst()._farmManager._lisfkind[(int)_kindnumber]._AddKind();
            _Button_close();
        }
        else
        {
            // This popup closes first, and then the shop popup for money opens.
            _Button_close();
            cManagerMainScene._GetInst()._shopManager._CreatePopupGoShop(cManagerMainScene._GetInst()._shopManager.transform,_eMoney.Momey);
        }
    }

    public void _Button_close()
    {
        cPopupAndBackKey._GetInst()._Close(this.gameObject);
    }
}
