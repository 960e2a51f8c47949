/*
 * Purchase confirmation for one farm. It shows the currency icon and the _needMoney price, and on
 * buying asks the farm to complete the purchase, then closes. The affordability check already ran
 * in cFarmManager._PopupBuyCreate before this popup was created.
 */
using UnityEngine;

public class cPopupFarmBuy : MonoBehaviour {

    public UISprite _icon;
    public UILabel _labelMoney;


	cFarm _farm;

	public void _Init(cFarm farm)
	{
		_farm = farm;
        switch(_farm._money)
        {
            case _eMoney.Momey:
                _icon.spriteName = "Gold";
                break;
            case _eMoney.Ruby:
                _icon.spriteName = "Ruby";
                break;
        }
		_labelMoney.text = farm._needMoney.ToString ();
	}

	public void _Close()
	{
		cManagerMainScene._GetInst ()._GetAudioSource ().PlayOneShot (cManagerMainScene._GetInst ()._OkButton);
        if (cPopupAndBackKey._GetInst()._stackObject.Count >= 1)
        {
            DestroyObject(cPopupAndBackKey._GetInst()._stackObject.Pop());
        }
        else
        {
            DestroyObject(gameObject);
        }
	}

	/// <summary>
	/// The popup closes whether _FarmBuy returns true or false.
	/// </summary>
	public void _Buy()
	{
		cManagerMainScene._GetInst ()._GetAudioSource ().PlayOneShot (cManagerMainScene._GetInst ()._OkButton);
        if (_farm._FarmBuy ())
        {
            _Close();
                    
        }
        else
        {
            _Close();
        }
	}
}
