/*
 * A shop pick card whose parent cPickManager gives it a cPickDB through _SetDB. _Initialization
 * resets the visuals and fills the label from the DB's reward type. Cards move between Disabled,
 * Activation and OPEN: _Active and _ReDisabled toggle unopened cards, and OnClick opens an active
 * card. Opening grants the reward to cRoot, updates achievements and slides the background away.
 * When the slide ends, _OnSlideFinished shows the reward popup and unblocks the manager.
 */
using UnityEngine;

public class cPick : MonoBehaviour {


	public UISprite _spriteicon = null;
	public UISprite _spritebackground = null;
	public UILabel _labelValue = null;
	public UISprite _spriteDisabled = null;
	public cPickManager._ePickState _estate = cPickManager._ePickState.Disabled;
	private cPickManager manager = null;
	private cPickManager.cPickDB _db = null;
	// Use this for initialization
	void Start ()
	{
		// The manager is read from the parent in Start, and OnClick depends on it.
		manager = transform.parent.GetComponent<cPickManager>();
	}
	/// <summary>
	/// Reads _db, so _SetDB must be called first. Opened cards hide the background and the disabled
	/// overlay. Unopened cards show both and hide the value label.
	/// </summary>
	public void _Initialization()
	{
		_spritebackground.color = new Color(1f, 1f, 1f, 1f);
		_spritebackground.spriteName = "Shop_14";
		_spritebackground.transform.localPosition = Vector2.zero;
		if (_db._IsOpen())
		{
			_estate = cPickManager._ePickState.OPEN;
			_spritebackground.gameObject.SetActive(false);
			_spriteDisabled.gameObject.SetActive(false);
		}
		else
		{
			_estate = cPickManager._ePickState.Disabled;
			_spritebackground.gameObject.SetActive(true);
			_spriteDisabled.gameObject.SetActive(true);
			_labelValue.gameObject.SetActive(false);
		}
		switch (_db._GetSettingData())
		{
			case "Gold":
				_labelValue.text = string.Format("{0}{1}{2}{3}{4}", "[FFE300FF]", _db._GetInformation()._GetGold(ref _spriteicon).ToString(), "[FFFFFFFF]", " ", LanguageManager.GetInstance().GetWord("#Gold"));
				break;
			case "Rudy":
				_labelValue.text = string.Format("{0}{1}{2}{3}{4}", "[FFE300FF]", _db._GetInformation()._GetRudy(ref _spriteicon).ToString(), "[FFFFFFFF]", " ", LanguageManager.GetInstance().GetWord("#Ruby"));
				break;
			case "Force":
				// This halves the icon scale on every call, so calling it again shrinks the icon
				// further.
				_spriteicon.transform.localScale /= 2;
				_labelValue.text = string.Format("{0}{1}{2}{3}{4}", "[FFE300FF]", _db._GetInformation()._GetForce(ref _spriteicon).ToString(), "[FFFFFFFF]", " ", LanguageManager.GetInstance().GetWord("#EnhancedStone"));
				break;
			case "Kind":
				cKind._eKindNumber kindnumber = _db._GetInformation()._GetKind(ref _spriteicon);
				// The kind name is looked up with the key "#" + kind number + "_0", and the label
				// shows the kind count.
				_labelValue.text = string.Format("{0}{1}{2}{3}{4}", "[FFE300FF]", _db._GetInformation()._GetKindCount().ToString(), "[FFFFFFFF]", " ", LanguageManager.GetInstance().GetWord(string.Format("{0}{1}{2}", "#", _db._GetInformation()._GetKindNumber().ToString(), "_0")));
				break;
			case "CouPon":
				_labelValue.text = string.Format("{0}{1}{2}{3}{4}", "[FFE300FF]", _db._GetInformation()._GetCoupon(ref _spriteicon).ToString(), "[FFFFFFFF]", " ", LanguageManager.GetInstance().GetWord("#Coupon"));
				break;
			default:
				break;
		}
	}
	/// <summary>
	/// Opened cards stay opened. Any other card, Disabled included, becomes Activation and loses
	/// its overlay.
	/// </summary>
	public void _Active()
	{
		if (_estate == cPickManager._ePickState.OPEN) { return; }
		_estate = cPickManager._ePickState.Activation;
		
		_spriteDisabled.gameObject.SetActive(false);
	}
	/// <summary>
	/// Only Activation cards fall back to Disabled, so opened cards are untouched.
	/// </summary>
	public void _ReDisabled()
	{
		if (_estate != cPickManager._ePickState.Activation) { return; }
		_estate = cPickManager._ePickState.Disabled;
		_spriteDisabled.gameObject.SetActive(true);
	}
	void OnClick()
	{
		// Only Activation cards respond, and no click counts while any card of the manager is in
		// its opening slide.
		if (_estate == cPickManager._ePickState.OPEN || _estate == cPickManager._ePickState.Disabled || manager._managerstate == cPickManager._ePickState.OPENING) { return; }
		cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._UIPickOpen);

		// The card is marked opened and the manager's remaining pick count goes down before the
		// reward is granted.
		_db._Open();
		manager._SetPickCountFunctionDecrease();
		switch (_db._GetSettingData())
		{
			case "Gold":
				cRoot._GetInst()._SetCoin(_db._GetInformation()._GetGold());
				break;
			case "Rudy":
				cRoot._GetInst()._SetRuby(_db._GetInformation()._GetRudy());
				break;
			case "Force":
				cRoot._GetInst()._SetForce(_db._GetInformation()._GetForce());
				break;
			case "Kind":
				_db._GetInformation()._GetKind();
				break;
			case "CouPon":
				cRoot._GetInst()._SetCoupon(_db._GetInformation()._GetCoupon());
				break;
			default:
				break;
		}
		cManagerMainScene._GetInst()._shopManager._iscut = true;
		_estate = cPickManager._ePickState.OPEN;
		manager._ReDisabled();
		// Sets OPENING so further clicks are blocked until _OnSlideFinished sets it back to NULL.
		manager._managerstate = cPickManager._ePickState.OPENING;
		_spritebackground.spriteName = "Shop_16";
		// The background slides to (0, -35) over 0.3 seconds and fades over 0.5 seconds. The popup
		// is created when the slide finishes, before the fade ends.
		TweenPosition tp = TweenPosition.Begin(_spritebackground.gameObject, 0.3f, new Vector3(0f, -35f));
		tp.AddOnFinished(new EventDelegate.Callback(_OnSlideFinished));
		TweenAlpha.Begin(_spritebackground.gameObject, 0.5f, 0f);
		
		// The icon and label are hidden here and handed to the popup later.
		_spriteicon.gameObject.SetActive(false);
		_labelValue.gameObject.SetActive(false);

		// Every open counts toward the Pick achievement. Opening the manager's first-prize card
		// also counts toward the PickGood achievement.
		if(manager._GetFirstPrize()._db._GetIndex()._index == _db._GetIndex()._index)
		{
			cRoot._GetInst()._listAch[(int)eAchievement.PickGood]._AddCount();
			cRoot._GetInst()._listAch[(int)eAchievement.Pick]._AddCount();
		}
		else
		{
			cRoot._GetInst()._listAch[(int)eAchievement.Pick]._AddCount();
		}

	}
	/// <summary>
	/// The popup goes onto the back-key stack so it can be closed. It receives this card's icon,
	/// label and DB plus the first-prize card's, for comparison.
	/// </summary>
	private void _OnSlideFinished()
	{

		GameObject popup = Instantiate(manager._PopupShopEffect, cManagerMainScene._GetInst()._shopManager.transform);
		cPopupAndBackKey._GetInst()._stackObject.Push(popup);
		manager._managerstate = cPickManager._ePickState.NULL;
		popup.GetComponent<cPopupShopEffectGift>()._CreateObjects(ref _spriteicon, ref _labelValue, _db);
		popup.GetComponent<cPopupShopEffectGift>()._CreateFirstObject(ref manager._GetFirstPrize()._spriteicon, ref manager._GetFirstPrize()._labelValue, manager._GetFirstPrize()._db, _db);
	}
	public void _SetDB(cPickManager.cPickDB db)
	{
		_db = db;
	}
	public cPickManager.cPickDB _GetDB()
	{
		return _db;
	}
}
