/*
 * Fills in the stage-failed panel each time it is enabled. It plays the fail sound, shows the gold
 * earned, and shows the current stage's clear and perfect-clear rewards in reward slots 1 and 2.
 * Awake builds a table of reward pairs by chapter and stage from small sClear subclasses, each of
 * which draws itself into a cClearObject slot. OnEnable looks up the pair, reads the stage's saved
 * progress from PlayerPrefs to decide between awarding base gold and greying the slots, then adds
 * kill gold. Update keeps the continue button's sprite and enabled state in step with video
 * availability and continues used.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class cGmaeFail : MonoBehaviour
{
	/// <summary>
	/// Slots are read by fixed index: 0 shows the gold total, 1 the clear reward and 2 the
	/// perfect-clear reward, so the list needs at least three entries.
	/// </summary>
	public List<cClearObject> _listclearObj;
	/// <summary>
	/// Continue button sprite. Its UIButton on the same object is switched on and off together with
	/// the sprite name in OnEnable and Update.
	/// </summary>
	public UISprite _Spritecontinue;
	/// <summary>
	/// The gold shown on the fail screen, worked out again each time OnEnable shows it.
	/// </summary>
	private float _cleargold = 0f;
	
	/// <summary>
	/// Each per-chapter list is read only through _dicList after _DEBInitalization fills it.
	/// </summary>
	private List<cClearDB> _clearstage_1;
	private List<cClearDB> _clearstage_2;
	private List<cClearDB> _clearstage_3;

	/// <summary>
	/// The key is chapter minus one (0 to 2). The value is that chapter's list, indexed by stage
	/// minus one.
	/// </summary>
	private Dictionary<int,List<cClearDB>> _dicList = new Dictionary<int, List<cClearDB>>();


	#region sClear

	/// <summary>
	/// Base type for one reward. _UISetting draws the reward into a slot's icon and label, and
	/// _FailedComplate switches the slot to the not-acquired text and a grey tint.
	/// </summary>
	private abstract class sClear
	{
		/// <summary>
		/// 클리어 목록에 띄울 리스트 UI셋팅
		/// </summary>
		/// <param name="obj">Object.</param>
		public abstract void _UISetting(cClearObject obj);
		/// <summary>
		/// 클리어 내용물 실패시
		/// </summary>
		public abstract void _FailedComplate(cClearObject obj);
	}	
	/// <summary>
	/// A reward that opens a job. It is drawn with a UI2DSprite loaded from Resources rather than
	/// an atlas sprite.
	/// </summary>
	private class sJob : sClear
	{
		private cJobManager._eJobNumber _jobnumber;
		public sJob(cJobManager._eJobNumber jobnumber)
		{
			_jobnumber = jobnumber;
		}

		public override void _UISetting (cClearObject obj)
		{

			// Destroy is deferred until the end of the frame, so the UISprite is still present
			// while the code below runs. A UI2DSprite is added to the same GameObject, and that
			// sprite is the one configured and given depth 4. When the panel shows again, the slot
			// already holds that UI2DSprite and is kept as it is.
			if (obj._icon == null) return;
			GameObject.Destroy(obj._icon);
			// Only Part1 to Part3 are handled. The depth line after the switch expects the
			// UI2DSprite added in one of these cases.
			switch(_jobnumber)
			{

			case cJobManager._eJobNumber.Part1:
				// Each case loads its own icon and applies its own scale after MakePixelPerfect: 2
				// for Part1, 1.5 for Part2 and 1.25 for Part3. The label is the job word, a space,
				// then the localized open word.
				obj._icon.gameObject.AddComponent <UI2DSprite > ().sprite2D = Resources.Load <Sprite > ("0.MainScene/Job/Job_1_Icon");
				obj._icon.gameObject.GetComponent <UI2DSprite > ().MakePixelPerfect();
				obj._icon.transform.localScale = new Vector2(2,2);
				obj._labelCount.text = LanguageManager.GetInstance().GetWord ("#Job_1") + " " + LanguageManager.GetInstance().GetWord ("#Open");
				break;
			case cJobManager._eJobNumber.Part2:
				obj._icon.gameObject.AddComponent <UI2DSprite > ().sprite2D = Resources.Load <Sprite > ("0.MainScene/Job/Job_2_Icon");
				obj._labelCount.text = LanguageManager.GetInstance().GetWord ("#Job_2") + " " + LanguageManager.GetInstance().GetWord ("#Open");
				obj._icon.gameObject.GetComponent <UI2DSprite > ().MakePixelPerfect();
				obj._icon.transform.localScale = new Vector2(1.5f,1.5f);
				break;
			case cJobManager._eJobNumber.Part3:
				obj._icon.gameObject.AddComponent <UI2DSprite > ().sprite2D = Resources.Load <Sprite > ("0.MainScene/Job/Job_4_Icon");
				obj._labelCount.text = LanguageManager.GetInstance().GetWord ("#Job_3") + " " + LanguageManager.GetInstance().GetWord ("#Open");
				obj._icon.gameObject.GetComponent <UI2DSprite > ().MakePixelPerfect();
				obj._icon.transform.localScale = new Vector2(1.25f,1.25f);
				break;
			}
			// GetComponent finds the UI2DSprite added in the case above, so all three cases share
			// this depth.
			obj._icon.gameObject.GetComponent <UI2DSprite > ().depth = 4;

		}
		/// <summary>
		/// The not-acquired word and a tint of 120 on each colour channel mark the reward as not
		/// earned. Every subclass does the same, differing only in statement order.
		/// </summary>
		public override void _FailedComplate (cClearObject obj)
		{
			obj._labelCount.text = LanguageManager.GetInstance ().GetWord ("#NotAcquired");
			obj._icon.color = new Color32(120,120,120,255);
		}
	}

	private class sMushRoomNumber : sClear
	{
		private _eMushRoomNUMBER _mushNumber;
		/// <summary>
		/// The number drawn above the mushroom's name.
		/// </summary>
		private int _gauge;
		public sMushRoomNumber(_eMushRoomNUMBER mushNumber, int gauge)
		{
			_mushNumber = mushNumber;
			_gauge = gauge;
		}


		public override void _UISetting (cClearObject obj)
		{
			// Switches the slot to the character atlas, then takes the mushroom's base_Show sprite
			// from cCharacterInfoManager by the enum's integer value.
			obj._icon.atlas = Resources.Load("Image/Atlas/CharacterAtlas",typeof(UIAtlas)) as UIAtlas;
			obj._icon.spriteName = cCharacterInfoManager._GetInst ()._GetMushRoomInfo ((int)_mushNumber)._GetSpriteName (cCharacterInfo.eState.base_Show);
			// Produces three lines: the gauge in the highlight colour, the name in white, then the
			// mushroom word. For example, Spiky with gauge 5 gives 5, the Spiky name, then the
			// localized word for mushroom.
			obj._labelCount.text =  "[FFE300FF]" + _gauge + "\n" + "[FFFFFFFF]" +NameSetting() +"\n"+LanguageManager.GetInstance().GetWord("#Mushroom");
			obj._icon.MakePixelPerfect ();
			obj._icon.transform.localScale = new Vector3(1.25f,1.25f);
			// Lifts the icon 15 units above its parent's origin, after scaling it to 1.25.
			obj._icon.transform.localPosition =  new Vector3(0,15);
		}
		public override void _FailedComplate (cClearObject obj)
		{
			obj._labelCount.text = LanguageManager.GetInstance ().GetWord ("#NotAcquired");
			obj._icon.color = new Color32(120,120,120,255);
		}

		private string NameSetting()
		{
			// Builds the lookup key from the enum name, so Spiky gives "#SpikyName".
			return LanguageManager.GetInstance ().GetWord ("#"+ _mushNumber.ToString () + "Name");
		}
	}

	private class sKindNumber : sClear
	{
		private cKind._eKindNumber _kinnumber;
		private int _count;
		/// <summary>
		/// count defaults to 1 when omitted.
		/// </summary>
		public sKindNumber(cKind._eKindNumber kinnumber, int count = 1)
		{
			_kinnumber = kinnumber;
			_count = count;
		}

		public override void _UISetting (cClearObject obj)
		{
			// Farm_7 to Farm_10 map in order to LowClass, MiddleClass, UpperClass and Special. Any
			// other value keeps the slot's current sprite and text and only resizes it.
			switch (_kinnumber) 
			{
			case cKind._eKindNumber.LowClass:
				obj._icon.spriteName= "Farm_7";
				obj._labelCount.text = "[FFE300FF]" + _count + "[FFFFFFFF]" + "\n" + LanguageManager.GetInstance().GetWord("#LowClass_0");
				break;				
			case cKind._eKindNumber.MiddleClass:
				obj._icon.spriteName= "Farm_8";
				obj._labelCount.text = "[FFE300FF]" + _count + "[FFFFFFFF]" + "\n" + LanguageManager.GetInstance().GetWord("#MiddleClass_0");
				break;				
			case cKind._eKindNumber.UpperClass:
				obj._icon.spriteName= "Farm_9";
				obj._labelCount.text = "[FFE300FF]" + _count + "[FFFFFFFF]" + "\n" + LanguageManager.GetInstance().GetWord("#UpperClass_0");
				break;
			case cKind._eKindNumber.Special:
				obj._icon.spriteName= "Farm_10";
				obj._labelCount.text = "[FFE300FF]" + _count + "[FFFFFFFF]" + "\n" + LanguageManager.GetInstance().GetWord("#Special_0");
				break;				
			}
			// The sprite is sized to its native pixels first, then doubled by the scale.
			obj._icon.MakePixelPerfect ();
			obj._icon.transform.localScale = new Vector3 (2f, 2f);
		}
		public override void _FailedComplate (cClearObject obj)
		{
			obj._labelCount.text = LanguageManager.GetInstance ().GetWord ("#NotAcquired");
			obj._icon.color = new Color32(120,120,120,255);
		}
	}
	private class sGold : sClear
	{
		private int _gold;
		public sGold(int gold)
		{
			_gold = gold;
		}
		public override void _UISetting (cClearObject obj)
		{
			// Only sGold sets no localScale, so the icon keeps whatever scale the slot already
			// has.
			obj._icon.spriteName = "Money_1";
			obj._icon.MakePixelPerfect ();

			obj._labelCount.text = "[FFE300FF]" + _gold + "[FFFFFFFF]" + "\n" + LanguageManager.GetInstance().GetWord("#Gold");
		}

		public override void _FailedComplate (cClearObject obj)
		{
			obj._icon.color = new Color32(120,120,120,255);
			obj._labelCount.text = LanguageManager.GetInstance ().GetWord ("#NotAcquired");
		}
	}
	
	private class sForce : sClear
	{
		private int _force;
		public sForce(int force)
		{
			_force = force;
		}

		public override void _UISetting (cClearObject obj)
		{
			// The force reward uses the Force sprite, but its label uses the enhanced stone word.
			obj._icon.spriteName = "Force";
			obj._icon.MakePixelPerfect ();
			obj._icon.transform.localScale = new Vector3 (1.25f, 1.25f);
			obj._labelCount.text = "[FFE300FF]" + _force + "[FFFFFFFF]" + "\n" + LanguageManager.GetInstance().GetWord("#EnhancedStone");
		}
		public override void _FailedComplate (cClearObject obj)
		{
			obj._labelCount.text = LanguageManager.GetInstance ().GetWord ("#NotAcquired");
			obj._icon.color = new Color32(120,120,120,255);
		}
	}
	private class sRuby : sClear
	{
		private int _ruby;
		public sRuby(int ruby)
		{
			_ruby = ruby;
		}
		public override void _UISetting (cClearObject obj)
		{
			obj._icon.spriteName = "Money_4";
			obj._icon.MakePixelPerfect ();
			obj._icon.transform.localScale = new Vector3 (1.25f, 1.25f);
			obj._labelCount.text = "[FFE300FF]" + _ruby + "[FFFFFFFF]" + "\n" + LanguageManager.GetInstance().GetWord("#Ruby");
		}
		public override void _FailedComplate (cClearObject obj)
		{
			obj._labelCount.text = LanguageManager.GetInstance ().GetWord ("#NotAcquired");
			obj._icon.color = new Color32(120,120,120,255);
		}
	}	
	private class sCoupon : sClear
	{
		private int _coupon;
		public sCoupon(int coupon)
		{
			_coupon = coupon;
		}
		public override void _UISetting (cClearObject obj)
		{
			obj._icon.spriteName = "CouPon";
			obj._icon.MakePixelPerfect ();
			// Vector2.one converts to a Vector3 with z set to 0.
			obj._icon.transform.localScale = Vector2.one;
			obj._labelCount.text = "[FFE300FF]" + _coupon + "[FFFFFFFF]" + "\n" + LanguageManager.GetInstance().GetWord("#Coupon");
		}
		public override void _FailedComplate (cClearObject obj)
		{
			obj._labelCount.text = LanguageManager.GetInstance ().GetWord ("#NotAcquired");
			obj._icon.color = new Color32(120,120,120,255);
		}
	}	
	#endregion

	
	/// <summary>
	/// 스테이지별 클리어 보상
	/// </summary>
	private class cClearDB
	{
		/// <summary>
		/// The reward for a normal clear, which OnEnable draws into slot 1.
		/// </summary>
		private sClear _sClear;
		/// <summary>
		/// The reward for a perfect clear, which OnEnable draws into slot 2.
		/// </summary>
		private sClear _sPerfectClear;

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

	private void Awake()
	{
		// The tables must exist before the first OnEnable. Unity calls Awake before OnEnable on
		// the same component.
		_DEBInitalization ();

	}

	private void OnEnable ()
	{
		// Reset on each enable, because the total is accumulated below and the panel can be shown
		// many times.
		_cleargold = 0f;

		cMainGame._GetInst()._ManagerSound._GetSound().PlayOneShot(cMainGame._GetInst()._ManagerSound._GameFail);
		// Greys and disables continue when no video is loaded or a continue has already been used.
		// Update recomputes the same state every frame.
		if(cRoot._GetInst()._GetAbsManager()._GetVideo().IsLoaded() == false)
		{
			_Spritecontinue.spriteName = "UpgreadNot";
			_Spritecontinue.GetComponent <UIButton >().enabled =false;
		}

		if(cMainGame._GetInst()._ContinueCount >= 1)
		{
			_Spritecontinue.spriteName = "UpgreadNot";
			_Spritecontinue.GetComponent <UIButton >().enabled =false;
		}

		// Chapter and stage are one-based. For example, chapter 2, stage 16 reads _dicList[1][15],
		// a Part2 job and 5 coupons. A chapter outside 1 to 3 throws KeyNotFoundException, and a
		// stage outside 1 to 30 throws ArgumentOutOfRangeException.
		_dicList[cRoot._GetInst()._chapter-1][cRoot._GetInst()._stage-1]._Clear()._UISetting(_listclearObj [ 1]);
		_dicList[cRoot._GetInst()._chapter-1][cRoot._GetInst()._stage-1]._ClearPerfect()._UISetting(_listclearObj [ 2]);

		// Saved progress is a single string per stage, stored under the stage name.
		string _iskey = string.Format("{0}" , cRoot._GetInst()._stageName ); 
		// GetString returns an empty string when the key has never been saved.
		string _isClear  = PlayerPrefs.GetString(_iskey);

		// A stage not yet cleared (open, or never saved) earns base gold. A cleared stage earns
		// none here and has its reward slots greyed and checked instead.
		if(_isClear == _eDateKey.StageOpen.ToString() || _isClear == string.Empty)
		{


			// Base gold is a chapter amount plus 10 per stage. Chapter 1, stage 5 gives 300 + 50 =
			// 350, and chapter 3, stage 30 gives 700 + 300 = 1000.
			switch (cRoot._GetInst()._chapter)
			{
			case 1:
				_cleargold += 300 + (cRoot._GetInst()._stage * 10) ;
				break;
			case 2:
				_cleargold += 500 + (cRoot._GetInst()._stage * 10) ;
				break;
			case 3:
				_cleargold += 700 + (cRoot._GetInst()._stage * 10) ;
				break;
			}
			
		}
		else if(_isClear == _eDateKey.StageClear.ToString())
		{
			// A normal clear greys and checks only the clear-reward slot.
			_listclearObj [ 1]._icon.color = new Color32(120,120,120,255);
			_listclearObj [ 1]._objcheck.SetActive(true);
		}
		else if(_isClear == _eDateKey.StagePerfectClear.ToString())
		{
			// A perfect clear greys and checks both reward slots.
			_listclearObj [ 1]._icon.color = new Color32(120,120,120,255);
			_listclearObj [ 1]._objcheck.SetActive(true);
			
			_listclearObj [ 2]._icon.color = new Color32(120,120,120,255);
			_listclearObj [ 2]._objcheck.SetActive(true);
		}

		// Kill gold is added in every case, so a stage that was already cleared shows only kill
		// gold.
		_cleargold += cMainGame._GetInst()._GetBarteriaKillGold();
		
		// Slot 0 shows the total in the highlight colour, then the gold word on the next line.
		_listclearObj [ 0]._labelCount.text = string.Format("{0}{1}{2}{3}{4}","[FFE300FF]", _cleargold.ToString (),"[FFFFFFFF]","\n", LanguageManager.GetInstance ().GetWord ("#Gold"));// 골드량 설정

	}

	private void Update ()
	{
		// Runs every frame, so the button turns back on once a video loads, as long as no continue
		// has been used. Video state is checked before the continue count.
		if(cRoot._GetInst()._GetAbsManager()._GetVideo().IsLoaded() == false)
		{
			_Spritecontinue.spriteName = "UpgreadNot";
			_Spritecontinue.GetComponent <UIButton >().enabled =false;
		}
		else if(cMainGame._GetInst()._ContinueCount >= 1)
		{
			_Spritecontinue.spriteName = "UpgreadNot";
			_Spritecontinue.GetComponent <UIButton >().enabled =false;
		}
		else 
		{
			_Spritecontinue.spriteName = "Upgread";
			_Spritecontinue.GetComponent <UIButton >().enabled =true;
		}
	}
	//==============================================
	//Method
	//==============================================


	public void _ButtonOn(GameObject obj)
	{
		// Activates whatever object is passed in.
		obj.SetActive (true);
	}	
	//=============================================
	private void _DEBInitalization ()
	{
		// Holds one entry per stage, 30 per chapter, in stage order, each pairing the clear reward
		// with the perfect-clear reward. The x-y tags give chapter minus one and stage. Stage 16
		// of chapters 1, 2 and 3 opens jobs Part1, Part2 and Part3 in turn.
		_clearstage_1 = new List<cClearDB>
		{

			/*0-1*/ new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Spiky,1),new sKindNumber(cKind._eKindNumber.LowClass,3)),
			/*0-2*/ new cClearDB(new sRuby(5),new sRuby(20)),
			/*0-3*/ new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass,1),new sMushRoomNumber(_eMushRoomNUMBER.Spiky,5)),
			/*0-4*/ new cClearDB(new sForce(3),new sKindNumber(cKind._eKindNumber.MiddleClass,1)),
			/*0-5*/ new cClearDB(new sCoupon(1),new sCoupon(3)),

			/*0-6*/ new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Pipe,1),new sKindNumber(cKind._eKindNumber.MiddleClass,1)),
			/*0-7*/ new cClearDB(new sRuby(5),new sMushRoomNumber(_eMushRoomNUMBER.Pipe,5)),
			/*0-8*/ new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass, 1),new sKindNumber(cKind._eKindNumber.UpperClass,1)),
			/*0-9*/ new cClearDB(new sForce(3),new sMushRoomNumber(_eMushRoomNUMBER.Head,5)),
			/*0-10*/ new cClearDB(new sCoupon(1),new sKindNumber(cKind._eKindNumber.LowClass,3)),

			/*0-11*/ new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Coin,1),new sKindNumber(cKind._eKindNumber.MiddleClass,1)),
			/*0-12*/ new cClearDB(new sRuby(5),new sKindNumber(cKind._eKindNumber.UpperClass,1)),
			/*0-13*/ new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass,1),new sMushRoomNumber(_eMushRoomNUMBER.Coin,5)),
			/*0-14*/ new cClearDB(new sForce(3),new sKindNumber(cKind._eKindNumber.MiddleClass,1)),
			/*0-15*/ new cClearDB(new sCoupon(1),new sMushRoomNumber(_eMushRoomNUMBER.Lightning,1)),

			/*0-16*/ new cClearDB(new sJob(cJobManager._eJobNumber.Part1),new sRuby(20)),
			/*0-17*/ new cClearDB(new sRuby(5),new sKindNumber(cKind._eKindNumber.MiddleClass,1)),
			/*0-18*/ new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass,1),new sMushRoomNumber(_eMushRoomNUMBER.Lightning,1)),
			/*0-19*/ new cClearDB(new sForce(3),new sCoupon(3)),
			/*0-20*/ new cClearDB(new sCoupon(1),new sKindNumber(cKind._eKindNumber.UpperClass,1)),

			/*0-21*/ new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Head,5),new sMushRoomNumber(_eMushRoomNUMBER.Pipe,5)),
			/*0-22*/ new cClearDB(new sRuby(5),new sKindNumber(cKind._eKindNumber.MiddleClass,1)),
			/*0-23*/ new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass,1),new sMushRoomNumber(_eMushRoomNUMBER.Spiky,5)),
			/*0-24*/ new cClearDB(new sForce(3),new sKindNumber(cKind._eKindNumber.UpperClass,1)),
			/*0-25*/ new cClearDB(new sCoupon(1),new sMushRoomNumber(_eMushRoomNUMBER.Lightning,1)),

			/*0-26*/ new cClearDB(new sRuby(5),new sKindNumber(cKind._eKindNumber.MiddleClass,1)),
			/*0-27*/ new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass,1),new sRuby(20)),
			/*0-28*/ new cClearDB(new sForce(3),new sMushRoomNumber(_eMushRoomNUMBER.Coin,5)),
			/*0-29*/ new cClearDB(new sCoupon(1),new sKindNumber(cKind._eKindNumber.UpperClass,1)),
			/*0-30*/ new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.HeadCoin,1),new sMushRoomNumber(_eMushRoomNUMBER.HeadCoin,20))

		};
		// Chapter 2 rewards, stored under key 1.
		_clearstage_2 = new List<cClearDB>
		{
			/*1-1*/ new cClearDB(new sRuby(7),new sKindNumber(cKind._eKindNumber.Special,1)),
			/*1-2*/ new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass,1),new sForce(10)),
			/*1-3*/ new cClearDB(new sForce(4),new sRuby(10)),
			/*1-4*/ new cClearDB(new sCoupon(1),new sMushRoomNumber(_eMushRoomNUMBER.Lightning,5)),
			/*1-5*/ new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Spin,1),new sKindNumber(cKind._eKindNumber.UpperClass,1)),
			
			/*1-6*/ new cClearDB(new sRuby(7),new sKindNumber(cKind._eKindNumber.MiddleClass,1)),
			/*1-7*/ new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass,1),new sForce(10)),
			/*1-8*/ new cClearDB(new sForce(4),new sMushRoomNumber(_eMushRoomNUMBER.Spin,10)),
			/*1-9*/ new cClearDB(new sCoupon(1),new sKindNumber(cKind._eKindNumber.UpperClass,1)),
			/*1-10*/ new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Wind,1),new sRuby(15)),
			
			/*1-11*/ new cClearDB(new sRuby(7),new sRuby(20)),
			/*1-12*/ new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass, 1),new sKindNumber(cKind._eKindNumber.MiddleClass,1)),
			/*1-13*/ new cClearDB(new sForce(4),new sKindNumber(cKind._eKindNumber.UpperClass,1)),
			/*1-14*/ new cClearDB(new sCoupon(1),new sForce(10)),
			/*1-15*/ new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Cannon,1),new sMushRoomNumber(_eMushRoomNUMBER.Wind,10)),
			
			/*1-16*/ new cClearDB(new sJob(cJobManager._eJobNumber.Part2),new sCoupon(5)),
			/*1-17*/ new cClearDB(new sRuby(7),new sForce(15)),
			/*1-18*/ new cClearDB(new sForce(4),new sMushRoomNumber(_eMushRoomNUMBER.Cannon,10)),
			/*1-19*/ new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass,1),new sKindNumber(cKind._eKindNumber.UpperClass,1)),
			/*1-20*/ new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Bomb,1),new sRuby(20)),

			/*1-21*/ new cClearDB(new sRuby(7),new sForce(10)),
			/*1-22*/ new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass,1),new sKindNumber(cKind._eKindNumber.UpperClass,1)),
			/*1-23*/ new cClearDB(new sForce(4),new sRuby(20)),
			/*1-24*/ new cClearDB(new sCoupon(1),new sMushRoomNumber(_eMushRoomNUMBER.Bomb,10)),
			/*1-25*/ new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Poison,1),new sMushRoomNumber(_eMushRoomNUMBER.Poison,10)),
			
			/*1-26*/ new cClearDB(new sRuby(7),new sRuby(25)),
			/*1-27*/ new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass,1),new sForce(10)),
			/*1-28*/ new cClearDB(new sForce(4),new sKindNumber(cKind._eKindNumber.UpperClass,1)),
			/*1-29*/ new cClearDB(new sCoupon(1),new sForce(25)),
			/*1-30*/ new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Lightnings,1),new sMushRoomNumber(_eMushRoomNUMBER.Lightnings,20))


		};
		// Chapter 3 rewards, stored under key 2. Only this chapter uses sGold, as the
		// perfect-clear reward of stages 11, 25 and 29.
		_clearstage_3 = new List <cClearDB>
		{
			
			/*2-1*/ new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Droplet,1), new sRuby(20)),
			/*2-2*/ new cClearDB(new sRuby(10), new sKindNumber(cKind._eKindNumber.Special,1)),
			/*2-3*/ new cClearDB(new sKindNumber(cKind._eKindNumber.MiddleClass, 1), new sMushRoomNumber(_eMushRoomNUMBER.Droplet,10)),
			/*2-4*/ new cClearDB(new sForce(5), new sKindNumber(cKind._eKindNumber.UpperClass,1)),
			/*2-5*/ new cClearDB(new sCoupon(1), new sForce(15)),

			/*2-6*/ new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Fan,1), new sMushRoomNumber(_eMushRoomNUMBER.Fan,10)),
			/*2-7*/ new cClearDB(new sRuby(10), new sRuby(25)),
			/*2-8*/ new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass, 1), new sForce(15)),
			/*2-9*/ new cClearDB(new sForce(5), new sKindNumber(cKind._eKindNumber.UpperClass,1)),
			/*2-10*/ new cClearDB(new sCoupon(1), new sMushRoomNumber(_eMushRoomNUMBER.Bomb,15)),
			
			/*2-11*/ new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Boomerang,1), new sGold(3000)),
			/*2-12*/ new cClearDB(new sRuby(10), new sForce(5)),
			/*2-13*/ new cClearDB(new sKindNumber(cKind._eKindNumber.MiddleClass, 1), new sMushRoomNumber(_eMushRoomNUMBER.Lightnings,15)),
			/*2-14*/ new cClearDB(new sForce(5), new sKindNumber(cKind._eKindNumber.MiddleClass,2)),
			/*2-15*/ new cClearDB(new sCoupon(1), new sKindNumber(cKind._eKindNumber.MiddleClass,10)),
			
			/*2-16*/ new cClearDB(new sJob(cJobManager._eJobNumber.Part3),new sMushRoomNumber(_eMushRoomNUMBER.Boomerang,10)),
			/*2-17*/ new cClearDB(new sRuby(10), new sRuby(25)),
			/*2-18*/ new cClearDB(new sKindNumber(cKind._eKindNumber.MiddleClass, 1), new sForce(15)),
			/*2-19*/ new cClearDB(new sForce(5), new sKindNumber(cKind._eKindNumber.UpperClass,1)),
			/*2-20*/ new cClearDB(new sCoupon(1), new sKindNumber(cKind._eKindNumber.Special,1)),
			
			/*2-21*/ new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Flamethrower,1), new sRuby(25)),
			/*2-22*/ new cClearDB(new sRuby(10), new sMushRoomNumber(_eMushRoomNUMBER.Flamethrower,10)),
			/*2-23*/ new cClearDB(new sKindNumber(cKind._eKindNumber.MiddleClass, 1), new sKindNumber(cKind._eKindNumber.UpperClass,1)),
			/*2-24*/ new cClearDB(new sForce(5), new sForce(20)),
			/*2-25*/ new cClearDB(new sCoupon(1), new sGold(4000)),
			
			/*2-26*/ new cClearDB(new sRuby(10), new sRuby(25)),
			/*2-27*/ new cClearDB(new sKindNumber(cKind._eKindNumber.MiddleClass, 1), new sForce(20)),
			/*2-28*/ new cClearDB(new sForce(5), new sKindNumber(cKind._eKindNumber.UpperClass, 1)),
			/*2-29*/ new cClearDB(new sCoupon(1), new sGold(5000)),
			/*2-30*/ new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.WindSpiky,1), new sMushRoomNumber(_eMushRoomNUMBER.WindSpiky,10))
		};

		// The keys must match chapter minus one as used in OnEnable. Add throws if this method
		// runs twice on the same instance.
		_dicList.Add(0,_clearstage_1);
		_dicList.Add(1,_clearstage_2);
		_dicList.Add(2,_clearstage_3);
	}

}
