using UnityEngine;

/// <summary>
/// One battle-deck mushroom in the slot menu. Pressed, it places its mushroom (_mushroom) on the
/// menu's cell and closes the menu.
/// </summary>
public class cUISlot : MonoBehaviour
{
	public GameObject _mushroom;
	public cNotUISlotManager _slotManager;

	public void _TestTutorial()
	{
		cMapCell cell = _slotManager._MapArea;
		cell._object = Instantiate<GameObject>(_mushroom, cell.transform);
		cell._object.transform.localPosition = Vector2.zero;
		_slotManager._SlotClose();
	}
}
