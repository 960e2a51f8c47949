/*
 * Confirmation popup for deleting the farm chosen in delete mode; cancelling or confirming both
 * leave delete mode.
 */
using UnityEngine;

public class cPopupFarmDelete : MonoBehaviour {

	cFarm _farm;

	public void _Init(cFarm farm)
	{
		_farm = farm;
	}

	/// <summary>
	/// _DeleteReturn also runs directly, so farms marked Delete go back to Working even when
	/// _RollBack finds the mode already cleared.
	/// </summary>
	public void _Close()
	{
		cManagerMainScene._GetInst ()._GetAudioSource ().PlayOneShot (cManagerMainScene._GetInst ()._OkButton);
		cManagerMainScene._GetInst ()._farmManager._RollBack ();
		cManagerMainScene._GetInst ()._farmManager._DeleteReturn ();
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
	/// _RollBack runs first, so the marked farm is back to Working with its sign hidden before
	/// _farm._Delete runs; without a farm, nothing else happens and the popup stays open.
	/// </summary>
	public void _Delete()
	{
		cManagerMainScene._GetInst ()._GetAudioSource ().PlayOneShot (cManagerMainScene._GetInst ()._OkButton);
		cManagerMainScene._GetInst ()._farmManager._RollBack ();
		if (_farm != null) 
        {
			_farm._Delete ();
			_Close ();
		}
	}
}
