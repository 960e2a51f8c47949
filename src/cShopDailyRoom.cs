/*
 * Offers one daily-special mushroom card for rubies, tracked by two PlayerPrefs keys built from
 * DailySpecials and _index. One key holds the chosen card number, and the same key with a Buy
 * suffix marks the slot as bought. _Initialization clones that card from the mushroom window's
 * card list, and _GetCardAmount sets both the price label and the card's amount from the card
 * class. A click compares rubies with the price and opens either the buy popup or the go-to-shop
 * popup; _DailyBuy applies a purchase and _Reset draws a new card.
 */
using UnityEngine;
public class cShopDailyRoom : MonoBehaviour {
	public UILabel _labelTitleName;
	public UILabel _labelCount;
	public GameObject _soldoutimage;
	public int _index;
	/// <summary>
	/// Index into the card list, 0 to 17, kept in PlayerPrefs so the same card comes back until
	/// _Reset.
	/// </summary>
	private int _number;
	public GameObject _cardobject;
	private string _popupstr = string.Empty;
	/// <summary>
	/// _Initialization must run first, because it writes the price into _labelCount, which is
	/// parsed here and registered with the main scene as a ruby amount.
	/// </summary>
	public void _Start(){
		_Initialization();
		cManagerMainScene._GetInst()._AddLabel(new cManagerMainScene.cLabel(int.Parse(_labelCount.text),_eMoney.Ruby,null));
		cManagerMainScene._GetInst()._UpDateLabel();
		
	}
	void OnClick(){
		cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
		// The price comes from the label text set by _GetCardAmount, for example 300 for a Rare
		// card.
		if(cRoot._GetInst()._totalRuby >= int.Parse(_labelCount.text)){
			_PopupCreateBuy();
		}else{
			
			cManagerMainScene._GetInst()._shopManager._CreatePopupGoShop(cManagerMainScene._GetInst()._shopManager.transform,_eMoney.Ruby);
		}
	}
	void _PopupCreateBuy(){
		GameObject obj = GameObject.Instantiate(cManagerMainScene._GetInst()._shopManager._popupDailyBuy,cManagerMainScene._GetInst()._shopManager.transform);
		// ----- 팝업 스택 ----------
		cPopupAndBackKey._GetInst()._stackObject.Push(obj);
		// ------------------------
		obj.GetComponent<cPopupShopDailyBuy>()._Initialization(_popupstr,_cardobject,this);
	}
	/// <summary>
	/// Fills the card's gauge by the class amount, re-initialises the matching list card, and saves
	/// the Buy flag. It then shows sold out, disables this slot's collider and subtracts money from
	/// the ruby total.
	/// </summary>
	public void _DailyBuy(int money){
		_cardobject.GetComponent<cMushRoom>()._infobase._SetGauge(_GetCardAmount(_cardobject.GetComponent<cMushRoom>()._class));
		cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[_number]._Init();
		string key = string.Format("{0}{1}{2}",_eDateKey.DailySpecials.ToString(),_index.ToString(),"Buy");
		
		PlayerPrefs.SetString(key,"true");
		
		_soldoutimage.gameObject.SetActive(true);

		this.GetComponent<BoxCollider2D>().enabled = false;
		cRoot._GetInst()._SetRuby(-money);
	}
	// -- 초기화 함수 --
	private void _Initialization(){
		string buykey = string.Format("{0}{1}{2}",_eDateKey.DailySpecials.ToString(),_index.ToString(),"Buy");
		string buyst = PlayerPrefs.GetString(buykey);
		
		string key = string.Format("{0}{1}",_eDateKey.DailySpecials.ToString(),_index.ToString());
		string st = PlayerPrefs.GetString(key);
		
		// Random.Range with int arguments excludes the upper bound, so _number is 0 to 17.
		if(st == string.Empty){
			// 데이터가 없으면 로그인 당일이다 카드 번호를 랜덤으로 가져온다.
			_number = Random.Range(0,18);
			PlayerPrefs.SetString(key,_number.ToString());
		}else{
			// 데이터가 있다면 이전 카드 숫자를 가져온다.
			_number = int.Parse(st);
		}

		// --- 데이터 매니저에서 넘버를 알아오고 그 번호에 해당하는 오브젝트 생성한다. ----
		_cardobject = GameObject.Instantiate(cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[_number].gameObject,this.transform);
		cMushRoom card = _cardobject.GetComponent<cMushRoom>();
		//------- 초기화 
		card._Init();
		// ------ 사진도 없애고 체크도 없앤다 ----
		card._SpriteGauge.transform.parent.gameObject.SetActive(false);
		card._ObjectArrow.SetActive(false);
		//------------------------------------------
		card._LabelLevel.text = string.Format("{0}{1}","+",_GetCardAmount(card._class).ToString());
		// 터치 불가 모드로 바꾼다.====
		_cardobject.GetComponent<BoxCollider2D>().enabled = false;
		_cardobject.transform.localPosition = Vector2.zero;
		_cardobject.transform.localScale = new Vector2(0.75f,0.75f);
		_cardobject.SetActive(true);
		// 이름을 세팅한다.
		_labelTitleName.text = NameSetting(card._number);
		// ------ 번호 가져와서 카드 설정 ------
		if(buyst == string.Empty){
			// 데이터가 없으면 안샀다는 거고 카드 생성 처리만 했다.
		}else{
			// 여기에 들어오는건 만약 데이터가 있다는 거다.
			_soldoutimage.gameObject.SetActive(true);
			this.GetComponent<BoxCollider2D>().enabled = false;
		}
		
	}
	/// <summary>
	/// Storing empty strings makes both keys read as missing, so a later _Initialization treats the
	/// slot as unbought. A fresh card number is then stored at once.
	/// </summary>
	public void _Reset(){
		string buykey = string.Format("{0}{1}{2}",_eDateKey.DailySpecials.ToString(),_index.ToString(),"Buy");
		
		string key = string.Format("{0}{1}",_eDateKey.DailySpecials.ToString(),_index.ToString());
		PlayerPrefs.SetString(buykey,string.Empty);
		PlayerPrefs.SetString(key,string.Empty);
		_soldoutimage.gameObject.SetActive(false);
		this.GetComponent<BoxCollider2D>().enabled = true;
		// 데이터 삭제 후 다시 생성
		_number = Random.Range(0,18);
		PlayerPrefs.SetString(key,_number.ToString());
		// 만약 카드 오브젝트가 있으면 삭제한다.
		if(_cardobject!= null){
			Destroy(_cardobject);
		}
		// --- 데이터 매니저에서 넘버를 알아오고 그 번호에 해당하는 오브젝트 생성한다. ----
		_cardobject = GameObject.Instantiate(cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[_number].gameObject,this.transform);
		// The new clone stays hidden until it is fully configured below.
		_cardobject.SetActive(false);
		cMushRoom card = _cardobject.GetComponent<cMushRoom>();
		//------- 초기화 
		card._Init();
		// ------ 사진도 없애고 체크도 없앤다 ----
		card._SpriteGauge.transform.parent.gameObject.SetActive(false);
		card._ObjectArrow.SetActive(false);
		//------------------------------------------
		card._LabelLevel.text = string.Format("{0}{1}","+",_GetCardAmount(card._class).ToString());
		// 터치 불가 모드로 바꾼다.====
		_cardobject.GetComponent<BoxCollider2D>().enabled = false;
		_cardobject.transform.localPosition = Vector2.zero;
		_cardobject.transform.localScale = new Vector2(0.75f,0.75f);
		// 이름을 세팅한다.
		_labelTitleName.text = NameSetting(card._number);
		_cardobject.SetActive(true);
	}
	/// <summary>
	/// Returns the amount added to the card and writes the price into _labelCount; an unlisted
	/// class returns 0 and leaves the price unchanged.
	/// </summary>
	private int _GetCardAmount(_eCardClass cla){
		switch(cla){
		case _eCardClass.Normal :
			_labelCount.text = string.Format("{0}",200);
			return 100;
		case _eCardClass.Rare :
			_labelCount.text = string.Format("{0}",300);
			return 75;
		case _eCardClass.Unique :
			_labelCount.text = string.Format("{0}",500);
			return 50;
		}
		return 0;
	}
	/// <summary>
	/// Builds the name twice: with a space for the buy popup through _popupstr, and with a line
	/// break for the title, which it also sets itself.
	/// </summary>
	private string NameSetting(_eMushRoomNUMBER number){
		_popupstr = string.Format("{0}{1}{2}", LanguageManager.GetInstance().GetWord(string.Format("{0}{1}{2}","#",number.ToString(),"Name")), " ", LanguageManager.GetInstance().GetWord("#Mushroom"));
		string st = string.Format("{0}{1}{2}", LanguageManager.GetInstance().GetWord(string.Format("{0}{1}{2}","#",number.ToString(),"Name")), "\n", LanguageManager.GetInstance().GetWord("#Mushroom"));
		_labelTitleName.text = st;
		return st;
	}
}
