/*
 * Holds the player's persistent game data as one singleton that survives scene loads. In Awake it
 * seeds PlayerPrefs defaults on the first run, loads the currency totals back from their stored
 * strings, and creates the notice sets. Start applies the stored mute settings to the audio mixer
 * and then builds the achievement table. Currency setters add a delta, write the new total back as
 * a string, and refresh the main-scene money labels when that scene manager exists. A nested ad
 * manager runs rewarded videos and hands each outcome to the cReward object on top of a stack.
 * Notice sets keep indices as comma-joined strings and show exclamation marks for them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using GoogleMobileAds.Api;

/// <summary>
/// Stays unique across scenes: the first instance keeps itself alive and any later copy destroys
/// itself in Awake.
/// </summary>
public class cRoot : MonoBehaviour
{
    /// <summary>
    /// Cached singleton reference, filled either by Awake or by the lazy lookup in _GetInst.
    /// </summary>
    private static cRoot _inst = null;
    /// <summary>
    /// Gold total, kept as a float in memory and stored as its ToString text under the gold key.
    /// </summary>
    public float _totalCoin;
    public int _totalRuby;
    public int _totalForce;
    public int _totalCoupon;
    /// <summary>
    /// Held only in memory and never written to PlayerPrefs, so it starts at 0 on each launch.
    /// </summary>
    private int _life=0;

    public cBarInfomation _bar;
    [HideInInspector]
    public _eBarNUMBER _barnumber;
    public cBarInfoHandOver _handover;

    public string _stageName = string.Empty;
    public AudioMixer _mixer;
    /// <summary>
    /// Reward handlers set this to the target game rule just before they load the scene whose build
    /// index is _eGameRule.Loding.
    /// </summary>
    public _eGameRule _loadScene;
    public int _chapter;
    public int _stage;

    public bool _isServiceTrue;
    public GameObject _popupService;

    /// <summary>
    /// Filled by _DateInit in Start with fourteen entries, appended in the same order each time
    /// _DateInit runs.
    /// </summary>
    public List<cAchievementInfo> _listAch = new List<cAchievementInfo>();

    cAbsManager _absmanager;

  
    /// <summary>
    /// The order in which _ListAddNotice adds entries matters, because _GetNotice returns them by
    /// position 0, 1 and 2.
    /// </summary>
    List<cNotice> _listNotice = new List<cNotice>();


   //===============================================================================
    public static cRoot _GetInst()
    {
        // Falls back to a scene search until the cache is set, and returns null if no cRoot exists
        // in the loaded scenes.
        if (_inst == null)
        {
            _inst = FindObjectOfType(typeof(cRoot)) as cRoot;
        }
        return _inst;
    }

    void Awake()
    {
        // A second copy, for example one placed in a scene that is loaded again, copies chapter
        // and stage from the surviving instance and then destroys its own GameObject, so nothing
        // below runs for it.
        if (_inst != null)
        {
            _chapter = _GetInst()._chapter;
            _stage= _GetInst()._stage;
            Destroy(this.gameObject);
            return;
        }
        // A duplicate destroys itself above and returns, so the persistent object stays the one
        // that _GetInst returns.
        _inst = this;

        // Created only in the surviving instance, so the Mobile Ads SDK is initialised and the
        // first rewarded video is requested once per launch.
        _absmanager = new cAbsManager();

        // Keeps this object, and the currency totals and notice lists it holds, alive across scene
        // loads.
        DontDestroyOnLoad(this.gameObject);
        Application.targetFrameRate = 60;

        // PlayerPrefs.GetString returns an empty string for a missing key, so an empty value here
        // means the defaults below have never been written.
        string first = PlayerPrefs.GetString("First");
        // Every key is the name of an enum value, or a name joined with a suffix; string.Format
        // with a single "{0}" gives the same text as ToString.
        string getLifeKey = string.Format("{0}",_eDateKey.LifeKey.ToString());
        string getStageKey = string.Format("{0}", "1_1");
        string getGaugeKey = string.Format("{0}{1}", _eDateKey.GaugeKey, _eMushRoomNUMBER.Head.ToString());
        string getBattleFrameKey = string.Format("{0}{1}", "BattleDeck_", "0");
        string getNoticeKey = string.Format("{0}",_eDateKey.NormalKey.ToString());
        string getBarEnableKey = string.Format("{0}", _eDateKey.BarUseKey.ToString());
        string getGoldKey = string.Format("{0}", _eDateKey.GoldKey);
        string getRubyKey = string.Format("{0}", _eDateKey.Rubykey);
        string getForceKey = string.Format("{0}", _eDateKey.Forcekey);
        string getCouponKey = string.Format("{0}", _eDateKey.CouponKey);
        string getFarmKey = string.Format("{0}{1}", _eDateKey.Farm.ToString(), cFarm._FarmNumber.A.ToString());

        // First-run seeding. The totals read below then parse these strings, so gold starts at
        // 1000f, ruby at 300 and force and coupons at 0.
        if (first == string.Empty)
        {
            //라이프 셋팅
            PlayerPrefs.SetString(getLifeKey, "0");
            //스테이지오픈 셋팅
            PlayerPrefs.SetString(getStageKey, _eDateKey.StageOpen.ToString());
            //마리오든 머시룸 셋팅 (인벤토리에 한 마리 오픈)
            PlayerPrefs.SetString(getGaugeKey, "0");
            //전투부대 셋팅
            PlayerPrefs.SetString(getBattleFrameKey, 0.ToString());
            //일반적인 공지 셋팅
            PlayerPrefs.SetString(getNoticeKey, "0");
            //바 사용여부 셋팅
            PlayerPrefs.SetString(getBarEnableKey, 0.ToString());
            PlayerPrefs.SetString(getGoldKey, "1000");
            PlayerPrefs.SetString(getRubyKey, "300");
            PlayerPrefs.SetString(getForceKey, "0");
            PlayerPrefs.SetString(getCouponKey, "0");
            PlayerPrefs.SetString(getFarmKey, bool.TrueString);
            // The flag is written after all the defaults, so seeding runs again on the next launch
            // for as long as "First" stays empty.
            PlayerPrefs.SetString("First", "true");
        }

        // Each total is parsed only when its stored string is non-empty; otherwise the field keeps
        // its serialized value. A non-numeric stored value would make Parse throw a
        // FormatException.
        string _getGold = PlayerPrefs.GetString(getGoldKey);
        string _getRuby = PlayerPrefs.GetString(getRubyKey);
        string _getForce = PlayerPrefs.GetString(getForceKey);
        string _getCoupon = PlayerPrefs.GetString(getCouponKey);

        if (_getGold != string.Empty)
        {
            _totalCoin = float.Parse(_getGold);
        }

        if (_getRuby != string.Empty)
        {
            _totalRuby = int.Parse(_getRuby);
        }

        if (_getForce != string.Empty)
        {
            _totalForce = int.Parse(_getForce);
        }

        if (_getCoupon != string.Empty)
        {
            _totalCoupon = int.Parse(_getCoupon);
        }
        // Notice sets are created here in Awake, before any scene code can ask for them through
        // _GetNotice.
        _ListAddNotice();
    }

    private void Start()
    {
        // Only the presence of a stored value matters, not its content: even "0" under the BGM key
        // sets the mixer's exposed BGMVolume parameter to -80 dB, which is silent.
        string key = string.Format("{0}", _eDateKey.BGMKey);
        string _getBgm = PlayerPrefs.GetString(key);
        if (_getBgm != string.Empty)
        {
            _mixer.SetFloat("BGMVolume", -80f);
        }
        else if (key == string.Empty)
        {

        }

        // The effect channel follows the same rule: any stored value under EffectKey silences
        // EffectVolume.
        key = string.Format("{0}", _eDateKey.EffectKey);
        string _getEffect = PlayerPrefs.GetString(key);
        if (_getEffect != string.Empty)
        {
            _mixer.SetFloat("EffectVolume", -80f);
        }
        else if (key == string.Empty)
        {

        }

        // The achievement table is built here, after Awake, because each entry's _Exclamation
        // check needs the main-scene manager, which it looks up and skips when absent.
        _DateInit();

    }

    /// <summary>
    /// Adds a signed delta and persists the result, for example 1000 + (-250) stores "750". The
    /// main-scene money labels refresh only when that manager exists in the current scene.
    /// </summary>
    public void _SetCoin(float coin)
    {
        _totalCoin += coin;
        // Uses the same key text that Awake reads, since GoldKey.ToString() matches the formatted
        // getGoldKey.
        PlayerPrefs.SetString(_eDateKey.GoldKey.ToString(), _totalCoin.ToString());

        if (cManagerMainScene._GetInst() != null)
        {
            cManagerMainScene._GetInst()._MoneyInit();
        }
    }

    /// <summary>
    /// Same pattern as _SetCoin for the integer ruby total; achievement claims and ad rewards also
    /// change rubies.
    /// </summary>
    public void _SetRuby(int ruby)
    {
        _totalRuby += ruby;
        PlayerPrefs.SetString(_eDateKey.Rubykey.ToString(), _totalRuby.ToString());

        if (cManagerMainScene._GetInst() != null)
        {
            cManagerMainScene._GetInst()._MoneyInit();
        }
    }

    /// <summary>
    /// Same add-persist-refresh pattern as _SetCoin, applied to the force total.
    /// </summary>
    public void _SetForce(int force)
    {
        _totalForce += force;
        PlayerPrefs.SetString(_eDateKey.Forcekey.ToString(), _totalForce.ToString());

        if (cManagerMainScene._GetInst() != null)
        {
            cManagerMainScene._GetInst()._MoneyInit();
        }
    }

    /// <summary>
    /// Unlike the other setters, this adds to the value stored in PlayerPrefs rather than to the
    /// field, then copies the result into _totalCoupon. It does not refresh any UI.
    /// </summary>
    public void _SetCoupon(int coupon)
    {
        string key = string.Format("{0}", _eDateKey.CouponKey);
        string _getCoupon = PlayerPrefs.GetString(key);

        if (_getCoupon != string.Empty)
        {
            // Example: stored "3" and coupon 2 give total 5, stored as "5" and mirrored into
            // _totalCoupon.
            int total = int.Parse(_getCoupon);
            total += coupon;
            PlayerPrefs.SetString(key, total.ToString());

            _totalCoupon = total;
        }
        else if (_getCoupon == string.Empty || _getCoupon == "0")
        {
            // Reached when nothing is stored under the coupon key; the delta itself becomes the
            // new total.
            PlayerPrefs.SetString(key, coupon.ToString());
            _totalCoupon = coupon;
        }
    }

    /// <summary>
    /// Counts events per kind under the key Kind plus the kind's name. A missing key is first
    /// written as "0", so the first call leaves "1".
    /// </summary>
    public void _SetKind(cKind._eKindNumber number)
    {
        int Count = 0;
        string Kind = string.Format("{0}{1}", _eDateKey.Kind, number.ToString());
        string _getKindNumber = PlayerPrefs.GetString(Kind);
        if (_getKindNumber == string.Empty)
        {
            Count = 0;
            PlayerPrefs.SetString(Kind, Count.ToString());
            _getKindNumber = PlayerPrefs.GetString(Kind);
        }

        Count = int.Parse(_getKindNumber);
        Count++;
        PlayerPrefs.SetString(Kind, Count.ToString());
    }

    /// <summary>
    /// Increments a counter stored under the bare enum name. This key is separate from the
    /// name+"Count" and name+"Level" keys used by cAchievementInfo. The first call stores "1";
    /// later calls parse the stored value and add one.
    /// </summary>
    public void _SetAchievement(_eDateKey achnumber)
    {
        int _ach = 0;
        string _achKey = string.Format("{0}", achnumber);
        string _achString = PlayerPrefs.GetString(_achKey);
        if (_achString == string.Empty)
        {
            _ach++;
            PlayerPrefs.SetString(_achKey, _ach.ToString());
            _achString = PlayerPrefs.GetString(_achKey);
        }
        else
        {
            _ach = int.Parse(_achString);
            _ach++;
            PlayerPrefs.SetString(_achKey, _ach.ToString());
        }
    }

    /// <summary>
    /// Only sets the in-memory value; see _life.
    /// </summary>
    public void _SetLife(int life)
    {
        _life = life;
    }

    public int _GetLife()
    {
        return _life;
    }

    /// <summary>
    /// Each cAchievementInfo loads its saved level and count in its constructor. Every cGift holds
    /// the count threshold for that tier, the rubies the claim grants, and the Play Games
    /// achievement it unlocks. For example, ach1 at level 0 becomes claimable once its count
    /// reaches 50, and the claim pays 25 rubies.
    /// </summary>
    void _DateInit()
    {
        cAchievementInfo ach1 = new cAchievementInfo(_eDateKey.Ach_a);
        ach1._title = "#Ach_1_0";
        ach1._state = "#Ach_1_1";
        ach1._sprite = Resources.Load<Sprite>("0.MainScene/Achievement/Ach_1");
        // Thresholds are compared with one running count, so ach1's second tier needs a total of
        // 150, not 150 more after the first.
        ach1._listGift = new cAchievementInfo.cGift[3];
        ach1._listGift[0] = new cAchievementInfo.cGift(50, 25,cGoogldPlayService._eGoogldAch.achievement_pick_out_50_times);
        ach1._listGift[1] = new cAchievementInfo.cGift(150, 50, cGoogldPlayService._eGoogldAch.achievement_pick_out_100_times);
        ach1._listGift[2] = new cAchievementInfo.cGift(300, 100, cGoogldPlayService._eGoogldAch.achievement_pick_out_200_times);
        _listAch.Add(ach1);

        cAchievementInfo ach2 = new cAchievementInfo(_eDateKey.Ach_b);
        ach2._title = "#Ach_2_0";
        ach2._state = "#Ach_2_1";
        ach2._sprite = Resources.Load<Sprite>("0.MainScene/Achievement/Ach_2");
        ach2._listGift = new cAchievementInfo.cGift[3];
        ach2._listGift[0] = new cAchievementInfo.cGift(5, 50,cGoogldPlayService._eGoogldAch.achievement_pick_out_good_5_times);
        ach2._listGift[1] = new cAchievementInfo.cGift(15, 100, cGoogldPlayService._eGoogldAch.achievement_pick_out_good_10_times);
        ach2._listGift[2] = new cAchievementInfo.cGift(30, 200, cGoogldPlayService._eGoogldAch.achievement_pick_out_good_20_times);
        _listAch.Add(ach2);

        cAchievementInfo ach3 = new cAchievementInfo(_eDateKey.Ach_c);
        ach3._title = "#Ach_3_0";
        ach3._state = "#Ach_3_1";
        ach3._sprite = Resources.Load<Sprite>("0.MainScene/Achievement/Ach_3");
        ach3._listGift = new cAchievementInfo.cGift[3];
        ach3._listGift[0] = new cAchievementInfo.cGift(30, 25,cGoogldPlayService._eGoogldAch.achievement_clear_the_30_stage);
        ach3._listGift[1] = new cAchievementInfo.cGift(60, 50,cGoogldPlayService._eGoogldAch.achievement_clear_the_60_stage);
        ach3._listGift[2] = new cAchievementInfo.cGift(90, 100,cGoogldPlayService._eGoogldAch.achievement_clear_the_90_stage);
        _listAch.Add(ach3);

        cAchievementInfo ach4 = new cAchievementInfo(_eDateKey.Ach_d);
        ach4._title = "#Ach_4_0";
        ach4._state = "#Ach_4_1";
        ach4._sprite = Resources.Load<Sprite>("0.MainScene/Achievement/Ach_4");
        ach4._listGift = new cAchievementInfo.cGift[3];
        ach4._listGift[0] = new cAchievementInfo.cGift(15, 25, cGoogldPlayService._eGoogldAch.achievement_perfect_stage_clear_15_times);
        ach4._listGift[1] = new cAchievementInfo.cGift(30, 50, cGoogldPlayService._eGoogldAch.achievement_perfect_stage_clear_30_times);
        ach4._listGift[2] = new cAchievementInfo.cGift(45, 100, cGoogldPlayService._eGoogldAch.achievement_perfect_stage_clear_45_times);
        _listAch.Add(ach4);

        cAchievementInfo ach5 = new cAchievementInfo(_eDateKey.Ach_e);
        ach5._title = "#Ach_5_0";
        ach5._state = "#Ach_5_1";
        ach5._sprite = Resources.Load<Sprite>("0.MainScene/Achievement/Ach_5");
        ach5._listGift = new cAchievementInfo.cGift[3];
        ach5._listGift[0] = new cAchievementInfo.cGift(10, 25, cGoogldPlayService._eGoogldAch.achievement_play_the_bomb_invasion_10_times);
        ach5._listGift[1] = new cAchievementInfo.cGift(20, 50, cGoogldPlayService._eGoogldAch.achievement_play_the_bomb_invasion_20_times);
        ach5._listGift[2] = new cAchievementInfo.cGift(50, 100, cGoogldPlayService._eGoogldAch.achievement_play_the_bomb_invasion_30_times);
        _listAch.Add(ach5);

        cAchievementInfo ach6 = new cAchievementInfo(_eDateKey.Ach_f);
        ach6._title = "#Ach_6_0";
        ach6._state = "#Ach_6_1";
        ach6._sprite = Resources.Load<Sprite>("0.MainScene/Achievement/Ach_6");
        ach6._listGift = new cAchievementInfo.cGift[3];
        ach6._listGift[0] = new cAchievementInfo.cGift(10, 25,cGoogldPlayService._eGoogldAch.achievement_play_the_balloon_game_10_times);
        ach6._listGift[1] = new cAchievementInfo.cGift(20, 50, cGoogldPlayService._eGoogldAch.achievement_play_the_balloon_game_20_times);
        ach6._listGift[2] = new cAchievementInfo.cGift(50, 100, cGoogldPlayService._eGoogldAch.achievement_play_the_balloon_game_30_times);
        _listAch.Add(ach6);

        cAchievementInfo ach7 = new cAchievementInfo(_eDateKey.Ach_g);
        ach7._title = "#Ach_7_0";
        ach7._state = "#Ach_7_1";
        ach7._sprite = Resources.Load<Sprite>("0.MainScene/Achievement/Ach_7");
        ach7._listGift = new cAchievementInfo.cGift[3];
        ach7._listGift[0] = new cAchievementInfo.cGift(5, 50, cGoogldPlayService._eGoogldAch.achievement_bomb_invasion_play_3_minutes_5_times);
        ach7._listGift[1] = new cAchievementInfo.cGift(10, 100, cGoogldPlayService._eGoogldAch.achievement_bomb_invasion_play_3_minutes_10_times);
        ach7._listGift[2] = new cAchievementInfo.cGift(25, 200, cGoogldPlayService._eGoogldAch.achievement_bomb_invasion_play_3_minutes_20_times);
        _listAch.Add(ach7);

        cAchievementInfo ach8 = new cAchievementInfo(_eDateKey.Ach_h);
        ach8._title = "#Ach_8_0";
        ach8._state = "#Ach_8_1";
        ach8._sprite = Resources.Load<Sprite>("0.MainScene/Achievement/Ach_8");
        ach8._listGift = new cAchievementInfo.cGift[3];
        ach8._listGift[0] = new cAchievementInfo.cGift(5, 50, cGoogldPlayService._eGoogldAch.achievement_balloon_game_play_3_minutes_5_times);
        ach8._listGift[1] = new cAchievementInfo.cGift(10, 100, cGoogldPlayService._eGoogldAch.achievement_balloon_game_play_3_minutes_10_times);
        ach8._listGift[2] = new cAchievementInfo.cGift(25, 200, cGoogldPlayService._eGoogldAch.achievement_balloon_game_play_3_minutes_20_times);
        _listAch.Add(ach8);

        cAchievementInfo ach9 = new cAchievementInfo(_eDateKey.Ach_i);
        ach9._title = "#Ach_9_0";
        ach9._state = "#Ach_9_1";
        ach9._sprite = Resources.Load<Sprite>("0.MainScene/Achievement/Ach_9");
        ach9._listGift = new cAchievementInfo.cGift[3];
        ach9._listGift[0] = new cAchievementInfo.cGift(10, 50, cGoogldPlayService._eGoogldAch.achievement_part_time_play_10_times);
        ach9._listGift[1] = new cAchievementInfo.cGift(20, 100, cGoogldPlayService._eGoogldAch.achievement_part_time_play_20_times);
        ach9._listGift[2] = new cAchievementInfo.cGift(50, 200, cGoogldPlayService._eGoogldAch.achievement_part_time_play_40_times);
        _listAch.Add(ach9);

        cAchievementInfo ach10 = new cAchievementInfo(_eDateKey.Ach_j);
        ach10._title = "#Ach_10_0";
        ach10._state = "#Ach_10_1";
        ach10._sprite = Resources.Load<Sprite>("0.MainScene/Achievement/Ach_10");
        ach10._listGift = new cAchievementInfo.cGift[3];
        // Every tier needs a count of 1. _Gift subtracts one from Ach_j's count on each claim, so
        // each tier needs a fresh increment; for example count 1 at level 0 claims 50 rubies and
        // drops back to 0.
        ach10._listGift[0] = new cAchievementInfo.cGift(1, 50, cGoogldPlayService._eGoogldAch.achievement_highest_level_mushroom_3lv);
        ach10._listGift[1] = new cAchievementInfo.cGift(1, 100, cGoogldPlayService._eGoogldAch.achievement_highest_level_mushroom_6lv);
        ach10._listGift[2] = new cAchievementInfo.cGift(1, 200, cGoogldPlayService._eGoogldAch.achievement_highest_level_mushroom_9lv);
        _listAch.Add(ach10);

        cAchievementInfo ach11 = new cAchievementInfo(_eDateKey.Ach_k);
        ach11._title = "#Ach_11_0";
        ach11._state = "#Ach_11_1";
        ach11._sprite = Resources.Load<Sprite>("0.MainScene/Achievement/Ach_11");
        ach11._listGift = new cAchievementInfo.cGift[3];
        ach11._listGift[0] = new cAchievementInfo.cGift(5, 25, cGoogldPlayService._eGoogldAch.achievement_mushroom_5_collections);
        ach11._listGift[1] = new cAchievementInfo.cGift(10, 50, cGoogldPlayService._eGoogldAch.achievement_mushroom_10_collections);
        ach11._listGift[2] = new cAchievementInfo.cGift(15, 100, cGoogldPlayService._eGoogldAch.achievement_mushroom_15_collections);
        _listAch.Add(ach11);

        cAchievementInfo ach12 = new cAchievementInfo(_eDateKey.Ach_l);
        ach12._title = "#Ach_12_0";
        ach12._state = "#Ach_12_1";
        ach12._sprite = Resources.Load<Sprite>("0.MainScene/Achievement/Ach_12");
        ach12._listGift = new cAchievementInfo.cGift[3];
        ach12._listGift[0] = new cAchievementInfo.cGift(10, 25, cGoogldPlayService._eGoogldAch.achievement_bacteria_research_10);
        ach12._listGift[1] = new cAchievementInfo.cGift(20, 50, cGoogldPlayService._eGoogldAch.achievement_bacteria_research_20);
        ach12._listGift[2] = new cAchievementInfo.cGift(30, 100, cGoogldPlayService._eGoogldAch.achievement_bacteria_research_30);
        _listAch.Add(ach12);

        cAchievementInfo ach13 = new cAchievementInfo(_eDateKey.Ach_m);
        ach13._title = "#Ach_13_0";
        ach13._state = "#Ach_13_1";
        ach13._sprite = Resources.Load<Sprite>("0.MainScene/Achievement/Ach_13");
        ach13._listGift = new cAchievementInfo.cGift[3];
        ach13._listGift[0] = new cAchievementInfo.cGift(15, 25, cGoogldPlayService._eGoogldAch.achievement_grow_15_mushrooms);
        ach13._listGift[1] = new cAchievementInfo.cGift(30, 50, cGoogldPlayService._eGoogldAch.achievement_grow_30_mushrooms);
        ach13._listGift[2] = new cAchievementInfo.cGift(60, 100, cGoogldPlayService._eGoogldAch.achievement_grow_45_mushrooms);
        _listAch.Add(ach13);

        cAchievementInfo ach14 = new cAchievementInfo(_eDateKey.Ach_n);
        ach14._title = "#Ach_14_0";
        ach14._state = "#Ach_14_1";
        ach14._sprite = Resources.Load<Sprite>("0.MainScene/Achievement/Ach_14");
        // A single tier, so after one claim _Level becomes 1 and both _Gift and _Exclamation stop
        // for this entry.
        ach14._listGift = new cAchievementInfo.cGift[1];
        ach14._listGift[0] = new cAchievementInfo.cGift(10, 100,cGoogldPlayService._eGoogldAch.achievement_secret);
        _listAch.Add(ach14);

        // Runs only after the whole table exists, so marks appear for every entry whose saved
        // count already reaches its current tier.
        for (int index = 0; index < _listAch.Count; index++)
        {
            _listAch[index]._Exclamation();
        }

    }

    public cAbsManager _GetAbsManager()
    {
        return _absmanager;
    }

    /// <summary>
    /// Index 0 is the Barteria set, 1 the mushroom set and 2 the job set; each set persists under
    /// its own enum name.
    /// </summary>
    void _ListAddNotice()
    {
        _listNotice.Add(new cBartariaNotice(_eDateKey.Notice_Barteria.ToString()));
        _listNotice.Add(new cMushroomNotice(_eDateKey.Notice_Mushroom.ToString()));
        _listNotice.Add(new cJobNotice(_eDateKey.Notice_Job.ToString()));
    }

    /// <summary>
    /// Wraps the single RewardBasedVideoAd instance. The reward to hand out must be pushed onto
    /// _listevent before the video is shown. The rewarded event calls _Reawrd on the top entry, and
    /// the closed event pops that same entry, calls its _Pop, and loads the next video.
    /// </summary>
    public class cAbsManager
    {
        RewardBasedVideoAd _reward;
        /// <summary>
        /// The top entry is the reward tied to the video currently playing; entries below it wait
        /// for later closes.
        /// </summary>
        public Stack<cReward> _listevent;

        private string _androidKey = "YOUR_ADMOB_ANDROID_APP_ID";
        private string _ioskey = "YOUR_ADMOB_IOS_APP_ID";
        private string _AndroidAbsRewordKey = "YOUR_ADMOB_ANDROID_REWARDED_AD_UNIT_ID";
        public cAbsManager()
        {
            _listevent = new Stack<cReward>();
            // Initialises the Mobile Ads SDK with the app ID before any ad is requested.
            MobileAds.Initialize(_androidKey);
            _reward = RewardBasedVideoAd.Instance;

            // Both handlers are attached before the first load, so no event from that first video
            // is missed.
            _reward.OnAdRewarded += this.HandleRewardBasedVideoReward;

            _reward.OnAdClosed += this.HandleRewardBasedVideoClosed;

            RequestRewardBasedVideo();
        }

        public RewardBasedVideoAd _GetVideo()
        {
            return _reward;
        }

        /// <summary>
        /// Called from the constructor and again after every close, so a newly loaded video is
        /// ready for the next show.
        /// </summary>
        public void RequestRewardBasedVideo()
        {
            AdRequest request = new AdRequest.Builder().Build();

            _reward.LoadAd(request, _AndroidAbsRewordKey);
        }

        /// <summary>
        /// Runs whether or not the reward was earned. Each cReward records in _Reawrd whether it
        /// was earned and checks that in _Pop. With an empty stack it only reloads.
        /// </summary>
        public void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
        {
            if (_listevent.Count >= 1)
            {
                _listevent.Pop()._Pop();
            }
            RequestRewardBasedVideo();
        }

        /// <summary>
        /// Uses Peek, not Pop, so the same object stays on the stack and later receives _Pop when
        /// the video closes.
        /// </summary>
        public void HandleRewardBasedVideoReward(object sender, System.EventArgs args)
        {
            if (_listevent.Count >= 1)
            {
                _listevent.Peek()._Reawrd();
            }
        }

        /// <summary>
        /// Contract for a stacked reward: _Reawrd runs when the ad grants its reward, and _Pop runs
        /// once when the video closes.
        /// </summary>
        public abstract class cReward
        {

            public abstract void _Reawrd();
            public abstract void _Pop();
        }
        /// <summary>
        /// Grants 10 rubies and defers all UI work to _Pop, which runs after the video has closed.
        /// </summary>
        public class cRewardRuby : cReward
        {
            bool _ispopup;
            public cRewardRuby()
            {
            }
            public override void _Reawrd()
            {
                string rubyKey = string.Format("{0}", _eDateKey.Rubykey);
                // Writes the field and PlayerPrefs directly rather than through _SetRuby, so the
                // labels are not touched until _Pop.
                cRoot._GetInst()._totalRuby += 10;
                PlayerPrefs.SetString(rubyKey, cRoot._GetInst()._totalRuby.ToString());
                _ispopup = true;
            }
            public override void _Pop()
            {
                // The shop popup appears only after a rewarded view, but the ruby label is
                // refreshed on every close. Both steps need cManagerMainScene to exist.
                if(_ispopup)
                {
                    cManagerMainScene._GetInst()._shopManager._PopupRewardRuby();
                }
                cManagerMainScene._GetInst()._LabelRuby.overrtext = cRoot._GetInst()._totalRuby.ToString();
                cManagerMainScene._GetInst()._UpDateLabel();
                _ispopup = false;
            }
        }
        /// <summary>
        /// _pickManager must be assigned before the video is shown, because _Reawrd calls it
        /// directly. Closing needs no follow-up, so _Pop is empty.
        /// </summary>
        public class cRewardPick : cReward
        {
            public cPickManager _pickManager;
            public cRewardPick()
            {
            }
            public override void _Reawrd()
            {
                string PickCount = _eDateKey.PickCount.ToString();
                // Sets the stored pick counter to "1" before the pick manager applies the reward.
                PlayerPrefs.SetString(PickCount, "1");
                _pickManager._SettingReward();
                _pickManager._RewordActive();

            }
            public override void _Pop()
            {

            }
        }
        /// <summary>
        /// On a rewarded close it resumes the game, swaps the top popup for a new continue-option
        /// popup under the game UI, and pushes that popup so the back key can close it. On a
        /// skipped close it only closes the top popup, if there is one.
        /// </summary>
        public class cRewardContinue : cReward
        {
            bool _isreawrd;
            public cRewardContinue()
            {
            }
            public override void _Reawrd()
            {
                _isreawrd = true;
            }
            public override void _Pop()
            {
                if (_isreawrd)
                {
                    cMainGame._GetInst()._ContinueReword();
                    
                    if(cPopupAndBackKey._GetInst()._stackObject.Count>=1)
                    {
                        cPopupAndBackKey._GetInst()._Close(cPopupAndBackKey._GetInst()._stackObject.Pop());
                    }
                    cPopupAndBackKey._GetInst()._stackObject.Push(Instantiate(cPopupAndBackKey._GetInst()._optionContinuePopup, cGameUIManager._GetInst().transform));
                }
                else if(cPopupAndBackKey._GetInst()._stackObject.Count >=1)
                {
                    cPopupAndBackKey._GetInst()._Close(cPopupAndBackKey._GetInst()._stackObject.Pop());
                }
                // Clearing the flag lets the same object be pushed again for a later video without
                // keeping an old reward.
                _isreawrd = false;
            }
        }
        /// <summary>
        /// After a rewarded close it records BallGame as the target rule and loads the loading
        /// scene; a skipped close changes nothing.
        /// </summary>
        public class cRewardBallGame : cReward
        {
            bool _isreawrd;
            public cRewardBallGame()
            {
            }
            public override void _Reawrd()
            {
                _isreawrd = true;
            }
            public override void _Pop()
            {
                if (_isreawrd)
                {
                    cRoot._GetInst()._loadScene = _eGameRule.BallGame;
                    // Loads by build index, so the integer value of _eGameRule.Loding must match
                    // the loading scene's position in the build settings.
                    UnityEngine.SceneManagement.SceneManager.LoadScene((int)_eGameRule.Loding);
                }
                else
                {

                }
                _isreawrd = false;
            }
        }
        /// <summary>
        /// Same flow as cRewardBallGame, but with Defence as the target rule.
        /// </summary>
        public class cRewardDefence : cReward
        {
            bool _isreawrd;
            public cRewardDefence()
            {
            }
            public override void _Reawrd()
            {
                _isreawrd = true;
            }
            public override void _Pop()
            {
                if (_isreawrd)
                {
                    cRoot._GetInst()._loadScene = _eGameRule.Defence;
                    UnityEngine.SceneManagement.SceneManager.LoadScene((int)_eGameRule.Loding);
                }
                else
                {

                }
                _isreawrd = false;
            }
        }
    }

    /// <summary>
    /// _Level is the number of tiers already claimed and _Count is the running progress. Both
    /// persist under the enum name followed by "Level" and "Count".
    /// </summary>
    public class cAchievementInfo
    {
        public _eDateKey _number;
        public string _title= string.Empty;
        public string _state = string.Empty;
        public Sprite _sprite;
        public cGift[] _listGift;

        public int _Level;
        public int _Count;


        /// <summary>
        /// Loading runs in the constructor, so a new instance always mirrors PlayerPrefs, and
        /// missing keys are written as "0".
        /// </summary>
        public cAchievementInfo(_eDateKey key)
        {
            _number = key;
            _DBInitLevel();
            _DBInitCount();
        }

        /// <summary>
        /// _title and _state hold lookup keys, which LanguageManager turns into text.
        /// </summary>
        public string _LanguageTitle()
        {
            return LanguageManager.GetInstance().GetWord(this._title);
        }

        public string _LanguageState()
        {
            return LanguageManager.GetInstance().GetWord(this._state);
        }

        /// <summary>
        /// Claims the current tier: saves the count, unlocks that tier's Play Games achievement,
        /// pays its rubies through _SetRuby, and saves the advanced level. The method does not
        /// compare _Count with the tier's threshold, so callers decide when a claim is allowed.
        /// Example: ach3 at level 0 unlocks _listGift[0], pays 25 rubies and saves level 1.
        /// </summary>
        public void _Gift()
        {
            // Once every tier is claimed, further calls do nothing.
            if (_Level >= _listGift.Length) return;

            string _countKey = string.Format("{0}{1}", _number, "Count");
            PlayerPrefs.SetString(_countKey, _Count.ToString());

            // For Ach_j each claim uses up one count, saved as in memory. Other achievements keep a
            // cumulative count.
            if(_number==_eDateKey.Ach_j)
            {
                _Count--;
                PlayerPrefs.SetString(_countKey, _Count.ToString());
            }

            // Each branch unlocks the entry at index _Level, which is the same one
            // _listGift[_Level] selects for the ruby payment below.
            if (_Level==2)
            {
                cGoogldPlayService.Instance._UnlockAchievement(_listGift[2]._each);
            }
            else if(_Level == 1)
            {
                cGoogldPlayService.Instance._UnlockAchievement(_listGift[1]._each);
            }
            else if(_Level == 0)
            {
                cGoogldPlayService.Instance._UnlockAchievement(_listGift[0]._each);
            }
            // _SetRuby persists the new ruby total and refreshes the main-scene labels when that
            // scene is loaded.
            cRoot._GetInst()._SetRuby(_listGift[_Level]._GiftCount);


            string _levelKey = string.Format("{0}{1}", _number, "Level");
          
            // The level is saved after the increment, so a reload resumes at the next unclaimed
            // tier.
            _Level++;
            PlayerPrefs.SetString(_levelKey, _Level.ToString());
        }

        /// <summary>
        /// Reads the saved level; a missing key is written as "0". A non-numeric stored value makes
        /// int.Parse throw.
        /// </summary>
        void _DBInitLevel()
        {
            string _levelKey = string.Format("{0}{1}", _number, "Level");
            string _DBLevel = PlayerPrefs.GetString(_levelKey);
            if (_DBLevel == string.Empty)
            {
                PlayerPrefs.SetString(_levelKey, "0");
                _Level = 0;
            }
            else
            {
                _Level = int.Parse(_DBLevel);
            }
        }

        void _DBInitCount()
        {
            string _countKey = string.Format("{0}{1}", _number, "Count");
            string _DBCount = PlayerPrefs.GetString(_countKey);
            if (_DBCount == string.Empty)
            {
                PlayerPrefs.SetString(_countKey, "0");
                _Count = 0;
            }
            else
            {
                _Count = int.Parse(_DBCount);
            }
        }

        /// <summary>
        /// Caps progress at the sum of every tier's threshold, for example 50 + 150 + 300 = 500 for
        /// ach1; calls made at the cap change nothing. Each accepted increment is saved and may
        /// show a mark.
        /// </summary>
        public void _AddCount()
        {
            int _maxCount=0;
            for (int index = 0; index < _listGift.Length; index++)
            {
                _maxCount += _listGift[index]._MaxCount;
            }
            if (_Count >= _maxCount)
                return;

            _Count++;
            string _countKey = string.Format("{0}{1}", _number, "Count");
            PlayerPrefs.SetString(_countKey, _Count.ToString());
            _Exclamation();
        }

        /// <summary>
        /// Shows marks only when the main scene is loaded, no Achievement mark exists yet, a tier
        /// is still unclaimed, and _Count has reached that tier's threshold. In that case it adds
        /// one mark on the achievement object and one on the Home bottom button.
        /// </summary>
        public void _Exclamation()
        {
            if (cManagerMainScene._GetInst()==null)
                return;

            if (cManagerMainScene._GetInst()._IsExclamation(_eScenePlace.Achievement))
                return;

            if (_Level >= _listGift.Length)
                return;
                
            if (_Count >= _listGift[_Level]._MaxCount)
            {
                cManagerMainScene.cExclamation _exclamation = new cManagerMainScene.cExclamation();
                _exclamation._place = _eScenePlace.Achievement;
                _exclamation._GetObj().transform.parent = cManagerMainScene._GetInst()._objAchievement.transform;
                _exclamation._GetObj().transform.localScale = new Vector3(50, 50, 1);

                // Places the mark a third of the sprite's size from its centre, mirrored to the
                // left: a (90, 60) size gives (30, 20), then x becomes -30.
                Vector3 _local = cManagerMainScene._GetInst()._objAchievement.GetComponent<UI2DSprite>().localSize / 9 * 3;
                _local.x *= -1;
                _exclamation._GetObj().transform.localPosition = _local;
     
                cManagerMainScene._GetInst()._AddExclamation(_exclamation);

                cManagerMainScene.cExclamation _exclamation2 = new cManagerMainScene.cExclamation();
                _exclamation2._place = _eScenePlace.Home;
                _exclamation2._GetObj().transform.parent = cManagerMainScene._GetInst()._BottomButtonList[(int)_eScenePlace.Home].transform;
                _exclamation2._GetObj().transform.localScale = new Vector3(50, 50, 1);
                Vector3 _local2 = cManagerMainScene._GetInst()._BottomButtonList[(int)_eScenePlace.Home]._onObj.GetComponent<UISprite>().localSize / 9 * 3;
                _local2.x *= -1;
                _exclamation2._GetObj().transform.localPosition = _local2;
                cManagerMainScene._GetInst()._AddExclamation(_exclamation2);
            }
        }

        /// <summary>
        /// One achievement tier: the count threshold, the rubies the claim grants, and the Play
        /// Games achievement it unlocks.
        /// </summary>
        public class cGift
        {
            public int _MaxCount;
            public int _GiftCount;
            public cGoogldPlayService._eGoogldAch _each;
            public cGift(int MaxCount, int GiftCount, cGoogldPlayService._eGoogldAch each)
            {
                _MaxCount = MaxCount;
                _GiftCount = GiftCount;
                _each = each;
            }
        }
    }

    /// <summary>
    /// _listnotice holds item indices as strings and is persisted comma-joined under _key. _diclist
    /// maps each index to its mark object, with key -1 reserved for the mark on the bottom menu
    /// button.
    /// </summary>
    public abstract class cNotice
    {
        protected List<string> _listnotice = new List<string>();
        protected Dictionary<int, GameObject> _diclist = new Dictionary<int, GameObject>();
        protected string _key = string.Empty;

        public abstract void _NoticeInitalization();

        /// <summary>
        /// Appends the value's ToString and rewrites the whole stored list; for example entries "2"
        /// and "5" are stored as "2,5". The same index can be appended more than once.
        /// </summary>
        public virtual void _AddList<T>(T number)
        {
            _listnotice.Add(number.ToString());
            string str = string.Join(",", _listnotice.ToArray());
            PlayerPrefs.SetString(_key, str);
        }

        /// <summary>
        /// Removes the first matching string, destroys that item's mark if one exists, and rewrites
        /// the stored list.
        /// </summary>
        public virtual void _DeleteList(int number)
        {
            if (_listnotice.Remove(number.ToString()))
            {
                GameObject _gameobject = null;
                if (_diclist.TryGetValue(number, out _gameobject))
                {
                    if (_diclist.Remove(number))
                    {

                    }
                    _gameobject.SetActive(false);
                    DestroyObject(_gameobject);
                }

                string str = string.Join(",", _listnotice.ToArray());
                PlayerPrefs.SetString(_key, str);
            }

            // Runs even when the number was not found. Once the list is empty, the button mark is
            // destroyed and an empty string is stored, and _NoticeInitalization treats an empty
            // string as nothing to show.
            if (_listnotice.Count <= 0)
            {
                GameObject _gameobject = null;
                if (_diclist.TryGetValue(-1, out _gameobject))
                {
                    if (_diclist.Remove(-1))
                    {

                    }
                    DestroyObject(_gameobject);
                }
                PlayerPrefs.SetString(_key, string.Empty);
               
            }
        }
    }

    /// <summary>
    /// Maps a screen to its notice set by list position; any other place returns null, so callers
    /// must check.
    /// </summary>
    public cNotice _GetNotice(_eScenePlace place)
    {
        switch (place)
        {
            case _eScenePlace.Barteria:
                {
                    return _listNotice[0];
                }
            case _eScenePlace.MushRoom:
                {
                    return _listNotice[1];
                }
            case _eScenePlace.Job:
                {
                    return _listNotice[2];
                }
            default:
                {
                    return null;
                }
        }
    }

    /// <summary>
    /// Notice set whose per-item marks sit on Barteria entries in the main scene.
    /// </summary>
    class cBartariaNotice : cNotice
    {
        public cBartariaNotice(string key)
        {
            _key = key;
        }

        /// <summary>
        /// Rebuilds from PlayerPrefs: it clears the in-memory list, destroys old marks, and creates
        /// one mark per stored index plus the bottom-button mark. An empty stored string leaves the
        /// current state untouched.
        /// </summary>
        public override void _NoticeInitalization()
        {
            if (PlayerPrefs.GetString(_key) != string.Empty)
            {
                _listnotice.Clear();

                foreach (GameObject _item in _diclist.Values)
                {
                    DestroyObject(_item);
                }
                _diclist.Clear();

                string[] _notice = PlayerPrefs.GetString(_key).Split(',');
                for (int index = 0; index < _notice.Length; index++)
                {
                    _listnotice.Add(_notice[index]);
                    GameObject _exclamation = Instantiate(Resources.Load("Exclamation_mark_effect/Exclamation_mark_effect_Obj_1")) as GameObject;
                    // Each stored entry must be numeric, and it is used as an index into the
                    // Barteria info list.
                    int value = int.Parse(_notice[index]);

                    // Sorting order 13 is set on the first two child renderers of the mark prefab,
                    // so its layout must have at least two children.
                    _exclamation.transform.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 13;
                    _exclamation.transform.GetChild(1).GetComponent<SpriteRenderer>().sortingOrder = 13;

                    _exclamation.transform.parent = cManagerMainScene._GetInst()._barteriamanager._barterias.GetChild(cManagerMainScene._GetInst()._barteriamanager._infolist[value]._childindex).transform;

                    // The offset is a ninth of the sprite size, scaled by -3 on x and 2 on y: a
                    // (90, 90) size gives (-30, 20).
                    Vector3 _local = cManagerMainScene._GetInst()._barteriamanager._barterias.GetChild(cManagerMainScene._GetInst()._barteriamanager._infolist[value]._childindex).transform.GetChild(0).GetComponent<UI2DSprite>().localSize / 9;
                    _local.x *= -3;
                    _local.y *= 2;
                    _exclamation.transform.localPosition = _local;
                    _exclamation.transform.localScale = new Vector2(1, 1);
                    // Dictionary.Add throws if the same index appears twice in the stored string.
                    _diclist.Add(int.Parse(_notice[index]), _exclamation);
                }

                // Runs after the clear above, so the button mark is added unless a stored entry
                // was itself "-1".
                if (_diclist.ContainsKey(-1) == false)
                {
                    GameObject _exclamation = Instantiate(Resources.Load("Exclamation_mark_effect/Exclamation_mark_effect_Obj_1")) as GameObject;
                    _exclamation.transform.parent = cManagerMainScene._GetInst()._BottomButtonList[(int)_eScenePlace.Barteria].transform;
                    _exclamation.transform.localScale = new Vector3(1, 1, 1);
                    Vector3 _local = (cManagerMainScene._GetInst()._BottomButtonList[(int)_eScenePlace.Barteria]._offObj.GetComponent<UISprite>().localSize / 9);
                    _local.x *= -3;
                    _local.y *= 5;
                    _exclamation.transform.localPosition = _local;
                    _diclist.Add(-1, _exclamation);
                }
            }
        }

        public override void _AddList<T>(T number)
        {
            base._AddList<T>(number);
        }

        public override void _DeleteList(int number)
        {
            base._DeleteList(number);
        }
    }

    /// <summary>
    /// Notice set whose per-item marks sit on mushroom cards, indexed into the mushroom window's
    /// card list.
    /// </summary>
    class cMushroomNotice : cNotice
    {
        public cMushroomNotice(string key)
        {
            _key = key;
        }

        public override void _NoticeInitalization()
        {
            if (PlayerPrefs.GetString(_key) != string.Empty)
            {
                _listnotice.Clear();
                foreach (GameObject _item in _diclist.Values)
                {
                    DestroyObject(_item);
                }
                _diclist.Clear();


                string[] _notice = PlayerPrefs.GetString(_key).Split(',');
                for (int index = 0; index < _notice.Length; index++)
                {
                    _listnotice.Add(_notice[index]);
                    GameObject _exclamation = Instantiate(Resources.Load("Exclamation_mark_effect/Exclamation_mark_effect_Obj_1")) as GameObject;
                    int value = int.Parse(_notice[index]);
                    // The parent card is found by the stored index, so the index must lie within
                    // _Cardlist.
                    _exclamation.transform.parent = cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[value].transform;

                    _exclamation.transform.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 13;
                    _exclamation.transform.GetChild(1).GetComponent<SpriteRenderer>().sortingOrder = 13;

                    Vector3 _local = cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[value].transform.GetChild(0).GetComponent<UISprite>().localSize / 9;
                    _local.x *= -3;
                    _local.y *= 5;
                    _exclamation.transform.localPosition = _local;
                    _exclamation.transform.localScale = new Vector2(1, 1);
                    _diclist.Add(int.Parse(_notice[index]), _exclamation);
                }

                if (_diclist.ContainsKey(-1) == false)
                {
                    GameObject _exclamation = Instantiate(Resources.Load("Exclamation_mark_effect/Exclamation_mark_effect_Obj_1")) as GameObject;
                    _exclamation.transform.parent = cManagerMainScene._GetInst()._BottomButtonList[(int)_eScenePlace.MushRoom].transform;
                    _exclamation.transform.localScale = new Vector3(1, 1, 1);
                    Vector3 _local = cManagerMainScene._GetInst()._BottomButtonList[(int)_eScenePlace.MushRoom]._offObj.GetComponent<UISprite>().localSize / 9;
                    _local.x *= -3;
                    _local.y *= 5;
                    _exclamation.transform.localPosition = _local;

                    _diclist.Add(-1, _exclamation);
                }
            }
        }

        /// <summary>
        /// Besides persisting the index, this creates the mark at once when the main scene is
        /// loaded. Without that scene the index is only stored, and its mark appears on the next
        /// _NoticeInitalization.
        /// </summary>
        public override void _AddList<T>(T number)
        {
            base._AddList<T>(number);
            if (cManagerMainScene._GetInst() != null)
            {
                // Convert.ToInt32 lets T be an int, a numeric string or an enum value.
                int _number = System.Convert.ToInt32(number);
                GameObject _exclamation = Instantiate(Resources.Load("Exclamation_mark_effect/Exclamation_mark_effect_Obj_1")) as GameObject;
                _exclamation.transform.parent = cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[_number].transform;
                _exclamation.transform.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 13;

                Vector3 _local = cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[_number].transform.GetChild(0).GetComponent<UISprite>().localSize / 9;
                _local.x *= -3;
                _local.y *= 5;
                _exclamation.transform.localPosition = _local;
                _exclamation.transform.localScale = new Vector2(1, 1);
                // Adding an index that already has a mark throws, because Dictionary.Add rejects
                // duplicate keys.
                _diclist.Add(_number, _exclamation);


                // The bottom-button mark is created only once and is shared by every mushroom
                // notice.
                if (_diclist.ContainsKey(-1) == false)
                {
                    GameObject exclamation = Instantiate(Resources.Load("Exclamation_mark_effect/Exclamation_mark_effect_Obj_1")) as GameObject;
                    exclamation.transform.parent = cManagerMainScene._GetInst()._BottomButtonList[(int)_eScenePlace.MushRoom].transform;
                    exclamation.transform.localScale = new Vector3(1, 1, 1);
                    Vector3 local = cManagerMainScene._GetInst()._BottomButtonList[(int)_eScenePlace.MushRoom]._offObj.GetComponent<UISprite>().localSize / 9;
                    local.x *= -3;
                    local.y *= 5;
                    exclamation.transform.localPosition = local;
                    _diclist.Add(-1, exclamation);
                }
            }
        }

        public override void _DeleteList(int number)
        {
            base._DeleteList(number);
        }
    }

    /// <summary>
    /// Notice set that shows only the bottom-button mark for the Job screen, with no per-item
    /// marks.
    /// </summary>
    class cJobNotice : cNotice
    {
        public cJobNotice(string key)
        {
            _key = key;
        }

        public override void _NoticeInitalization()
        {
            // While anything is stored, it destroys old marks and creates just the -1 button mark.
            if (PlayerPrefs.GetString(_key) != string.Empty)
            {
                _listnotice.Clear();
                foreach (GameObject _item in _diclist.Values)
                {
                    DestroyObject(_item);
                }
                _diclist.Clear();


                string[] _notice = PlayerPrefs.GetString(_key).Split(',');


                if (_diclist.ContainsKey(-1) == false)
                {
                    GameObject _exclamation = Instantiate(Resources.Load("Exclamation_mark_effect/Exclamation_mark_effect_Obj_1")) as GameObject;
                    _exclamation.transform.parent = cManagerMainScene._GetInst()._BottomButtonList[(int)_eScenePlace.Job].transform;
                    _exclamation.transform.localScale = new Vector3(1, 1, 1);
                    Vector3 _local = cManagerMainScene._GetInst()._BottomButtonList[(int)_eScenePlace.Job]._offObj.GetComponent<UISprite>().localSize / 9;
                    _local.x *= -3;
                    _local.y *= 5;
                    _exclamation.transform.localPosition = _local;
                    _diclist.Add(-1, _exclamation);
                }
            }
        }

        public override void _AddList<T>(T number)
        {
            base._AddList<T>(number);
        }

        public override void _DeleteList(int number)
        {
            base._DeleteList(number);
        }
    }
}
