/*
 * Runs the farm screen. It links the farm slots into two unlock chains and opens the buy, culture,
 * completion and delete popups. It also switches farms and spore kinds into and out of a selection
 * mode tracked by _iscut. Entering the mode marks Idle farms as CultureIdle, or Working farms as
 * Delete; _RollBack is the exit that clears the flag, resets every farm and kind, and restores
 * Delete farms to Working. Planting needs _SetFarm first, because _FarmCulture puts a new culture
 * on the stored farm, takes one from the chosen kind's stored count and starts cultivation.
 */
using UnityEngine;

public class cFarmManager : MonoBehaviour {

    #region 변수
    public GameObject _popupbuy;
    public GameObject _popupCulture;
    public GameObject _popupGift;
    public GameObject _popupCompletion;
    public GameObject _popupDelete;
    /// <summary>
    /// Split at Length / 2 into two halves, each its own unlock chain; with an odd length the
    /// second half gets the extra farm, e.g. 5 farms give chains 0-1 and 2-3-4.
    /// </summary>
    public cFarm[] _listfarm;
    public cKind[] _lisfkind;
    public GameObject[] _babyObj;
    public GameObject _GiftBox;
    /// <summary>
    /// True while a selection mode (culture target or delete) is active; the click handlers check
    /// it first and cancel the mode instead of acting.
    /// </summary>
    public bool _iscut;

    /// <summary>
    /// Farm that _FarmCulture plants into; set by _SetFarm and not cleared after planting.
    /// </summary>
    cFarm _idleFarm;

    #endregion 변수

    #region 함수
    private void Start()
    {
        _Initialization();
    }

    #region 초기화
    /// <summary>
    /// Each half gets the same two passes. The first pass initialises every farm and links it to
    /// the next farm in its half. The second pass needs those links, because it locks the successor
    /// of each farm that is still NotOpen. The last farm of a half has no successor, so it locks
    /// nothing.
    /// </summary>
    void _Initialization()
    {
        for (int i = 0; i < _listfarm.Length/2; i++)
        {
            _listfarm[i]._Init();

            if (i + 1 < _listfarm.Length/2)
            {
                _listfarm[i]._SetNextFarm(_listfarm[i+1]);
            }
        }
        for (int i = 0; i < _listfarm.Length / 2; i++)
        {
            if (_listfarm[i]._state == cFarm._FarmState.NotOpen)
            {
                if (_listfarm[i]._GetNextFarm() != null)
                {
                    _listfarm[i]._GetNextFarm()._FarmLock();
                }
            }
        }

        // Second half runs from Length / 2 to the end, e.g. indices 3 to 5 for 6 farms; its first
        // farm is not linked from the first half's last farm.
        for (int i = _listfarm.Length / 2; i < _listfarm.Length; i++)
        {
            _listfarm[i]._Init();

            if (i + 1 < _listfarm.Length)
            {
                _listfarm[i]._SetNextFarm(_listfarm[i + 1]);
            }
        }
        for (int i = _listfarm.Length / 2; i < _listfarm.Length; i++)
        {
            if (_listfarm[i]._state == cFarm._FarmState.NotOpen)
            {
                if (_listfarm[i]._GetNextFarm() != null)
                {
                    _listfarm[i]._GetNextFarm()._FarmLock();
                }
            }
        }

    }
    #endregion 초기화

    /// <summary>
    /// A click during selection mode only cancels the mode. Otherwise the buy popup opens only if
    /// the player can afford the farm; if not, the shop prompt for the farm's currency appears.
    /// </summary>
    public void _PopupBuyCreate(cFarm farm)
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        if (_iscut)
        {
            _RollBack();
            return;
        }
        // A balance below _needMoney goes to the shop instead, e.g. needing 500 coins with 300 in
        // hand; other currency values skip the check.
        switch(farm._money)
        {
            case _eMoney.Momey:
            if (cRoot._GetInst()._totalCoin < farm._needMoney)
            {
                cManagerMainScene._GetInst()._shopManager._CreatePopupGoShop(transform, _eMoney.Momey);
                return;
            }
                break;
            case _eMoney.Ruby:
                if (cRoot._GetInst()._totalRuby < farm._needMoney)
                {
                    cManagerMainScene._GetInst()._shopManager._CreatePopupGoShop(transform, _eMoney.Ruby);
                    return;
                }
                break;
        }
        // Pushed onto the shared popup stack so the popup's _Close can pop and destroy it.
        GameObject popup = Instantiate(_popupbuy, transform);
        cPopupAndBackKey._GetInst()._stackObject.Push(popup);
        popup.GetComponent<cPopupFarmBuy>()._Init(farm);
    }
    #region 배양에 관련된 함수
    /// <summary>
    /// Shows the info popup for a spore kind with its current stock; any selection mode is
    /// cancelled first.
    /// </summary>
    public void _PopupCultureCreate(cKind kind)
    {
        _RollBack();

        GameObject popup = Instantiate(_popupCulture, transform);
        cPopupAndBackKey._GetInst()._stackObject.Push(popup);
        popup.GetComponent<cFarmPopupCulture>()._Init(kind._number, kind._GetCount());

    }

    /// <summary>
    /// Unlike the other popups, this one is not pushed on the popup stack, so the caller must
    /// remove it.
    /// </summary>
    public GameObject _PopupGift()
    {
        return Instantiate(_popupGift, transform);
    }

    /// <summary>
    /// Builds the finish-now popup for a growing farm; one prefab carries both a cFarmPopupCulture
    /// and a cPopupCompletion.
    /// </summary>
    public GameObject _PopupCompletion(cFarm farm)
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        GameObject popup = Instantiate(_popupCompletion, transform);
        cPopupAndBackKey._GetInst()._stackObject.Push(popup);

        // The culture panel is chosen by the farm's piece count: 10 LowClass, 20 MiddleClass, 50
        // UpperClass, 100 Special; any other count leaves that panel unset.
        if (farm._GetCulture()._GetPices() == 10)
        {
            string _key = string.Format("{0}{1}", _eDateKey.Kind, cKind._eKindNumber.LowClass.ToString());
            string _receive_data = PlayerPrefs.GetString(_key);
            // Stock is saved as a string under the Kind key plus the kind name; a missing key
            // reads as empty, so the count falls back to 0.
            int _data = 0;
            if (_receive_data != string.Empty)
            {
                _data = int.Parse(_receive_data);
            }

            popup.GetComponent<cFarmPopupCulture>()._Init(cKind._eKindNumber.LowClass,_data);
        }
        else if(farm._GetCulture()._GetPices() == 20)
        {
            string _key = string.Format("{0}{1}", _eDateKey.Kind, cKind._eKindNumber.MiddleClass.ToString());
            string _receive_data = PlayerPrefs.GetString(_key);
            int _data = 0;
            if (_receive_data != string.Empty)
            {
                _data = int.Parse(_receive_data);
            }
            popup.GetComponent<cFarmPopupCulture>()._Init(cKind._eKindNumber.MiddleClass, _data);
        }
        else if(farm._GetCulture()._GetPices() == 50)
        {
            string _key = string.Format("{0}{1}", _eDateKey.Kind, cKind._eKindNumber.UpperClass.ToString());
            string _receive_data = PlayerPrefs.GetString(_key);
            int _data = 0;
            if (_receive_data != string.Empty)
            {
                _data = int.Parse(_receive_data);
            }
            popup.GetComponent<cFarmPopupCulture>()._Init(cKind._eKindNumber.UpperClass, _data);
        }
        else if(farm._GetCulture()._GetPices() == 100)
        {
            string _key = string.Format("{0}{1}", _eDateKey.Kind, cKind._eKindNumber.Special.ToString());
            string _receive_data = PlayerPrefs.GetString(_key);
            int _data = 0;
            if (_receive_data != string.Empty)
            {
                _data = int.Parse(_receive_data);
            }
            popup.GetComponent<cFarmPopupCulture>()._Init(cKind._eKindNumber.Special, _data);
        }
        // _CompletionInit gets the price label before _Init runs, because _Init parses that
        // label's text with int.Parse.
        farm._CompletionInit(popup.GetComponent<cPopupCompletion>()._LabelcompletionMoney);
        popup.GetComponent<cPopupCompletion>()._Init(farm);
        return popup;
    }

    /// <summary>
    /// Opens the delete confirmation; selection mode is cleared before the popup is created.
    /// </summary>
    public void _PopupDelete(cFarm farm)
    {
        _RollBack();
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        GameObject popup = Instantiate(_popupDelete, transform);
        cPopupAndBackKey._GetInst()._stackObject.Push(popup);
        popup.GetComponent<cPopupFarmDelete>()._Init(farm);
    }


    /// <summary>
    /// Removes every exclamation marker placed on the farm, but only when no farm is Gifting; one
    /// gifting farm leaves all markers in place.
    /// </summary>
    public void _ExcDelete()
    {
        bool _isgift = false;
        for (int i = 0; i < _listfarm.Length; i++)
        {
            if(_listfarm[i]._state == cFarm._FarmState.Gifting)
            {
                _isgift = true;
                break;
            }
        }
        if(_isgift)
        {
            return;
        }
        for(int i = 0; i < cManagerMainScene._GetInst()._listExclamation.Count; i++)
        {
            if(cManagerMainScene._GetInst()._listExclamation[i]._place == _eScenePlace.Farm)
            {
                DestroyObject(cManagerMainScene._GetInst()._listExclamation[i]._GetObj());
                cManagerMainScene._GetInst()._listExclamation[i] = null; 
                cManagerMainScene._GetInst()._listExclamation.RemoveAt(i);    
                // RemoveAt shifts later items down, so the index steps back to check the item now
                // at i.
                i--;
            }
        }
    }
    /// <summary>
    /// Enters culture-target mode. Idle farms become CultureIdle and show their sign; NotOpen,
    /// Working, Gifting and unlisted states are left alone.
    /// </summary>
    public void _CultureSetting()
    {
        for( int i = 0; i < _listfarm.Length; i++)
        {
            switch(_listfarm[i]._state)
            {
                case cFarm._FarmState.NotOpen:
                    break;
                case cFarm._FarmState.Working:
                    break;
                case cFarm._FarmState.Gifting:
                    break;
                case cFarm._FarmState.Idle:
                    _listfarm[i]._state = cFarm._FarmState.CultureIdle;
                    _listfarm[i]._ObjDeletesign.SetActive(true);
                    break;
            }
        }
        _iscut = true;
    }

    /// <summary>
    /// Returns true when a mode was active and has been undone. Returns false, touching nothing,
    /// when _iscut was already false.
    /// </summary>
    public bool _RollBack()
    {
        if (_iscut)
        {    
            _iscut = false;
            for (int i = 0; i < _listfarm.Length; i++)
            {
                _listfarm[i]._RollBack();
            }
            for(int i = 0; i < _lisfkind.Length; i++)
            {
                _lisfkind[i]._RollBack();
            }
            // Farms still marked Delete go back to Working after the per-farm reset.
            _DeleteReturn();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Highlights the choosable kinds; _ChoiceTrue skips kinds whose count is zero or less.
    /// </summary>
    public void _ChoiceKind()
    {
        for(int i = 0; i < _lisfkind.Length; i++)
        {
            _lisfkind[i]._ChoiceTrue();
        }
    }
    public void _SetFarm(cFarm farm)
    {
        _idleFarm = farm;
    }
    public cFarm _GetIdleFarm()
    {
        return _idleFarm;
    }

    /// <summary>
    /// Plants into the farm stored by _SetFarm, which must be set beforehand. Each kind maps to its
    /// own culture type, created fresh so its reward pools are newly rolled.
    /// </summary>
    public void _FarmCulture(cKind kind)
    {
        switch(kind._number)
        {
            case cKind._eKindNumber.LowClass:
                _GetIdleFarm()._Setting(new cCulture1());
                break;
            case cKind._eKindNumber.MiddleClass:
                _GetIdleFarm()._Setting(new cCulture2());
                break;
            case cKind._eKindNumber.UpperClass:
                _GetIdleFarm()._Setting(new cCulture3());
                break;
            case cKind._eKindNumber.Special:
                _GetIdleFarm()._Setting(new cCulture4());
                break;
        }
        // The kind's stored count drops by one before cultivation starts, then every kind's
        // highlight is cleared; _iscut is left for the caller, which cKind.OnClick resets through
        // _RollBack.
        kind._SubKind();
        _GetIdleFarm()._Start_Cultivation();
        for (int i = 0; i < _lisfkind.Length; i++)
        {
            _lisfkind[i]._RollBack();
        }
    }

    /// <summary>
    /// Same kind-to-culture mapping as _FarmCulture, but no farm is touched; a value outside the
    /// four kinds returns null.
    /// </summary>
    public cCulture _CreateCulture(cKind._eKindNumber number)
    {
        switch(number)
        {
            case cKind._eKindNumber.LowClass:
               return new cCulture1();
            case cKind._eKindNumber.MiddleClass:
                return new cCulture2();
            case cKind._eKindNumber.UpperClass:
                return new cCulture3();
            case cKind._eKindNumber.Special:
                return new cCulture4();
        }
        return null;
    }
    #endregion 배양에 관련된 함수

    #region 삭제에 관련된 함수
    /// <summary>
    /// Toggles delete mode. Pressing it while any selection mode is on cancels that mode; otherwise
    /// every Working farm is marked Delete and shows its sign.
    /// </summary>
    public void _Delete()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        if (_iscut)
        {
            _RollBack();
            return;
        }
        _iscut = true;
        for (int i =0; i < _listfarm.Length; i++)
        {
            switch(_listfarm[i]._state)
            {
                case cFarm._FarmState.Working:
                    _listfarm[i]._state = cFarm._FarmState.Delete;
                    _listfarm[i]._ObjDeletesign.SetActive(true);
                    break;
            }
        }
    }

    /// <summary>
    /// Undoes _Delete's marking without touching _iscut; farms in other states keep their state and
    /// sign.
    /// </summary>
    public void _DeleteReturn()
    {
        for (int i = 0; i < _listfarm.Length; i++)
        {
            switch (_listfarm[i]._state)
            {
                case cFarm._FarmState.Delete:
                    _listfarm[i]._state = cFarm._FarmState.Working;
                    _listfarm[i]._ObjDeletesign.SetActive(false);
                    break;
            }
        }
    }
    #endregion 삭제에 관련된 함수

    #endregion 함수

    #region 클래스
    /// <summary>
    /// Reward pool: _GetReward picks one entry with equal chance, so in a pool of 10 each entry has
    /// 1 chance in 10. Subclasses fill _numberList in their constructors; the base class leaves it
    /// null.
    /// </summary>
    public class cProbabilityInventroy
    {

        protected _eMushRoomNUMBER[] _numberList;
        public cProbabilityInventroy()
        {

        }
        public _eMushRoomNUMBER _GetReward()
        {
            // Random.Range with int arguments excludes the upper bound, so rand runs from 0 to
            // Length - 1.
            int rand = Random.Range(0, _numberList.Length);
            return _numberList[rand];
        }
    }

    /// <summary>
    /// Ten common entries, 10% each once this pool is drawn.
    /// </summary>
    class cNormalInventroy : cProbabilityInventroy
    {
        public cNormalInventroy() : base()
        {
            _numberList = new _eMushRoomNUMBER[]
            {
             _eMushRoomNUMBER.Head
            ,_eMushRoomNUMBER.Coin
            ,_eMushRoomNUMBER.Wind
            ,_eMushRoomNUMBER.Droplet
            ,_eMushRoomNUMBER.Pipe
            ,_eMushRoomNUMBER.Spiky
            ,_eMushRoomNUMBER.Spin
            ,_eMushRoomNUMBER.Sticky
            ,_eMushRoomNUMBER.Bomb
            ,_eMushRoomNUMBER.Fan
            };
        }
    }

    /// <summary>
    /// Five entries, 20% each once this pool is drawn.
    /// </summary>
    class cRareInventroy : cProbabilityInventroy
    {

        public cRareInventroy() : base()
        {
            _numberList = new _eMushRoomNUMBER[]
            {
                _eMushRoomNUMBER.Lightning
                ,_eMushRoomNUMBER.Cannon
                ,_eMushRoomNUMBER.Poison
                ,_eMushRoomNUMBER.Flamethrower
                ,_eMushRoomNUMBER.Boomerang
            };
        }
    }

    /// <summary>
    /// Three entries, about 33% each once this pool is drawn.
    /// </summary>
    class cUniqueInventroy : cProbabilityInventroy
    {

        public cUniqueInventroy() : base()
        {
            _numberList = new _eMushRoomNUMBER[]
            {
                _eMushRoomNUMBER.HeadCoin
                ,_eMushRoomNUMBER.WindSpiky
                ,_eMushRoomNUMBER.Lightnings
            };
        }
    }
    #endregion 클래스

    #region 배양에 관한 클래스
    /// <summary>
    /// Culture definition holding a grow time in seconds, a piece count and the reward pools in
    /// _gift. Each subclass sets its numbers and calls _ListCreate in its constructor, so the pools
    /// are rolled once for each new instance.
    /// </summary>
    public abstract class cCulture
    {

        protected int _growsecondtime;
        protected int _pices;
        protected cProbabilityInventroy[] _gift;


        public abstract void _ListCreate();
        public cCulture()
        {
        }

        protected cProbabilityInventroy _cProbabilityInventroyCreate()
        {
            // rand runs from 0 to 99. Values 0 to 78 give a normal pool (79 in 100), 79 to 98 a
            // rare pool (20 in 100) and 99 a unique pool (1 in 100); e.g. rand 85 yields
            // cRareInventroy.
            int rand = Random.Range(0, 100);

            if (rand >= 0 && rand < 79)
            {
                return new cNormalInventroy();
            }
            else if (rand >= 79 && rand < 99)
            {
                return new cRareInventroy();
            }
            else if (rand >= 99 && rand < 100)
            {
                return new cUniqueInventroy();
            }
            return null;
        }

        /// <summary>
        /// The piece count also tells _PopupCompletion which culture type a farm holds (10, 20, 50,
        /// 100).
        /// </summary>
        public int _GetPices()
        {
           return _pices;
        }

        public int _GetGrowTime()
        {
            return _growsecondtime;
        }
        public cProbabilityInventroy[] _GetList()
        {
            return _gift;
        }
    }

    /// <summary>
    /// 3600 seconds is 60 minutes, the figure cFarmPopupCulture shows for LowClass; one rolled
    /// pool.
    /// </summary>
    class cCulture1 : cCulture
    {
        public cCulture1() : base()
        {
            _growsecondtime = 3600;
            _pices = 10;
            _ListCreate();
        }

        public override void _ListCreate()
        {
            _gift = new cProbabilityInventroy[1]
            {
                _cProbabilityInventroyCreate()
            };
        }
    }

    /// <summary>
    /// 18000 seconds, shown as 300 minutes; two rolled pools.
    /// </summary>
    class cCulture2 : cCulture
    {
        public cCulture2() : base()
        {
            _growsecondtime = 18000;
            _pices = 20;
            _ListCreate();
        }

        public override void _ListCreate()
        {
            _gift = new cProbabilityInventroy[2]
            {
                _cProbabilityInventroyCreate(),
                _cProbabilityInventroyCreate()
            };
        }
    }

    /// <summary>
    /// 43200 seconds, shown as 720 minutes; three rolled pools.
    /// </summary>
    class cCulture3 : cCulture
    {
        public cCulture3() : base()
        {
            _growsecondtime = 43200;
            _pices = 50;
            _ListCreate();
        }

        public override void _ListCreate()
        {
            _gift = new cProbabilityInventroy[3]
            {
                _cProbabilityInventroyCreate(),
                _cProbabilityInventroyCreate(),
                _cProbabilityInventroyCreate()
            };
        }
    }

    /// <summary>
    /// 86400 seconds, shown as 1440 minutes; two rolled pools plus a third pool that is always
    /// unique.
    /// </summary>
    class cCulture4 : cCulture
    {
        public cCulture4() : base()
        {
            _growsecondtime = 86400;
            _pices = 100;
            _ListCreate();
        }

        public override void _ListCreate()
        {
            _gift = new cProbabilityInventroy[3]
            {
                _cProbabilityInventroyCreate(),
                _cProbabilityInventroyCreate(),
                new cUniqueInventroy(),
            };
        }
    }
    #endregion 배양에 관한 클래스
}
