using UnityEngine;

/// <summary>
/// In-game touch input of the play scenes. _isOpen is true while its slot menu is open, which
/// keeps time stopped.
/// </summary>
public class cTouchManager : MonoBehaviour
{
	public cNotUISlotManager _notslotManager;
	public bool _isOpen;
}
