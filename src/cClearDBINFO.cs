/*
 * Builds, once in Awake, a fixed table of stage rewards for three chapters and returns entries by
 * one-based chapter and stage number. Each entry, a cClearDB, pairs two sClear objects: the one
 * returned by _Clear and the one returned by _ClearPerfect. Each sClear subclass keeps its own
 * amount or kind. When _UISetting is called, it writes an icon into the given UISprite and a
 * localized caption into the given UILabel. Callers fetch an entry with _GetPerfectDB, pick one of
 * its two sClear objects and pass in their own sprite and label; nothing here keeps those widgets.
 */
using System.Collections.Generic;
using UnityEngine;

public class cClearDBINFO : MonoBehaviour {

	#region Change Class
	/// <summary>
	/// Base for every reward kind in the table. Subclasses take their data in the constructor, and
	/// _UISetting is the only thing a caller can ask of them, so a new reward kind is a new
	/// subclass with its own icon and caption logic.
	/// </summary>
	public abstract class sClear {
		public abstract void _UISetting (UISprite sprite, UILabel label);
	}

	/// <summary>
	/// Fixed pair of rewards for one stage: the first constructor argument comes back from _Clear,
	/// the second from _ClearPerfect. Both are stored and returned as given, so a null argument
	/// comes back as null.
	/// </summary>
	public class cClearDB {

		sClear _sClear;
		sClear _sPerfectClear;

		public cClearDB(sClear sClear, sClear sPerfectClear) {

			_sClear = sClear;
			_sPerfectClear = sPerfectClear;
		}

		public sClear _Clear() {
			return _sClear;
		}

		public sClear _ClearPerfect() {
			return _sPerfectClear;
		}

	}

	/// <summary>
	/// Shows a job unlock. Unlike the other kinds, it replaces the passed UISprite with a
	/// UI2DSprite on the same GameObject, loaded from a standalone Sprite in Resources.
	/// </summary>
	class sJob : sClear {

		private cJobManager._eJobNumber _jobnumber;

		public sJob(cJobManager._eJobNumber jobnumber) {
			_jobnumber = jobnumber;
		}

		public override void _UISetting(UISprite sprite, UILabel label)
		{
			// Object.Destroy is deferred to the end of the frame, so sprite and its gameObject
			// stay usable for the rest of this method. After that frame the UISprite component is
			// gone, so that widget cannot be passed to another _UISetting call later.
			Destroy(sprite);
			// Only Part1, Part2 and Part3 add the UI2DSprite that the depth line below reads.
			// Part1 keeps its pixel-perfect size, while Part2 and Part3 scale the icon to 0.7
			// after MakePixelPerfect.
			switch (_jobnumber)
			{
			case cJobManager._eJobNumber.Part1:

				sprite.gameObject.AddComponent<UI2DSprite>().sprite2D = Resources.Load<Sprite>("0.MainScene/Job/Job_1_Icon");
				sprite.gameObject.GetComponent<UI2DSprite>().MakePixelPerfect();
				label.text = LanguageManager.GetInstance().GetWord("#Job_1") + " " +  LanguageManager.GetInstance().GetWord ("#Open");

			break;
			case cJobManager._eJobNumber.Part2:

				sprite.gameObject.AddComponent<UI2DSprite>().sprite2D = Resources.Load<Sprite>("0.MainScene/Job/Job_2_Icon");
				label.text = LanguageManager.GetInstance().GetWord("#Job_2") + " " +  LanguageManager.GetInstance().GetWord ("#Open");
				sprite.gameObject.GetComponent<UI2DSprite>().MakePixelPerfect();
				sprite.transform.localScale = new Vector2(0.7f,0.7f);

			break;
			case cJobManager._eJobNumber.Part3:

				sprite.gameObject.AddComponent<UI2DSprite>().sprite2D = Resources.Load<Sprite>("0.MainScene/Job/Job_4_Icon");
				label.text = LanguageManager.GetInstance().GetWord("#Job_3") + " " +  LanguageManager.GetInstance().GetWord ("#Open");
				sprite.gameObject.GetComponent<UI2DSprite>().MakePixelPerfect();
				sprite.transform.localScale = new Vector2(0.7f,0.7f);

			break;
			}

			// Set after the switch so the depth applies to whichever icon the case added.
			sprite.gameObject.GetComponent<UI2DSprite>().depth=4;
		}
	}

	/// <summary>
	/// Shows a character icon looked up by its number, with the bare number as the caption and no
	/// colour tags.
	/// </summary>
	class sMushRoomNumber : sClear {

		_eMushRoomNUMBER _mushNumber;
		int _gauge;

		public sMushRoomNumber(_eMushRoomNUMBER mushNumber, int gauge) {
		
			_mushNumber = mushNumber;
			_gauge = gauge;

		}

		public override void _UISetting(UISprite sprite, UILabel label)
		{
			// Switches the sprite itself to the character atlas. A sprite reused afterwards for
			// another reward kind keeps this atlas, because those kinds only set spriteName and
			// never set the atlas back.
			sprite.atlas = Resources.Load("Image/Atlas/CharacterAtlas",typeof(UIAtlas)) as UIAtlas;
			// The enum is cast to int to index cCharacterInfoManager, and variant 1 of that
			// entry's sprite names is used.
			sprite.spriteName = cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_mushNumber)._GetSpriteName(1);
			sprite.MakePixelPerfect();
			sprite.transform.localScale = new Vector3(0.5f,0.5f);
			// The only kind that moves the sprite, to (10, 5, 0); every other kind leaves
			// localPosition as it finds it.
			sprite.transform.localPosition = new Vector3(10.0f,5.0f);

			label.text = _gauge.ToString();
		}
	}

	/// <summary>
	/// Shows a count of one class of kind; the count defaults to 1 when a table entry leaves it
	/// out.
	/// </summary>
	class sKindNumber : sClear {

		cKind._eKindNumber _kinnumber;
		int _count;

		public sKindNumber(cKind._eKindNumber kinnumber, int count = 1) {
		
			_kinnumber = kinnumber;
			_count = count;

		}

		public override void _UISetting(UISprite sprite, UILabel label)
		{
			// Each case picks a sprite name on the sprite's current atlas and a localized word. A
			// value outside the four cases leaves both sprite name and label unchanged, though the
			// size and scale lines below still run. The caption uses NGUI colour tags: the count
			// is drawn in the first colour, and the second tag recolours the space and the word.
			// For MiddleClass with count 2, the label is the tagged 2 followed by the
			// #MiddleClass_0 word.
			switch(_kinnumber) {
			case cKind._eKindNumber.LowClass:
				sprite.spriteName = "Farm_7";
				label.text = "[FFE300FF]" + _count.ToString() + "[FFFFFFFF]" + " " + LanguageManager.GetInstance().GetWord("#LowClass_0");
			break;
            case cKind._eKindNumber.MiddleClass:
                sprite.spriteName = "Farm_8";
                label.text = "[FFE300FF]" + _count.ToString() + "[FFFFFFFF]" + " " + LanguageManager.GetInstance().GetWord("#MiddleClass_0");
                break;

			case cKind._eKindNumber.UpperClass:
				sprite.spriteName = "Farm_9";
				label.text = "[FFE300FF]" + _count.ToString() + "[FFFFFFFF]" + " " + LanguageManager.GetInstance().GetWord("#UpperClass_0");
			break;
			case cKind._eKindNumber.Special:
				sprite.spriteName = "Farm_10";
				label.text = "[FFE300FF]" + _count.ToString() + "[FFFFFFFF]" + " " + LanguageManager.GetInstance().GetWord("#Special_0");
			break;
			}

			sprite.MakePixelPerfect();
			// Vector2.one converts to a Vector3 scale of (1, 1, 0), replacing any smaller scale an
			// earlier kind left on this sprite.
			sprite.transform.localScale = Vector2.one;

		}
	}

	/// <summary>
	/// Gold amount. Like sForce, sRuby and sCoupon, it sets only a sprite name, pixel-perfect size,
	/// a scale and a tagged caption. These four kinds differ only in sprite name, scale factor and
	/// localized word.
	/// </summary>
	class sGold : sClear {

		int _gold;

		public sGold(int gold) {

			_gold = gold;

		}

		public override void _UISetting(UISprite sprite, UILabel label)
		{
			sprite.spriteName = "Money_1";
			sprite.MakePixelPerfect();
			sprite.transform.localScale = new Vector3(0.5f,0.5f);

			label.text = "[FFE300FF]" + _gold.ToString() + "[FFFFFFFF]" + " " + LanguageManager.GetInstance().GetWord("#Gold");
		}

	}

	/// <summary>
	/// Force amount, shown at 0.6 scale.
	/// </summary>
	class sForce : sClear {

		int _force;

		public sForce(int force) {

			_force = force;

		}

		public override void _UISetting(UISprite sprite, UILabel label)
		{
			sprite.spriteName = "Force";
			sprite.MakePixelPerfect();
			sprite.transform.localScale = new Vector3(0.6f,0.6f);

			// The caption word comes from the #EnhancedStone key.
			label.text = "[FFE300FF]" + _force.ToString() + "[FFFFFFFF]" + " " + LanguageManager.GetInstance().GetWord("#EnhancedStone");
		}
	}

	/// <summary>
	/// Ruby amount, shown at 0.7 scale.
	/// </summary>
	class sRuby : sClear {

		int _ruby;

		public sRuby(int ruby) {

			_ruby = ruby;

		}

		public override void _UISetting(UISprite sprite, UILabel label)
		{
			sprite.spriteName = "Money_4";
			sprite.MakePixelPerfect();
			sprite.transform.localScale = new Vector3(0.7f,0.7f);

			label.text = "[FFE300FF]" + _ruby.ToString() + "[FFFFFFFF]" + " " + LanguageManager.GetInstance().GetWord("#Ruby");
		}
	}

	/// <summary>
	/// Coupon amount, shown at 0.5 scale with the CouPon sprite name.
	/// </summary>
	class sCoupon : sClear {

		int _coupon;

		public sCoupon(int coupon) {

			_coupon = coupon;

		}

		public override void _UISetting(UISprite sprite, UILabel label)
		{
			sprite.spriteName = "CouPon";
			sprite.MakePixelPerfect();
			sprite.transform.localScale = new Vector3(0.5f,0.5f);

			label.text = "[FFE300FF]" + _coupon.ToString() + "[FFFFFFFF]" + " " + LanguageManager.GetInstance().GetWord("#Coupon");
		}

	}
	#endregion
	
	// 각 챕터에 클리어 조건들을 넣는 리스트들
	List<cClearDB> _clearstage_1;
	/// <summary>
	/// One list per chapter, each holding 30 entries in stage order, so index 0 is stage 1.
	/// </summary>
	List<cClearDB> _clearstage_2;
	List<cClearDB> _clearstage_3;

	// 각 챕터의 리스트들의 배열
	Dictionary<int, List<cClearDB> > _dicList = new Dictionary<int, List<cClearDB> >();

	/// <summary>
	/// Filling the table in Awake makes it ready before any Start method runs. A call to
	/// _GetPerfectDB before this Awake finds an empty dictionary.
	/// </summary>
	void Awake() {
		_DEBInitalization();
	}

	
	/// <summary>
	/// Builds the three chapter lists and registers them under keys 0, 1 and 2. In each list the
	/// 16th entry (index 15) has a job unlock as its first reward: Part1, Part2 and Part3 for
	/// chapters 1 to 3. A second call would throw, because Dictionary.Add rejects keys already
	/// present.
	/// </summary>
	void _DEBInitalization() {
		_clearstage_1 = new List<cClearDB>()
		{

			new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Spiky, 1), new sKindNumber(cKind._eKindNumber.LowClass, 3)),
			new cClearDB(new sRuby(5), new sRuby(20)),
			new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass, 1), new sMushRoomNumber(_eMushRoomNUMBER.Spiky, 5)),

			new cClearDB(new sForce(3), new sKindNumber(cKind._eKindNumber.MiddleClass, 1)),
			new cClearDB(new sCoupon(1), new sCoupon(3)),
			new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Pipe, 1), new sKindNumber(cKind._eKindNumber.MiddleClass, 1)),

			new cClearDB(new sRuby(5), new sMushRoomNumber(_eMushRoomNUMBER.Pipe, 5)),
			new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass, 1), new sKindNumber(cKind._eKindNumber.UpperClass, 1)),
			new cClearDB(new sForce(3), new sMushRoomNumber(_eMushRoomNUMBER.Head, 5)),

			new cClearDB(new sCoupon(1), new sKindNumber(cKind._eKindNumber.LowClass, 3)),
			new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Coin, 1), new sKindNumber(cKind._eKindNumber.MiddleClass, 1)),
			new cClearDB(new sRuby(5), new sKindNumber(cKind._eKindNumber.UpperClass, 1)),

			new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass, 1), new sMushRoomNumber(_eMushRoomNUMBER.Coin, 5)),
			new cClearDB(new sForce(3), new sKindNumber(cKind._eKindNumber.MiddleClass, 1)),
			new cClearDB(new sCoupon(1), new sMushRoomNumber(_eMushRoomNUMBER.Lightning, 1)),

			new cClearDB(new sJob(cJobManager._eJobNumber.Part1), new sRuby(20)),
			new cClearDB(new sRuby(5), new sKindNumber(cKind._eKindNumber.MiddleClass, 1)),
			new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass, 1), new sMushRoomNumber(_eMushRoomNUMBER.Lightning, 1)),
			new cClearDB(new sForce(3), new sCoupon(3)),

			new cClearDB(new sCoupon(1), new sKindNumber(cKind._eKindNumber.UpperClass, 1)),
			new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Head, 5), new sMushRoomNumber(_eMushRoomNUMBER.Pipe, 5)),
			new cClearDB(new sRuby(5), new sKindNumber(cKind._eKindNumber.MiddleClass, 1)),

			new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass, 1), new sMushRoomNumber(_eMushRoomNUMBER.Spiky, 5)),
			new cClearDB(new sForce(3), new sKindNumber(cKind._eKindNumber.UpperClass, 1)),
			new cClearDB(new sCoupon(1), new sMushRoomNumber(_eMushRoomNUMBER.Lightning, 1)),

			new cClearDB(new sRuby(5), new sKindNumber(cKind._eKindNumber.MiddleClass, 1)),
			new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass, 1), new sRuby(20)),
			new cClearDB(new sForce(3), new sMushRoomNumber(_eMushRoomNUMBER.Coin, 5)),

			new cClearDB(new sCoupon(1), new sKindNumber(cKind._eKindNumber.UpperClass, 1)),
			new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.HeadCoin, 1), new sMushRoomNumber(_eMushRoomNUMBER.HeadCoin, 20)),
		};

		_clearstage_2 = new List<cClearDB>()
		{
			new cClearDB(new sRuby(7), new sKindNumber(cKind._eKindNumber.Special, 1)),
			new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass, 1), new sForce(10)),
			new cClearDB(new sForce(4), new sRuby(10)),

			new cClearDB(new sCoupon(1), new sMushRoomNumber(_eMushRoomNUMBER.Lightning, 5)),
			new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Spin, 1), new sKindNumber(cKind._eKindNumber.UpperClass, 1)),
			new cClearDB(new sRuby(7), new sKindNumber(cKind._eKindNumber.MiddleClass, 1)),

			new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass, 1), new sForce(10)),
			new cClearDB(new sForce(4), new sMushRoomNumber(_eMushRoomNUMBER.Spin, 10)),
			new cClearDB(new sCoupon(1), new sKindNumber(cKind._eKindNumber.UpperClass, 1)),

			new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Wind, 1), new sRuby(15)),
			new cClearDB(new sRuby(7), new sRuby(20)),
			new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass, 1), new sKindNumber(cKind._eKindNumber.MiddleClass, 1)),

			new cClearDB(new sForce(4), new sKindNumber(cKind._eKindNumber.UpperClass, 1)),
			new cClearDB(new sCoupon(1), new sForce(10)),
			new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Cannon, 1), new sMushRoomNumber(_eMushRoomNUMBER.Wind, 10)),

			new cClearDB(new sJob(cJobManager._eJobNumber.Part2), new sCoupon(5)),
			new cClearDB(new sRuby(7), new sForce(15)),
			new cClearDB(new sForce(4), new sMushRoomNumber(_eMushRoomNUMBER.Cannon, 10)),

			new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass, 1), new sKindNumber(cKind._eKindNumber.UpperClass, 1)),
			new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Bomb, 1), new sRuby(20)),
			new cClearDB(new sRuby(7), new sForce(10)),

			new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass, 1), new sKindNumber(cKind._eKindNumber.UpperClass, 1)),
			new cClearDB(new sForce(4), new sRuby(20)),
			new cClearDB(new sCoupon(1), new sMushRoomNumber(_eMushRoomNUMBER.Bomb, 10)),

			new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Poison, 1), new sMushRoomNumber(_eMushRoomNUMBER.Poison, 10)),
			new cClearDB(new sRuby(7), new sRuby(25)),
			new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass, 1), new sForce(10)),

			new cClearDB(new sForce(4), new sKindNumber(cKind._eKindNumber.UpperClass, 1)),
			new cClearDB(new sCoupon(1), new sForce(25)),
			new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Lightnings, 1), new sMushRoomNumber(_eMushRoomNUMBER.Lightnings, 20))
		};

		_clearstage_3 = new List<cClearDB>()
		{
			new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Droplet, 1), new sRuby(20)),
			new cClearDB(new sRuby(10), new sKindNumber(cKind._eKindNumber.Special, 1)),
			new cClearDB(new sKindNumber(cKind._eKindNumber.MiddleClass,1), new sMushRoomNumber(_eMushRoomNUMBER.Droplet, 10)),

			new cClearDB(new sForce(5), new sKindNumber(cKind._eKindNumber.UpperClass, 1)),
			new cClearDB(new sCoupon(1), new sForce(15)),
			new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Fan, 1), new sMushRoomNumber(_eMushRoomNUMBER.Fan, 10)),

			new cClearDB(new sRuby(10), new sRuby(25)),
			new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass, 1), new sForce(15)),
			new cClearDB(new sForce(5), new sKindNumber(cKind._eKindNumber.UpperClass, 1)),

			new cClearDB(new sCoupon(1), new sMushRoomNumber(_eMushRoomNUMBER.Bomb, 15)),
			new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Boomerang, 1), new sGold(3000)),
			new cClearDB(new sRuby(10), new sForce(5)),

			new cClearDB(new sKindNumber(cKind._eKindNumber.MiddleClass, 1), new sMushRoomNumber(_eMushRoomNUMBER.Lightnings, 15)),
			new cClearDB(new sForce(5), new sKindNumber(cKind._eKindNumber.MiddleClass, 2)),
			new cClearDB(new sCoupon(1), new sKindNumber(cKind._eKindNumber.MiddleClass, 10)),

			new cClearDB(new sJob(cJobManager._eJobNumber.Part3), new sMushRoomNumber(_eMushRoomNUMBER.Boomerang, 10)),
			new cClearDB(new sRuby(10), new sRuby(25)),
			new cClearDB(new sKindNumber(cKind._eKindNumber.MiddleClass, 1), new sForce(15)),

			new cClearDB(new sForce(5), new sKindNumber(cKind._eKindNumber.UpperClass, 1)),
			new cClearDB(new sCoupon(1), new sKindNumber(cKind._eKindNumber.Special, 1)),
			new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Flamethrower, 1), new sRuby(25)),

			new cClearDB(new sRuby(10), new sMushRoomNumber(_eMushRoomNUMBER.Flamethrower, 10)),
			new cClearDB(new sKindNumber(cKind._eKindNumber.MiddleClass, 1), new sKindNumber(cKind._eKindNumber.UpperClass, 1)),
			new cClearDB(new sForce(5), new sForce(20)),

			new cClearDB(new sCoupon(1), new sGold(4000)),
			new cClearDB(new sRuby(10), new sRuby(25)),
			new cClearDB(new sKindNumber(cKind._eKindNumber.MiddleClass, 1), new sForce(20)),

			new cClearDB(new sForce(5), new sKindNumber(cKind._eKindNumber.UpperClass, 1)),
			new cClearDB(new sCoupon(1), new sGold(5000)),
			new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.WindSpiky, 1), new sMushRoomNumber(_eMushRoomNUMBER.WindSpiky, 10))
		};

		// Keys are zero-based while _GetPerfectDB takes one-based chapters, which is why it
		// subtracts 1.
		_dicList.Add(0, _clearstage_1);
		_dicList.Add(1, _clearstage_2);
		_dicList.Add(2, _clearstage_3);

	}

	/// <summary>
	/// Both arguments are one-based. Chapter 2, stage 16 reads _dicList[1][15], the entry whose
	/// first reward is the Part2 job and whose second is 5 coupons. A chapter outside 1 to 3 throws
	/// KeyNotFoundException, and a stage outside 1 to 30 throws ArgumentOutOfRangeException. The
	/// returned entry is the shared instance from the table.
	/// </summary>
	public cClearDB _GetPerfectDB(int chapter, int stage) {

		return _dicList[chapter-1][stage-1];

	}

}
