using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using EnemyData;

/// <summary>
/// Runs the stage's wave steps in order once the start banner has played (cMainGame._Start), and
/// shows the clear screen when the last step is done and no bacterium is left. cMainGame switches
/// this object off on death; switched on again (after a continue) it resumes from _stageIndex.
/// </summary>
public class cWaveManager : MonoBehaviour
{
	public List<cWaveStep> _stageList = new List<cWaveStep>();
	public int _stageIndex = 0;
	public List<cPipe> _cPipe = new List<cPipe>();

	public GameObject _barteria;	// bacterium prefab (cBarteriaBase)
	public GameObject _goldFever;	// the scene's gold fever object, on only for stages that have it

	List<cBarteriaBase> _live = new List<cBarteriaBase>();

	bool _isGoldFever;

	void Awake()
	{
		cStageData data = new cStageData(cRoot._GetInst()._chapter, cRoot._GetInst()._stage);
		_stageList = data._steps;
		_isGoldFever = data._goldFever;
	}

	void Start()
	{
		_goldFever.SetActive(_isGoldFever);
		int appear = 0;
		for (int i = 0; i < _stageList.Count; i++)
		{
			if (_stageList[i].GetType() == typeof(cAppear))
				appear++;
		}
		cGameUIManager._GetInst()._uiProgression._max = appear;
	}

	void OnEnable()
	{
		StartCoroutine(_iWave());
	}

	/// <summary>
	/// The bacteria still out are taken off the field, so a continue starts the rewound round clean.
	/// </summary>
	void OnDisable()
	{
		for (int i = 0; i < _live.Count; i++)
		{
			if (_live[i] != null)
			{
				_live[i]._SetState(eBarteriaSTATE.Die);
				_live[i].gameObject.SetActive(false);
			}
		}
		_live.Clear();
	}

	IEnumerator _iWave()
	{
		while (!cMainGame._GetInst()._Start)
			yield return null;

		while (_stageIndex < _stageList.Count)
		{
			IEnumerator step = _stageList[_stageIndex]._Run(this);
			while (step.MoveNext())
				yield return step.Current;
			_stageIndex++;
		}
		while (_LiveCount() > 0)
			yield return null;

		cMainGame._GetInst()._Start = false;
		cGameUIManager._GetInst()._GameClearUI.SetActive(true);
	}

	/// <summary>
	/// A new bacterium of that kind comes out of an empty pipe (a random one if none is empty).
	/// </summary>
	public void _Send(eBarteriaNUMBER number)
	{
		GameObject obj = Instantiate(_barteria);
		obj.SetActive(false);
		cBarteriaBase barteria = obj.GetComponent<cBarteriaBase>();
		barteria._number = number;
		barteria._hp = cStageData._Hp(number);
		barteria._damage = cStageData._Damage(number);
		barteria._gold = cStageData._Gold(number);
		_live.Add(barteria);

		int pipe = Random.Range(0, _cPipe.Count);
		for (int i = 0; i < _cPipe.Count; i++)
		{
			if (_cPipe[(pipe + i) % _cPipe.Count]._empty)
			{
				pipe = (pipe + i) % _cPipe.Count;
				break;
			}
		}
		_cPipe[pipe]._InPipe(obj);
	}

	/// <summary>
	/// Bacteria of the waves still on the field.
	/// </summary>
	public int _LiveCount()
	{
		_live.RemoveAll(b => b == null || !b.gameObject.activeSelf || b._state == eBarteriaSTATE.Die);
		return _live.Count;
	}
}
