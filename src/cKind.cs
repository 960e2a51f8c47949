/*
 * A spore kind button whose stock is saved in PlayerPrefs as a string under the Kind key plus the
 * enum name. Start, _AddKind and _SubKind each reread the saved string, write "0" if it is
 * missing, and store any change while refreshing the label. A click plants the kind when the farm
 * manager has made it choosable, or cancels the manager's selection mode, or opens the kind's info
 * popup.
 */
using UnityEngine;

public class cKind : MonoBehaviour {
    public enum _eKindNumber
    {
        LowClass,
        MiddleClass,
        UpperClass,
        Special
    }

	#region 변수
	public _eKindNumber _number;
	public UILabel _labelcount;
	public GameObject _choiceImage;

	int _count;
	bool _ischoice;
    #endregion 변수


    #region 함수
    /// <summary>
    /// A missing key is written as "0" and read back, so int.Parse gets the saved text in both
    /// branches.
    /// </summary>
    private void Start()
    {
		string _key = string.Format ("{0}{1}", _eDateKey.Kind, _number.ToString ());
		string _receive_data = PlayerPrefs.GetString (_key);
		if (_receive_data == string.Empty) 
        {
			_count = 0;
			PlayerPrefs.SetString (_key, _count.ToString ());
            _labelcount.text = "0";
            _receive_data = PlayerPrefs.GetString(_key);
        }
		_count = int.Parse (_receive_data);
		_labelcount.text = string.Format ("{0}",_count);
    }

	/// <summary>
	/// Checks run in order: a chosen kind plants first; otherwise an active selection mode is only
	/// cancelled; only with no mode does the info popup open.
	/// </summary>
	private void OnClick()
	{
		cManagerMainScene._GetInst ()._GetAudioSource ().PlayOneShot (cManagerMainScene._GetInst ()._OkButton);
		if (_ischoice) 
        {
			cManagerMainScene._GetInst ()._farmManager._FarmCulture (this);
			cManagerMainScene._GetInst ()._GetAudioSource ().PlayOneShot (cManagerMainScene._GetInst ()._UI_SporeSet);
			if (cManagerMainScene._GetInst ()._farmManager._iscut) 
            {
				cManagerMainScene._GetInst ()._farmManager._RollBack ();
			}
            return;
		}
		if(cManagerMainScene._GetInst ()._farmManager._iscut)
		{
			cManagerMainScene._GetInst ()._farmManager._RollBack ();
			return;
		}
		cManagerMainScene._GetInst ()._farmManager._PopupCultureCreate (this);
	}


	public int _GetCount()
	{
		return _count;
	}
	/// <summary>
	/// Reads the saved value instead of relying on _count, so memory and label follow storage; e.g.
	/// a saved "4" becomes "5".
	/// </summary>
	public void _AddKind()
	{
		string _key = string.Format ("{0}{1}",_eDateKey.Kind, _number.ToString ());
		string _receive_data = PlayerPrefs.GetString (_key);
		if (_receive_data == string.Empty) 
        {
			_count = 0;
			PlayerPrefs.SetString (_key, _count.ToString ());
			_labelcount.text = "0";
			_receive_data = PlayerPrefs.GetString (_key);
		}
		_count = int.Parse (_receive_data);
		_count++;
		PlayerPrefs.SetString (_key, _count.ToString ());
		_labelcount.text = string.Format ("{0}",_count);
	}

	/// <summary>
	/// Same read-modify-write as _AddKind but subtracting one; no floor is applied here, and a kind
	/// only becomes choosable while _count is positive.
	/// </summary>
	public void _SubKind()
	{
		

		string _key = string.Format ("{0}{1}", _eDateKey.Kind, _number.ToString ());
		string _receive_data = PlayerPrefs.GetString (_key);
		if (_receive_data == string.Empty) 
        {
			_count = 0;
			PlayerPrefs.SetString (_key, _count.ToString ());
			_labelcount.text = "0";
			_receive_data = PlayerPrefs.GetString (_key);
		}
		_count = int.Parse (_receive_data);
		_count--;
		PlayerPrefs.SetString (_key, _count.ToString ());
		_labelcount.text = string.Format ("{0}",_count);
	}


	/// <summary>
	/// A count of zero or less leaves the kind unselectable and unhighlighted.
	/// </summary>
	public void _ChoiceTrue()
	{

		if (_count <= 0) 
        {
            return;
        }
		_choiceImage.SetActive (true);
		_ischoice = true;
	}

	public void _RollBack()
	{
		_choiceImage.SetActive (false);
		_ischoice = false;
	}
    #endregion 함수

}
