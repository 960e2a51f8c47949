/*
 * Runs a daily draw board of slots. Each child cPick gets one reward record, and the records are
 * split into four tiers by slot count. Everything persists in PlayerPrefs under keys built from a
 * _eDateKey name plus an index. Start builds the records with _DBInit, deals them to slots with
 * _SlotInit, then loads or computes the next 06:00 reset in UTC+9 with _PicktimeProcess. A draw
 * spends a free pick, and once none are left it goes through a rewarded video;
 * _SetPickCountFunctionDecrease keeps the count. When every record is opened, a per-second
 * coroutine counts down to the reset, then wipes the records, deals a new board and refills the
 * picks to three.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Globalization;

public class cPickManager : MonoBehaviour {

    public enum _ePickState
    {
        CLOSE,
        OPENING,
        NULL,
        Disabled,
        Activation,
        OPEN
    }

    /// <summary>
    /// Wraps the integer that ends every PlayerPrefs key of one reward record; _DBInit numbers the
    /// records from 0 upward in tier order.
    /// </summary>
    public struct sIndex
    {
        public sIndex(int index)
        {
            _index = index;
        }
        public int _index;
    }

    #region Class

    /// <summary>
    /// Persistent view of one reward record. PickKey+n holds the tier type name, PickSetting+n the
    /// reward kind, and PickOpen+n whether the record was opened. _information is filled only by
    /// _SaveDB or _DBisSaved, so one of them must run before _GetInformation is used.
    /// </summary>
    public class cPickDB
    {
        public cPickDB(sIndex index)
        {
            _index = index;
        }

        void _GiftSetting()
        {
            string sGiftGet = string.Format("{0}{1}", _eDateKey.PickSetting, _index._index.ToString());
            // Random.Range with int bounds excludes the upper bound, so 0 to 4 covers the five
            // _ePickinfo values equally. The stored text is the enum name, except for the coupon,
            // which is stored as "CouPon".
            switch (UnityEngine.Random.Range(0, 5))
            {
                case (int)cPickInformation._ePickinfo.Gold:
                    PlayerPrefs.SetString(sGiftGet, cPickInformation._ePickinfo.Gold.ToString());
                    break;
                case (int)cPickInformation._ePickinfo.Rudy:
                    PlayerPrefs.SetString(sGiftGet, cPickInformation._ePickinfo.Rudy.ToString());
                    break;
                case (int)cPickInformation._ePickinfo.Force:
                    PlayerPrefs.SetString(sGiftGet, cPickInformation._ePickinfo.Force.ToString());
                    break;
                case (int)cPickInformation._ePickinfo.Kind:
                    PlayerPrefs.SetString(sGiftGet, cPickInformation._ePickinfo.Kind.ToString());
                    break;
                case (int)cPickInformation._ePickinfo.Coupon:
                    PlayerPrefs.SetString(sGiftGet, "CouPon");
                    break;
            }
        }

        public string _GetSettingData()
        {
            string sGiftGet = string.Format("{0}{1}", _eDateKey.PickSetting, _index._index.ToString());
            string sGift = PlayerPrefs.GetString(sGiftGet);
            // Empty means the record has no reward kind yet, as after _DBAllDelete has written
            // empty strings.
            if (sGift == string.Empty)
                return string.Empty;
            else
                return sGift;
        }

        public void _Open()
        {
            string sOpenSetting = string.Format("{0}{1}", _eDateKey.PickOpen, _index._index.ToString());
            PlayerPrefs.SetString(sOpenSetting, "true");
        }

        public bool _IsOpen()
        {
            string sOpenSetting = string.Format("{0}{1}", _eDateKey.PickOpen, _index._index.ToString());
            string sGetSetting = PlayerPrefs.GetString(sOpenSetting);

            // Any non-empty value counts as opened; _DBAllDelete writes an empty string to close
            // the record again.
            if (sGetSetting == string.Empty)
                return false;

            return true;
        }

        public void _SaveDB(cPickInformation info)
        {
            _information = info;
            string sSettingKey = string.Format("{0}{1}", _eDateKey.PickKey, _index._index.ToString());
            // ToString on these nested classes gives their type name, which _DBinSaved later
            // matches to rebuild the tier. The reward kind is rolled again on every save.
            PlayerPrefs.SetString(sSettingKey, info.ToString());
            _GiftSetting();
        }

        public bool _DBisSaved()
        {
            string sSettingKey = string.Format("{0}{1}", _eDateKey.PickKey, _index._index.ToString());
            string sKey = PlayerPrefs.GetString(sSettingKey);
            if (sKey == string.Empty)
                return false;

            // Matches the stored type name against each tier in turn. If none match, _information
            // stays null, yet the method still reports the record as saved.
            if (sKey.Contains(typeof(cPick1).ToString()))
                _information = new cPick1();
            else if (sKey.Contains(typeof(cPick2).ToString()))
                _information = new cPick2();
            else if (sKey.Contains(typeof(cPick3).ToString()))
                _information = new cPick3();
            else if (sKey.Contains(typeof(cPick4).ToString()))
                _information = new cPick4();

            return true;
        }

        public sIndex _GetIndex()
        {
            return _index;
        }

        public cPickManager.cPickInformation _GetInformation()
        {
            return _information;
        }
        private sIndex _index;
        private cPickInformation _information;
    }

    /// <summary>
    /// One reward tier. Each sprite overload points the given icon at the tier's artwork and
    /// returns the amount, and the plain overloads return the same amounts. The exception is
    /// _GetKind(), which also adds kinds to the farm, so it changes game state on every call.
    /// _GetKindNumber returns the kind without that side effect.
    /// </summary>
    public abstract class cPickInformation
    {
        public enum _ePickinfo
        {
            Gold,
            Rudy,
            Force,
            Kind,
            Coupon
        }
        public abstract int _GetGold(ref UISprite sprite);
        public abstract int _GetRudy(ref UISprite sprite);
        public abstract int _GetForce(ref UISprite sprite);
        public abstract cKind._eKindNumber _GetKind(ref UISprite sprite);
        public abstract int _GetCoupon(ref UISprite sprite);

        public abstract int _GetGold();
        public abstract int _GetRudy();
        public abstract int _GetForce();
        public abstract cKind._eKindNumber _GetKind();
        public abstract int _GetKindCount();
        public abstract int _GetCoupon();
        public abstract cKind._eKindNumber _GetKindNumber();
    }

    /// <summary>
    /// Lowest tier: 300 gold, 10 Rudy, 5 force, one LowClass kind and 1 coupon. _DBInit makes half
    /// of the records this tier.
    /// </summary>
    class cPick1 : cPickInformation
    {
        public override int _GetGold(ref UISprite sprite)
        {
            sprite.spriteName = "Money_1";
            sprite.MakePixelPerfect();
            // Set after MakePixelPerfect, so the icon is first sized to its native pixels and then
            // shown at half that size.
            sprite.transform.localScale = new Vector3(0.5f, 0.5f, 1.0f);
            return 300;
        }
        public override int _GetRudy(ref UISprite sprite)
        {
            sprite.spriteName = "Money_4";
            sprite.MakePixelPerfect();
            sprite.transform.localScale = new Vector3(0.5f, 0.5f, 1.0f);
            return 10;
        }
        public override int _GetForce(ref UISprite sprite)
        {
            sprite.spriteName = "Force";
            sprite.MakePixelPerfect();
            sprite.transform.localScale = new Vector3(0.5f, 0.5f, 1.0f);
            return 5;
        }
        public override cKind._eKindNumber _GetKind(ref UISprite sprite)
        {
            sprite.spriteName = "Farm_7";
            sprite.MakePixelPerfect();
            sprite.transform.localScale = new Vector3(0.8f, 0.8f, 1.0f);
            return cKind._eKindNumber.LowClass;
        }

        public override int _GetGold()
        {
            return 300;
        }
        public override int _GetRudy()
        {
            return 10;
        }
        public override int _GetForce()
        {
            return 5;
        }
        public override cKind._eKindNumber _GetKind()
        {
            // Adds one kind to farm list entry 0, matching _GetKindCount; each call grants it
            // again.
            cManagerMainScene._GetInst()._farmManager._lisfkind[0]._AddKind();
            return cKind._eKindNumber.LowClass;
        }
        public override int _GetKindCount()
        {
            return 1;
        }
        public override cKind._eKindNumber _GetKindNumber()
        {
            return cKind._eKindNumber.LowClass;
        }
        public override int _GetCoupon(ref UISprite sprite)
        {
            sprite.spriteName = "CouPon";
            sprite.MakePixelPerfect();
            sprite.transform.localScale = new Vector3(0.5f, 0.5f, 1.0f);
            return 1;
        }
        public override int _GetCoupon()
        {
            return 1;
        }
    }

    /// <summary>
    /// 500 gold, 20 Rudy, 10 force, two LowClass kinds and 2 coupons; a quarter of the records.
    /// </summary>
    class cPick2 : cPickInformation
    {
        public override int _GetGold(ref UISprite sprite)
        {
            sprite.spriteName = "Money_1";
            sprite.MakePixelPerfect();
            sprite.transform.localScale = new Vector3(0.5f, 0.5f, 1.0f);
            return 500;
        }
        public override int _GetRudy(ref UISprite sprite)
        {
            sprite.spriteName = "Money_4";
            sprite.MakePixelPerfect();
            sprite.transform.localScale = new Vector3(0.5f, 0.5f, 1.0f);
            return 20;
        }
        public override int _GetForce(ref UISprite sprite)
        {
            sprite.spriteName = "Force";
            sprite.MakePixelPerfect();
            sprite.transform.localScale = new Vector3(0.5f, 0.5f, 1.0f);
            return 10;
        }
        public override cKind._eKindNumber _GetKind(ref UISprite sprite)
        {
            sprite.spriteName = "Farm_7";
            sprite.MakePixelPerfect();
            sprite.transform.localScale = new Vector3(0.8f, 0.8f, 1.0f);
            return cKind._eKindNumber.LowClass;
        }

        public override int _GetGold()
        {
            return 500;
        }
        public override int _GetRudy()
        {
            return 20;
        }
        public override int _GetForce()
        {
            return 10;
        }
        public override cKind._eKindNumber _GetKind()
        {
            // Two additions to entry 0, matching the count of 2 from _GetKindCount.
            cManagerMainScene._GetInst()._farmManager._lisfkind[0]._AddKind();
            cManagerMainScene._GetInst()._farmManager._lisfkind[0]._AddKind();
            return cKind._eKindNumber.LowClass;
        }
        public override int _GetKindCount()
        {
            return 2;
        }
        public override cKind._eKindNumber _GetKindNumber()
        {
            return cKind._eKindNumber.LowClass;
        }
        public override int _GetCoupon(ref UISprite sprite)
        {
            sprite.spriteName = "CouPon";
            sprite.MakePixelPerfect();
            sprite.transform.localScale = new Vector3(0.5f, 0.5f, 1.0f);
            return 2;
        }
        public override int _GetCoupon()
        {
            return 2;
        }
    }

    /// <summary>
    /// 1000 gold, 30 Rudy, 15 force, three LowClass kinds and 3 coupons; a sixth of the records.
    /// </summary>
    class cPick3 : cPickInformation
    {
        public override int _GetGold(ref UISprite sprite)
        {
            sprite.spriteName = "Money_2";
            sprite.MakePixelPerfect();
            sprite.transform.localScale = new Vector3(0.5f, 0.5f, 1.0f);
            return 1000;
        }
        public override int _GetRudy(ref UISprite sprite)
        {
            sprite.spriteName = "Money_5";
            sprite.MakePixelPerfect();
            sprite.transform.localScale = new Vector3(0.5f, 0.5f, 1.0f);
            return 30;
        }
        public override int _GetForce(ref UISprite sprite)
        {
            sprite.spriteName = "Force";
            sprite.MakePixelPerfect();
            sprite.transform.localScale = new Vector3(0.5f, 0.5f, 1.0f);
            return 15;
        }

        public override cKind._eKindNumber _GetKind(ref UISprite sprite)
        {
            sprite.spriteName = "Farm_7";
            sprite.MakePixelPerfect();
            sprite.transform.localScale = new Vector3(0.8f, 0.8f, 1.0f);
            return cKind._eKindNumber.LowClass;
        }

        public override int _GetGold()
        {
            return 1000;
        }
        public override int _GetRudy()
        {
            return 30;
        }
        public override int _GetForce()
        {
            return 15;
        }
        public override cKind._eKindNumber _GetKind()
        {
            // Three additions to entry 0, matching the count of 3 from _GetKindCount.
            cManagerMainScene._GetInst()._farmManager._lisfkind[0]._AddKind();
            cManagerMainScene._GetInst()._farmManager._lisfkind[0]._AddKind();
            cManagerMainScene._GetInst()._farmManager._lisfkind[0]._AddKind();
            return cKind._eKindNumber.LowClass;
        }
        public override int _GetKindCount()
        {
            return 3;
        }
        public override cKind._eKindNumber _GetKindNumber()
        {
            return cKind._eKindNumber.LowClass;
        }
        public override int _GetCoupon(ref UISprite sprite)
        {
            sprite.spriteName = "CouPon";
            sprite.MakePixelPerfect();
            sprite.transform.localScale = new Vector3(0.5f, 0.5f, 1.0f);
            return 3;
        }
        public override int _GetCoupon()
        {
            return 3;
        }
    }

    /// <summary>
    /// Top tier: 2500 gold, 50 Rudy, 20 force, one MiddleClass kind and 5 coupons. There is one
    /// such record per twelve slots, and _SlotInit stores its slot in _firstindex.
    /// </summary>
    class cPick4 : cPickInformation
    {
        public override int _GetGold(ref UISprite sprite)
        {
            sprite.spriteName = "Money_3";
            sprite.MakePixelPerfect();
            sprite.transform.localScale = new Vector3(0.5f, 0.5f, 1.0f);
            return 2500;
        }
        public override int _GetRudy(ref UISprite sprite)
        {
            sprite.spriteName = "Money_6";
            sprite.MakePixelPerfect();
            sprite.transform.localScale = new Vector3(0.5f, 0.5f, 1.0f);
            return 50;
        }
        public override int _GetForce(ref UISprite sprite)
        {
            sprite.spriteName = "Force";
            sprite.MakePixelPerfect();
            sprite.transform.localScale = new Vector3(0.5f, 0.5f, 1.0f);
            return 20;
        }
        public override cKind._eKindNumber _GetKind(ref UISprite sprite)
        {
            sprite.spriteName = "Farm_8";
            sprite.MakePixelPerfect();
            sprite.transform.localScale = new Vector3(0.8f, 0.8f, 1.0f);
            return cKind._eKindNumber.MiddleClass;
        }

        public override int _GetGold()
        {
            return 2500;
        }
        public override int _GetRudy()
        {
            return 50;
        }
        public override int _GetForce()
        {
            return 20;
        }
        public override cKind._eKindNumber _GetKind()
        {
            // Unlike the other tiers, this adds to farm list entry 1 rather than entry 0.
            cManagerMainScene._GetInst()._farmManager._lisfkind[1]._AddKind();
            return cKind._eKindNumber.MiddleClass;
        }
        public override int _GetKindCount()
        {
            return 1;
        }
        public override cKind._eKindNumber _GetKindNumber()
        {
            return cKind._eKindNumber.MiddleClass;
        }
        public override int _GetCoupon(ref UISprite sprite)
        {
            sprite.spriteName = "CouPon";
            sprite.MakePixelPerfect();
            sprite.transform.localScale = new Vector3(0.5f, 0.5f, 1.0f);
            return 5;
        }
        public override int _GetCoupon()
        {
            return 5;
        }
    }

    #endregion


    /// <summary>
    /// Slots in the child order of this transform; a slot's position here is the number used in its
    /// PickIndex key.
    /// </summary>
    private List<cPick> _listpick = new List<cPick>();
    /// <summary>
    /// Slot that holds the cPick4 record; it stays -1 until _SlotInit finds one.
    /// </summary>
    private int _firstindex = -1;
    /// <summary>
    /// Reward records in tier order. With twelve slots, indices 0 to 5 are cPick1, 6 to 8 cPick2, 9
    /// and 10 cPick3, and 11 cPick4.
    /// </summary>
    private List<cPickDB> _listDB = new List<cPickDB>();

    /// <summary>
    /// Time left until the next reset. In Start, _PicktimeProcess overwrites this one-hour starting
    /// value before it is read.
    /// </summary>
    private TimeSpan _timeCount = new TimeSpan(1, 0, 0);
    /// <summary>
    /// Amount taken off _timeCount on each tick of the countdown.
    /// </summary>
    private TimeSpan _constSeconds = new TimeSpan(0, 0, 1);

    void Start()
    {
        for (int z = 0; z < transform.childCount; z++)
        {
            // GetComponent returns null for a child without a cPick, so every child is expected to
            // carry one.
            _listpick.Add(transform.GetChild(z).GetComponent<cPick>());
        }
        _labelTime.text = LanguageManager.GetInstance().GetWord("#Shop_Pick_2");
        // Order matters: _SlotInit deals from _listDB, so _DBInit must fill it first.
        _DBInit();
        _SlotInit();
        _PicktimeProcess();
        if (cManagerMainScene._GetInst()._shopManager._pickcount <= 0)
        {
            _labelpickCount.text = string.Format("{0}", LanguageManager.GetInstance().GetWord("#WatchVideos"));
            _ani.SetTrigger("_isoff");
        }
        else
        {
            _ani.SetTrigger("_ison");
            _labelpickCount.text = string.Format("{0}{1}{2}{3}", LanguageManager.GetInstance().GetWord("#FreeDrawing"), "(", cManagerMainScene._GetInst()._shopManager._pickcount, "/3)");
        }

        // bResult ends true when at least one record is still unopened.
        bool bResult = false;
        for (int z = 0; z < _listDB.Count; z++)
        {
            if (!_listDB[z]._IsOpen())
            {
                bResult = true;
                break;
            }
        }
        // When the board is fully opened, the button is shown as disabled and the countdown to the
        // reset starts. While records are left, the countdown starts here only if the reset time
        // has already passed; the coroutine then skips its loop and resets at once.
        if (bResult == false)
        {
            _activeButtonSprite.spriteName = "UpgreadNot";
            StartCoroutine(_timeProcess());
        }
        else
        {
            if (_timeCount.TotalSeconds <= 0)
            {
                StartCoroutine(_timeProcess());
            }
        }
        // Chooses the title artwork from the language name, for example Pick_Korean.
        _pick_a.spriteName = string.Format("{0}{1}", "Pick_", LanguageManager.GetInstance().GetLanguage());
        if(_pick_a.spriteName == string.Empty) {
            _pick_a.spriteName = "Pick_Korean";
        }


    }
    private void _PicktimeProcess()
    {
        // The NowTime key holds the next reset moment, not the current time.
        string sTime = _eDateKey.NowTime.ToString();
        string sLoadTime = PlayerPrefs.GetString(sTime);
        // All times are UTC plus nine hours, so the 06:00 reset follows that offset and not the
        // device's time zone.
        DateTime crrentTime = DateTime.UtcNow.AddHours(9);
        if (sLoadTime == string.Empty)
        {
            // Targets the next 06:00: for example at 14:25, 24 - 14 + 6 = 16 hours gives 06:25, then
            // minutes and seconds are trimmed to 06:00:00; at 03:25 it is 06:00 the same day.
            int limittimeonToday = (crrentTime.Hour < 6 ? 0 : 24) - crrentTime.Hour + 6;
            crrentTime = crrentTime.AddHours(limittimeonToday);
            crrentTime = crrentTime.AddMinutes(-crrentTime.Minute);
            crrentTime = crrentTime.AddSeconds(-crrentTime.Second);
            PlayerPrefs.SetString(sTime, crrentTime.ToString(CultureInfo.InvariantCulture));

            // For example, at 14:25 the target is 06:00, so this is 15 h 35 min.
            _timeCount = (crrentTime) - DateTime.UtcNow.AddHours(9);
        }
        else
        {
            // Saved and read in the invariant culture, so a change of device culture between the two
            // does not matter; the reparse goes through the general format, date and time.
            DateTime loadTime = Convert.ToDateTime(sLoadTime, CultureInfo.InvariantCulture);
            string[] stringTime = loadTime.GetDateTimeFormats('G', CultureInfo.InvariantCulture);
            loadTime = Convert.ToDateTime(stringTime[0], CultureInfo.InvariantCulture);
            DateTime currenttTime = (DateTime.UtcNow.AddHours(9));
            // This is negative once the saved reset has passed, which Start and _timeProcess treat
            // as a reset that is due now.
            _timeCount = (loadTime) - currenttTime;
        }
    }
    private IEnumerator _timeProcess()
    {
        // Each tick takes one second off the count and waits one second of scaled game time, so
        // the count is not checked against the clock while it runs.
        while (_timeCount.TotalSeconds > 0)
        {
            _timeCount = _timeCount.Add(-_constSeconds);
            // Whole total hours are shown, so a wait longer than a day still reads correctly, for
            // example 25 and not 1.
            _labelTime.text = string.Format("{0}{1}{2}{3}{4}{5}{6}{7}", LanguageManager.GetInstance().GetWord("#ResetTime"), " : ", (int)_timeCount.TotalHours, LanguageManager.GetInstance().GetWord("#Hour"), _timeCount.Minutes, LanguageManager.GetInstance().GetWord("#Minute"), _timeCount.Seconds, LanguageManager.GetInstance().GetWord("#Second"));
            yield return new WaitForSeconds(1.0f);
        }

        if (_timeCount.TotalSeconds <= 0)
        {
            /// TIME 초기화
            string sTime = _eDateKey.NowTime.ToString();
            string sLoadTime = PlayerPrefs.GetString(sTime);
            // Empties the saved reset so that _PicktimeProcess computes the next 06:00 instead of
            // loading the one that has passed.
            PlayerPrefs.SetString(sTime, string.Empty);
            _PicktimeProcess();
            /// TIME 초기화


            /// DB 초기화
            _DBAllDelete();
            _listDB.Clear();
            _DBInit();
            _SlotInit();
            /// DB 초기화

            ///DB 카운트 초기화
            string sTimeCount = _eDateKey.PickCount.ToString();
            string sLoadTimeCount = PlayerPrefs.GetString(sTimeCount);
            // Refills the free picks to three, both in prefs and in the shop manager, which
            // matches the "/3" shown in the label.
            PlayerPrefs.SetString(sTimeCount, "3");
            cManagerMainScene._GetInst()._shopManager._pickcount = 3;
            _ani.SetTrigger("_ison");
            cManagerMainScene._GetInst()._shopManager._pickAni.SetTrigger("_ison");
            _labelpickCount.text = string.Format("{0}{1}{2}{3}", LanguageManager.GetInstance().GetWord("#FreeDrawing"), "(", cManagerMainScene._GetInst()._shopManager._pickcount, "/3)");
            _activeButtonSprite.spriteName = "Upgread";
        }
    }
    public void _Close()
    {
        cPopupAndBackKey._GetInst()._Close(_rootGameobj);
    }
    public void _SettingReward()
    {
        // Sets the count to exactly one, replacing any current value, and then refreshes the
        // label.
        cManagerMainScene._GetInst()._shopManager._pickcount = 1;
        _labelpickCount.text = string.Format("{0}{1}{2}{3}", LanguageManager.GetInstance().GetWord("#FreeDrawing"), "(", cManagerMainScene._GetInst()._shopManager._pickcount, "/3)");
    }
    #region 버튼 처리.
    public void _Active()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);

        // If every record is opened, nothing can be drawn, so the button is disabled and no pick
        // or video is used.
        bool bResult = false;
        for (int z = 0; z < _listDB.Count; z++)
        {
            if (!_listDB[z]._IsOpen())
            {
                bResult = true;
                break;
            }
        }

        if (bResult == false)
        {
            _activeButtonSprite.spriteName = "UpgreadNot";
            return;
        }

        // With no free picks left: show the service popup when the service flag is off; otherwise
        // show a loaded rewarded video, queuing a cRewardPick event that refers back to this
        // manager, or request a video if none is loaded yet.
        if (cManagerMainScene._GetInst()._shopManager._pickcount <= 0)
        {
            if (!cRoot._GetInst()._isServiceTrue)
            {
                GameObject pop = Instantiate<GameObject>(cRoot._GetInst()._popupService, _rootGameobj.transform);
                pop.transform.localPosition = Vector2.zero;
                // The new popup is pushed onto the cPopupAndBackKey stack along with the other
                // open popups.
                cPopupAndBackKey._GetInst()._stackObject.Push(pop);
                return;
            }
            else if (cRoot._GetInst()._GetAbsManager()._GetVideo().IsLoaded())
            {
                cRoot.cAbsManager.cRewardPick rp = new cRoot.cAbsManager.cRewardPick();
                rp._pickManager = this;
                cRoot._GetInst()._GetAbsManager()._listevent.Push(rp);
                cRoot._GetInst()._GetAbsManager()._GetVideo().Show();
            }
            else
            {
                cRoot._GetInst()._GetAbsManager().RequestRewardBasedVideo();
            }
        }
        else
        {
            // A free pick is available, so every slot is activated. The count itself is lowered in
            // _SetPickCountFunctionDecrease, not here.
            for (int z = 0; z < _listpick.Count; z++)
            {
                _listpick[z]._Active();
            }
        }
    }

    /// <summary>
    /// 광고 보고 뽑기
    /// </summary>
    public void _RewordActive()
    {
        // Activates every slot as _Active does, but checks neither the pick count nor whether
        // unopened records remain.
        for (int z = 0; z < _listpick.Count; z++)
        {
            _listpick[z]._Active();
        }
        _ani.SetTrigger("_ison");
    }

    public void _ReDisabled()
    {
        for (int z = 0; z < _listpick.Count; z++)
        {
            _listpick[z]._ReDisabled();
        }
    }
    #endregion
    public void _SetPickCountFunctionDecrease()
    {
        string sTimeCount = _eDateKey.PickCount.ToString();

        // Already at zero: only the watch-video state and the stored value of 0 are set again.
        if (cManagerMainScene._GetInst()._shopManager._pickcount <= 0)
        {
            _labelpickCount.text = string.Format("{0}", LanguageManager.GetInstance().GetWord("#WatchVideos"));
            PlayerPrefs.SetString(sTimeCount, "0");
            _ani.SetTrigger("_isoff");
            cManagerMainScene._GetInst()._shopManager._pickAni.SetTrigger("_isoff");
        }
        else
        {
            // For example, 1 becomes 0 here and is saved, and the check below then switches the
            // label to the watch-video text.
            cManagerMainScene._GetInst()._shopManager._pickcount--;
            PlayerPrefs.SetString(sTimeCount, cManagerMainScene._GetInst()._shopManager._pickcount.ToString());
            _labelpickCount.text = string.Format("{0}{1}{2}{3}", LanguageManager.GetInstance().GetWord("#FreeDrawing"), "(", cManagerMainScene._GetInst()._shopManager._pickcount, "/3)");
            _ani.SetTrigger("_ison");
            if (cManagerMainScene._GetInst()._shopManager._pickcount <= 0)
            {
                _labelpickCount.text = string.Format("{0}", LanguageManager.GetInstance().GetWord("#WatchVideos"));
                PlayerPrefs.SetString(sTimeCount, "0");
                _ani.SetTrigger("_isoff");
                cManagerMainScene._GetInst()._shopManager._pickAni.SetTrigger("_isoff");
            }
        }

        // If this pick leaves no unopened record, the countdown to the reset starts.
        bool bResult = false;
        for (int z = 0; z < _listDB.Count; z++)
        {
            if (!_listDB[z]._IsOpen())
            {
                bResult = true;
                break;
            }
        }
        if (bResult == false)
        {
            _activeButtonSprite.spriteName = "UpgreadNot";
            StartCoroutine(_timeProcess());
        }
    }

    private void _SlotInit()
    {
        // Pool of record indices not yet dealt. It holds twelve entries, matching the twelve
        // records _DBInit makes for twelve slots.
        List<int> liIndex = new List<int>() { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 };
        int _index = -1;
        for (int z = 0; z < _listpick.Count; z++)
        {
            int randIndex = UnityEngine.Random.Range(0, liIndex.Count);
            // A slot that already has a saved record index keeps it, so the board stays the same
            // across restarts until the reset.
            _index = _GetSavedIndex(z);

            if (_index != -1)
            {
                _listpick[z]._SetDB(_listDB[_index]);
            }
            else
            {
                // Otherwise the slot gets the randomly drawn record, and its index is remembered
                // under PickIndex plus the slot number.
                _listpick[z]._SetDB(_listDB[liIndex[randIndex]]);
                _SaveData(z, liIndex[randIndex]);
            }
            if (_listpick[z]._GetDB()._GetInformation().GetType() == typeof(cPick4))
                _firstindex = z;
            // One value leaves the pool for each slot handled.
            liIndex.Remove(liIndex[randIndex]);
        }

        // Slots are initialized in a second pass, only after every slot has a record.
        for (int z = 0; z < _listpick.Count; z++)
        {
            _listpick[z]._Initialization();
        }
    }

    /// <summary>
    /// Writes empty strings instead of deleting keys, and every reader treats an empty string as
    /// absent. The keys are indexed by slot number, which also covers the record indices because
    /// both run from 0 to 11.
    /// </summary>
    private void _DBAllDelete()
    {
        for (int z = 0; z < _listpick.Count; z++)
        {
            string sData = string.Format("{0}{1}", _eDateKey.PickSetting, z.ToString());
            PlayerPrefs.SetString(sData, string.Empty);
            string sDBData = string.Format("{0}{1}", _eDateKey.PickOpen, z.ToString());
            PlayerPrefs.SetString(sDBData, string.Empty);
            string sDB = string.Format("{0}{1}", _eDateKey.PickKey, z.ToString());
            PlayerPrefs.SetString(sDB, string.Empty);
            string sFirst = string.Format("{0}",_eDateKey.PickFirst.ToString());
            PlayerPrefs.SetString(sFirst, string.Empty);
            string sIndex = string.Format("{0}{1}", _eDateKey.PickIndex, z.ToString());
            PlayerPrefs.SetString(sIndex, string.Empty);
        }
    }
    /// <summary>
    /// Tier sizes come from the slot count. For 12 slots: 12/2=6, 12/4=3, 12/6=2, 12/12=1, for 12
    /// in total. Integer division gives other totals for other counts; 8 slots, for example, give
    /// 4+2+1+0=7.
    /// </summary>
    private void _DBInit()
    {
        int index = 0;
        for (int z = 0; z < (_listpick.Count / 2); z++)
        {
            cPickDB db = new cPickDB(new sIndex(index));
            // A stored record keeps its tier and reward kind; only a missing record is created and
            // saved.
            if (db._DBisSaved()) { }
            else
            {
                db._SaveDB(new cPick1());
            }
            _listDB.Add(db);
            index += 1;
        }
        for (int z = 0; z < (_listpick.Count / 4); z++)
        {
            cPickDB db = new cPickDB(new sIndex(index));
            if (db._DBisSaved()) { }
            else
            {
                db._SaveDB(new cPick2());
            }
            _listDB.Add(db);
            index += 1;
        }
        for (int z = 0; z < (_listpick.Count / 6); z++)
        {
            cPickDB db = new cPickDB(new sIndex(index));
            if (db._DBisSaved()) { }
            else
            {
                db._SaveDB(new cPick3());
            }
            _listDB.Add(db);
            index += 1;
        }
        for (int z = 0; z < (_listpick.Count / 12); z++)
        {
            cPickDB db = new cPickDB(new sIndex(index));
            if (db._DBisSaved()) { }
            else
            {
                db._SaveDB(new cPick4());
            }
            _listDB.Add(db);
            index += 1;
        }
    }
    private int _GetSavedIndex(int index)
    {
        string sIndex = string.Format("{0}{1}", _eDateKey.PickIndex, index.ToString());
        string sLoad = PlayerPrefs.GetString(sIndex);

        // -1 marks a slot with no saved record. A value that is not numeric would make int.Parse
        // throw.
        if (sLoad == string.Empty)
            return -1;

        return int.Parse(sLoad);
    }
    private void _SaveData(int index, int value)
    {
        string sIndex = string.Format("{0}{1}", _eDateKey.PickIndex, index.ToString());
        PlayerPrefs.SetString(sIndex, value.ToString());
    }

    public cPick _GetFirstPrize()
    {
        // Returns the cPick4 slot. While _firstindex is still -1, the list indexer throws.
        return _listpick[_firstindex];
    }

    public _ePickState _managerstate = _ePickState.CLOSE;
    public GameObject _PopupShopEffect;
    public GameObject _rootGameobj;
    public UILabel _labelpickCount;
    public UILabel _labelTime;
    public UISprite _activeButtonSprite;
    public Animator _ani;
    public UISprite _pick_a;
}
