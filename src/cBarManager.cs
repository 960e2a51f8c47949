/*
 * Runs the bar selection screen. _Swap changes which bar is in use: it marks the old entry unused,
 * saves the new bar's number under BarUseKey, marks the new entry used and gives its model to
 * cRoot._bar. _Buy sends the player to the ruby shop when the bar cannot be bought. Otherwise it
 * opens a cPopupBarBuy with a prompt in the current language and pushes that popup onto the
 * back-key stack.
 */
using UnityEngine;

public class cBarManager : MonoBehaviour
{
    /// <summary>
    /// Indexed by the integer value of _eBarNUMBER, so the entries must follow the enum's order.
    /// </summary>
    public cBarInfo[] _infoList;
    public GameObject _popupBuy;
    public UIScrollView _scrollview;

    //업그레디 효과오브젝트
    public  GameObject _ObjUpgreadEffect;

    public void _Swap(cBarInfo info)
    {
        if(cManagerMainScene._GetInst() != null)
            cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot
                (cManagerMainScene._GetInst()._OkButton);

        // The old entry is found through cRoot's current bar, so this must run before cRoot._bar
        // is replaced at the end.
        _infoList[(int)cRoot._GetInst()._bar._GetNumber()]._BarUseFalse();
        PlayerPrefs.SetString(_eDateKey.BarUseKey.ToString(),((int)info._number).ToString());
        _infoList[(int)info._number]._BarUseTrue();

        cRoot._GetInst()._bar = _infoList[(int)info._number]._GetBarInfomation();
    }

    public void _Buy(cBarInfo info)
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot
            (cManagerMainScene._GetInst()._OkButton);
        if (false == info._IsBuy())
        {
           
            cManagerMainScene._GetInst()._shopManager._CreatePopupGoShop(this.transform, _eMoney.Ruby);
        }
        else
        {
            GameObject pop = GameObject.Instantiate<GameObject>(_popupBuy, this.transform);
            // Pushed onto the back-key stack; cPopupBarBuy pops and destroys the top of that stack
            // on close or after a purchase.
            cPopupAndBackKey._GetInst()._stackObject.Push(pop);
            pop.transform.localPosition = new Vector2(0, 0);
            cPopupBarBuy cpopup = pop.GetComponent<cPopupBarBuy>();

            string str = string.Empty;
            // Each language places the name and the price differently. Any language not listed
            // here gets the Korean sentence.
            if (LanguageManager.GetInstance().GetLanguage() == SystemLanguage.English)
            {
                 str = string.Format("{0}{1}{2}{3}{4}", "Would you like to unlock\n",
                _GetBarName(info._number), " with\n", info._GetBarInfomation()._OpenMoney().ToString(), " Rubies");

            }
            else if (LanguageManager.GetInstance().GetLanguage() == SystemLanguage.Russian)
            {
                str = string.Format("{0}{1}{2}{3}{4}", "Желаете разблокировать\n",
                _GetBarName(info._number), " за\n", info._GetBarInfomation()._OpenMoney().ToString(), " рубины");
            }
            else if (LanguageManager.GetInstance().GetLanguage() == SystemLanguage.Japanese)
            {
                str = string.Format("{0}{1}{2}{3}{4}{5}", info._GetBarInfomation()._OpenMoney().ToString(), "ルビーで ",
                _GetBarName(info._number),"をロック", "\n", "解除しますか。");
            }
            else if (LanguageManager.GetInstance().GetLanguage() == SystemLanguage.ChineseSimplified)
            {
                str = string.Format("{0}{1}{2}{3}{4}", "要使用\n",
                _GetBarName(info._number), " 红宝石解锁\n", info._GetBarInfomation()._OpenMoney().ToString(), " 吗");
            }
            else if (LanguageManager.GetInstance().GetLanguage() == SystemLanguage.ChineseTraditional)
            {
                str = string.Format("{0}{1}{2}{3}{4}", "要用\n",
                _GetBarName(info._number), " 紅寶石解鎖\n", info._GetBarInfomation()._OpenMoney().ToString(), " 嗎");
            }
            else if (LanguageManager.GetInstance().GetLanguage() == SystemLanguage.French)
            {
                str = string.Format("{0}{1}{2}{3}{4}", "Voulez-vous débloquer\n",
                _GetBarName(info._number), " avec\n", info._GetBarInfomation()._OpenMoney().ToString(), " Rubis");
            }
            else
            {
                 str = string.Format("{0}{1}{2}{3}{4}{5}",info._GetBarInfomation()._OpenMoney().ToString(), 
                "루비로 ",_GetBarName(info._number), " 을", "\n", "잠금해제 하시겠습니까?");
            }



            cpopup._Initialization(str, info._GetBarInfomation()._OpenMoney().ToString());
            // The popup keeps the info so that its own buy button can finish the purchase.
            cpopup._info = info;
        }
    }


    //Bar이름
    private string _GetBarName(_eBarNUMBER number)
    {
        // The lookup key is "#" plus the enum name plus "_Name", so Bat gives "#Bat_Name".
        return LanguageManager.GetInstance().GetWord
               (string.Format("{0}{1}{2}", "#", number.ToString(), "_Name"));

    }
   
    

}
