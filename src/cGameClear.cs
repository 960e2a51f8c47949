/*
 * Runs the stage-clear screen. When the object is enabled, it looks up the current chapter and
 * stage in a fixed reward table, draws the two reward cells, and pays out or greys them out
 * depending on the stage's saved state in PlayerPrefs. Each table row pairs a clear reward with a
 * perfect-clear reward. Both are sClear subclasses that can draw themselves (_UISetting), grant
 * themselves (_Complate) or show themselves as not acquired (_FailedComplate). Awake must build
 * the table before OnEnable indexes it with chapter-1 and stage-1. After paying out, OnEnable
 * records the stage state, bumps achievements, and opens the next stage by writing its PlayerPrefs
 * key and moving cRoot forward.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 스테이지 클리어 화면
/// </summary>
public class cGameClear : MonoBehaviour
{
    /// <summary>
    /// 스테이지 클리어 상태 열겨형
    /// </summary>
    enum _eClear
    {
        /// <summary>
        /// These values double as indexes into _listclearObj: Gold is 0, Clear is 1 and
        /// PerfectClear is 2, so the inspector list must hold the gold, clear and perfect-clear
        /// cells in that order.
        /// </summary>
        Gold,
        Clear,
        PerfectClear,

    }
    /// <summary>
    /// 스테이지 클리어 공통우이요소
    /// </summary>
    private abstract class sClear
    {
        /// <summary>
        /// OnEnable calls this for both cells of the current stage before any reward is granted; it
        /// fills the cell's icon and label for this reward.
        /// </summary>
        public abstract void _UISetting(cClearObject obj);
        /// <summary>
        /// Grants the reward to the player's saved state; OnEnable calls it only on the branches
        /// where the reward is newly earned.
        /// </summary>
        public abstract void _Complate(cClearObject obj);
        /// <summary>
        /// Used for the perfect-clear cell when the life check fails: the label is replaced by the
        /// localised #NotAcquired word and the icon is tinted grey (120,120,120) to show the reward
        /// was missed.
        /// </summary>
        public abstract void _FailedComplate(cClearObject obj);
    }
    /// <summary>
    /// 돈
    /// </summary>
    private class sGold : sClear
    {
        private int _gold = 0;
        /// <summary>
        /// A fixed gold amount; the table uses it only for three chapter 3 perfect clears, worth
        /// 3000, 4000 and 5000.
        /// </summary>
        public sGold(int gold)
        {
            _gold = gold;
        }
        public override void _UISetting(cClearObject obj)
        {
            obj._icon.spriteName = "Money_1";
            obj._icon.MakePixelPerfect();
            // Two-line label: the amount inside the yellow tag [FFE300FF], then the white tag, a
            // line break and the localised #Gold word. The force, ruby, coupon and kind rewards
            // reuse this layout.
            obj._labelCount.text = string.Format("{0}{1}{2}{3}{4}", "[FFE300FF]", _gold.ToString(), "[FFFFFFFF]", "\n", LanguageManager.GetInstance().GetWord("#Gold"));
        }
        public override void _Complate(cClearObject obj)
        {
            // Passes the fixed amount to cRoot._SetCoin, the same call OnEnable uses for the
            // stage's gold payout.
            cRoot._GetInst()._SetCoin(_gold);
        }
        public override void _FailedComplate(cClearObject obj)
        {
            obj._icon.color = new Color32(120, 120, 120, 255);
            obj._labelCount.text = LanguageManager.GetInstance().GetWord("#NotAcquired");
        }
    }
    /// <summary>
    /// 강화석
    /// </summary>
    private class sForce : sClear
    {
        private int _force;
        public sForce(int force)
        {
            _force = force;
        }
        public override void _UISetting(cClearObject obj)
        {
            obj._icon.spriteName = "Force";
            obj._icon.MakePixelPerfect();
            // Enlarged to 1.25 on x and y; z becomes 0 because the two-argument Vector3
            // constructor leaves it at zero.
            obj._icon.transform.localScale = new Vector3(1.25f, 1.25f);
            obj._labelCount.text = string.Format("{0}{1}{2}{3}{4}", "[FFE300FF]", _force.ToString(), "[FFFFFFFF]", "\n",LanguageManager.GetInstance().GetWord("#EnhancedStone"));
        }
        public override void _Complate(cClearObject obj)
        {
            // Passes the stone count to cRoot._SetForce when the reward is earned.
            cRoot._GetInst()._SetForce(_force);
        }
        public override void _FailedComplate(cClearObject obj)
        {
            obj._labelCount.text = LanguageManager.GetInstance().GetWord("#NotAcquired");
            obj._icon.color = new Color32(120, 120, 120, 255);
        }
    }
    /// <summary>
    /// 루비
    /// </summary>
    private class sRuby : sClear
    {
        private int _ruby;
        public sRuby(int ruby)
        {
            _ruby = ruby;
           
        }
        public override void _UISetting(cClearObject obj)
        {
            // Rubies use the Money_4 sprite from the icon's current atlas and are drawn at 1.25
            // scale, like the force stone.
            obj._icon.spriteName = "Money_4";
            obj._icon.MakePixelPerfect();
            obj._icon.transform.localScale = new Vector3(1.25f, 1.25f);
            obj._labelCount.text = string.Format("{0}{1}{2}{3}{4}", "[FFE300FF]", _ruby.ToString(), "[FFFFFFFF]", "\n", LanguageManager.GetInstance().GetWord("#Ruby"));
        }
        public override void _Complate(cClearObject obj)
        {
            // Passes the ruby count to cRoot._SetRuby; OnEnable also calls this method with the
            // tutorial count.
            cRoot._GetInst()._SetRuby(_ruby);
        }
        public override void _FailedComplate(cClearObject obj)
        {
            obj._labelCount.text = LanguageManager.GetInstance().GetWord("#NotAcquired");
            obj._icon.color = new Color32(120, 120, 120, 255);
        }
    }
    /// <summary>
    /// 쿠폰
    /// </summary>
    private class sCoupon : sClear
    {
        private int _coupon;
        public sCoupon(int coupon)
        {
            _coupon = coupon;
        }
        public override void _UISetting(cClearObject obj)
        {
            obj._icon.spriteName = "CouPon";
            obj._icon.MakePixelPerfect();
            // Unlike the ruby and force icons, the coupon stays at scale one; assigning
            // Vector2.one converts it to a Vector3 with z of 0.
            obj._icon.transform.localScale = Vector2.one;
            obj._labelCount.text = string.Format("{0}{1}{2}{3}{4}", "[FFE300FF]", _coupon.ToString(), "[FFFFFFFF]", "\n", LanguageManager.GetInstance().GetWord("#Coupon"));
        }
        public override void _Complate(cClearObject obj)
        {
            // Passes the coupon count to cRoot._SetCoupon.
            cRoot._GetInst()._SetCoupon(_coupon);
        }
        public override void _FailedComplate(cClearObject obj)
        {
            obj._labelCount.text = LanguageManager.GetInstance().GetWord("#NotAcquired");
            obj._icon.color = new Color32(120, 120, 120, 255);
        }
    }
    /// <summary>
    /// 버섯
    /// </summary>
    private class sMushRoomNumber : sClear
    {
        /// <summary>
        /// Which mushroom is rewarded. Its enum name builds the localisation key in NameSetting,
        /// and its integer value indexes cCharacterInfoManager's mushroom records.
        /// </summary>
        private _eMushRoomNUMBER _mushNumber;
        /// <summary>
        /// The gauge amount, shown as the number and passed to the mushroom's _SetGauge on
        /// completion; e.g. 20 for the HeadCoin perfect clear at chapter 1 stage 30.
        /// </summary>
        private int _gauge;
        public sMushRoomNumber(_eMushRoomNUMBER mushNumber,int gauge)
        {
            _mushNumber = mushNumber;
            _gauge = gauge;
        }
        public override void _UISetting(cClearObject obj)
        {
            // Swaps the icon to the character atlas loaded from Resources so that the mushroom
            // sprite name resolves; the as-cast yields null if the loaded asset is not a UIAtlas.
            obj._icon.atlas = (Resources.Load("Image/Atlas/CharacterAtlas", typeof(UIAtlas))) as UIAtlas;
            // The sprite name comes from this mushroom's info record through _GetSpriteName(1).
            obj._icon.spriteName = cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_mushNumber)._GetSpriteName(1);
            // Three-line label: the gauge amount in yellow, then after a line break the white
            // mushroom name from NameSetting, then the #Mushroom word on its own line. The white
            // tag comes after the first line break, unlike the other rewards.
            obj._labelCount.text = string.Format("{0}{1}{2}{3}{4}{5}{6}",
                "[FFE300FF]", _gauge.ToString(), "\n", "[FFFFFFFF]", NameSetting(), "\n",
                LanguageManager.GetInstance().GetWord("#Mushroom"));
            obj._icon.MakePixelPerfect();
            obj._icon.transform.localScale = new Vector3(1.25f, 1.25f);
            // Moves the icon to (0,15), 15 units above the cell's centre; no other reward type
            // here changes localPosition.
            obj._icon.transform.localPosition = new Vector3(0, 15);
        }
        private string NameSetting()
        {
             // Builds the key from the enum name, e.g. Spiky gives #SpikyName, so each mushroom
             // needs a matching entry in the language table.
             return LanguageManager.GetInstance().GetWord("#"+ _mushNumber.ToString()+"Name");
           
        }
        public override void _Complate(cClearObject obj)
        {
            // Looks up the mushroom's record by its integer value and passes the gauge to
            // _SetGauge.
            cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_mushNumber)._SetGauge(_gauge);
        }
        public override void _FailedComplate(cClearObject obj)
        {
            obj._labelCount.text = LanguageManager.GetInstance().GetWord("#NotAcquired");
            obj._icon.color = new Color32(120, 120, 120, 255);

        }
    }
    /// <summary>
    /// 종류
    /// </summary>
    private class sKindNumber : sClear
    {
        /// <summary>
        /// The farm kind rewarded. Only LowClass, MiddleClass, UpperClass and Special have a sprite
        /// and label in the switch; any other value keeps the cell's current icon and text but
        /// still gets the size and scale set after the switch.
        /// </summary>
        private cKind._eKindNumber _kinnumber;
        /// <summary>
        /// How many of the kind are granted; it defaults to 1 when the table omits it, while e.g.
        /// sKindNumber(LowClass,3) grants three.
        /// </summary>
        private int _count;
        public sKindNumber(cKind._eKindNumber kinnumber, int count = 1)
        {
            _kinnumber = kinnumber;
            _count = count;
        }
        public override void _UISetting(cClearObject obj)
        {
            switch (_kinnumber)
            {
                case cKind._eKindNumber.LowClass:
                    obj._icon.spriteName = "Farm_7";
                    obj._labelCount.text = string.Format("{0}{1}{2}{3}{4}"
                        , "[FFE300FF]", _count.ToString(), "[FFFFFFFF]", "\n"
                        , LanguageManager.GetInstance().GetWord("#LowClass_0"));
                    break;
                case cKind._eKindNumber.MiddleClass:
                    obj._icon.spriteName = "Farm_8";
                    obj._labelCount.text = string.Format("{0}{1}{2}{3}{4}"
                        , "[FFE300FF]", _count.ToString(), "[FFFFFFFF]", "\n"
                        , LanguageManager.GetInstance().GetWord("#MiddleClass_0"));
                    break;
                case cKind._eKindNumber.UpperClass:
                    obj._icon.spriteName = "Farm_9";
                    obj._labelCount.text = string.Format("{0}{1}{2}{3}{4}"
                        , "[FFE300FF]", _count.ToString(), "[FFFFFFFF]", "\n"
                        , LanguageManager.GetInstance().GetWord("#UpperClass_0"));
                    break;
                case cKind._eKindNumber.Special:
                    obj._icon.spriteName = "Farm_10";
                    obj._labelCount.text = string.Format("{0}{1}{2}{3}{4}"
                        , "[FFE300FF]", _count.ToString(), "[FFFFFFFF]", "\n"
                        , LanguageManager.GetInstance().GetWord("#Special_0"));
                    break;
                default:
                    break;

            }
            obj._icon.MakePixelPerfect();
            // Kind icons are drawn at twice their size, as is the first job icon.
            obj._icon.transform.localScale = new Vector3(2, 2);

        }
        public override void _Complate(cClearObject obj)
        {
            // The key joins the two enum names, e.g. _eDateKey.Kind with MiddleClass gives
            // KindMiddleClass; the count is stored as text.
            string Key = string.Format("{0}{1}", _eDateKey.Kind, _kinnumber.ToString());
            string text = PlayerPrefs.GetString(Key);
            int count = 0;
            // When the key holds text, that text is parsed, the reward count is added and the sum
            // is written back, e.g. stored 4 plus _count 3 writes 7. int.Parse throws if the
            // stored text is not a whole number.
            if (text != string.Empty)
            {
                count = int.Parse(text);
                count +=_count;
                PlayerPrefs.SetString(Key, count.ToString());
            }
          
        }
        public override void _FailedComplate(cClearObject obj)
        {
            obj._labelCount.text = LanguageManager.GetInstance().GetWord("#NotAcquired");
            obj._icon.color = new Color32(120, 120, 120, 255);
        }
    }
    //클리어시 얻는 잡
    private class sJob : sClear
    {
        /// <summary>
        /// The job to unlock. Its enum name forms the PlayerPrefs unlock key, and its integer value
        /// goes to the Job notice list.
        /// </summary>
        private cJobManager._eJobNumber _jobnumber;
        public sJob(cJobManager._eJobNumber jobnumber)
        {
            _jobnumber = jobnumber;
        }
        public override void _UISetting(cClearObject obj)
        {
            // Removes the current icon component. Unity defers Object.Destroy to the end of the
            // frame, so obj._icon and its gameObject can still be reached below, where a
            // UI2DSprite is added to the same GameObject to show the job image.
            GameObject.Destroy(obj._icon);
            switch (_jobnumber)
            {
                case cJobManager._eJobNumber.Part1:
                    // Job icons are loaded as Sprites from Resources under 0.MainScene/Job; each
                    // case picks its own file and scale: 2, 1.5 or 1.25.
                    obj._icon.gameObject.AddComponent<UI2DSprite>().sprite2D=Resources.Load<Sprite>("0.MainScene/Job/Job_1_Icon");
                    obj._icon.gameObject.GetComponent<UI2DSprite>().MakePixelPerfect();
                    obj._icon.transform.localScale = new Vector2(2, 2);
                    // The label reads the localised job name, a space, then the localised #Open
                    // word.
                    obj._labelCount.text =string.Format("{0}{1}{2}",LanguageManager.GetInstance().GetWord("#Job_1")," ",LanguageManager.GetInstance().GetWord("#Open"));
                    break;
                case cJobManager._eJobNumber.Part2:
                    obj._icon.gameObject.AddComponent<UI2DSprite>().sprite2D = Resources.Load<Sprite>("0.MainScene/Job/Job_2_Icon");
                    obj._labelCount.text = string.Format("{0}{1}{2}", LanguageManager.GetInstance().GetWord("#Job_2")," ", LanguageManager.GetInstance().GetWord("#Open"));
                    obj._icon.gameObject.GetComponent<UI2DSprite>().MakePixelPerfect();
                    obj._icon.transform.localScale = new Vector2(1.5f, 1.5f);
                    break;
                case cJobManager._eJobNumber.Part3:
                    obj._icon.gameObject.AddComponent<UI2DSprite>().sprite2D = Resources.Load<Sprite>("0.MainScene/Job/Job_4_Icon");
                    obj._labelCount.text =string.Format("{0}{1}{2}", LanguageManager.GetInstance().GetWord("#Job_3"), " ", LanguageManager.GetInstance().GetWord("#Open"));
                    obj._icon.gameObject.GetComponent<UI2DSprite>().MakePixelPerfect();
                    obj._icon.transform.localScale = new Vector2(1.25f, 1.25f);
                    break;
            }
            // Sets depth 4 on the UI2DSprite that the matching case added.
            obj._icon.gameObject.GetComponent<UI2DSprite>().depth = 4;
        }
        public override void _Complate(cClearObject obj)
        {
            // 직업 차단 해제
            string key = string.Format("{0}{1}{2}",_eDateKey.Job.ToString(),_jobnumber.ToString(),"Open");
            // The unlock key is built from the enum names, e.g. Job + Part2 + Open gives
            // JobPart2Open, and is stored as the string true.
            PlayerPrefs.SetString(key, "true");
            // Also queues the job number on the Job notice list held by cRoot.
            cRoot._GetInst()._GetNotice(_eScenePlace.Job)._AddList((int)_jobnumber);
        }
        public override void _FailedComplate(cClearObject obj)
        {
            obj._labelCount.text = LanguageManager.GetInstance().GetWord("#NotAcquired");
            obj._icon.color = new Color32(120, 120, 120, 255);
        }

    }
    /// <summary>
    /// 셀 클리어 오브젝트
    /// </summary>
    private class cClearDB
    {
        /// <summary>
        /// The reward for a normal clear of this row's stage.
        /// </summary>
        sClear _sClear;
        /// <summary>
        /// The reward for a perfect clear; OnEnable grants it only when the life check passes.
        /// </summary>
        sClear _sPerfectClear;
        /// <summary>
        /// One table row holds a stage's clear and perfect-clear rewards, which may be of different
        /// types, e.g. five rubies for clearing and a mushroom gauge for a perfect clear.
        /// </summary>
        public cClearDB(sClear sClear, sClear sPerfectClear)
        {
            _sClear = sClear;
            _sPerfectClear = sPerfectClear;
        }
        public sClear _Clear()
        {
            return _sClear;
        }
        public sClear _ClearPerfect()
        {
            return _sPerfectClear;
        }
    }
    /// <summary>
    /// Gold shown on the gold cell and passed to cRoot._SetCoin; OnEnable adds the stage's base
    /// amount and the kill gold to it with +=.
    /// </summary>
    float _cleargold; //클리어 했을때 보상

    /// <summary>
    /// 클리어 DB
    /// </summary>
    List<cClearDB> _clearstage_1;
    List<cClearDB> _clearstage_2;
    List<cClearDB> _clearstage_3;
    /// <summary>
    /// Maps a zero-based chapter index (0 to 2) to that chapter's list of 30 rows, one per stage,
    /// filled by _DEBInitalization. OnEnable reads row [chapter-1][stage-1], so chapter 2 stage 5
    /// uses _dicList[1][4].
    /// </summary>
    Dictionary<int, List<cClearDB>> _dicList = new Dictionary<int, List<cClearDB>>();

    /// <summary>
    /// Reward cells assigned in the inspector and indexed by _eClear: 0 is gold, 1 is clear and 2
    /// is perfect clear.
    /// </summary>
    public List<cClearObject> _listclearObj;
    /// <summary>
    /// Backdrop that is switched on each time the clear screen is enabled.
    /// </summary>
    public GameObject _BackGround;
    /// <summary>
    /// Builds the reward table; Unity runs Awake before this component's first OnEnable, which
    /// indexes _dicList straight away.
    /// </summary>
    void Awake()
    {
        _DEBInitalization();
    }
    /// <summary>
    /// Runs whenever the clear screen is shown. It draws both reward cells, settles rewards
    /// according to the stage's saved state, fills the gold label and then opens the next stage.
    /// </summary>
    void OnEnable()
    {
        // When a tutorial instance exists, its _count is passed to _SetRuby before anything else
        // happens.
        if (cTutorial._GetInst() != null)
        {
            cRoot._GetInst()._SetRuby(cTutorial._GetInst()._count);
        }
        // Plays the game-clear clip once through the main game's sound manager.
        cMainGame._GetInst()._ManagerSound._GetSound().PlayOneShot(cMainGame._GetInst()._ManagerSound._GameClear);

        _BackGround.SetActive(true);
        // Both cells are drawn from the stage's row first, so each icon is in place before any
        // later greying, tick or not-acquired text.
        _dicList[cRoot._GetInst()._chapter - 1][cRoot._GetInst()._stage - 1]._Clear()._UISetting(_listclearObj[(int)_eClear.Clear]);
        _dicList[cRoot._GetInst()._chapter-1][cRoot._GetInst()._stage-1]._ClearPerfect()._UISetting(_listclearObj[(int)_eClear.PerfectClear]);

        // The stage's save state is stored under its stage name. Empty or StageOpen means a first
        // clear; StageClear and StagePerfectClear mean a replay. Any other stored string matches
        // no branch, so no gold is added and the cells stay as drawn.
        string key = string.Format("{0}",cRoot._GetInst()._stageName);
        string date = PlayerPrefs.GetString(key);
        // 도전시
        if (date == _eDateKey.StageOpen.ToString() || date == string.Empty)
        {
            // First clear: base gold depends on the chapter plus 10 per stage, e.g. chapter 2
            // stage 5 gives 500 + 50 = 550. A chapter outside 1 to 3 adds no base gold.
            switch(cRoot._GetInst()._chapter)
            {
                case 1:
                    _cleargold += 300 + cRoot._GetInst()._stage*10;
                    break;
                case 2:
                    _cleargold += 500 + cRoot._GetInst()._stage * 10;      
                    break;
                case 3:
                    _cleargold += 700 + cRoot._GetInst()._stage * 10;
                    break;
            }
            // Gold from kills in this run is added in each of the three state branches.
            _cleargold += cMainGame._GetInst()._GetBarteriaKillGold();
            cRoot._GetInst()._SetCoin(_cleargold);
            // The clear reward is granted only here, on a first clear. The state is then saved as
            // StageClear and may be raised to StagePerfectClear just below.
            _dicList[cRoot._GetInst()._chapter - 1][cRoot._GetInst()._stage - 1]._Clear()._Complate(_listclearObj[(int)_eClear.Clear]);
            PlayerPrefs.SetString(key, _eDateKey.StageClear.ToString());
            // A perfect clear needs cMainGame's life value to be at least the one cRoot returns.
            // When it is, the perfect reward is granted and the saved state is overwritten with
            // StagePerfectClear.
            if (cMainGame._GetInst()._GetLife() >= cRoot._GetInst()._GetLife())
            {
                _dicList[cRoot._GetInst()._chapter - 1][cRoot._GetInst()._stage - 1]._ClearPerfect()._Complate(_listclearObj[(int)_eClear.PerfectClear]);
                PlayerPrefs.SetString(key, _eDateKey.StagePerfectClear.ToString());
                // Each perfect clear, first time or on a replay, adds one to the PerfectClear
                // achievement.
                cRoot._GetInst()._listAch[(int)eAchievement.PerfectClear]._AddCount();
            }
            else
                _dicList[cRoot._GetInst()._chapter - 1][cRoot._GetInst()._stage - 1]._ClearPerfect()._FailedComplate(_listclearObj[(int)_eClear.PerfectClear]);
            // 업적추가
            cRoot._GetInst()._listAch[(int)eAchievement.StageClear]._AddCount();
            // Barteria unlocks for this stage are added only on a first clear, after the
            // StageClear achievement count.
            _NewBartariaAch();
        }
        // 클리어한 스테이지 재도전
        else if (date == _eDateKey.StageClear.ToString())
        {

            // Replay of a cleared stage: only kill gold is paid, with no chapter base gold.
            _cleargold += cMainGame._GetInst()._GetBarteriaKillGold();
            cRoot._GetInst()._SetCoin(_cleargold);
            // The clear cell is greyed and ticked because its reward was taken on the first clear;
            // the perfect reward can still be earned below.
            _listclearObj[(int)_eClear.Clear]._icon.color = new Color32(120, 120, 120, 255);
            _listclearObj[(int)_eClear.Clear]._objcheck.SetActive(true);
            if (cMainGame._GetInst()._GetLife() >= cRoot._GetInst()._GetLife())
            {
                _dicList[cRoot._GetInst()._chapter - 1][cRoot._GetInst()._stage - 1]._ClearPerfect()._Complate(_listclearObj[(int)_eClear.PerfectClear]);
                PlayerPrefs.SetString(key, _eDateKey.StagePerfectClear.ToString());
                cRoot._GetInst()._listAch[(int)eAchievement.PerfectClear]._AddCount();
            }
            else
            {
                // Missing the perfect clear on a replay leaves the saved state at StageClear.
                _dicList[cRoot._GetInst()._chapter - 1][cRoot._GetInst()._stage - 1]._ClearPerfect()._FailedComplate(_listclearObj[(int)_eClear.PerfectClear]);
            }
        }
        else if (date == _eDateKey.StagePerfectClear.ToString())
        {
            // Replay after a perfect clear: both rewards were already earned, so only kill gold is
            // paid and both cells are greyed and ticked.
            _cleargold += cMainGame._GetInst()._GetBarteriaKillGold();
            cRoot._GetInst()._SetCoin(_cleargold);
            _listclearObj[(int)_eClear.Clear]._objcheck.SetActive(true);
            _listclearObj[(int)_eClear.Clear]._icon.color = new Color32(120, 120, 120, 255);
            _listclearObj[(int)_eClear.PerfectClear]._objcheck.SetActive(true);
            _listclearObj[(int)_eClear.PerfectClear]._icon.color = new Color32(120, 120, 120, 255);
        }
        // 돈
        _listclearObj[(int)_eClear.Gold]._labelCount.text = _cleargold.ToString();
        // The amount is drawn in NGUI colour markup: yellow for the number, then white for the
        // word Gold on the next line.
        _listclearObj[(int)_eClear.Gold]._labelCount.text = string.Format("{0}{1}{2}{3}{4}",
            "[FFE300FF]", _cleargold.ToString(), "[FFFFFFFF]", "\n", LanguageManager.GetInstance().GetWord("#Gold"));

      
        // 다음 스테이지 설정
        string nextkey = string.Empty;
        // Chapter 3 stage 30 is the last stage, so the method returns without opening anything.
        if ((cRoot._GetInst()._chapter == 3 ) && cRoot._GetInst()._stage == 30)
            return;
        else if (cRoot._GetInst()._stage + 1 >= 31)
        {
            // Stage 30 of chapter 1 or 2 opens stage 1 of the next chapter, e.g. chapter 1 stage
            // 30 gives the key 2_1.
            nextkey = string.Format("{0}{1}{2}", cRoot._GetInst()._chapter + 1, "_", 1.ToString());
            // The next stage is opened, and cRoot moved to it, only when its key has no saved
            // state; replaying an earlier stage leaves cRoot's chapter and stage unchanged.
            if (PlayerPrefs.GetString(nextkey) == string.Empty)
            {
                PlayerPrefs.SetString(nextkey, _eDateKey.StageOpen.ToString());
                // cRoot moves to stage 1 of the next chapter so that it points at the newly opened
                // stage.
                cRoot._GetInst()._chapter += 1;
                cRoot._GetInst()._stage = 1;
            }
        }
        else
        {
            // Within a chapter, the next key is chapter_stage+1, e.g. chapter 1 stage 5 gives 1_6.
            nextkey = string.Format("{0}{1}{2}", cRoot._GetInst()._chapter, "_", (cRoot._GetInst()._stage + 1).ToString());
            if (PlayerPrefs.GetString(nextkey) == string.Empty)
            {
                PlayerPrefs.SetString(nextkey, _eDateKey.StageOpen.ToString());
                // Only the stage advances; the chapter stays the same.
                cRoot._GetInst()._stage += 1;
            }
        }

    }


    // 버튼 
    public void _ButtonOn(GameObject obj)
    {
        // Activates whichever GameObject is passed in.
        obj.SetActive(true);
    }
    /// <summary>
    /// 데이터 베이스 이닛
    /// </summary>
    void _DEBInitalization()
    {
        // 1챕터 리스트
        _clearstage_1 = new List<cClearDB>()
        {
            new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Spiky,1),new sKindNumber(cKind._eKindNumber.LowClass,3)),
            new cClearDB(new sRuby(5),new sRuby(20)),
            new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass),new sMushRoomNumber(_eMushRoomNUMBER.Spiky,5)),
            new cClearDB(new sForce(3),new sKindNumber(cKind._eKindNumber.MiddleClass)),
            new cClearDB(new sCoupon(1),new sCoupon(3)),
            new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Pipe,1),new sKindNumber(cKind._eKindNumber.MiddleClass)),
            new cClearDB(new sRuby(5),new sMushRoomNumber(_eMushRoomNUMBER.Pipe,5)),
            new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass),new sKindNumber(cKind._eKindNumber.UpperClass)),
            new cClearDB(new sForce(3),new sMushRoomNumber(_eMushRoomNUMBER.Head,5)),
            new cClearDB(new sCoupon(1),new sKindNumber(cKind._eKindNumber.LowClass,3)),
            new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Coin,1),new sKindNumber(cKind._eKindNumber.MiddleClass)),
            new cClearDB(new sRuby(5),new sKindNumber(cKind._eKindNumber.UpperClass)),
            new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass),new sMushRoomNumber(_eMushRoomNUMBER.Coin,5)),
            new cClearDB(new sForce(3),new sKindNumber(cKind._eKindNumber.MiddleClass)),
            new cClearDB(new sCoupon(1),new sMushRoomNumber(_eMushRoomNUMBER.Lightning,1)),
            new cClearDB(new sJob(cJobManager._eJobNumber.Part1),new sRuby(20)),
            new cClearDB(new sRuby(5),new sKindNumber(cKind._eKindNumber.MiddleClass)),
            new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass),new sMushRoomNumber(_eMushRoomNUMBER.Lightning,1)),
            new cClearDB(new sForce(3),new sCoupon(3)),
            new cClearDB(new sCoupon(1),new sKindNumber(cKind._eKindNumber.UpperClass)),
            new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Head,5),new sMushRoomNumber(_eMushRoomNUMBER.Pipe,5)),
            new cClearDB(new sRuby(5),new sKindNumber(cKind._eKindNumber.MiddleClass)),
            new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass),new sMushRoomNumber(_eMushRoomNUMBER.Spiky,5)),
            new cClearDB(new sForce(3),new sKindNumber(cKind._eKindNumber.UpperClass)),
            new cClearDB(new sCoupon(1),new sMushRoomNumber(_eMushRoomNUMBER.Lightning,1)),
            new cClearDB(new sRuby(5),new sKindNumber(cKind._eKindNumber.MiddleClass)),
            new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass),new sRuby(20)),
            new cClearDB(new sForce(3),new sMushRoomNumber(_eMushRoomNUMBER.Coin,5)),
            new cClearDB(new sCoupon(1),new sKindNumber(cKind._eKindNumber.UpperClass)),
            new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.HeadCoin,1),new sMushRoomNumber(_eMushRoomNUMBER.HeadCoin,20)),
        };
        // 2챕터 리스트
        _clearstage_2 = new List<cClearDB>()
        {
            new cClearDB(new sRuby(7),new sKindNumber(cKind._eKindNumber.Special)),
            new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass),new sForce(10)),
            new cClearDB(new sForce(4),new sRuby(10)),
            new cClearDB(new sCoupon(1),new sMushRoomNumber(_eMushRoomNUMBER.Lightning,5)),
            new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Spin,1),new sKindNumber(cKind._eKindNumber.UpperClass)),
            new cClearDB(new sRuby(7),new sKindNumber(cKind._eKindNumber.MiddleClass)),
            new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass),new sForce(10)),
            new cClearDB(new sForce(4),new sMushRoomNumber(_eMushRoomNUMBER.Spin,10)),
            new cClearDB(new sCoupon(1),new sKindNumber(cKind._eKindNumber.UpperClass)),
            new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Wind,1),new sRuby(15)),
            new cClearDB(new sRuby(7),new sRuby(20)),
            new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass),new sKindNumber(cKind._eKindNumber.MiddleClass)),
            new cClearDB(new sForce(4),new sKindNumber(cKind._eKindNumber.UpperClass)),
            new cClearDB(new sCoupon(1),new sForce(10)),
            new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Cannon,1),new sMushRoomNumber(_eMushRoomNUMBER.Wind,10)),
            new cClearDB(new sJob(cJobManager._eJobNumber.Part2),new sCoupon(5)),
            new cClearDB(new sRuby(7),new sForce(15)),
            new cClearDB(new sForce(4),new sMushRoomNumber(_eMushRoomNUMBER.Cannon,10)),
            new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass),new sKindNumber(cKind._eKindNumber.UpperClass)),
            new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Bomb,1),new sRuby(20)),
            new cClearDB(new sRuby(7),new sForce(10)),
            new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass),new sKindNumber(cKind._eKindNumber.UpperClass)),
            new cClearDB(new sForce(4),new sRuby(20)),
            new cClearDB(new sCoupon(1),new sMushRoomNumber(_eMushRoomNUMBER.Bomb,10)),
            new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Poison,1),new sMushRoomNumber(_eMushRoomNUMBER.Poison,10)),
            new cClearDB(new sRuby(7),new sRuby(25)),
            new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass),new sForce(10)),
            new cClearDB(new sForce(4),new sKindNumber(cKind._eKindNumber.UpperClass)),
            new cClearDB(new sCoupon(1),new sForce(25)),
            new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Lightnings,1),new sMushRoomNumber(_eMushRoomNUMBER.Lightnings,20)),

        };
        // 3챕터 리스트
        _clearstage_3 = new List<cClearDB>()
        {
           new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Droplet,1),new sRuby(20)),
           new cClearDB(new sRuby(10),new sKindNumber(cKind._eKindNumber.Special)),
           new cClearDB(new sKindNumber(cKind._eKindNumber.MiddleClass),new sMushRoomNumber(_eMushRoomNUMBER.Droplet,10)),
           new cClearDB(new sForce(5),new sKindNumber(cKind._eKindNumber.UpperClass)),
           new cClearDB(new sCoupon(1),new sForce(15)),
           new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Fan,1),new sMushRoomNumber(_eMushRoomNUMBER.Fan,10)),
           new cClearDB(new sRuby(10),new sRuby(25)),
           new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass),new sForce(15)),
           new cClearDB(new sForce(5),new sKindNumber(cKind._eKindNumber.UpperClass)),
           new cClearDB(new sCoupon(1),new sMushRoomNumber(_eMushRoomNUMBER.Bomb,15)),
           new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Boomerang,1),new sGold(3000)),
           new cClearDB(new sRuby(10),new sForce(5)),
           new cClearDB(new sKindNumber(cKind._eKindNumber.MiddleClass),new sMushRoomNumber(_eMushRoomNUMBER.Lightnings,15)),
           new cClearDB(new sForce(5),new sKindNumber(cKind._eKindNumber.MiddleClass,2)),
           new cClearDB(new sCoupon(1),new sKindNumber(cKind._eKindNumber.MiddleClass,10)),
           new cClearDB(new sJob(cJobManager._eJobNumber.Part3),new sMushRoomNumber(_eMushRoomNUMBER.Boomerang,10)),
           new cClearDB(new sRuby(10),new sRuby(25)),
           new cClearDB(new sKindNumber(cKind._eKindNumber.MiddleClass),new sForce(15)),
           new cClearDB(new sForce(5),new sKindNumber(cKind._eKindNumber.UpperClass)),
           new cClearDB(new sCoupon(1),new sKindNumber(cKind._eKindNumber.Special)),
           new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Flamethrower,1),new sRuby(25)),
           new cClearDB(new sRuby(10),new sMushRoomNumber(_eMushRoomNUMBER.Flamethrower,10)),
           new cClearDB(new sKindNumber(cKind._eKindNumber.MiddleClass),new sKindNumber(cKind._eKindNumber.UpperClass)),
           new cClearDB(new sForce(5),new sForce(20)),
           new cClearDB(new sCoupon(1),new sGold(4000)),
           new cClearDB(new sRuby(10),new sRuby(25)),
           new cClearDB(new sKindNumber(cKind._eKindNumber.MiddleClass),new sForce(20)),
           new cClearDB(new sForce(5),new sKindNumber(cKind._eKindNumber.UpperClass)),
           new cClearDB(new sCoupon(1),new sGold(5000)),
           new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.WindSpiky,1),new sMushRoomNumber(_eMushRoomNUMBER.WindSpiky,10)),
        };

        // 리스트에 추가
        _dicList.Add(0, _clearstage_1);
        // Keys 0 to 2 match chapter-1 as used in OnEnable. Dictionary.Add throws on a duplicate
        // key, so this method must run only once per instance, which Awake provides.
        _dicList.Add(1, _clearstage_2);
        // In each chapter's table, row 16 has a job as its clear reward (Part1, Part2 and Part3
        // for chapters 1 to 3). Row 30 pairs a mushroom at gauge 1 with the same mushroom at a
        // higher gauge for the perfect clear.
        _dicList.Add(2, _clearstage_3);
    }
    /// <summary>
    /// 배쓰리아 업적확인(획득시 추가)
    /// </summary>
    void _NewBartariaAch()
    {
        // For the stages that introduce barteria, this adds one to the Barteria achievement
        // counter and one entry to the Barteria notice list per barteria; stages with no case add
        // nothing. OnEnable calls it before opening the next stage, so cRoot's chapter and stage
        // still name the cleared stage.
        switch(cRoot._GetInst()._chapter)
        {
            case 1:
                // Chapter 1 has cases for stages 1, 4, 6, 9, 13, 18, 23, 26 and 30.
                switch(cRoot._GetInst()._stage)
                {
                    case 1:
                        // 히트 스파이키(빨강)
                        cRoot._GetInst()._listAch[(int)eAchievement.Barteria]._AddCount();
                        cRoot._GetInst()._GetNotice(_eScenePlace.Barteria)._AddList((int)eBarteriaNUMBER.Spiky);
                        break;
                    case 4:
                        // 테트라 (일렉트릭)
                        cRoot._GetInst()._listAch[(int)eAchievement.Barteria]._AddCount();
                        cRoot._GetInst()._GetNotice(_eScenePlace.Barteria)._AddList((int)eBarteriaNUMBER.Lightning);
                        break;
                    case 6:
                        // 미니(미스트)
                        cRoot._GetInst()._listAch[(int)eAchievement.Barteria]._AddCount();
                        cRoot._GetInst()._GetNotice(_eScenePlace.Barteria)._AddList((int)eBarteriaNUMBER.Mist);
                        break;
                    // Stage 9 introduces two barteria, so the counter is incremented twice to
                    // match the two notice entries.
                    case 9:
                        // 큐브 (윈드 )
                        cRoot._GetInst()._listAch[(int)eAchievement.Barteria]._AddCount();
                        // 다이아몬(자석)
                        cRoot._GetInst()._listAch[(int)eAchievement.Barteria]._AddCount();
                        // Notice entries are the barteria enum values cast to int.
                        cRoot._GetInst()._GetNotice(_eScenePlace.Barteria)._AddList((int)eBarteriaNUMBER.Magnet);
                        cRoot._GetInst()._GetNotice(_eScenePlace.Barteria)._AddList((int)eBarteriaNUMBER.Wind);
                        break;
                    case 13:
                        // 펌퍼킨(전자)
                        cRoot._GetInst()._listAch[(int)eAchievement.Barteria]._AddCount();
                        cRoot._GetInst()._GetNotice(_eScenePlace.Barteria)._AddList((int)eBarteriaNUMBER.Digitizing);
                        break;
                    case 18:
                        // 하트 (우라노스)
                        cRoot._GetInst()._listAch[(int)eAchievement.Barteria]._AddCount();
                        cRoot._GetInst()._GetNotice(_eScenePlace.Barteria)._AddList((int)eBarteriaNUMBER.Uranus);
                        break;
                    case 23:
                        // 와인드(마샤)
                        cRoot._GetInst()._listAch[(int)eAchievement.Barteria]._AddCount();
                        cRoot._GetInst()._GetNotice(_eScenePlace.Barteria)._AddList((int)eBarteriaNUMBER.Marcia);
                        break;
                    case 26:
                        // 사이드 (ㅅㅎ)
                        cRoot._GetInst()._listAch[(int)eAchievement.Barteria]._AddCount();
                        cRoot._GetInst()._GetNotice(_eScenePlace.Barteria)._AddList((int)eBarteriaNUMBER.NebirosWarhead);
                        break;
                    case 30:
                        // 사이드 (ㅅㅎ)
                        cRoot._GetInst()._listAch[(int)eAchievement.Barteria]._AddCount();
                        cRoot._GetInst()._GetNotice(_eScenePlace.Barteria)._AddList((int)eBarteriaNUMBER.NebirosMachine);
                        break;
                }
                break;
            case 2:
                // Chapter 2 has cases for stages 1, 2, 4, 7, 10, 15, 17, 20, 25 and 30; stage 25
                // adds two entries.
                switch (cRoot._GetInst()._stage)
                {
                    case 1:
                        // 노쓍(옐로우)
                        cRoot._GetInst()._listAch[(int)eAchievement.Barteria]._AddCount();
                        cRoot._GetInst()._GetNotice(_eScenePlace.Barteria)._AddList((int)eBarteriaNUMBER.Yellow);
                        break;
                    case 2:
                        // 코인 (화산)
                        cRoot._GetInst()._listAch[(int)eAchievement.Barteria]._AddCount();
                        cRoot._GetInst()._GetNotice(_eScenePlace.Barteria)._AddList((int)eBarteriaNUMBER.VolcanCoin);
                        break;
                    case 4:
                        // 파이프 (화산)
                        cRoot._GetInst()._listAch[(int)eAchievement.Barteria]._AddCount();
                        cRoot._GetInst()._GetNotice(_eScenePlace.Barteria)._AddList((int)eBarteriaNUMBER.VolcanPipe);
                        break;
                    case 7:
                        // 뱀부(스핀)
                        cRoot._GetInst()._listAch[(int)eAchievement.Barteria]._AddCount();
                        cRoot._GetInst()._GetNotice(_eScenePlace.Barteria)._AddList((int)eBarteriaNUMBER.Spin);
                        break;
                    case 10:
                        // 클리프 (바실)
                        cRoot._GetInst()._listAch[(int)eAchievement.Barteria]._AddCount();
                        cRoot._GetInst()._GetNotice(_eScenePlace.Barteria)._AddList((int)eBarteriaNUMBER.Basilo);
                        break;
                    case 15:
                        // 딤 (화산)
                        cRoot._GetInst()._listAch[(int)eAchievement.Barteria]._AddCount();
                        cRoot._GetInst()._GetNotice(_eScenePlace.Barteria)._AddList((int)eBarteriaNUMBER.Up);
                        break;
                    case 17:
                        // 포이즌(에이스핀커)
                        cRoot._GetInst()._listAch[(int)eAchievement.Barteria]._AddCount();
                        cRoot._GetInst()._GetNotice(_eScenePlace.Barteria)._AddList((int)eBarteriaNUMBER.Acespinker);
                        break;
                    case 20:
                        // 포션 (시드)
                        cRoot._GetInst()._listAch[(int)eAchievement.Barteria]._AddCount();
                        cRoot._GetInst()._GetNotice(_eScenePlace.Barteria)._AddList((int)eBarteriaNUMBER.Sid);
                        break;
                    case 25:
                        // 두피 (시드)
                        cRoot._GetInst()._listAch[(int)eAchievement.Barteria]._AddCount();       
                        // 실버 (시드)
                        cRoot._GetInst()._listAch[(int)eAchievement.Barteria]._AddCount();
                        cRoot._GetInst()._GetNotice(_eScenePlace.Barteria)._AddList((int)eBarteriaNUMBER.DoPi);
                        cRoot._GetInst()._GetNotice(_eScenePlace.Barteria)._AddList((int)eBarteriaNUMBER.Silver);
                        break;
                    case 30:
                        // 숀(커브)
                        cRoot._GetInst()._listAch[(int)eAchievement.Barteria]._AddCount();
                        cRoot._GetInst()._GetNotice(_eScenePlace.Barteria)._AddList((int)eBarteriaNUMBER.Kirby);
                        break;
                }
                break;
            case 3:
                // Chapter 3 has cases for stages 1, 2, 4, 6, 8, 11, 13, 16 and 20, with two
                // entries at stage 13; stages after 20 add nothing.
                switch (cRoot._GetInst()._stage)
                {
                    case 1:
                        // 드립(그린)
                        cRoot._GetInst()._listAch[(int)eAchievement.Barteria]._AddCount();
                        cRoot._GetInst()._GetNotice(_eScenePlace.Barteria)._AddList((int)eBarteriaNUMBER.Green);
                        break;
                    case 2:
                        // 팬(토넬)
                        cRoot._GetInst()._listAch[(int)eAchievement.Barteria]._AddCount();
                        cRoot._GetInst()._GetNotice(_eScenePlace.Barteria)._AddList((int)eBarteriaNUMBER.Tonel);
                        break;
                    case 4:
                        // 스플래시 (틸로)
                        cRoot._GetInst()._listAch[(int)eAchievement.Barteria]._AddCount();
                        cRoot._GetInst()._GetNotice(_eScenePlace.Barteria)._AddList((int)eBarteriaNUMBER.Tilo);
                        break;
                    case 6:
                        // 패스 (X브)
                        cRoot._GetInst()._listAch[(int)eAchievement.Barteria]._AddCount();
                        cRoot._GetInst()._GetNotice(_eScenePlace.Barteria)._AddList((int)eBarteriaNUMBER.XBu);
                        break;
                    case 8:
                        // 러프 (메튜)
                        cRoot._GetInst()._listAch[(int)eAchievement.Barteria]._AddCount();
                        cRoot._GetInst()._GetNotice(_eScenePlace.Barteria)._AddList((int)eBarteriaNUMBER.Mathew);
                        break;
                    case 11:
                        // 미들 (화산) 
                        cRoot._GetInst()._listAch[(int)eAchievement.Barteria]._AddCount();
                        cRoot._GetInst()._GetNotice(_eScenePlace.Barteria)._AddList((int)eBarteriaNUMBER.VolcanMiddle);
                        break;
                    case 13:
                        // 크라운 (바실)
                        cRoot._GetInst()._listAch[(int)eAchievement.Barteria]._AddCount();
                        // 투쓰 (커브)
                        cRoot._GetInst()._listAch[(int)eAchievement.Barteria]._AddCount();
                        cRoot._GetInst()._GetNotice(_eScenePlace.Barteria)._AddList((int)eBarteriaNUMBER.Crown);
                        cRoot._GetInst()._GetNotice(_eScenePlace.Barteria)._AddList((int)eBarteriaNUMBER.Tooth);
                        break;
                    case 16:
                        // 와이(옐로우)
                        cRoot._GetInst()._listAch[(int)eAchievement.Barteria]._AddCount();
                        cRoot._GetInst()._GetNotice(_eScenePlace.Barteria)._AddList((int)eBarteriaNUMBER.Wye);
                        break;
                    case 20:
                        // 컬럼 (시드)
                        cRoot._GetInst()._listAch[(int)eAchievement.Barteria]._AddCount();
                        cRoot._GetInst()._GetNotice(_eScenePlace.Barteria)._AddList((int)eBarteriaNUMBER.Ki);
                        break;
                }
                break;
        }
    }
}
