using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pool ("waste basket") of monsters taken off the field, kept inactive for reuse by kind.
/// </summary>
public class cWasteBasketManager : MonoBehaviour
{
	static cWasteBasketManager _inst;

	List<cBarteriaBase> _list = new List<cBarteriaBase>();

	public static cWasteBasketManager _GetInst()
	{
		if (_inst == null)
		{
			_inst = FindObjectOfType(typeof(cWasteBasketManager)) as cWasteBasketManager;
		}
		return _inst;
	}

	void Awake()
	{
		_inst = this;
	}

	/// <summary>
	/// A pooled monster of that kind, still inactive, or null when none is kept.
	/// </summary>
	public cBarteriaBase _ObjectReuseMonster(eBarteriaNUMBER number)
	{
		for (int i = 0; i < _list.Count; i++)
		{
			if (_list[i]._number == number)
			{
				cBarteriaBase barteria = _list[i];
				_list.RemoveAt(i);
				return barteria;
			}
		}
		return null;
	}

	public void _ObjectInMonster(cBarteriaBase barteria)
	{
		barteria._SetState(eBarteriaSTATE.Die);
		barteria.gameObject.SetActive(false);
		_list.Add(barteria);
	}
}
