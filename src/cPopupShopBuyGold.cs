/*
 * Confirmation popup that trades rubies for gold. _Init sets the texts, stores the price and the
 * amount, and shows _objs[1] when the player can afford it or _objs[0] when not. _Buy checks the
 * balance again, since it can change while the popup is open. It then either makes the exchange
 * and closes, or closes and opens the shop popup for rubies.
 */
using UnityEngine;

public class cPopupShopBuyGold : MonoBehaviour {

    public UILabel _labelstate;
    public UILabel _labelCount;
    public GameObject[] _objs;

    int _ruby;
    int _gold;

    public void _Init(int rubycount, int goldcount)
    {
        transform.localPosition = Vector2.zero;
        _labelstate.text = string.Format("{0}{1}{2}", goldcount.ToString(), " ",LanguageManager.GetInstance().GetWord("#ShopGoldBuy_1"));
        _labelCount.text = rubycount.ToString();
        _ruby = rubycount;
        _gold = goldcount;
        if (cRoot._GetInst()._totalRuby >= _ruby)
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
        if (cRoot._GetInst()._totalRuby >= _ruby)
        {
            cRoot._GetInst()._SetRuby(-_ruby);
            cRoot._GetInst()._SetCoin(_gold);
            _Button_close();
        }
        else
        {
            _Button_close();
            cManagerMainScene._GetInst()._shopManager._CreatePopupGoShop(cManagerMainScene._GetInst()._shopManager.transform,_eMoney.Ruby);
        }
    }

    public void _Button_close()
    {
        cPopupAndBackKey._GetInst()._Close(this.gameObject);
    }
}
