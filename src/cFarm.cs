/*
 * Runs one farm plot in the main scene: buying it with coins or rubies, growing a culture on a
 * one-second countdown, and handing out a gift when the countdown ends. The state goes NotOpen to
 * Idle on purchase, Idle to Working in _Start_Cultivation, Working to Gifting in _ImmedateCommit,
 * and Gifting back to Idle on the next click. PlayerPrefs keys built from "Farm" plus the plot
 * letter keep progress across restarts: the bare key marks the purchase, "_Time" holds the end
 * time and "_Compensation" the culture's type name. _Init rebuilds the plot from these keys, and
 * buying a plot opens the next one linked by _SetNextFarm.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;


public class cFarm : MonoBehaviour 
{
    /// <summary>
    /// Set by _SetNextFarm; when this plot is bought, the linked plot gets its buy button shown.
    /// </summary>
    cFarm _nextopenfarm = null;
    public _eMoney _money;
    public int _needMoney;

    public _FarmNumber _number;
    public GameObject _BuyButton;
    public GameObject _cover;

    public GameObject _timeBorderObj;
    public UILabel _LabelTime;
    public UILabel _LabelButtomMoney;
    public Transform _transgift;

    public GameObject _Objsign;
    public GameObject _ObjDeletesign;
    public GameObject _ObjcompletionSign;
    public UILabel _LabelcompletionSign;

    public GameObject _Button_BuyFalse;
    public GameObject _Button_BuyTrue;

    /// <summary>
    /// CultureIdle and Delete are never assigned in this class; here they are only read by OnClick
    /// and _RollBack.
    /// </summary>
    public _FarmState _state = _FarmState.NotOpen;
    cFarmManager.cCulture _culture = null;
    /// <summary>
    /// Set when a Working plot is clicked; while _popuptimelabel is non-null, _timeProcess copies
    /// each tick's time and cost into the popup.
    /// </summary>
    cPopupCompletion _popupCulture = null;
    UILabel _popuptimelabel = null;
    UILabel _popupmoneylabel = null;

    Stack<GameObject> _StackGiftobj = new Stack<GameObject>();
    /// <summary>
    /// Remaining grow time, lowered by _constSeconds (one second) on each tick of _timeProcess; the
    /// one-hour start value is replaced before any countdown starts.
    /// </summary>
    System.TimeSpan _timeCount = new System.TimeSpan(1, 0, 0);
    System.TimeSpan _constSeconds = new System.TimeSpan(0,0,1);

    /// <summary>
    /// Shared by _timeProcess and _CompletionInit, which both derive the finish cost from
    /// _timeCount.
    /// </summary>
    int quotient;
    int remainder;
    GameObject _baby = null;

    public void _SetNextFarm(cFarm nextfarm)
    {
        _nextopenfarm = nextfarm;
    }

    public cFarm _GetNextFarm()
    {
        return _nextopenfarm;
    }

    public void _FarmLock()
    {
        _BuyButton.SetActive(false);
        _cover.SetActive(true);
    }
    
    /// <summary>
    /// Called on the next plot in the chain after a purchase, leaving it covered but buyable.
    /// </summary>
    void _FarmOpenIdle()
    {
        _BuyButton.SetActive(true);
        _cover.SetActive(true);
    }

    /// <summary>
    /// Returns false with nothing changed when the balance of the chosen currency is below
    /// _needMoney. On success it saves the purchase key before changing the UI, then charges by
    /// passing the negated price, so 500 becomes -500.
    /// </summary>
    public bool _FarmBuy()
    {
        switch (_money)
        {
            case _eMoney.Momey:
                if (cRoot._GetInst()._totalCoin >= _needMoney)
                {
                    // The key joins the enum names, so "Farm" and plot C give "FarmC".
                    string key = string.Format("{0}{1}", _eDateKey.Farm.ToString(), _number.ToString());
                    // _Init treats any non-empty value as bought, so only the presence of a value
                    // matters.
                    PlayerPrefs.SetString(key, "True");
                    _cover.SetActive(false);
                    _BuyButton.SetActive(false);
                    _Objsign.SetActive(true);
                    _state = _FarmState.Idle;
                    if (_nextopenfarm != null)
                    {
                        _nextopenfarm._FarmOpenIdle();
                    }
                    cRoot._GetInst()._SetCoin(-_needMoney);

                    return true;
                }
                break;

            case _eMoney.Ruby:
                if (cRoot._GetInst()._totalRuby >= _needMoney)
                {
                    string key = string.Format("{0}{1}", _eDateKey.Farm.ToString(), _number.ToString());
                    PlayerPrefs.SetString(key, "True");
                    _cover.SetActive(false);
                    _BuyButton.SetActive(false);
                    _Objsign.SetActive(true);
                    _state = _FarmState.Idle;
                    if (_nextopenfarm != null)
                    {
                        _nextopenfarm._FarmOpenIdle();
                    }
                    cRoot._GetInst()._SetRuby(-_needMoney);

                    return true;
                }
                break;
        }

        return false;
    }

    /// <summary>
    /// Rebuilds the plot from PlayerPrefs, where GetString returns an empty string for a missing
    /// key, which marks a plot not yet bought.
    /// </summary>
    public void _Init()
    {
        _LabelButtomMoney.text = _needMoney.ToString();

        // Gives the price, the currency and both buy-button objects to a cLabel, refreshes it once
        // and registers it with the main scene manager.
        cManagerMainScene.cLabel label = new cManagerMainScene.cLabel(_needMoney, _money, new cManagerMainScene.cButtons(ref _Button_BuyFalse, ref _Button_BuyTrue));
        label._Update();
        cManagerMainScene._GetInst()._AddLabel(label);

        string key = string.Format("{0}{1}", _eDateKey.Farm.ToString(), _number.ToString());
        string value = PlayerPrefs.GetString(key);
        if (value == string.Empty)
        {
            _BuyButton.SetActive(true);
            _cover.SetActive(true);
            _state = _FarmState.NotOpen;
        }
        else
        {
            _BuyButton.SetActive(false);
            _Objsign.SetActive(true);
            _cover.SetActive(false);
            _state = _FarmState.Idle;

            string timekey = string.Format("{0}{1}{2}", _eDateKey.Farm.ToString(), _number, "_Time");
            string timevalue = PlayerPrefs.GetString(timekey);

            string Comkey = string.Format("{0}{1}{2}", _eDateKey.Farm.ToString(), _number, "_Compensation");
            string Comvalue = PlayerPrefs.GetString(Comkey);
            
            // The saved value is the culture's runtime type name, which .NET writes as Outer+Inner
            // for nested types, so these cases match what _Start_Cultivation stores; an empty or
            // unmatched value leaves _culture null.
            switch (Comvalue)
            {
                case "cFarmManager+cCulture1":
                _culture = cManagerMainScene._GetInst()._farmManager._CreateCulture(cKind._eKindNumber.LowClass);
                break;

                case "cFarmManager+cCulture2":
                _culture = cManagerMainScene._GetInst()._farmManager._CreateCulture(cKind._eKindNumber.MiddleClass);
                break;

                case "cFarmManager+cCulture3":
                _culture = cManagerMainScene._GetInst()._farmManager._CreateCulture(cKind._eKindNumber.UpperClass);
                break;

                case "cFarmManager+cCulture4":
                _culture = cManagerMainScene._GetInst()._farmManager._CreateCulture(cKind._eKindNumber.Special);
                break;
            }

            // An empty time value means no culture is growing, so the plot stays Idle.
            if (timevalue != string.Empty)
            {
                // The end time is stored with DateTime.ToString and parsed with
                // Convert.ToDateTime, both in the invariant culture, so a change of device culture
                // between save and load does not matter.
                System.DateTime endtime = System.Convert.ToDateTime(timevalue, CultureInfo.InvariantCulture);
                System.DateTime nowTime = System.DateTime.Now;

                // Random.Range with int arguments excludes the upper bound, so one of the first
                // four baby prefabs (indices 0 to 3) is chosen.
                GameObject baby = Instantiate(cManagerMainScene._GetInst()._farmManager._babyObj[Random.Range(0, 4)], transform);
                _baby = baby;
                baby.transform.localPosition = new Vector2(-25, 110);
                baby.transform.localScale = new Vector2(250, 250);

                // If the end time passed while the game was closed, remaining is zero or negative,
                // the loop in _timeProcess never runs, and the plot goes straight to Gifting.
                System.TimeSpan remaining = endtime - nowTime;
                _timeCount = remaining;

                _timeBorderObj.SetActive(true);
                _ObjcompletionSign.SetActive(true);
                _Objsign.SetActive(false);
                _state = _FarmState.Working;
                StartCoroutine(_timeProcess());
            }
        }
    }

    /// <summary>
    /// Cancels a pending choice: CultureIdle returns to Idle, Delete returns to Working, and
    /// Gifting only hides the delete sign; other states are left unchanged.
    /// </summary>
    public void _RollBack()
    {
        switch (_state)
        {
            case _FarmState.CultureIdle:
                _state = _FarmState.Idle;
                _ObjDeletesign.SetActive(false);
                break;

            case _FarmState.Delete:
                _state = _FarmState.Working;
                _ObjDeletesign.SetActive(false);
                break;

            case _FarmState.Gifting:
                _ObjDeletesign.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Must run before _Start_Cultivation, which reads the grow time from _culture.
    /// </summary>
    public void _Setting(cFarmManager.cCulture culture)
    {
        _culture = culture;
        _LabelTime.text = _culture._GetGrowTime().ToString();
    }

    public void _Start_Cultivation()
    {
        _Objsign.SetActive(false);
        _ObjcompletionSign.SetActive(true);
        _timeBorderObj.SetActive(true);
        GameObject baby = Instantiate(cManagerMainScene._GetInst()._farmManager._babyObj[Random.Range(0, 4)], transform);
        _baby = baby;
        baby.transform.localPosition = new Vector2(-25, 110);
        baby.transform.localScale = new Vector2(250, 250);
        cManagerMainScene._GetInst()._farmManager._RollBack();

        // The grow time counts as seconds, so a value of 90 puts the end 1 minute 30 seconds from
        // now.
        System.DateTime endTime = System.DateTime.Now.Add(new System.TimeSpan(0, 0, _culture._GetGrowTime()));

        string timekey = string.Format("{0}{1}{2}", _eDateKey.Farm.ToString(), _number, "_Time");
        PlayerPrefs.SetString(timekey, endTime.ToString(CultureInfo.InvariantCulture));

        string Comkey = string.Format("{0}{1}{2}", _eDateKey.Farm.ToString(), _number, "_Compensation");
        // Stores the type name so _Init and the Gifting click can recreate the same kind of
        // culture.
        PlayerPrefs.SetString(Comkey, _culture.GetType().ToString());

        _timeCount = new System.TimeSpan(0, 0, _culture._GetGrowTime());
        _state = _FarmState.Working;
        StartCoroutine(_timeProcess());
    }

    public cFarmManager.cCulture _GetCulture()
    {
        return _culture;
    }

    /// <summary>
    /// Each tick subtracts a second before showing the rest, so a 3600-second start first shows 59
    /// minutes 59 seconds in the minute format.
    /// </summary>
    IEnumerator _timeProcess()
    {
        // The unit words come from the language manager, and each is appended right after its
        // number.
        string hour = LanguageManager.GetInstance().GetWord("#Hour");
        string minute = LanguageManager.GetInstance().GetWord("#Minute");
        string second = LanguageManager.GetInstance().GetWord("#Second");

        while (_timeCount.TotalSeconds > 0)
        {
            _timeCount = _timeCount.Add(-_constSeconds);
            if (_timeCount.TotalSeconds < 60)
            {
                _LabelTime.text = string.Format("{0}{1}", _timeCount.Seconds, second);
            }
            else if(_timeCount.TotalSeconds < 3600)
            {
                _LabelTime.text = string.Format("{0}{1}{2}{3}", _timeCount.Minutes, minute, _timeCount.Seconds, second);
            }
            else
            {
                _LabelTime.text = string.Format("{0}{1}{2}{3}{4}{5}", _timeCount.Hours, hour, _timeCount.Minutes, minute, _timeCount.Seconds, second);
            }
            

            // The cost to finish now is one per started ten-minute block, so seconds divided by
            // 600 rounded up: 1250 seconds gives 2 with remainder 50, counted as 1, so 3; exactly
            // 1200 gives 2.
            quotient = (int)_timeCount.TotalSeconds / 600;
            remainder = (int)_timeCount.TotalSeconds % 600;
            if (remainder != 0)
            {
                remainder = 1;
            }
            else
            {
                remainder = 0;
            }

            _LabelcompletionSign.text = (quotient + remainder).ToString();

            if (_popuptimelabel != null)
            {
                _popuptimelabel.text = _LabelTime.text;
                _popupmoneylabel.text = _LabelcompletionSign.text;
                _popupCulture.clabel._SetNeedGold(quotient + remainder);
                _popupCulture.clabel._Update();
            }

            yield return new WaitForSeconds(1.0f);
        }


        // Reached when the count hits zero, or at once if it started at or below zero.
        _ImmedateCommit();

        StopAllCoroutines();
    }

    /// <summary>
    /// The click handler acts according to _state, and NotOpen clicks are ignored.
    /// </summary>
    void OnClick()
    {
        switch(_state)
        {
            case _FarmState.Idle: 
                cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
                // While the manager's _iscut flag is set, a click only cancels the pending choice
                // through the manager's _RollBack.
                if(cManagerMainScene._GetInst()._farmManager._iscut)
                {
                    cManagerMainScene._GetInst()._farmManager._RollBack();
                    return;
                }
                cManagerMainScene._GetInst()._farmManager._iscut = true;
                cManagerMainScene._GetInst()._farmManager._ChoiceKind();
                cManagerMainScene._GetInst()._farmManager._SetFarm(this);
                break;

            case _FarmState.CultureIdle: cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
                cManagerMainScene._GetInst()._farmManager._SetFarm(this);
                _Start_Cultivation(); 
                break;

            case _FarmState.Working:
                if (cManagerMainScene._GetInst()._farmManager._iscut)
                {
                    cManagerMainScene._GetInst()._farmManager._RollBack();
                    return;
                }
                // Keeps references to the popup's labels so the running countdown updates them
                // every tick.
                cFarmPopupCulture pc = cManagerMainScene._GetInst()._farmManager._PopupCompletion(this).GetComponent<cFarmPopupCulture>();
                _popupCulture = pc.GetComponent<cPopupCompletion>();
                _popuptimelabel = pc._LabelTime;
                _popuptimelabel.text = _LabelTime.text;
                _popupmoneylabel = pc.GetComponent<cPopupCompletion>()._LabelcompletionMoney;
                _popupmoneylabel.text = _LabelcompletionSign.text;
                break;

            case _FarmState.Gifting:
                // The count is read once before popping, since popping shrinks the stack during
                // the loop.
                int count = _StackGiftobj.Count;
                for (int i = 0; i < count; i++)
                {
                    DestroyObject(_StackGiftobj.Pop());
                }
                _state = _FarmState.Idle;

                GameObject obj = cManagerMainScene._GetInst()._farmManager._PopupGift();
                cPopupAndBackKey._GetInst()._stackObject.Push(obj);
                cPopupFarmGift pfg = obj.GetComponent<cPopupFarmGift>();

                string key = string.Format("{0}{1}{2}", _eDateKey.Farm.ToString(), _number, "_Compensation");
                string value = PlayerPrefs.GetString(key);

                // Recreates the culture from the saved type name before the keys are cleared, so
                // the gift popup gets the kind that was grown.
                switch(value)
                {
                    case "cFarmManager+cCulture1":
                        _culture = cManagerMainScene._GetInst()._farmManager._CreateCulture(cKind._eKindNumber.LowClass);
                        break;

                    case "cFarmManager+cCulture2":
                        _culture = cManagerMainScene._GetInst()._farmManager._CreateCulture(cKind._eKindNumber.MiddleClass);
                        break;

                    case "cFarmManager+cCulture3":
                        _culture = cManagerMainScene._GetInst()._farmManager._CreateCulture(cKind._eKindNumber.UpperClass);
                        break;

                    case "cFarmManager+cCulture4":
                        _culture = cManagerMainScene._GetInst()._farmManager._CreateCulture(cKind._eKindNumber.Special);
                        break;
                }
                pfg._Init(_culture);
                // Clearing both keys means the next _Init restores this plot as Idle with no
                // timer.
                PlayerPrefs.SetString(key, string.Empty);

                string timekey = string.Format("{0}{1}{2}", _eDateKey.Farm.ToString(), _number, "_Time");
                PlayerPrefs.SetString(timekey, string.Empty);
                _Objsign.SetActive(true);
                break;

            case _FarmState.Delete: cManagerMainScene._GetInst()._farmManager._PopupDelete(this); 
                break;
        }
    }

    /// <summary>
    /// Uses the same rounding as _timeProcess, so 601 seconds left shows 2.
    /// </summary>
    public void _CompletionInit(UILabel label)
    {
        quotient = (int)_timeCount.TotalSeconds / 600;
        remainder = (int)_timeCount.TotalSeconds % 600;
        if (remainder != 0)
        {
            remainder = 1;
        }
        else
        {
            remainder = 0;
        }
        label.text = (quotient + remainder).ToString();
    }

    /// <summary>
    /// Ends growth at once, whether called by the finished countdown or directly: it removes the
    /// baby, shows a gift box and moves to Gifting.
    /// </summary>
    public void _ImmedateCommit()
    {
        DestroyObject(_baby);
        _timeBorderObj.SetActive(false);
        _Objsign.SetActive(false);
        _ObjcompletionSign.SetActive(false);
        _CreateGiftBox();
        _state = _FarmState.Gifting;
        // An early finish saves its end time as now, so the plot is still ready after a restart.
        PlayerPrefs.SetString(string.Format("{0}{1}{2}", _eDateKey.Farm.ToString(), _number, "_Time"), System.DateTime.Now.ToString(CultureInfo.InvariantCulture));
        _RollBack();
        StopAllCoroutines();

        // At most one Farm exclamation is added; if one already exists, nothing more is done.
        if (cManagerMainScene._GetInst()._IsExclamation(_eScenePlace.Farm))
        {
            return;
        }

        cManagerMainScene.cExclamation ce = new cManagerMainScene.cExclamation();
        ce._place = _eScenePlace.Farm;
        ce._GetObj().transform.parent = cManagerMainScene._GetInst()._BottomButtonList[(int)_eScenePlace.Farm].transform;
        ce._GetObj().transform.localScale = new Vector3(50.0f, 50.0f, 1.0f);
        var halfbutton = Vector3.zero;

        // The size comes from whichever of the on and off sprites is active.
        if(cManagerMainScene._GetInst()._BottomButtonList[(int)_eScenePlace.Farm]._onObj.activeSelf)
        {
            // This is one third of the sprite's size with x negated, so a 90 by 60 sprite places
            // the mark at (-30, 20) from the button's centre.
            halfbutton = cManagerMainScene._GetInst()._BottomButtonList[(int)_eScenePlace.Farm]._onObj.GetComponent<UISprite>().localSize / 9 * 3;
            halfbutton.x *= -1;
            ce._GetObj().transform.localPosition = halfbutton;
        }
        else
        {
            halfbutton = cManagerMainScene._GetInst()._BottomButtonList[(int)_eScenePlace.Farm]._offObj.GetComponent<UISprite>().localSize / 9 * 3;
            halfbutton.x *= -1;
            ce._GetObj().transform.localPosition = halfbutton;
        }

        cManagerMainScene._GetInst()._AddExclamation(ce);
    }

    /// <summary>
    /// Abandons the growing culture: it stops the countdown, clears the time and type keys, removes
    /// the baby and returns to Idle before notifying the manager.
    /// </summary>
    public void _Delete()
    {
        _state = _FarmState.Idle;
        StopAllCoroutines();

        string timekey = string.Format("{0}{1}{2}", _eDateKey.Farm.ToString(), _number, "_Time");
        PlayerPrefs.SetString(timekey, string.Empty);

        string Comkey = string.Format("{0}{1}{2}", _eDateKey.Farm.ToString(), _number, "_Compensation");
        PlayerPrefs.SetString(Comkey, string.Empty);

        DestroyObject(_baby);
        _timeBorderObj.SetActive(false);
        _cover.SetActive(false);
        _Objsign.SetActive(true);
        _ObjDeletesign.SetActive(false);
        _ObjcompletionSign.SetActive(false);
        cManagerMainScene._GetInst()._farmManager._DeleteReturn();
    }

    /// <summary>
    /// Destroys any existing boxes first, so after each call the stack holds exactly one gift box
    /// under _transgift.
    /// </summary>
    void _CreateGiftBox()
    {
        int count = _StackGiftobj.Count;
        for (int i = 0; i < count; i++)
        {
            DestroyObject(_StackGiftobj.Pop());
        }

        GameObject gift = Instantiate(cManagerMainScene._GetInst()._farmManager._GiftBox, _transgift);
        gift.transform.localPosition = Vector3.zero;
        gift.transform.localScale = new Vector3(75, 75);
        _StackGiftobj.Push(gift);
    }

    /// <summary>
    /// The ToString of these names forms the PlayerPrefs keys, so renaming a value detaches that
    /// plot's saved data.
    /// </summary>
    public enum _FarmNumber
    {
        A, 
        B,
        C,
        D,
        E,
        F,
        G,
        H,
        I,
        J,
        K,
        L
    }

    /// <summary>
    /// NotOpen lasts until the plot is bought, Working lasts while the countdown runs, and Gifting
    /// lasts until the gift is collected.
    /// </summary>
    public enum _FarmState
    {
        NotOpen,
        Idle,
        CultureIdle,
        Working,
        Gifting,
        Delete
    }
}
