using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The slot menu over a map cell (_MapArea): create offers the battle-deck mushrooms
/// (_uiSlotList) to place on the cell, delete removes the one there. Time stops while it is open.
/// </summary>
public class cNotUISlotManager : MonoBehaviour
{
	public enum _eSlotState
	{
		CreateOpen,
		DeleteOpen,
		Close
	}

	public cMapCell _MapArea;
	public GameObject _CreateSlot;
	public GameObject _DeleteSlot;
	public List<cUISlot> _uiSlotList = new List<cUISlot>();

	void Awake()
	{
		for (int i = 0; i < _uiSlotList.Count; i++)
		{
			_uiSlotList[i]._slotManager = this;
		}
	}

	/// <summary>
	/// The caller has already placed the menu over the cell at position.
	/// </summary>
	public void _SlotOpen(Vector3 position, _eSlotState state)
	{
		_CreateSlot.SetActive(state == _eSlotState.CreateOpen);
		_DeleteSlot.SetActive(state == _eSlotState.DeleteOpen);
		cMainGame._GetInst()._gameTouchManager._isOpen = true;
		Time.timeScale = 0;
	}

	public void _SlotClose()
	{
		_CreateSlot.SetActive(false);
		_DeleteSlot.SetActive(false);
		cMainGame._GetInst()._gameTouchManager._isOpen = false;
		Time.timeScale = 1;
	}
}
