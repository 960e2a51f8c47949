/*
 * Builds a table of localized info for each creature, unlocks each creature's button when its
 * stage is cleared, and fills a detail panel when a button is clicked. Start fills _infolist in
 * enum order, shows or hides each child of _barterias by its unlock state, and selects child 0.
 * _ClickFunction shows the clicked entry's object and stats. _InstituteUpdate re-checks only the
 * entry that uses the special "c32" key.
 */
using UnityEngine;
using System.Collections.Generic;

using System;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class cInstituteManager : MonoBehaviour {
    /// <summary>
    /// _hp is a string so that display text such as "600++" or "-" is kept as written. _stagekey is
    /// the PlayerPrefs key checked to unlock the entry, and _childindex is the entry's child
    /// position under _barterias.
    /// </summary>
    public class cUIBarteriaInfo{
   public cUIBarteriaInfo(string name, string explanation, string hp, int damager, string skill,string stagekey,int childindex)
    {
        _name = name;
        _explanation=explanation;
        _hp=hp;
        _damager=damager;
        _skill=skill;
        _stagekey = stagekey;
        _childindex = childindex;
    }
     public string _name;
    public string _explanation;
    public string _hp;
    public int _damager;
    public string _skill;
        public string _stagekey;
        public int _childindex;
   };
   public Transform _Border;
   public  GameObject _clickObject;
   public  UIScrollView _scrollview;
  public UILabel _name;
  public UILabel _Labelexplanation;
  public UILabel _hp;
  public UILabel _damager;
  public UILabel _skill;

 public Transform _createpos;
 public Transform _barterias;
 /// <summary>
 /// _ClickFunction indexes this list by (int)eBarteriaNUMBER, so each entry's slot must equal its
 /// enum value. Slots 0, 30, 31 and 32 are null.
 /// </summary>
 public List<cUIBarteriaInfo> _infolist=new List<cUIBarteriaInfo>();




    // Use this for initialization
    void Start()
    {
        // index gives each entry its child position in declaration order: normal1 is 0 and talent7
        // is 28, then npc1, npc2 and npc3 are 29, 30 and 31.
        int index = 0;
        cUIBarteriaInfo normal1 = new cUIBarteriaInfo(LanguageManager.GetInstance().GetWord("#normal_1Name"), LanguageManager.GetInstance().GetWord("#normal_1Info"), "200", 10, LanguageManager.GetInstance().GetWord("#normal_1Skill"),"1_1",index++);
        cUIBarteriaInfo normal2 = new cUIBarteriaInfo(LanguageManager.GetInstance().GetWord("#normal_2Name"), LanguageManager.GetInstance().GetWord("#normal_2Info"), "300", 12, LanguageManager.GetInstance().GetWord("#normal_2Skill"), "2_1",index++);
        cUIBarteriaInfo normal3 = new cUIBarteriaInfo(LanguageManager.GetInstance().GetWord("#normal_3Name"), LanguageManager.GetInstance().GetWord("#normal_3Info"), "400", 14, LanguageManager.GetInstance().GetWord("#normal_3Skill"), "2_15", index++);
        cUIBarteriaInfo normal4 = new cUIBarteriaInfo(LanguageManager.GetInstance().GetWord("#normal_4Name"), LanguageManager.GetInstance().GetWord("#normal_4Info"), "500", 16, LanguageManager.GetInstance().GetWord("#normal_4Skill"), "3_1", index++);
        cUIBarteriaInfo normal5 = new cUIBarteriaInfo(LanguageManager.GetInstance().GetWord("#normal_5Name"), LanguageManager.GetInstance().GetWord("#normal_5Info"), "600++", 18, LanguageManager.GetInstance().GetWord("#normal_5Skill"), "3_13", index++);
        cUIBarteriaInfo hide1 = new cUIBarteriaInfo(LanguageManager.GetInstance().GetWord("#hide_1Name"), LanguageManager.GetInstance().GetWord("#hide_1Info"), "180", 8, LanguageManager.GetInstance().GetWord("#hide_1Skill"), "1_4", index++);
        cUIBarteriaInfo hide2 = new cUIBarteriaInfo(LanguageManager.GetInstance().GetWord("#hide_2Name"), LanguageManager.GetInstance().GetWord("#hide_2Info"), "270", 11, LanguageManager.GetInstance().GetWord("#hide_2Skill"), "2_7", index++);
        cUIBarteriaInfo hide3 = new cUIBarteriaInfo(LanguageManager.GetInstance().GetWord("#hide_3Name"), LanguageManager.GetInstance().GetWord("#hide_3Info"), "360", 14, LanguageManager.GetInstance().GetWord("#hide_3Skill"), "3_6", index++);
        cUIBarteriaInfo hide4 = new cUIBarteriaInfo(LanguageManager.GetInstance().GetWord("#hide_4Name"), LanguageManager.GetInstance().GetWord("#hide_4Info"), "450++", 17, LanguageManager.GetInstance().GetWord("#hide_4Skill"), "3_8", index++);
        cUIBarteriaInfo zombie1 = new cUIBarteriaInfo(LanguageManager.GetInstance().GetWord("#zombie_1Name"), LanguageManager.GetInstance().GetWord("#zombie_1Info"), "180", 14, LanguageManager.GetInstance().GetWord("#zombie_1Skill"), "1_18", index++);
        cUIBarteriaInfo zombie2 = new cUIBarteriaInfo(LanguageManager.GetInstance().GetWord("#zombie_2Name"), LanguageManager.GetInstance().GetWord("#zombie_2Info"), "260", 16, LanguageManager.GetInstance().GetWord("#zombie_2Skill"), "2_10", index++);
        cUIBarteriaInfo zombie3 = new cUIBarteriaInfo(LanguageManager.GetInstance().GetWord("#zombie_3Name"), LanguageManager.GetInstance().GetWord("#zombie_3Info"), "340", 18, LanguageManager.GetInstance().GetWord("#zombie_3Skill"), "3_4", index++);
        cUIBarteriaInfo zombie4 = new cUIBarteriaInfo(LanguageManager.GetInstance().GetWord("#zombie_4Name"), LanguageManager.GetInstance().GetWord("#zombie_4Info"), "420++", 20, LanguageManager.GetInstance().GetWord("#zombie_4Skill"), "3_16", index++);
        cUIBarteriaInfo speed1 = new cUIBarteriaInfo(LanguageManager.GetInstance().GetWord("#speed_1Name"), LanguageManager.GetInstance().GetWord("#speed_1Info"), "150", 14, LanguageManager.GetInstance().GetWord("#speed_1Skill"), "1_6", index++);
        cUIBarteriaInfo speed2 = new cUIBarteriaInfo(LanguageManager.GetInstance().GetWord("#speed_2Name"), LanguageManager.GetInstance().GetWord("#speed_2Info"), "250", 18, LanguageManager.GetInstance().GetWord("#speed_2Skill"), "2_4", index++);
        cUIBarteriaInfo speed3 = new cUIBarteriaInfo(LanguageManager.GetInstance().GetWord("#speed_3Name"), LanguageManager.GetInstance().GetWord("#speed_3Info"), "400++", 22, LanguageManager.GetInstance().GetWord("#speed_3Skill"), "3_11", index++);
        cUIBarteriaInfo medic1 = new cUIBarteriaInfo(LanguageManager.GetInstance().GetWord("#medic_1Name"), LanguageManager.GetInstance().GetWord("#medic_1Info"), "200", 10, LanguageManager.GetInstance().GetWord("#medic_1Skill"), "1_13", index++);
        cUIBarteriaInfo medic2 = new cUIBarteriaInfo(LanguageManager.GetInstance().GetWord("#medic_2Name"), LanguageManager.GetInstance().GetWord("#medic_2Info"), "300", 10, LanguageManager.GetInstance().GetWord("#medic_2Skill"), "2_17", index++);
        cUIBarteriaInfo medic3 = new cUIBarteriaInfo(LanguageManager.GetInstance().GetWord("#medic_3Name"), LanguageManager.GetInstance().GetWord("#medic_3Info"), "400++", 10, LanguageManager.GetInstance().GetWord("#medic_3Skill"), "3_13", index++);
        cUIBarteriaInfo pertner1 = new cUIBarteriaInfo(LanguageManager.GetInstance().GetWord("#richName"), LanguageManager.GetInstance().GetWord("#richInfo"), "200++", 1, LanguageManager.GetInstance().GetWord("#richSkill"), "1_9", index++);
        cUIBarteriaInfo pertner2 = new cUIBarteriaInfo(LanguageManager.GetInstance().GetWord("#lifeName"), LanguageManager.GetInstance().GetWord("#lifeInfo"), "150++", 0, LanguageManager.GetInstance().GetWord("#lifeSkill"), "1_23", index++);
        cUIBarteriaInfo pertner3 = new cUIBarteriaInfo(LanguageManager.GetInstance().GetWord("#giftName"), LanguageManager.GetInstance().GetWord("#giftInfo"), "150++", 0, LanguageManager.GetInstance().GetWord("#giftSkill"), "1_26", index++);
        cUIBarteriaInfo talent1 = new cUIBarteriaInfo(LanguageManager.GetInstance().GetWord("#playeronkillName"), LanguageManager.GetInstance().GetWord("#playeronkillInfo"), "400++", 100, LanguageManager.GetInstance().GetWord("#playeronkillSkill"), "2_30", index++);
        cUIBarteriaInfo talent2 = new cUIBarteriaInfo(LanguageManager.GetInstance().GetWord("#arbiterName"), LanguageManager.GetInstance().GetWord("#arbiterInfo"), "400++", 20, LanguageManager.GetInstance().GetWord("#arbiterSkill"), "1_30", index++);
        cUIBarteriaInfo talent3 = new cUIBarteriaInfo(LanguageManager.GetInstance().GetWord("#allkillName"), LanguageManager.GetInstance().GetWord("#allkillInfo"), "100++", 35, LanguageManager.GetInstance().GetWord("#allkillSkill"), "3_20", index++);
        cUIBarteriaInfo talent4 = new cUIBarteriaInfo(LanguageManager.GetInstance().GetWord("#boomName"), LanguageManager.GetInstance().GetWord("#boomInfo"), "200++", 15, LanguageManager.GetInstance().GetWord("#boomSkill"), "3_2", index++);
        cUIBarteriaInfo talent5 = new cUIBarteriaInfo(LanguageManager.GetInstance().GetWord("#splitsName"), LanguageManager.GetInstance().GetWord("#splitsInfo"), "300++", 30, LanguageManager.GetInstance().GetWord("#splitsSkill"), "2_25", index++);
        cUIBarteriaInfo talent6 = new cUIBarteriaInfo(LanguageManager.GetInstance().GetWord("#dawdlerName"), LanguageManager.GetInstance().GetWord("#dawdlerInfo"), "300++", 0, LanguageManager.GetInstance().GetWord("#dawdlerSkill"), "2_20", index++);
        cUIBarteriaInfo talent7 = new cUIBarteriaInfo(LanguageManager.GetInstance().GetWord("#throwbodyName"), LanguageManager.GetInstance().GetWord("#throwbodyInfo"), "0", 0, LanguageManager.GetInstance().GetWord("#throwbodySkill"), "2_2", index++);
        cUIBarteriaInfo npc1 = new cUIBarteriaInfo(LanguageManager.GetInstance().GetWord("#splitName"), LanguageManager.GetInstance().GetWord("#splitInfo"), "50++", 5, LanguageManager.GetInstance().GetWord("#splitSkill"), "2_25", index++);
        cUIBarteriaInfo npc2 = new cUIBarteriaInfo(LanguageManager.GetInstance().GetWord("#CoinName"), LanguageManager.GetInstance().GetWord("#CoinInfo"), "25++", 0, LanguageManager.GetInstance().GetWord("#CoinSkill"), "1_9", index++);
        // "c32" is not looked up in PlayerPrefs; the loop below handles it separately.
        cUIBarteriaInfo npc3 = new cUIBarteriaInfo(LanguageManager.GetInstance().GetWord("#ENDName"), LanguageManager.GetInstance().GetWord("#ENDInfo"), "-", 0, LanguageManager.GetInstance().GetWord("#ENDSkill"), "c32", index++);
        // The leading null shifts the entries so normal1 sits at slot 1. For slots 1 through 29,
        // the child index is the slot minus one; talent7 is at slot 29 with child index 28.
        _infolist.Add(null);
        _infolist.Add(normal1);
        _infolist.Add(normal2);
        _infolist.Add(normal3);
        _infolist.Add(normal4);
        _infolist.Add(normal5);
        _infolist.Add(hide1);
        _infolist.Add(hide2);
        _infolist.Add(hide3);
        _infolist.Add(hide4);
        _infolist.Add(zombie1);
        _infolist.Add(zombie2);
        _infolist.Add(zombie3);
        _infolist.Add(zombie4);
        _infolist.Add(speed1);
        _infolist.Add(speed2);
        _infolist.Add(speed3);
        _infolist.Add(medic1);
        _infolist.Add(medic2);
        _infolist.Add(medic3);
        _infolist.Add(pertner1);
        _infolist.Add(pertner2);
        _infolist.Add(pertner3);
        _infolist.Add(talent1);
        _infolist.Add(talent2);
        _infolist.Add(talent3);
        _infolist.Add(talent4);
        _infolist.Add(talent5);
        _infolist.Add(talent6);
        _infolist.Add(talent7);
        // These three nulls push npc1 to slot 33, while its child index is 29.
        _infolist.Add(null);
        _infolist.Add(null);
        _infolist.Add(null);
        _infolist.Add(npc1);
        _infolist.Add(npc2);
        _infolist.Add(npc3);

       index = 0;
        for (int i = 0; i < _infolist.Count;i++ )
        {
            // Null slots have no button and are skipped.
            if (_infolist[i] == null)
                continue;
            // The "c32" entry unlocks when the DAMAGER_3 mushroom info reports _Open, not from a
            // stage key.
            if (_infolist[i]._stagekey.Equals("c32"))
            {
                if(cCharacterInfoManager._GetInst()._GetMushRoomInfo(_GAMECHARCTER.DAMAGER_3)._Open())
                {
                    _barterias.GetChild(_infolist[i]._childindex).GetComponent<cInstituteBarteria>()._objectBarteria.SetActive(true);
                    _barterias.GetChild(_infolist[i]._childindex).GetComponent<BoxCollider2D>().enabled = true;
                    continue;
                }
                _barterias.GetChild(_infolist[i]._childindex).GetComponent<cInstituteBarteria>()._objectBarteria.SetActive(false);
                _barterias.GetChild(_infolist[i]._childindex).GetComponent<BoxCollider2D>().enabled = false;
                continue;
            }
            // An entry unlocks when its saved value equals the StageClear or StagePerfectClear
            // enum name. A key that was never saved returns an empty string, so the entry stays
            // locked.
            if (PlayerPrefs.GetString(_infolist[i]._stagekey) == _eDateKey.StageClear.ToString()
                ||
                PlayerPrefs.GetString(_infolist[i]._stagekey) == _eDateKey.StagePerfectClear.ToString())
            {
                _barterias.GetChild(_infolist[i]._childindex).GetComponent<cInstituteBarteria>()._objectBarteria.SetActive(true);
                _barterias.GetChild(_infolist[i]._childindex).GetComponent<BoxCollider2D>().enabled = true;
                continue;
            }
            // A locked entry's object is hidden and its collider disabled, so it cannot be
            // clicked.
            _barterias.GetChild(_infolist[i]._childindex).GetComponent<cInstituteBarteria>()._objectBarteria.SetActive(false);
            _barterias.GetChild(_infolist[i]._childindex).GetComponent<BoxCollider2D>().enabled = false;
        }
         // Child 0 (normal1) is shown and selected whatever its saved stage state, so the panel
         // starts out filled.
         _barterias.GetChild(0).GetComponent<cInstituteBarteria>()._objectBarteria.SetActive(true);
        _ClickFunction(_barterias.GetChild(0).GetComponent<cInstituteBarteria>());

        cRoot._GetInst()._GetNotice(_eScenePlace.Barteria)._NoticeInitalization();
    }
    /// <summary>
    /// Unlocks only the "c32" entry once the mushroom condition holds. It never locks anything
    /// again and leaves the other entries as they are.
    /// </summary>
    public void _InstituteUpdate()
    {
        for (int i = 0; i < _infolist.Count; i++)
        {
            if (_infolist[i] == null)
                continue;
            if (_infolist[i]._stagekey.Equals("c32") && cCharacterInfoManager._GetInst()._GetMushRoomInfo(_GAMECHARCTER.DAMAGER_3)._Open())
            {
                _barterias.GetChild(_infolist[i]._childindex).GetComponent<cInstituteBarteria>()._objectBarteria.SetActive(true);
                _barterias.GetChild(_infolist[i]._childindex).GetComponent<BoxCollider2D>().enabled = true;
                continue;
            }
        }
        cRoot._GetInst()._GetNotice(_eScenePlace.Barteria)._NoticeInitalization();
    }

  /// <summary>
  /// Keeps a single preview under _createpos by destroying child 0 before cloning the clicked
  /// object. The clicked entry's (int)_number must point to a filled slot; slots 0 and 30–32 hold
  /// null.
  /// </summary>
  public void _ClickFunction(cInstituteBarteria institute)
    {
        if (_createpos.childCount >= 1)
        {
            DestroyObject(_createpos.GetChild(0).gameObject);
        }
        GameObject createBarteria = Instantiate(institute._objectBarteria, _createpos);

        _name.text = _infolist[(int)institute._number]._name;
        _Labelexplanation.text = _infolist[(int)institute._number]._explanation;

        _hp.text = _infolist[(int)institute._number]._hp.ToString();
        _damager.text = _infolist[(int)institute._number]._damager.ToString();
        _skill.text = _infolist[(int)institute._number]._skill;

        _clickObject.SetActive(true);
        // After reparenting, localPosition is reset so the highlight sits at the clicked button's
        // origin.
        _clickObject.transform.parent = institute.transform;
        _clickObject.transform.localPosition = Vector2.zero;
    }

}
