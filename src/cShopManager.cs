/*
 * Runs the shop screen: it keeps an 11-step life upgrade table and saves the reached level in
 * PlayerPrefs, opens purchase and info popups, pushes each one onto the shared back-key stack,
 * sends real-money buys to cPurchasing by product id and plays reward videos for rubies. Two
 * timers use one clock, UTC plus nine hours. One refills a daily pick count to 3 once a stored
 * 06:00 reset time has passed. The other is a daily-course countdown; when it ends, every daily
 * room is reset and the next end is set for 06:00 two days later. _Start must run first, because
 * the life methods index _lifelist and write to _lifeLabel, and only _Start creates them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

public class cShopManager : MonoBehaviour {
    #region Public
    public GameObject _popupPick;
    public GameObject _popupDailyBuy;
    public GameObject _popupLifeUpgread;
    public GameObject _popupGoShop;
    public GameObject _popupBuyGold;
    public GameObject _popupBuyKind;
    public GameObject _popupFail;
    public GameObject _popupComplate;
    public GameObject _popupRewardRuby;
    public UIScrollView _scrollview;
    public Transform _TransformRuby;
    public Transform _TransformGold;
    public UILabel _labelLifeUpGread;
    public UILabel _labelLifeLevel;
    public UILabel _labelLifeValue1;
    public UILabel _labelLifeValue2;
    public UILabel _labelLifeValueAdd;
    #endregion
    #region Private
    /// <summary>
    /// Upgrade table built in _Start; the index is the level, and each entry holds the life amount
    /// and the gold cost of reaching that level from the one below.
    /// </summary>
    cLife[] _lifelist;             //체력 정보
    /// <summary>
    /// Index into _lifelist, 0 to 10, loaded from the LifeKey PlayerPrefs entry by
    /// _LifeInitialization and shown to the player as this value plus 1.
    /// </summary>
    int _lifelavel;                 //현제 보유중인 체력
    #endregion
    #region Public
    public bool _iscut;             //짤림 체크
    #endregion
    #region Test
    //라벨
    private cManagerMainScene.cLabel _lifeLabel;
    private cManagerMainScene.cLabel _dailyLabel;
    //데일리 코스
    public cShopDailyRoom[] _listdailyroom;
    /// <summary>
    /// The one-hour start value is replaced in _Start by _DailytimeProcess before the countdown
    /// coroutine reads it.
    /// </summary>
    private System.TimeSpan _timeCount = new System.TimeSpan(1, 0, 0);
    /// <summary>
    /// Step subtracted from _timeCount on each pass of _IDailyTime.
    /// </summary>
    private System.TimeSpan _constSeconds = new System.TimeSpan(0, 0, 1);
    public UILabel _labeldailyTime;
    public UILabel _labeldailyValue;
    /// <summary>
    /// Refilled to 3 and mirrored in the PickCount PlayerPrefs entry as a decimal string.
    /// </summary>
    public int _pickcount;                              //픽의 숫자
    public Animator _pickAni;
    public GameObject _Life_Upgread_False;
    public GameObject _Life_Upgread_True;
    /// <summary>
    /// Indices 0, 1 and 2 are checked by the three pack buttons, each against its own product id.
    /// </summary>
    public cShopPack[] _Packs;
    /// <summary>
    /// Indices 0 to 4 receive the store prices of the five ruby products, in the same order as the
    /// ruby buttons.
    /// </summary>
    public UILabel[] _labelsmoney;
    public UISprite _pick_a;
    #endregion



    #region cLife_Class
    /// <summary>
    /// Read-only pair of a life amount and the gold cost of an upgrade, each wrapped in its own
    /// struct.
    /// </summary>
    class cLife
    {
        public struct slifeValue
        {
            int _value;
            public slifeValue(int value)
            {
                _value = value;
            }
            public int _GetLifeValue()
            {
                return _value;
            }
        }
        public struct slifeUpgread
        {
            int _value;
            public slifeUpgread(int value)
            {
                _value = value;
            }
            public int _GetLifeUpgread()
            {
                return _value;
            }
        }
        slifeValue _lifevalue;
        slifeUpgread _lifeUpgread;
        public cLife(slifeValue life, slifeUpgread upgread)
        {
            _lifevalue = life;
            _lifeUpgread = upgread;
        }
        public int _GetLifeValue()
        {
            return _lifevalue._GetLifeValue();
        }
        public int _GetLifeUpGread()
        {
            return _lifeUpgread._GetLifeUpgread();
        }
    }
    #endregion
    /// <summary>
    /// Life values rise by 20 per level, from 50 to 250, and costs climb from 0 to 93000. The first
    /// entry's cost is never charged, because an upgrade charges the entry being reached. The life
    /// label is built with the cost at the current index and then corrected by _LifeInitialization.
    /// </summary>
    public void _Start()
    {
        //체력 정보 초기화
        _lifelist = new cLife[] { new cLife(new cLife.slifeValue(50), new cLife.slifeUpgread(0)),    //체력 1
                                  new cLife(new cLife.slifeValue(70), new cLife.slifeUpgread(2000)),    //체력 2
                                  new cLife(new cLife.slifeValue(90), new cLife.slifeUpgread(5000)),    //체력 3
                                  new cLife(new cLife.slifeValue(110), new cLife.slifeUpgread(9000)),   //체력 4
                                  new cLife(new cLife.slifeValue(130), new cLife.slifeUpgread(15000)),   //체력 5
                                  new cLife(new cLife.slifeValue(150), new cLife.slifeUpgread(23000)),  //체력 6
                                  new cLife(new cLife.slifeValue(170), new cLife.slifeUpgread(33000)),  //체력 7
                                  new cLife(new cLife.slifeValue(190), new cLife.slifeUpgread(45000)),  //체력 8
                                  new cLife(new cLife.slifeValue(210), new cLife.slifeUpgread(59000)),  //체력 9
                                  new cLife(new cLife.slifeValue(230), new cLife.slifeUpgread(75000)),  //체력 10
                                  new cLife(new cLife.slifeValue(250), new cLife.slifeUpgread(93000))};
        //라벨
        _lifeLabel = new cManagerMainScene.cLabel(_lifelist[_lifelavel]._GetLifeUpGread(), _eMoney.Momey, new cManagerMainScene.cButtons(ref _Life_Upgread_False, ref _Life_Upgread_True));
        // Must come before _LifeInitialization, which calls _SetNeedGold on _lifeLabel and would
        // throw while it is still null.
        cManagerMainScene._GetInst()._AddLabel(_lifeLabel);
        _LifeInitialization();
        //라벨
        _dailyLabel = new cManagerMainScene.cLabel(50, _eMoney.Ruby, null);
        // The 50 rubies match the price charged by _Button_DailyReset.
        cManagerMainScene._GetInst()._AddLabel(_dailyLabel);
        for (int i = 0; i < _listdailyroom.Length; i++)
        {
            _listdailyroom[i]._Start();
        }
        // Sets _timeCount before the coroutine starts; if the stored end has already passed,
        // _timeCount is zero or negative and the coroutine resets the rooms at once.
        _DailytimeProcess();
        StartCoroutine(_IDailyTime());
        _InitPickTimeDate();
        //팩
        for (int i = 0; i < _Packs.Length; i++)
        {
            _Packs[i]._InitPick();
        }
        // Prices come back as text for each product id, which are the same ids the ruby buttons
        // buy.
        _labelsmoney[0].text = cPurchasing._GetInst()._GetStoreController("superm_ruby_100");
        _labelsmoney[1].text = cPurchasing._GetInst()._GetStoreController("superm_ruby_525");
        _labelsmoney[2].text = cPurchasing._GetInst()._GetStoreController("superm_ruby_1100");
        _labelsmoney[3].text = cPurchasing._GetInst()._GetStoreController("superm_ruby_6000");
        _labelsmoney[4].text = cPurchasing._GetInst()._GetStoreController("superm_ruby_12500");

        _pick_a.spriteName = "Pick_" + LanguageManager.GetInstance().GetLanguage();
        if (_pick_a.spriteName == string.Empty) { _pick_a.spriteName = "Pick_Korean"; }
    }
    void _PickInit()
    {
        // Asks the main scene's shop manager whether the stored reset time has passed; that call
        // also stores a fresh reset time if none exists.
        bool ismidninght = cManagerMainScene._GetInst()._shopManager._IsAtMidNight();

        string keystring = _eDateKey.PickCount.ToString();

        string sleep = PlayerPrefs.GetString(keystring);

        if (ismidninght == true)
        {
            PlayerPrefs.SetString(keystring, 3.ToString());
            sleep = PlayerPrefs.GetString(keystring);
            _pickcount = 3;
        }

        // An empty string here means the key was never written; otherwise int.Parse throws
        // FormatException on a non-numeric saved value.
        if (sleep == string.Empty)
        {
            PlayerPrefs.SetString(keystring, 3.ToString());
            _pickcount = 3;
        }
        else
        {
            _pickcount = int.Parse(sleep);
        }

        // A count of zero or below leaves the pick animation and the Shop marker untouched.
        if (_pickcount <= 0)
        {

        }
        else
        {
            _pickAni.SetTrigger("_ison");
            //느낌표 체크
            if (!cManagerMainScene._GetInst()._IsExclamation(_eScenePlace.Shop))
            {
                cManagerMainScene.cExclamation exclamation = new cManagerMainScene.cExclamation();
                exclamation._place = _eScenePlace.Shop;
                exclamation._GetObj().transform.parent = cManagerMainScene._GetInst()._BottomButtonList[(int)exclamation._place].transform;
                exclamation._GetObj().transform.localScale = new Vector3(50, 50, 1);
                Vector3 vector = new Vector3();
                // Measures whichever of the button's two sprites is currently active.
                if (cManagerMainScene._GetInst()._BottomButtonList[(int)exclamation._place]._onObj.activeSelf == true)
                {
                    // Example: a sprite of local size 90 by 60 gives 30 by 20, and x then becomes
                    // -30, so the marker sits at (-30, 20, 0) from the button's origin.
                    vector = cManagerMainScene._GetInst()._BottomButtonList[(int)exclamation._place]._onObj.GetComponent<UISprite>().localSize / 9.0f * 3.0f;
                    vector.x *= -1;
                    exclamation._GetObj().transform.localPosition = vector;
                }
                else
                {
                    vector = cManagerMainScene._GetInst()._BottomButtonList[(int)exclamation._place]._offObj.GetComponent<UISprite>().localSize / 9.0f * 3.0f;
                    vector.x *= -1;
                    exclamation._GetObj().transform.localPosition = vector;
                }
                cManagerMainScene._GetInst()._AddExclamation(exclamation);
            }
        }
    }
    public void _CreatePopupPick()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        // Parented to this shop object; pushing it onto _stackObject lets the back key close it.
        GameObject _obj = Instantiate(_popupPick, transform);
        cPopupAndBackKey._GetInst()._stackObject.Push(_obj);
    }
    /// <summary>
    /// Unlike the other popups, the parent comes from the caller; inside this class the shop passes
    /// its own transform whenever gold or rubies run short.
    /// </summary>
    public void _CreatePopupGoShop(Transform trans, _eMoney money)
    {
        GameObject obj = Instantiate(_popupGoShop, trans);
        obj.GetComponent<cPopupShopGo>()._money = money;
        obj.GetComponent<cPopupShopGo>()._Init();
        cPopupAndBackKey._GetInst()._stackObject.Push(obj);
        obj.SetActive(true);
    }
    //체력
    public void _CreatePopupLife()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);

        // At index 10 nothing opens, though the button sound has already played.
        if (_lifelavel + 1 >= _lifelist.Length)
        { return; }

        // Compares coins with the next level's cost. For example, 3000 coins at index 1 against a
        // cost of 5000 opens the go-shop popup instead.
        if (cRoot._GetInst()._totalCoin < _lifelist[_lifelavel+1]._GetLifeUpGread())
        {
            _CreatePopupGoShop(transform, _eMoney.Momey);
            return;
        }

        GameObject _popupLifeUpGread = Instantiate(_popupLifeUpgread, transform);  //ui 체력 업그레이드 창 생성
        // Passes the label texts as they stand, so _LifeInitialization must have filled them
        // first.
        _popupLifeUpGread.GetComponent<cPopupShopLifeUpGread>()._Initialization(
            _labelLifeLevel.text,
            _labelLifeValue1.text,
            _labelLifeValue2.text,
            _labelLifeValueAdd.text,
            _labelLifeUpGread.text);
        cPopupAndBackKey._GetInst()._stackObject.Push(_popupLifeUpGread);
    }
    public void _LifeUpGread()                                              //체력 업그레이드
    {
        // Coins are not checked here; the only coin check shown is in _CreatePopupLife.
        if (_lifelavel + 1 < _lifelist.Length)
        {
            _lifelavel += 1;
            string _key = string.Format("{0}", _eDateKey.LifeKey.ToString());
            PlayerPrefs.SetString(_key, _lifelavel.ToString());
            // The cost charged is that of the level just reached: going from index 0 to 1 saves
            // "1" and deducts 2000.
            cRoot._GetInst()._SetCoin(-_lifelist[_lifelavel]._GetLifeUpGread());
        }
        // Reloads the level from PlayerPrefs rather than reading the field, then refreshes the
        // labels and the player's life.
        _LifeInitialization();
    }
    void _LifeInitialization()
    {
        string _key = string.Format("{0}", _eDateKey.LifeKey.ToString());
        string _value = PlayerPrefs.GetString(_key);
        // int.Parse throws on a non-numeric value, and a saved number above 10 would index past
        // the table.
        if (_value == string.Empty) { _lifelavel = 0; }
        else { _lifelavel = int.Parse(_value); }

        _labelLifeLevel.text = string.Format("{0}{1}{2}{3}{4}",
            LanguageManager.GetInstance().GetWord("#Shop_life"), " ", LanguageManager.GetInstance().GetWord("#Lv"), " ", (_lifelavel + 1).ToString());
        // Example at index 10, shown as Lv 11: both value labels read 250, the cost reads MAX and
        // the label's needed gold is set to -1.
        if (_lifelavel + 1 >= _lifelist.Length)
        {
            _labelLifeUpGread.text = string.Format("{0}", "MAX");
            _lifeLabel._SetNeedGold(-1);
            _lifeLabel._Update();

            _labelLifeValue1.text = _lifelist[_lifelavel]._GetLifeValue().ToString();
            _labelLifeValue2.text = _lifelist[_lifelavel]._GetLifeValue().ToString();
            _labelLifeValueAdd.text = string.Format("{0}", "(MAX)");
        }
        else
        {
            // Example at index 2: the current value is 90 and the next is 110, so this shows
            // "(+20)", and the cost 9000 is shown and passed to _lifeLabel.
            _labelLifeValueAdd.text = string.Format("{0}{1}{2}", "(+", (_lifelist[_lifelavel + 1]._GetLifeValue() - _lifelist[_lifelavel]._GetLifeValue()).ToString(), ")");
            _labelLifeUpGread.text = _lifelist[_lifelavel + 1]._GetLifeUpGread().ToString();
            _lifeLabel._SetNeedGold(_lifelist[_lifelavel + 1]._GetLifeUpGread());
            _labelLifeValue1.text = _lifelist[_lifelavel]._GetLifeValue().ToString();
            _labelLifeValue2.text = _lifelist[_lifelavel + 1]._GetLifeValue().ToString();
        }
        // Runs in both branches, so the root's life always matches the loaded level.
        cRoot._GetInst()._SetLife(_lifelist[_lifelavel]._GetLifeValue());
    }
    #region AdRuby
    public void _AddAbsRuby()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        // With the service flag off, only the service popup opens and no video is requested.
        if (!cRoot._GetInst()._isServiceTrue)
        {
            GameObject _obj = Instantiate(cRoot._GetInst()._popupService, transform);
            cPopupAndBackKey._GetInst()._stackObject.Push(_obj);
            return;
        }

        if (cRoot._GetInst()._GetAbsManager()._GetVideo().IsLoaded())
        {
            cRoot.cAbsManager.cRewardRuby _event = new cRoot.cAbsManager.cRewardRuby();
            cRoot._GetInst()._GetAbsManager()._listevent.Push(_event);
            cRoot._GetInst()._GetAbsManager()._GetVideo().Show();
        }
        else
        {
            // With no video loaded, this press only asks for one to load and nothing is shown.
            cRoot._GetInst()._GetAbsManager().RequestRewardBasedVideo();
        }
    }
    #endregion
    public void _PopupRewardRuby()
    {
        GameObject _obj = Instantiate(_popupRewardRuby, transform);
        // Centred on this shop object's origin; the fail and complete popups below do the same.
        _obj.transform.localPosition = Vector2.zero;
        cPopupAndBackKey._GetInst()._stackObject.Push(_obj);
    }
    public void _PopupFail()
    {
        GameObject _obj = Instantiate(_popupFail, transform);
        _obj.transform.localPosition = Vector2.zero;
        cPopupAndBackKey._GetInst()._stackObject.Push(_obj);
    }
    public void _PopupComPlate()
    {
        GameObject _obj = Instantiate(_popupComplate, transform);
        _obj.transform.localPosition = Vector2.zero;
        cPopupAndBackKey._GetInst()._stackObject.Push(_obj);
    }
    /// <summary>
    /// The three kind buttons differ only in price and class: 1000 for low, 3000 for middle and
    /// 10000 for upper.
    /// </summary>
    public void _Button_1()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        GameObject _obj = Instantiate(_popupBuyKind, transform);
        cPopupAndBackKey._GetInst()._stackObject.Push(_obj);
        _obj.GetComponent<cPopupShopBuyKind>()._Init(1000, cKind._eKindNumber.LowClass);
    }
    public void _Button_12()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        GameObject _obj = Instantiate(_popupBuyKind, transform);
        cPopupAndBackKey._GetInst()._stackObject.Push(_obj);
        _obj.GetComponent<cPopupShopBuyKind>()._Init(3000, cKind._eKindNumber.MiddleClass);
    }
    public void _Button_123()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        GameObject _obj = Instantiate(_popupBuyKind, transform);
        cPopupAndBackKey._GetInst()._stackObject.Push(_obj);
        _obj.GetComponent<cPopupShopBuyKind>()._Init(10000, cKind._eKindNumber.UpperClass);
    }
    /// <summary>
    /// Each ruby button buys the product id whose price _Start wrote into _labelsmoney.
    /// </summary>
    public void _Button_Ruby100()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        cPurchasing._GetInst().BuyProductID("superm_ruby_100");
    }
    public void _Button_Ruby525()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        cPurchasing._GetInst().BuyProductID("superm_ruby_525");
    }
    public void _Button_Ruby1100()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        cPurchasing._GetInst().BuyProductID("superm_ruby_1100");
    }
    public void _Button_Ruby6000()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        cPurchasing._GetInst().BuyProductID("superm_ruby_6000");
    }
    public void _Button_Ruby12500()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        cPurchasing._GetInst().BuyProductID("superm_ruby_12500");
    }

    public void _Button_Pack10000()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        // Once a pack is marked as bought, presses only play the sound.
        if (_Packs[0]._isbuy != true)
            cPurchasing._GetInst().BuyProductID("superm_package_999");
    }
    public void _Button_Pack30000()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        if (_Packs[1]._isbuy != true)
            cPurchasing._GetInst().BuyProductID("superm_package_2999");
    }
    public void _Button_Pack50000()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        if (_Packs[2]._isbuy != true)
            cPurchasing._GetInst().BuyProductID("superm_package_4999");
    }
    /// <summary>
    /// The three gold buttons pass the pairs 50 and 1000, 450 and 10000, and 4000 and 100000 to the
    /// same popup.
    /// </summary>
    public void _Button_Gold1000()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        GameObject _obj = Instantiate(_popupBuyGold, transform);
        cPopupAndBackKey._GetInst()._stackObject.Push(_obj);
        _obj.GetComponent<cPopupShopBuyGold>()._Init(50, 1000);
    }
    public void _Button_Gold10000()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        GameObject _obj = Instantiate(_popupBuyGold, transform);
        cPopupAndBackKey._GetInst()._stackObject.Push(_obj);
        _obj.GetComponent<cPopupShopBuyGold>()._Init(450, 10000);
    }
    public void _Button_Gold100000()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        GameObject _obj = Instantiate(_popupBuyGold, transform);
        cPopupAndBackKey._GetInst()._stackObject.Push(_obj);
        _obj.GetComponent<cPopupShopBuyGold>()._Init(4000, 100000);
    }
    #region 픽
    /// <summary>
    /// Refills picks to 3 once the stored 06:00 reset time is reached, then starts the animation
    /// and adds the Shop marker when picks remain. The reset time is written only when its key is
    /// empty, and this method does not move it forward after it passes.
    /// </summary>
    void _InitPickTimeDate()
    {
        string keystring = _eDateKey.NowTime.ToString();
        
        string sleep = PlayerPrefs.GetString(keystring);
        
        // Both "now" values here use UTC plus nine hours, so the reset falls at 06:00 at that
        // offset whatever the device's time zone.
        System.DateTime today = System.DateTime.UtcNow.AddHours(9);
        System.TimeSpan timeLeft = new System.TimeSpan(1, 0, 0);  //한시간
        if (sleep == string.Empty)
        {
            // Moves ahead to the next 06:00. For example, at 14:25:10 it adds 16 hours, then strips
            // minutes and seconds, giving 06:00:00 the next day; before 06:00 it is the same day.
            // Sub-second parts are left as they are.
            int sleepcount = (today.Hour < 6 ? 0 : 24) - today.Hour + 6;
            today = today.AddHours(sleepcount);
            today = today.AddMinutes(-today.Minute);
            today = today.AddSeconds(-today.Second);
            // Saved and parsed back below in the invariant culture, so a change of device culture
            // between the two does not matter.
            PlayerPrefs.SetString(keystring, today.ToString(CultureInfo.InvariantCulture));
            timeLeft = today - System.DateTime.UtcNow.AddHours(9);
        }
        else
        {
            System.DateTime savedTime = System.Convert.ToDateTime(sleep, CultureInfo.InvariantCulture);
            string[] dateInfo = savedTime.GetDateTimeFormats('G', CultureInfo.InvariantCulture);
            // Re-parses the date through the general format, which keeps the time of day.
            savedTime = System.Convert.ToDateTime(dateInfo[0], CultureInfo.InvariantCulture);
            System.DateTime date = System.DateTime.UtcNow.AddHours(9);
            timeLeft = savedTime - date;
        }

        string _pickkeystring = _eDateKey.PickCount.ToString();
        string _pickvalue = PlayerPrefs.GetString(_pickkeystring);

        // When the stored time has been reached, the count is refilled even if picks were left.
        if (timeLeft.TotalSeconds <= 0)
        {
            PlayerPrefs.SetString(_pickkeystring, 3.ToString());
            _pickcount = 3;
        }

        // _pickvalue was read before any refill, so it only tells whether the key existed.
        if (_pickvalue == string.Empty)
        {
            PlayerPrefs.SetString(_pickkeystring, 3.ToString());
            _pickcount = 3;
        }
        else
        {
            // Reads the key again instead of using _pickvalue, so a refill just written above is
            // picked up.
            _pickcount = int.Parse(PlayerPrefs.GetString(_pickkeystring));
        }

        // The marker code below is the same as in _PickInit.
        if (_pickcount <= 0)
        {

        }
        else
        {
            _pickAni.SetTrigger("_ison");
            //느낌표 체크
            if (!cManagerMainScene._GetInst()._IsExclamation(_eScenePlace.Shop))
            {
                cManagerMainScene.cExclamation exclamation = new cManagerMainScene.cExclamation();
                exclamation._place = _eScenePlace.Shop;
                exclamation._GetObj().transform.parent = cManagerMainScene._GetInst()._BottomButtonList[(int)exclamation._place].transform;
                exclamation._GetObj().transform.localScale = new Vector3(50, 50, 1);
                Vector3 vector = new Vector3();
                if (cManagerMainScene._GetInst()._BottomButtonList[(int)exclamation._place]._onObj.activeSelf == true)
                {
                    vector = cManagerMainScene._GetInst()._BottomButtonList[(int)exclamation._place]._onObj.GetComponent<UISprite>().localSize / 9.0f * 3.0f;
                    vector.x *= -1;
                    exclamation._GetObj().transform.localPosition = vector;
                }
                else
                {
                    vector = cManagerMainScene._GetInst()._BottomButtonList[(int)exclamation._place]._offObj.GetComponent<UISprite>().localSize / 9.0f * 3.0f;
                    vector.x *= -1;
                    exclamation._GetObj().transform.localPosition = vector;
                }
                cManagerMainScene._GetInst()._AddExclamation(exclamation);
            }
        }
    }
    #endregion

    /// <summary>
    /// Repeats the reset-time calculation of _InitPickTimeDate without touching the pick count, and
    /// returns true once the stored time is at or before now. When no time is stored, it writes a
    /// fresh one that lies ahead, so the result is false.
    /// </summary>
    public bool _IsAtMidNight()
    {
        string keystring = _eDateKey.NowTime.ToString();
        string sleep = PlayerPrefs.GetString(keystring);
        System.DateTime today = System.DateTime.UtcNow.AddHours(9);
        System.TimeSpan timeLeft = new System.TimeSpan(1, 0, 0);  //한시간
        if (sleep == string.Empty)
        {
            int sleepcount = (today.Hour < 6 ? 0 : 24) - today.Hour + 6;
            today = today.AddHours(sleepcount);
            today = today.AddMinutes(-today.Minute);
            today = today.AddSeconds(-today.Second);
            PlayerPrefs.SetString(keystring, today.ToString(CultureInfo.InvariantCulture));
            timeLeft = today - System.DateTime.UtcNow.AddHours(9);
        }
        else
        {
            System.DateTime savedTime = System.Convert.ToDateTime(sleep, CultureInfo.InvariantCulture);
            string[] dateInfo = savedTime.GetDateTimeFormats('G', CultureInfo.InvariantCulture);
            savedTime = System.Convert.ToDateTime(dateInfo[0], CultureInfo.InvariantCulture);
            System.DateTime date = System.DateTime.UtcNow.AddHours(9);
            timeLeft = savedTime - date;
        }

        if (timeLeft.TotalSeconds <= 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Checks the ruby total before charging 50. It resets every daily room but leaves the
    /// countdown and its stored end as they are, and it plays no button sound.
    /// </summary>
    public void _Button_DailyReset()
    {
        if (cRoot._GetInst()._totalRuby >= 50)
        {
            for (int i = 0; i < _listdailyroom.Length; i++)
            {
                _listdailyroom[i]._Reset();
            }
            cRoot._GetInst()._SetRuby(-50);
        }
        else
        {
            _CreatePopupGoShop(transform, _eMoney.Ruby);
        }
    }

    public void _TestBUTTON()
    {
        // The running coroutine reads this field on each pass, so the countdown goes on from 60
        // seconds and the reset fires about a minute later.
        _timeCount = new System.TimeSpan(0, 0, 60);
    }

    #region DailyCourse
    /// <summary>
    /// Loads or creates the stored end of the daily course and sets _timeCount to the time left
    /// until it.
    /// </summary>
    void _DailytimeProcess()
    {
        string keystring = _eDateKey.Daily48Time.ToString();
        
        string sleep = PlayerPrefs.GetString(keystring);
        
        System.DateTime today = System.DateTime.UtcNow.AddHours(9);
        if (sleep == string.Empty)
        {
            // Example: at 14:25:10 this adds 40 hours, giving 06:25:10 two days later, and
            // stripping minutes and seconds leaves 06:00:00. The hour plus sleepcount is always
            // 54, so the end is always 06:00 two days after today.
            int sleepcount = 48 - today.Hour + 6;
            today = today.AddHours(sleepcount);
            today = today.AddMinutes(-today.Minute);
            today = today.AddSeconds(-today.Second);
            PlayerPrefs.SetString(keystring, today.ToString(CultureInfo.InvariantCulture));
            _timeCount = today - System.DateTime.UtcNow.AddHours(9);
        }
        else
        {
            System.DateTime savedTime = System.Convert.ToDateTime(sleep, CultureInfo.InvariantCulture);
            string[] dateInfo = savedTime.GetDateTimeFormats('G', CultureInfo.InvariantCulture);
            savedTime = System.Convert.ToDateTime(dateInfo[0], CultureInfo.InvariantCulture);
            System.DateTime date = System.DateTime.UtcNow.AddHours(9);
            // If the stored end passed while the game was closed, _timeCount is zero or negative
            // and the loop in _IDailyTime is skipped.
            _timeCount = savedTime - date;
        }
    }

    /// <summary>
    /// Counts down by subtracting a second after each WaitForSeconds, which runs on scaled game
    /// time, instead of rereading the clock.
    /// </summary>
    IEnumerator _IDailyTime()
    {
        while(_timeCount.TotalSeconds > 0)
        {
            _timeCount = _timeCount.Add(-_constSeconds);
            // TotalHours is cast to int so spans longer than a day show as hours, for example 39
            // hours 12 minutes 5 seconds.
            _labeldailyTime.text = string.Format("{0}{1}{2}{3}{4}{5}{6}{7}{8}{9}",
                LanguageManager.GetInstance().GetWord("#ShopSalesTime"), " : ", (int)_timeCount.TotalHours, LanguageManager.GetInstance().GetWord("#Hour"),
                " ", _timeCount.Minutes, LanguageManager.GetInstance().GetWord("#Minute"),
                " ", _timeCount.Seconds, LanguageManager.GetInstance().GetWord("#Second"));
            yield return new WaitForSeconds(1);
        }
        if (_timeCount.TotalSeconds <= 0)
        {
            string keystring = _eDateKey.Daily48Time.ToString();
            
            string sleep = PlayerPrefs.GetString(keystring);
            // Clearing the key makes _DailytimeProcess take its empty branch and store a new end
            // two days ahead.
            PlayerPrefs.SetString(keystring, string.Empty);
            _DailytimeProcess();
            for (int i = 0; i < _listdailyroom.Length; i++)
            {
                _listdailyroom[i]._Reset();
            }
            // A fresh coroutine takes over the countdown; this one ends after starting it.
            StartCoroutine(_IDailyTime());
        }
    }
    #endregion
}
