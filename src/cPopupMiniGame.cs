/*
 * Shows the fixed rewards of two mini games and switches the popup between their views. Start
 * builds three reward tiers in _InitBallGameClear and writes each tier into both the ball-game and
 * the defence-game label lists. _PopupCreateBallGame and _PopupCreateDefenceGame share the _isOpen
 * flag. While it is false, a call hides the other game and shows its own clear info with restarted
 * tweens; while it is true, the call undoes that.
 */
using UnityEngine;
using System.Collections.Generic;

public class cPopupMiniGame : MonoBehaviour {
	public GameObject _ObjBallGame;
	public GameObject _ObjDefenceGame;

	public GameObject _ObjBallGameClearInfo;
	public List<TweenPosition> _TPBallGameClearInfos;
	public List<UILabel> _LabelBallGamelist;

	public GameObject _ObjDefenceGameClearInfo;
	public List<TweenPosition> _TPDefenceGameClearInfos;
	public List<UILabel> _LabelDefenceGamelist;

	/// <summary>
	/// Reward tiers, built in Start before the labels are filled.
	/// </summary>
	private cMiniGameClear[] _listMiniClear;

	private struct sGold
	{
		private int _gold;

		public sGold(int gold)
		{
			_gold = gold;
		}

		public int _GetGold()
		{
			return _gold;
		}
	}

	private struct sForce
	{
		private int _force;

		public sForce(int force)
		{
			_force = force;
		}

		public int _GetForce()
		{
			return _force;
		}
	}

	private struct sKind
	{
		private cKind._eKindNumber _number;

		public sKind(cKind._eKindNumber number)
		{
			_number = number;
		}

		public cKind._eKindNumber _GetKind()
		{
			return _number;
		}

		/// <summary>
		/// Every tier grants exactly one unit of its class.
		/// </summary>
		public int _GetKindCount()
		{
			return 1;
		}
	}

	private class cMiniGameClear
	{
		private sGold _gold;
		private sForce _force;
		private sKind _kind;

		public cMiniGameClear(sGold gold, sForce force, sKind kind)
		{
			_force = force;
			_gold = gold;
			_kind = kind;
		}

		public void _UISetting(UILabel labelgold, UILabel labelForce, UILabel labelkind)
		{
			// The number is tinted with an NGUI colour code and the localized word follows in
			// white; for 600, the label shows a yellow 600, a space, then the #Gold word.
			labelgold.text = string.Format("{0}{1}{2}{3}{4}", "[FFE300FF]", 
				_gold._GetGold().ToString(), "[FFFFFFFF]", " " ,LanguageManager.GetInstance().GetWord("#Gold"));

			labelForce.text = string.Format("{0}{1}{2}{3}{4}", "[FFE300FF]", 
				_force._GetForce().ToString(), "[FFFFFFFF]", " ",LanguageManager.GetInstance().GetWord("#EnhancedStone"));

			// The class picks the localized name key; a kind with no case here leaves the label
			// untouched.
			switch (_kind._GetKind())
			{
				case cKind._eKindNumber.LowClass:
					labelkind.text = string.Format("{0}{1}{2}{3}{4}", "[FFE300FF]", 
						_kind._GetKindCount().ToString(), "[FFFFFFFF]", " " , LanguageManager.GetInstance().GetWord("#LowClass_0"));
					break;
				case cKind._eKindNumber.MiddleClass:
					labelkind.text = string.Format("{0}{1}{2}{3}{4}", "[FFE300FF]", 
						_kind._GetKindCount().ToString(), "[FFFFFFFF]", " " , LanguageManager.GetInstance().GetWord("#MiddleClass_0"));
					break;
				case cKind._eKindNumber.UpperClass:
					labelkind.text = string.Format("{0}{1}{2}{3}{4}", "[FFE300FF]", 
						_kind._GetKindCount().ToString(), "[FFFFFFFF]", " " , LanguageManager.GetInstance().GetWord("#UpperClass_0"));
					break;
				case cKind._eKindNumber.Special:
					labelkind.text = string.Format("{0}{1}{2}{3}{4}", "[FFE300FF]", 
						_kind._GetKindCount().ToString(), "[FFFFFFFF]", " " , LanguageManager.GetInstance().GetWord("#Special_0"));
					break;
			}
		}
	}

	
	private void Start()
	{
		int iValueCount = 0;

		_InitBallGameClear();
		// Each tier takes three consecutive labels: gold at i*3, kind at i*3+1 and force at i*3+2.
		// Tier 1 therefore uses labels 3, 4 and 5, so each list needs nine labels.
		for(int i = 0; i < _listMiniClear.Length; i++)
		{
			_listMiniClear[i]._UISetting(_LabelBallGamelist[iValueCount], _LabelBallGamelist[iValueCount + 2], _LabelBallGamelist[iValueCount + 1]);
			_listMiniClear[i]._UISetting(_LabelDefenceGamelist[iValueCount], _LabelDefenceGamelist[iValueCount + 2], _LabelDefenceGamelist[iValueCount + 1]);
			iValueCount += 3;
		}
	}

	public void _Close()
	{
		cPopupAndBackKey._GetInst()._Close(gameObject);
	}

	/// <summary>
	/// One flag serves both buttons, so pressing either while an info panel is open runs the
	/// pressed button's closing branch.
	/// </summary>
	private bool _isOpen = false;

	public void _PopupCreateBallGame()
	{
		cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);

		if(_isOpen)
		{
			_ObjDefenceGame.SetActive(true);
			_ObjBallGameClearInfo.SetActive(false);

			_isOpen = false;
		}
		else
		{
			_ObjDefenceGame.SetActive(false);

			_ObjBallGameClearInfo.SetActive(true);
			
			// Rewinding each tween before enabling it makes the slide-in play again on every
			// opening.
			for(int i = 0; i < _TPBallGameClearInfos.Count; i++)
			{
				_TPBallGameClearInfos[i].ResetToBeginning();
				_TPBallGameClearInfos[i].enabled = true;
			}

			_isOpen = true;
		}
	}

	public void _PopupCreateDefenceGame()
	{
		cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);

		if(_isOpen)
		{
			_ObjBallGame.SetActive(true);
			_ObjDefenceGameClearInfo.SetActive(false);

			// Slides the defence panel back from y 375 to y -135.
			var tween = _ObjDefenceGame.GetComponent<TweenPosition>();
			tween.from = new Vector2(0, 375);
			tween.to = new Vector2(0, -135);
			tween.ResetToBeginning();
			tween.enabled = true;

			_isOpen = false;
		}
		else
		{
			_ObjBallGame.SetActive(false);
			// Moves the defence panel up to y 375 over 0.2 seconds, making room for its clear
			// info.
			TweenPosition.Begin(_ObjDefenceGame, 0.2f, new Vector3(0, 375));
			_ObjDefenceGameClearInfo.SetActive(true);
			
			for(int i = 0; i < _TPDefenceGameClearInfos.Count; i++)
			{
				_TPDefenceGameClearInfos[i].ResetToBeginning();
				_TPDefenceGameClearInfos[i].enabled = true;
			}

			_isOpen = true;
		}
		
	}

	private void _InitBallGameClear()
	{
		// Three tiers: 600 gold, 5 stones and a low-class unit; 1200, 10 and middle class; 3600,
		// 15 and upper class.
		_listMiniClear = new cMiniGameClear[]{
			new cMiniGameClear(new sGold(600), new sForce(5), new sKind(cKind._eKindNumber.LowClass)),
			new cMiniGameClear(new sGold(1200), new sForce(10), new sKind(cKind._eKindNumber.MiddleClass)),
			new cMiniGameClear(new sGold(3600), new sForce(15), new sKind(cKind._eKindNumber.UpperClass)),
		};
	}
}
