/*
 * Confirmation popup for finishing a culture at once for rubies. The price is parsed from the
 * label text that was filled before _Init, both for the button display and when paying. Paying
 * checks the ruby balance, commits the farm, deducts the price and closes. A short balance
 * replaces this popup with the ruby shop prompt.
 */
using UnityEngine;

public class cPopupCompletion : MonoBehaviour {

    #region 변수

    public UILabel _LabelcompletionMoney;
    public GameObject _objFalse;
    public GameObject _objTrue;

    cFarm _farm;
    #endregion 변수

    #region 표시
    public cManagerMainScene.cLabel clabel;
    #endregion 표시
    #region 함수

    #region 변수 초기화
    /// <summary>
    /// Wraps the parsed price, the Ruby currency and the two button objects in a main-scene cLabel
    /// and updates it once; the label text must already be an integer.
    /// </summary>
    public void _Init(cFarm farm)
    {
        _farm = farm;
        clabel = new cManagerMainScene.cLabel(int.Parse(_LabelcompletionMoney.text), _eMoney.Ruby,
            new cManagerMainScene.cButtons(ref _objFalse, ref _objTrue));

        clabel._Update();
    }
    #endregion 변수 초기화

    #region 함수 버튼
    public void _Close()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        cManagerMainScene._GetInst()._farmManager._RollBack();
        if(cPopupAndBackKey._GetInst()._stackObject.Count >= 1)
        {
            DestroyObject(cPopupAndBackKey._GetInst()._stackObject.Pop());
        }
        else
        {
            DestroyObject(gameObject);
        }
    }

    /// <summary>
    /// Selection mode is cleared before either branch; without a farm the popup stays open.
    /// </summary>
    public void _Completion()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        cManagerMainScene._GetInst()._farmManager._RollBack();
        if (_farm != null)
        {
            if(cRoot._GetInst()._totalRuby >= int.Parse(_LabelcompletionMoney.text))
            {
                _farm._ImmedateCommit();
                // The deduction is passed as a negative amount, e.g. a price of 30 calls
                // _SetRuby(-30).
                cRoot._GetInst()._SetRuby(-int.Parse(_LabelcompletionMoney.text));
                _Close();
          
            }
            else
            {
                // The top stack entry is popped without being destroyed, and then this object is
                // destroyed directly; the shop prompt opens under the farm manager.
                cPopupAndBackKey._GetInst()._stackObject.Pop();
                cManagerMainScene._GetInst()._shopManager._CreatePopupGoShop(cManagerMainScene._GetInst()._farmManager.transform,_eMoney.Ruby);
                DestroyObject(gameObject);
                
            }

        }
    }
    #endregion 함수 버튼
    #endregion 함수
}
