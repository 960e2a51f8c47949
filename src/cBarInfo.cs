/*
 * Runs one bar entry in the shop: its open price, its in-use marker, and its upgrade price and
 * damage preview. _Init picks the bar's data object from _number, registers price labels with the
 * main scene, and shows either the open button or the use state read from PlayerPrefs. _Buy and
 * _BarUpGread change the bar's state and then call _InfoUpdate, which shows the current and next
 * level or "MAX". _Init must run first, because each other method reads _barinfomation, which is
 * only set there.
 */
using UnityEngine;
using EnemyData;

using UnityEngine.UI;
using UnityEngine.Purchasing;


public class cBarInfoHandOver
{
    public _eBarNUMBER _barnumber;
    public int _value;

}
public class cBarInfo : MonoBehaviour{

    //개별로 저장방식이 다르다 그래서 각각의 정보를 따로 담아논 클래스를 파생시켜 정보를 뽑아온다.
    public _eBarNUMBER _number;//바의 종류 번호 
    public UILabel _UseLabel;
    public GameObject _UseFalse;
    public GameObject _UseTrue;

    public GameObject _OpenButton;
    public GameObject _OpenFalse;
    public GameObject _OpenTrue;

    public GameObject _UpGreadFalse;
    public GameObject _UpGreadTrue;

    public UILabel _LabelOpen;
    public UILabel _LabelUpGreadMoney;
    public UILabel _LabelDamagerValue1;
    public UILabel _LabelDamagerValue2;
    public UILabel _LabelAddDamager;
    
     cManagerMainScene.cLabel _cLabelOPEN;
    cManagerMainScene.cLabel _cLabelUPGREAD;

	
	/// <summary>
	/// This stays null until _Init runs, and it also stays null if _number matches none of the six
	/// switch cases.
	/// </summary>
	cBarInfomation _barinfomation;
	public void _Init () {

        switch (_number)
        {
            case _eBarNUMBER.Normal:
				_barinfomation = new cNormalInfomation(); break;
            case _eBarNUMBER.Spiky:
				_barinfomation = new cSpikyInfomation(); break;
            case _eBarNUMBER.Electricity:
				_barinfomation = new cLightningInfomation(); break;
            case _eBarNUMBER.Droplet:
                _barinfomation = new cDropletInfomation(); break;
            case _eBarNUMBER.Sword:
                _barinfomation = new cSwordInfomation();break;
            case _eBarNUMBER.Bat:
                _barinfomation = new cBatInfomation(); break;
        }

        _LabelOpen.text = _barinfomation._OpenMoney().ToString();
        // The open price is charged in Ruby. The label is added to the main scene's list, which
        // _InfoUpdate later refreshes through _UpDateLabel.
        _cLabelOPEN = new cManagerMainScene.cLabel(_barinfomation._OpenMoney(), _eMoney.Ruby, new cManagerMainScene.cButtons(ref _OpenFalse, ref _OpenTrue));
        cManagerMainScene._GetInst()._AddLabel(_cLabelOPEN);
        if (!_barinfomation._Open())
        {
            _OpenButton.SetActive(true);
            _cLabelOPEN._Update();
        }
        else
        {
            _OpenButton.SetActive(false);
            // The in-use bar is saved as its enum's integer written as a string. If Spiky's value
            // were 1, a stored "1" would mark Spiky as in use.
            string key = PlayerPrefs.GetString(_eDateKey.BarUseKey.ToString());
            _UseLabel.gameObject.SetActive(true);
            if (key == ((int)_number).ToString())
            {
                _UseFalse.SetActive(false);
                _UseTrue.SetActive(true);
                _UseLabel.text = LanguageManager.GetInstance().GetWord("UseTrue");
                // cRoot's _bar is set only for the bar in use; unused bars leave it alone.
                cRoot._GetInst()._bar = _barinfomation;
            }
            else
            {
                _UseFalse.SetActive(true);
                _UseTrue.SetActive(false);
                _UseLabel.text = LanguageManager.GetInstance().GetWord("UseFalse");
            }

            // This starts with the price at the current level in the bar's own currency.
            // _InfoUpdate then replaces it with the next level's price.
            _cLabelUPGREAD = new cManagerMainScene.cLabel(_barinfomation._GetUpgread(_barinfomation._GetLevel())._GetUpGreadMoney(), _barinfomation._money, new cManagerMainScene.cButtons(ref _UpGreadFalse, ref _UpGreadTrue));
            _cLabelUPGREAD._Update();
            cManagerMainScene._GetInst()._AddLabel(_cLabelUPGREAD);
        }

        _InfoUpdate ();
	}
	
    public cBarInfomation _GetBarInfomation()
    {
        return _barinfomation;
    }

    public bool _IsBuy()
    {
        if ( _barinfomation._IsBarBuy())
        {
            return  true;
        }
        return  false;
       
    }
    /// <summary>
    /// The upgrade label is created before _BarBuy runs, and _InfoUpdate runs after it so the
    /// labels show the bought state. _BarUseTrue only changes the visuals here; BarUseKey is not
    /// written.
    /// </summary>
    public void _Buy()
    {
   


        _cLabelUPGREAD = new cManagerMainScene.cLabel(_barinfomation._GetUpgread(_barinfomation._GetLevel())._GetUpGreadMoney(), _barinfomation._money, new cManagerMainScene.cButtons(ref _UpGreadFalse, ref _UpGreadTrue));
        _cLabelUPGREAD._Update();
        cManagerMainScene._GetInst()._AddLabel(_cLabelUPGREAD);
  
        _UseLabel.gameObject.SetActive(true);

        _BarUseTrue();
        _OpenButton.SetActive(false);
        _GetBarInfomation()._BarBuy();
        _InfoUpdate();
    }

    public  void _BarUpGread ()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);

        // The last valid level is count − 1. With 5 levels, level 4 does nothing here, but
        // _InfoUpdate still runs.
        if (_barinfomation._GetLevel() >= _barinfomation._GetVectorCount()-1)
        {
           
        }
        else
        {
            // Unopened bars return early and skip the label refresh.
            if (!_barinfomation._Open())
                return;
            if (_barinfomation._IsUpgread())
            {
             	_barinfomation._LevelUp ();


                // The shared upgrade effect is moved under this bar. Every case currently puts it
                // at (-190, 185).
                cManagerMainScene._GetInst()._barManager._ObjUpgreadEffect.SetActive(true);
                cManagerMainScene._GetInst()._barManager._ObjUpgreadEffect.transform.parent = gameObject.transform;
                switch (_number)
                {
                        
                    case _eBarNUMBER.Normal:
                        cManagerMainScene._GetInst()._barManager._ObjUpgreadEffect.transform.localPosition = new Vector3(-190, 185);
                        break;
                    case _eBarNUMBER.Spiky:
                        cManagerMainScene._GetInst()._barManager._ObjUpgreadEffect.transform.localPosition = new Vector3(-190, 185);
                        break;
                    case _eBarNUMBER.Sword:
                        cManagerMainScene._GetInst()._barManager._ObjUpgreadEffect.transform.localPosition = new Vector3(-190, 185);
                        break;
                    case _eBarNUMBER.Electricity:
                        cManagerMainScene._GetInst()._barManager._ObjUpgreadEffect.transform.localPosition = new Vector3(-190, 185);

                        break;
                    case _eBarNUMBER.Droplet:
                        cManagerMainScene._GetInst()._barManager._ObjUpgreadEffect.transform.localPosition = new Vector3(-190, 185);

                        break;
                    case _eBarNUMBER.Bat:
                        cManagerMainScene._GetInst()._barManager._ObjUpgreadEffect.transform.localPosition = new Vector3(-190, 185);

                        break;
                }
            }
            else if (!_barinfomation._IsUpgread())
            {
                if (_barinfomation._money == _eMoney.Momey)
                {
                    cManagerMainScene._GetInst()._shopManager._CreatePopupGoShop(cManagerMainScene._GetInst()._barManager.transform, _barinfomation._money);
                }
                else if (_barinfomation._money == _eMoney.Force)
                {
                
                }
            }
        }
        _InfoUpdate ();//바뀐 내용을 보여주기

	}
	// 라벨을 업뎃시켜준다;     
	void _InfoUpdate ()
	{
		// True when level + 1 is still a valid index. With 5 levels and level 3, 4 <= 4 holds, so
		// the labels show level 3 and level 4 damage, level 4's price and the difference. At level
		// 4 the else branch shows MAX.
		if (_barinfomation._GetLevel () +1<= _barinfomation._GetVectorCount () -1) {
			_LabelDamagerValue1.text = _barinfomation._GetUpgread (_barinfomation._GetLevel ())._GetDamager ().ToString ();
			_LabelDamagerValue2.text = _barinfomation._GetUpgread (_barinfomation._GetLevel ()+1)._GetDamager ().ToString ();
			_LabelUpGreadMoney.text = _barinfomation._GetUpgread (_barinfomation._GetLevel () +1)._GetUpGreadMoney ().ToString ();
			_LabelAddDamager.text = "(+" + (_barinfomation._GetUpgread (_barinfomation._GetLevel () +1)._GetDamager () - _barinfomation._GetUpgread (_barinfomation._GetLevel ())._GetDamager ()).ToString () + ")";

            if (_cLabelUPGREAD != null)
            {
                _cLabelUPGREAD._SetNeedGold(_barinfomation._GetUpgread(_barinfomation._GetLevel() + 1)._GetUpGreadMoney());
            }
            
		} 
		else {
			_LabelDamagerValue1.text = _barinfomation._GetUpgread (_barinfomation._GetLevel ())._GetDamager ().ToString ();
			_LabelDamagerValue2.text = _barinfomation._GetUpgread (_barinfomation._GetLevel ())._GetDamager ().ToString ();
			_LabelAddDamager.text ="(+" +"0"+")";
            if (_cLabelUPGREAD != null)
            {
                // At max level the needed amount is set to -1.
                _cLabelUPGREAD._SetNeedGold(-1);
            }
			_LabelUpGreadMoney.text ="MAX";
		}

        // Refreshes every label registered through _AddLabel, including the ones from _Init and
        // _Buy.
        cManagerMainScene._GetInst()._UpDateLabel();
	}

    /// <summary>
    /// These two methods change only the use label and its two indicators, not any saved state.
    /// </summary>
    public void _BarUseFalse()
    {
        _UseLabel.text = LanguageManager.GetInstance().GetWord("UseFalse");
        _UseFalse.SetActive(true);
        _UseTrue.SetActive(false);
    }
    public void _BarUseTrue()
    {
        _UseLabel.text = LanguageManager.GetInstance().GetWord("UseTrue");

        _UseFalse.SetActive(false);
        _UseTrue.SetActive(true);
    }


}
