/*
 * Drives one shop pack that can be bought once. _InitPick builds a nested pack object chosen by
 * _picknumber, fills the labels from that object, and takes the price text from cPurchasing. It
 * then reads a PlayerPrefs key named after the enum value to decide whether the pack has been
 * bought and which button object to show. _PackBuy records the purchase under the same key,
 * switches the UI to the bought state and calls the pack's _Buy to grant its rewards. _InitPick
 * must run first, because pack is only assigned there.
 */
using UnityEngine;

public class cShopPack : MonoBehaviour {

	/// <summary>
	/// Chooses the pack; its ToString name, for example "pack10000", is also the PlayerPrefs key.
	/// </summary>
	public _eShopPack _picknumber;
	public bool _isbuy = false;
	public UILabel _LabelRuby; public UILabel _LabelGold; public UILabel _LabelKind; public UILabel _Label;
	public UILabel _Labelbottom;
	public UILabel _LabelButton;
	/// <summary>
	/// Index 0 is shown when the pack is bought and index 1 when it is not, so at least two entries
	/// are required.
	/// </summary>
	public GameObject[]_ButtonObjs;

	/// <summary>
	/// Assigned only in _InitPick; if _PackBuy runs before it, pack is null and the _Buy call
	/// throws.
	/// </summary>
	cPackBase pack;

	
	#region
	
	/// <summary>
	/// Member names serve as PlayerPrefs keys, so renaming a member changes its key and any
	/// purchase stored under the old name is no longer found.
	/// </summary>
	public enum _eShopPack
	{
		pack10000,
		pack30000,
		pack50000
	}

	#endregion	

	
	#region Member Func

	public void _InitPick()
	{
		switch (_picknumber)
		{
		case _eShopPack.pack10000:
			pack=new cPack1();
			_LabelRuby.text=((cPack1)pack)._ruby.ToString();
			_LabelGold.text=((cPack1)pack)._gold.ToString();
			_LabelKind.text=((cPack1)pack)._kind.ToString();
			// With _coupon at 5 the text is "[FFE300FF]5[FFFFFFFF] " followed by the localized
			// coupon word; the bracketed hex tokens come before and after the count.
			_Label.text=string.Format("{0}{1}{2}{3}{4}","[FFE300FF]", ((cPack1)pack)._coupon.ToString(),"[FFFFFFFF]"," ",LanguageManager.GetInstance().GetWord("#Coupon"));

			// This price text is replaced with the bought label further down when the key is
			// already set.
			_LabelButton.text=cPurchasing._GetInst()._GetStoreController("superm_package_999");
			break;
		case _eShopPack.pack30000:
			pack=new cPack2();
			_LabelRuby.text=((cPack2)pack)._ruby.ToString();
			_LabelGold.text=((cPack2)pack)._gold.ToString();
			_LabelKind.text=((cPack2)pack)._kind.ToString();
			_Label.text=string.Format("{0}{1}{2}{3}{4}","[FFE300FF]", ((cPack2)pack)._force.ToString(),"[FFFFFFFF]"," ",LanguageManager.GetInstance().GetWord("#EnhancedStone"));
			_LabelButton.text=cPurchasing._GetInst()._GetStoreController("superm_package_2999");
			break;
		case _eShopPack.pack50000:
			pack=new cPack3();
			_LabelRuby.text=((cPack3)pack)._ruby.ToString();
			_LabelGold.text=((cPack3)pack)._gold.ToString();
			_LabelKind.text=((cPack3)pack)._kind.ToString();
			_Label.text=string.Format("{0}{1}{2}{3}{4}","[FFE300FF]", ((cPack3)pack)._force.ToString(),"[FFFFFFFF]"," ",LanguageManager.GetInstance().GetWord("#EnhancedStone"));
			_LabelButton.text=cPurchasing._GetInst()._GetStoreController("superm_package_4999");
			break;
		}

		string name=_picknumber.ToString();

		// Unity's PlayerPrefs.GetString returns an empty string for a missing key, so an empty
		// result means the pack has never been bought.
		string _count=PlayerPrefs.GetString(name);

		if(_count==string.Empty)
		{
			_isbuy=false;
			_ButtonObjs[0].SetActive(false);
			_ButtonObjs[1].SetActive(true);
			// The "(0/1)" counter reflects a limit of one purchase; the bought branch shows
			// "(1/1)".
			_Labelbottom.text=string.Format("{0}{1}",LanguageManager.GetInstance().GetWord("#Shop_Pack_4")," (0/1)");
		}
		else if(_count!=string.Empty)
		{
			_isbuy=true;
			_ButtonObjs[0].SetActive(true);
			_ButtonObjs[1].SetActive(false);
			_LabelButton.text=LanguageManager.GetInstance().GetWord("#Shop_buy_1");
			_Labelbottom.text=string.Format("{0}{1}",LanguageManager.GetInstance().GetWord("#Shop_Pack_4")," (1/1)");

		}			
	}
	/// <summary>
	/// Stores "true" under the key and sets the bought UI before granting the rewards; this method
	/// does not check _isbuy itself.
	/// </summary>
	public void _PackBuy()
	{
		string name=_picknumber.ToString();
		PlayerPrefs.SetString(name,"true");
		_ButtonObjs[0].SetActive(true);
		_ButtonObjs[1].SetActive(false);
		_Labelbottom.text=string.Format("{0}{1}",LanguageManager.GetInstance().GetWord("#Shop_Pack_4")," (1/1)");
		_LabelButton.text=LanguageManager.GetInstance().GetWord("#Shop_buy_1");
		_isbuy=true;

		// Dispatches to the cPack1, cPack2 or cPack3 override chosen in _InitPick.
		pack._Buy();

	}
	#endregion
	#region	Mem Class
	/// <summary>
	/// The base _Buy grants nothing; each subclass overrides it with its own rewards.
	/// </summary>
	class cPackBase
	{
		public virtual void _Buy()
		{

		}
	}
	/// <summary>
	/// Worth 10000 gold, 1000 ruby, one Special kind and 5 coupons; the "1" in _kind matches the
	/// single _AddKind call.
	/// </summary>
	class cPack1:cPackBase
	{
		public int _gold{get;private set;}
		public int _ruby{get;private set;}
		cKind._eKindNumber _number;
		public string _kind{get;private set;}
		public int _coupon{get;private set;}
		public cPack1()
		{
			_gold=10000;
			_ruby=1000;
			_number=cKind._eKindNumber.Special;
			_kind=string.Format("{0}{1}{2}{3}{4}","[FFE300FF]", "1","[FFFFFFFF]"," ",LanguageManager.GetInstance().GetWord("#Special_0"));
			_coupon=5;
		}
		public override void _Buy ()
		{
			cRoot._GetInst()._SetCoin(_gold);
			cRoot._GetInst()._SetRuby(_ruby);
			// _number is cast to int to index _lisfkind, so the Special enum value must fall
			// inside that list's range.
			cManagerMainScene._GetInst()._farmManager._lisfkind[(int)_number]._AddKind();
			cRoot._GetInst()._SetCoupon(_coupon);
		}
	}
	/// <summary>
	/// Worth 30000 gold, 3000 ruby and 100 force; _AddKind is called twice to match the "2" in
	/// _kind.
	/// </summary>
	class cPack2:cPackBase
	{
		public int _gold{get;private set;}
		public int _ruby{get;private set;}
		cKind._eKindNumber _number;
		public string _kind{get;private set;}
		public int _force{get;private set;}
		public cPack2()
		{
			_gold=30000;
			_ruby=3000;
			_number=cKind._eKindNumber.Special;
			_kind=string.Format("{0}{1}{2}{3}{4}","[FFE300FF]", "2","[FFFFFFFF]"," ",LanguageManager.GetInstance().GetWord("#Special_0"));
			_force=100;
		}
		public override void _Buy ()
		{
			cRoot._GetInst()._SetCoin(_gold);
			cRoot._GetInst()._SetRuby(_ruby);
			cManagerMainScene._GetInst()._farmManager._lisfkind[(int)_number]._AddKind();
			cManagerMainScene._GetInst()._farmManager._lisfkind[(int)_number]._AddKind();
			cRoot._GetInst()._SetForce(_force);
		}
	}
	/// <summary>
	/// Worth 50000 gold, 5000 ruby and 300 force; _AddKind is called three times to match the "3"
	/// in _kind.
	/// </summary>
	class cPack3:cPackBase
	{
		public int _gold{get;private set;}
		public int _ruby{get;private set;}
		cKind._eKindNumber _number;
		public string _kind{get;private set;}
		public int _force{get;private set;}
		public cPack3()
		{
			_gold=50000;
			_ruby=5000;
			_number=cKind._eKindNumber.Special;
			_kind=string.Format("{0}{1}{2}{3}{4}","[FFE300FF]", "3","[FFFFFFFF]"," ",LanguageManager.GetInstance().GetWord("#Special_0"));
			_force=300;
		}
		public override void _Buy ()
		{
			cRoot._GetInst()._SetCoin(_gold);
			cRoot._GetInst()._SetRuby(_ruby);
			cManagerMainScene._GetInst()._farmManager._lisfkind[(int)_number]._AddKind();
			cManagerMainScene._GetInst()._farmManager._lisfkind[(int)_number]._AddKind();
			cManagerMainScene._GetInst()._farmManager._lisfkind[(int)_number]._AddKind();
			cRoot._GetInst()._SetForce(_force);
		}
	}
	#endregion
}
