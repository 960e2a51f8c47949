/*
 * Drives three shop popups. cPopupShopEffectGift shows a pick reward in three steps. First,
 * _CreateObjects and _CreateFirstObject clone a template sprite and label under _item and
 * _FirstPrizeObject and fill the label from the reward data. Then Update waits for the effect
 * animation to reach a set frame and calls _EffectOn once to reveal the reward, and _TouchEnable
 * closes the popup only after _FinshEnd has set _isEnd. cPopupShopGo sends the player to the ruby
 * or gold shop according to _money, while cPopupShopLifeUpGread shows preformatted upgrade values
 * and passes the upgrade to the shop manager.
 */
using UnityEngine;
using cPickManagerNameSpace;
public class cPopupShopEffectGift : MonoBehaviour{
	public UI2DSpriteAnimation _effect;
	public GameObject _item;
	public GameObject _object;
	public UIWidget _FirstPrizeObject;
	public UIButton _Button;
	public UILabel _TitleLabel;
	/// <summary>
	/// _sprite and _label keep the caller's templates, not the clones, so _EffectOn switches those
	/// template objects on later.
	/// </summary>
	private UISprite _sprite;
	private UILabel _label;
	/// <summary>
	/// Set only by _FinshEnd; _TouchEnable closes the popup only once this is true.
	/// </summary>
	private bool _isEnd;
	public GameObject _FirstGiftCheck;

	public void _Close(){
		cPopupAndBackKey._GetInst()._Close(this.gameObject);
	}
	/// <summary>
	/// The clones go under _item and are shown at once, and the label text depends on the reward
	/// kind from _GetSettingData. The amount is wrapped in colour tags ahead of the localised name,
	/// so a Gold reward of 500 reads 500 followed by the #Gold word.
	/// </summary>
	public void _CreateObjects(ref UISprite sprite,ref UILabel label,cPickManager.cPickDB db){
		_sprite = sprite;
		_label = label;
		GameObject spriteobj = GameObject.Instantiate(sprite.gameObject,_item.transform);
		spriteobj.transform.localPosition = new Vector2(0f,0f);
		
		spriteobj.gameObject.SetActive(true);
		GameObject labelobj = GameObject.Instantiate(label.gameObject,_item.transform);
		labelobj.transform.localPosition = new Vector2(0.0f,-45f);
		labelobj.gameObject.SetActive(true);
		switch(db._GetSettingData()){
		case "Gold":
			labelobj.GetComponent<UILabel>().text = "[FFE300FF]" + db._GetInformation()._GetGold().ToString() + "[FFFFFFFF]" +" "+ LanguageManager.GetInstance().GetWord("#Gold");
			break;
		case "Rudy":
			labelobj.GetComponent<UILabel>().text = "[FFE300FF]" + db._GetInformation()._GetRudy().ToString() + "[FFFFFFFF]" +" "+ LanguageManager.GetInstance().GetWord("#Ruby");
			break;
		case "Force":
			labelobj.GetComponent<UILabel>().text = "[FFE300FF]" + db._GetInformation()._GetForce().ToString() + "[FFFFFFFF]" +" "+ LanguageManager.GetInstance().GetWord("#EnhancedStone");
			break;
		case "Kind":
			// _GetKind receives the sprite by reference, but _sprite and the sprite clone were
			// already taken above, so they do not follow any change it makes.
			switch(db._GetInformation()._GetKind(ref sprite)){
			case cKind._eKindNumber.LowClass:
				labelobj.GetComponent<UILabel>().text = "[FFE300FF]" + db._GetInformation()._GetKindCount().ToString() + "[FFFFFFFF]" +" "+ LanguageManager.GetInstance().GetWord("#LowClass");
				break;
			case cKind._eKindNumber.MiddleClass:
				labelobj.GetComponent<UILabel>().text = "[FFE300FF]" + db._GetInformation()._GetKindCount().ToString() + "[FFFFFFFF]" +" "+ LanguageManager.GetInstance().GetWord("#MiddleClass");
				break;
			case cKind._eKindNumber.UpperClass:
				labelobj.GetComponent<UILabel>().text = "[FFE300FF]" + db._GetInformation()._GetKindCount().ToString() + "[FFFFFFFF]" +" "+ LanguageManager.GetInstance().GetWord("#UpperClass");
				break;
			case cKind._eKindNumber.Special:
				labelobj.GetComponent<UILabel>().text = "[FFE300FF]" + db._GetInformation()._GetKindCount().ToString() + "[FFFFFFFF]" +" "+ LanguageManager.GetInstance().GetWord("#Special");
				break;
			}
			break;
		case "CouPon":
			labelobj.GetComponent<UILabel>().text = "[FFE300FF]" + db._GetInformation()._GetCoupon().ToString() + "[FFFFFFFF]" +" "+ LanguageManager.GetInstance().GetWord("#Coupon");
			break;
		// An unknown setting leaves the cloned label with the template's text.
		default:

			break;

		}

	}
	/// <summary>
	/// Builds the larger first-prize display, with raised depth and a label that resizes to fit its
	/// text. Each reward kind gets its own sprite scale, and the Kind case shows only the localised
	/// class name with no count.
	/// </summary>
	public void _CreateFirstObject(ref UISprite sprite,ref UILabel label,cPickManager.cPickDB db,cPickManager.cPickDB pickdb){
		GameObject spriteobj = GameObject.Instantiate(sprite.gameObject,_FirstPrizeObject.transform);
		spriteobj.transform.localPosition = new Vector2(0f,-10f);
		spriteobj.GetComponent<UISprite>().depth = 5;
		spriteobj.SetActive(true);
		GameObject labelobj = GameObject.Instantiate(label.gameObject,_FirstPrizeObject.transform);
		labelobj.transform.localPosition = new Vector2(0.0f,-145f);
		labelobj.transform.localScale = new Vector3(1.0f,0.8f,1.0f);
		labelobj.GetComponent<UILabel>().depth = 6;
		labelobj.SetActive(true);
		labelobj.GetComponent<UILabel>().overflowMethod = UILabel.Overflow.ResizeFreely;
		switch(db._GetSettingData()){
		case "Gold":
			spriteobj.transform.localScale = new Vector3(2.5f,2.5f,1f);
			labelobj.GetComponent<UILabel>().text = "[FFE300FF]" + db._GetInformation()._GetGold().ToString() + "[FFFFFFFF]" +" "+ LanguageManager.GetInstance().GetWord("#Gold");
			break;
		case "Rudy":
			spriteobj.transform.localScale = new Vector3(2.5f,2.5f,1f);
			labelobj.GetComponent<UILabel>().text = "[FFE300FF]" + db._GetInformation()._GetRudy().ToString() + "[FFFFFFFF]" +" "+ LanguageManager.GetInstance().GetWord("#Ruby");
			break;
		case "Force":
			spriteobj.transform.localScale = new Vector3(2.5f,2.5f,1f);
			labelobj.GetComponent<UILabel>().text = "[FFE300FF]" + db._GetInformation()._GetForce().ToString() + "[FFFFFFFF]" +" "+ LanguageManager.GetInstance().GetWord("#EnhancedStone");
			break;
		case "Kind":
			spriteobj.transform.localScale = new Vector3(4.5f,4.5f,1f);
			switch(db._GetInformation()._GetKindNumber()){
			case cKind._eKindNumber.LowClass:
				labelobj.GetComponent<UILabel>().text = LanguageManager.GetInstance().GetWord("#LowClass");
				break;
			case cKind._eKindNumber.MiddleClass:
				labelobj.GetComponent<UILabel>().text = LanguageManager.GetInstance().GetWord("#MiddleClass");
				break;
			case cKind._eKindNumber.UpperClass:
				labelobj.GetComponent<UILabel>().text = LanguageManager.GetInstance().GetWord("#UpperClass");
				break;
			case cKind._eKindNumber.Special:
				labelobj.GetComponent<UILabel>().text = LanguageManager.GetInstance().GetWord("#Special");
				break;
			}
			break;
		case "CouPon":
			spriteobj.transform.localScale = new Vector3(2f,2f,1f);
			labelobj.GetComponent<UILabel>().text = "[FFE300FF]" + db._GetInformation()._GetCoupon().ToString() + "[FFFFFFFF]" +" "+ LanguageManager.GetInstance().GetWord("#Coupon");
			break;
		default:
			
			break;
		}
		// -------- 만약 첫구매 완료라면 체크 표시로 바꾼다 ----
		string key = string.Format(_eDateKey.PickFirst.ToString(),"");
		string st = PlayerPrefs.GetString(key);
		// Any stored non-empty value means the first purchase was already made, so the check mark
		// is shown.
		if(st != string.Empty){
			_FirstGiftCheck.SetActive(true);
		}
		// When the reward's information matches pickdb's, this pick is the first prize itself, so
		// it is marked done, saved in PlayerPrefs and the title changes.
		if(db._GetInformation() == pickdb._GetInformation())
		{
			//------ 구매했으니 첫구매 처리 한다.-----
			_FirstGiftCheck.SetActive(true);
			PlayerPrefs.SetString(key,"true");
			_TitleLabel.text =  string.Format("{0}",LanguageManager.GetInstance().GetWord("#Shop_Pick_4"));
		}
	}
	/// <summary>
	/// Called once from Update. It re-enables the button, hides _object, and shows the reward and
	/// first-prize area. It also shows the template label only if it has text, clears the shop
	/// manager's _iscut flag and plays the pick sound.
	/// </summary>
	public void _EffectOn(){
		_Button.enabled = true;
		_effect.gameObject.SetActive(true);
		_object.SetActive(false);
		_item.SetActive(true);
		_effect.gameObject.SetActive(false);
		_FirstPrizeObject.gameObject.SetActive(true);
		_sprite.gameObject.SetActive(true);
		if(_label.text != string.Empty)
			_label.gameObject.SetActive(true);
		cManagerMainScene._GetInst()._shopManager._iscut = false;

		cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._UIPickEffect);
	}
	//--------- 아이템 옆으로 가기전에 애니메이션 되는 부분 마무리------
	public void _TouchEnable(){
		// Copying each tween's end value into its start makes any later replay begin where the
		// tween finished instead of jumping back.
		_FirstPrizeObject.GetComponent<TweenAlpha>().from = _item.GetComponent<TweenAlpha>().to;
		_item.GetComponent<TweenAlpha>().from = _item.GetComponent<TweenAlpha>().to;
		_item.GetComponent<TweenPosition>().from= _item.GetComponent<TweenPosition>().to;
		// If _FinshEnd has not run yet, this call only resets the tweens.
		if(_isEnd){
			_Close();
		}
	}

	public void _FinshEnd(){
		_isEnd = true;
	}
	void Update(){
		// Polled every frame; disabling the component afterwards stops Update, so _EffectOn runs
		// only once per popup.
		if(_effect.frameIndex == 9){
			_EffectOn();
			this.enabled = false;
		}
	}
}
public class cPopupShopGo : MonoBehaviour {
	public UILabel _labelTitle;
	public UILabel _labelInState;
	public _eMoney _money;
	/// <summary>
	/// Centres the popup and picks title and message for _money; any other value leaves the labels
	/// unchanged.
	/// </summary>
	public void _Init(){
		this.transform.localPosition = Vector2.zero;

		switch(_money){
		case _eMoney.Ruby:
			_labelTitle.text = LanguageManager.GetInstance().GetWord("#ShopGoRuby");
			_labelInState.text = LanguageManager.GetInstance().GetWord("#ShopGoRuby_1");
			break;
		case _eMoney.Momey:
			_labelTitle.text = LanguageManager.GetInstance().GetWord("#ShopGoGold");
			_labelInState.text = LanguageManager.GetInstance().GetWord("#ShopGoGold_1");
			break;
		}
	}
	public void _Close(){
		cPopupAndBackKey._GetInst()._Close(this.gameObject);
	}
	public void _Click(){
		
		// Pops and destroys the top object on cPopupAndBackKey's stack, if there is one, before
		// moving to the shop.
		if(cPopupAndBackKey._GetInst()._stackObject.Count >=1){
			Destroy(cPopupAndBackKey._GetInst()._stackObject.Pop());
		}
		switch(_money){
		case _eMoney.Ruby:
			cManagerMainScene._GetInst()._ButtonMoveShopRuby();
			break;
		case _eMoney.Momey:
			cManagerMainScene._GetInst()._ButtonMoveShopGold();
			break;
		}
		_Close();
	}
}
public class cPopupShopLifeUpGread : MonoBehaviour {
	public UILabel _labelLifeUpGread;
	public UILabel _labelLifeLevel;
	public UILabel _labelLifeValue1;
	public UILabel _labelLifeValue2;
	public UILabel _labelLifeValueAdd;
	public void  _Initialization(string level,string value1,string value2,string addvalue,string upgreadmoney){
		_labelLifeLevel.text = level;
		_labelLifeValue1.text = value1;
		_labelLifeValue2.text = value2;
		_labelLifeValueAdd.text = addvalue;
		_labelLifeUpGread.text = upgreadmoney;
	}
	public void _Close(){
		cPopupAndBackKey._GetInst()._Close(this.gameObject);
	}
	/// <summary>
	/// The upgrade itself happens in the shop manager; the popup then closes whatever the result.
	/// </summary>
	public void _UpGread(){
		cManagerMainScene._GetInst()._shopManager._LifeUpGread();
		_Close();
	}
}
