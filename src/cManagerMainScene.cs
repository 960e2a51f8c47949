/*
 * Runs the main scene's bottom-tab navigation through one instance reached by _GetInst. Switching
 * places slides the tab buttons, scrolls the main view to the matching panel and points the shared
 * background drag panel at that place's own scroll view. It also copies the coin, ruby and force
 * totals from cRoot into header labels and refreshes registered cLabel entries, which toggle an
 * object pair by whether a price is affordable. Exclamation markers are tracked per place and
 * destroyed when the player opens that place. Start records each button's resting position, and
 * every later tab switch tweens from those positions.
 */
using System.Collections.Generic;
using UnityEngine;

public class cManagerMainScene : MonoBehaviour {
	/// <summary>
	/// Cached single instance. Awake sets it, and _GetInst falls back to a scene search only if it
	/// is still null.
	/// </summary>
	private static cManagerMainScene _inst;

    public UIDragScrollView _BackPanel;

	/// <summary>
	/// Current place. Its integer value indexes both _BottomButtonList and _ScrollList, so both
	/// lists must be ordered like the enum.
	/// </summary>
	public _eScenePlace _ePlace;
	public List<cButtonOnOff> _BottomButtonList;
	public List<Transform> _ScrollList;
	public UIScrollView _scrollview;
	public cInstituteManager _barteriamanager;
	public cMushRoomWindows _mushroomWindow;
	public cBarManager _barManager;
	public cJobManager _jobManager;
	public cFarmManager _farmManager;
	public cShopManager _shopManager;

	/// <summary>
	/// Price-bound button states, re-evaluated together by _UpDateLabel.
	/// </summary>
	public List<cLabel> _listLabel = new List<cLabel>();

    /// <summary>
    /// Pending markers per place. ButtonOnOff destroys and removes the entries for a place when
    /// that place is opened, except on the first call.
    /// </summary>
    public List<cExclamation> _listExclamation = new List<cExclamation>();

    public List<BoxCollider2D> _topboxlist = new List<BoxCollider2D>();

	public UILabel _LabelForce;
	public UILabel _LabelRuby;
	public UILabel _LabelCoin;


	private AudioSource _sound;
	public AudioClip _DownButton;
	public AudioClip _OkButton;
	public AudioClip _UI_BackRAP;
	public AudioClip _UIPickOpen;
	public AudioClip _UIPickEffect;
	public AudioClip _UI_LvUp;
	public AudioClip _UI_Evolution;
	public AudioClip _UI_SporeSet;
	public AudioClip _UI_Get;
	public AudioClip _UI_rubyGet;
	public AudioClip _UI_GetItem;
	public GameObject _objAchievement;
	public cClearDBINFO _cleardbinfo;

	/// <summary>
	/// Returns the cached instance and searches the scene only when nothing is cached yet. The
	/// result is null if no such component exists.
	/// </summary>
	public static cManagerMainScene _GetInst()
	{
		if (_inst == null)
		{
			_inst = FindObjectOfType(typeof(cManagerMainScene)) as cManagerMainScene;
		}
		return _inst;
	}
	void Awake()
	{
		_inst = this;
	}
	// Use this for initialization
	void Start () {
		this._sound = GetComponent<AudioSource>();
		_MoneyInit();

		// Resting positions must be stored before the ButtonOnOff call below, because it tweens
		// each button relative to its _oldPosition.
		for (int i = 0; i < _BottomButtonList.Count; i++)
		{
			_BottomButtonList[i]._oldPosition = _BottomButtonList[i].transform.localPosition;
		}

		for (int i = 0; i < _barManager._infoList.Length; i++)
		{
			_barManager._infoList[i]._Init();
		}

		for (int i = 0; i < cRoot._GetInst()._listAch.Count; i++)
			cRoot._GetInst()._listAch[i]._Exclamation();

		// first is true, so markers for the starting place survive startup.
		ButtonOnOff(_ePlace, true);

		_mushroomWindow._Start();

		// When the value stored under this key matches neither clear state, a marker is spawned
		// and navigation is blocked.
		if (PlayerPrefs.GetString("1_1") == _eDateKey.StageClear.ToString() ||
			PlayerPrefs.GetString("1_1") == _eDateKey.StagePerfectClear.ToString())
		{
			
		}
		else
		{
			// The marker effect goes under this object's second child. All bottom buttons and top
			// colliders are then disabled and every place marker is hidden.
			GameObject obj = Instantiate(Resources.Load("Exclamation_mark_effect/Exclamation_mark_effect_Obj")) as GameObject;
			obj.transform.parent = transform.GetChild(1).transform;
			obj.transform.localPosition = new Vector2(-10f, 150f);
			obj.transform.localScale = new Vector2(50f, 50f);

			for (int i = 0; i < _BottomButtonList.Count;i++)
			{
				_BottomButtonList[i].GetComponent<BoxCollider2D>().enabled = false;
			}

			for (int i = 0; i < _listExclamation.Count; i++)
			{
				_listExclamation[i]._GetObj().SetActive(false);
			}

			for (int i = 0; i < _topboxlist.Count; i++)
			{
				_topboxlist[i].GetComponent<BoxCollider2D>().enabled = false;
			}

		}
	}

	public void _MoneyInit()
	{
		// Copies the three totals into the header labels, then re-checks every cLabel against the
		// new totals.
		_GetInst()._LabelForce.text = cRoot._GetInst()._totalForce.ToString();
		_GetInst()._LabelCoin.text = cRoot._GetInst()._totalCoin.ToString();
		_GetInst()._LabelRuby.text = cRoot._GetInst()._totalRuby.ToString();
		_UpDateLabel();
	}

	public void _AddLabel(cLabel clabel)
	{
		_listLabel.Add(clabel);
	}

    public void _AddExclamation(cExclamation cex)
    {
        _listExclamation.Add(cex);
    }

    /// <summary>
    /// Linear scan for any marker of the given place; returns false on an empty list.
    /// </summary>
    public bool _IsExclamation(_eScenePlace place)
    {
        for (int i = 0; i < _listExclamation.Count; i++)
        {
            if (_listExclamation[i]._place == place)
            {
                return true;
            }
        }
        return false;
    }

	public void _UpDateLabel()
	{
		for (int i = 0; i < _listLabel.Count; i++)
		{
			_listLabel[i]._Update();
		}
	}

	/// <summary>
	/// Shows the back panel for every place but Home, consumes the place's markers unless first,
	/// swaps the new and old buttons, tweens the row, scrolls to the place's panel, pulses the
	/// chosen button and re-targets the back panel.
	/// </summary>
	public void ButtonOnOff(_eScenePlace place, bool first = false)
	{
        if (place != _eScenePlace.Home)
        {
            _BackPanel.gameObject.SetActive(true);
        }
        else
        {
            _BackPanel.gameObject.SetActive(false);
        }

        if (!first)
        {
            for (int i = 0; i < _listExclamation.Count; i++)
            {
                if (_listExclamation[i]._place == place)
                {
                    Destroy(_listExclamation[i]._GetObj());
                    // i-- re-checks the same index after RemoveAt. For example, removing index 2
                    // shifts the next entry into index 2, which is then examined.
                    _listExclamation[i] = null;
                    _listExclamation.RemoveAt(i);
                    i--;
                }
            }
        }


		// The new button is swapped first, then the old one. When place equals the current place,
		// the same button is swapped twice.
		_BottomButtonList[(int)place]._Swap();
		_BottomButtonList[(int)_ePlace]._Swap();

		_ePlace = place;


		// Example with _ePlace at 3: buttons 0 to 2 tween to rest plus (-10,0), button 3 snaps to
		// rest, and buttons 4 to 6 tween to rest plus (10,0). The bound 6 requires at least seven
		// buttons.
		for (int i = 0; i < (int)_ePlace; i++)
		{
			TweenPosition.Begin(_BottomButtonList[i].gameObject, 0.2f, _BottomButtonList[i]._oldPosition + new Vector2(-10f, 0f));
		}

		_BottomButtonList[(int)_ePlace].transform.localPosition = _BottomButtonList[(int)_ePlace]._oldPosition;

		for (int i = (int)_ePlace + 1; i <= 6; i++)
		{
			TweenPosition.Begin(_BottomButtonList[i].gameObject, 0.2f, _BottomButtonList[i]._oldPosition + new Vector2(10f, 0f));
		}


        // Negating the panel's local position moves the view so that panel sits at the view's
        // origin.
        _scrollview._MoveRelative(_ScrollList[(int)this._ePlace].transform.localPosition * -1f);
   	

		// The button scales to 1.1 over 0.1s, and then OnFinished shrinks it back, giving a short
		// pulse.
		TweenScale.Begin(_BottomButtonList[(int)_ePlace]._onObj, 0.1f, new Vector2(1.1f, 1.1f)).AddOnFinished(this.OnFinished);


        _PlaceOptimization();
    }

	/// <summary>
	/// Reads the current _ePlace, so if the place changes before the first tween ends, the shrink
	/// targets the newly chosen button.
	/// </summary>
	void OnFinished()
	{
		TweenScale.Begin(_BottomButtonList[(int)_ePlace]._onObj, 0.1f, new Vector2(1f, 1f));
	}

	/// <summary>
	/// Adds the named method on target as an extra click handler of btn through NGUI's
	/// EventDelegate.
	/// </summary>
	public void AddOnClickEvent(MonoBehaviour target, UIButton btn, string method)
	{
		EventDelegate eventDele = new EventDelegate(target, method);
		EventDelegate.Add(btn.onClick, eventDele);
	}
	/// <summary>
	/// Lets the mushroom or farm view undo its inner state; other places do nothing.
	/// </summary>
	public void _ButtonRollBack()
	{
		switch(_ePlace)
		{
			case _eScenePlace.MushRoom:
				if (_mushroomWindow._TouchRollBack())
					return;
				break;
			case _eScenePlace.Farm:
				if (_farmManager._RollBack())
					return;
				break;
		}
	}

	/// <summary>
	/// Same rollback as _ButtonRollBack, but it reports whether the current view consumed it. false
	/// means nothing was undone.
	/// </summary>
	public bool _BackKeyRollBack()
	{
		switch(_ePlace)
		{
			case _eScenePlace.MushRoom:
				if (_mushroomWindow._TouchRollBack())
					return true;
				break;
			case _eScenePlace.Farm:
				if (_farmManager._RollBack())
					return true;
				break;
		}

		return false;
	}

	/// <summary>
	/// Points the shared drag panel at the current place's scroll view so background drags scroll
	/// that list. It disables any SpringPanel so a running spring does not fight the move, then
	/// calls _MoveRelative with zero. Farm clears the target and rolls back, and Home keeps the
	/// previous target.
	/// </summary>
	public void _PlaceOptimization()
	{
		switch(_ePlace)
		{
			case _eScenePlace.Bar:
                _BackPanel.scrollView = _barManager._scrollview;
                if (_barManager._scrollview.GetComponent<SpringPanel>())
                {
                    _barManager._scrollview.GetComponent<SpringPanel>().enabled = false;
                }
                _barManager._scrollview._MoveRelative(Vector2.zero);

                break;
			case _eScenePlace.MushRoom:
                _BackPanel.scrollView = _mushroomWindow._scrollView;
                if (_mushroomWindow._scrollView.GetComponent<SpringPanel>())
                {
                    _mushroomWindow._scrollView.GetComponent<SpringPanel>().enabled = false;
                }
                _mushroomWindow._scrollView._MoveRelative(Vector2.zero);
                // Opening the mushroom place also resets its inner view.
                _mushroomWindow._TouchRollBack();

                break;
			case _eScenePlace.Shop:
                _BackPanel.scrollView = _shopManager._scrollview;
                if (_shopManager._scrollview.GetComponent<SpringPanel>())
                {
                    _shopManager._scrollview.GetComponent<SpringPanel>().enabled = false;
                }
                _shopManager._scrollview._MoveRelative(Vector2.zero);

                break;
			case _eScenePlace.Barteria:
                _BackPanel.scrollView = _barteriamanager._scrollview;
                if (_barteriamanager._scrollview.GetComponent<SpringPanel>())
                {
                    _barteriamanager._scrollview.GetComponent<SpringPanel>().enabled = false;
                }
                _barteriamanager._scrollview._MoveRelative(Vector2.zero);

                break;
            case _eScenePlace.Home:
                break;
			case _eScenePlace.Farm:
                _BackPanel.scrollView = null;
                _farmManager._RollBack();
				break;
			case _eScenePlace.Job:
                _BackPanel.scrollView = _jobManager._scrollView;
                if (_jobManager._scrollView.GetComponent<SpringPanel>())
                {
                    _jobManager._scrollView.GetComponent<SpringPanel>().enabled = false;
                }
                _jobManager._scrollView._MoveRelative(Vector2.zero);

                break;
		}
	}

	/// <summary>
	/// Plays the OK sound, spawns the options popup centred under this object and pushes it onto
	/// cPopupAndBackKey's stack.
	/// </summary>
	public void _Button_Option()
	{
		_GetInst()._GetAudioSource().PlayOneShot(_GetInst()._OkButton);
		GameObject obj = Instantiate(Resources.Load("Prefabs/PopupOption") as GameObject, _GetInst().transform);
		obj.transform.localPosition = Vector2.zero;
		cPopupAndBackKey._GetInst()._stackObject.Push(obj);
	}

	/// <summary>
	/// ButtonOnOff scrolls the main view to the shop panel first. The shop's own list then moves so
	/// its gold section sits at the origin.
	/// </summary>
	public void _ButtonMoveShopGold()
	{
        if (_GetInst()._shopManager._scrollview.GetComponent<SpringPanel>())
        {
            _GetInst()._shopManager._scrollview.GetComponent<SpringPanel>().enabled = false;
        }
        _GetInst().ButtonOnOff(_eScenePlace.Shop);
		_GetInst()._shopManager._scrollview._MoveRelative(_GetInst()._shopManager._TransformGold.localPosition * -1);
	}	

	public void _ButtonMoveShopRuby()
	{
        if (_GetInst()._shopManager._scrollview.GetComponent<SpringPanel>())
        {
            _GetInst()._shopManager._scrollview.GetComponent<SpringPanel>().enabled = false;
        }
        _GetInst().ButtonOnOff(_eScenePlace.Shop);
        // Same as the gold jump, but the target is the ruby section's position shifted 260 units
        // down, then negated.
        _GetInst()._shopManager._scrollview._MoveRelative((_GetInst()._shopManager._TransformRuby.localPosition + new Vector3(0,-260f)) * -1);
	}

	/// <summary>
	/// Subtracts takemoney from coin or ruby and refreshes only that label, ignoring other money
	/// kinds. cLabel entries are not re-evaluated here; _UpDateLabel does that.
	/// </summary>
	public void _MoneyFunction(_eMoney money, int takemoney)
	{
		switch(money)
		{
			case _eMoney.Momey:
				cRoot._GetInst()._totalCoin -= takemoney;
				_LabelCoin.text = cRoot._GetInst()._totalCoin.ToString();
				break;
			case _eMoney.Ruby:
				cRoot._GetInst()._totalRuby -= takemoney;
				_LabelRuby.text = cRoot._GetInst()._totalRuby.ToString();
				break;
		}
	}

	public AudioSource _GetAudioSource()
	{
		return _sound;
	}
	/// <summary>
	/// Plays the OK sound, instantiates popup as a child of this object and pushes the copy onto
	/// the popup stack.
	/// </summary>
	public void _PopupCreate(GameObject popup)
	{
		_GetAudioSource().PlayOneShot(_GetInst()._OkButton);
		cPopupAndBackKey._GetInst()._stackObject.Push(Instantiate(popup, transform));
	}


	/// <summary>
	/// Binds a price in one currency to a cButtons pair. _Update first shows the true state, then
	/// switches to false if the matching cRoot total is below the price. A price of -1 always gives
	/// false. With price 100, 80 coins gives false and 100 coins gives true.
	/// </summary>
	public class cLabel
	{
		int _gold;
		_eMoney _emoney;
		cButtons _buttons;

		public cLabel(int gold, _eMoney emoney, cButtons button)
		{
			_gold = gold;
			_emoney = emoney;
			_buttons = button;
		}

		public void _SetNeedGold(int gold)
		{
			_gold = gold;
		}

		public void _Update()
		{
            if (_buttons != null)
            {
                _buttons._ChangeTrue();
            }
			switch (_emoney)
			{
				case _eMoney.Momey:
					if (cRoot._GetInst()._totalCoin < _gold)
                    {
                        if(_buttons != null)
					    {
						    _buttons._ChangeFalse();
                        }
					}
					break;
				case _eMoney.Ruby:
					if (cRoot._GetInst()._totalRuby < _gold)
                    {
                        if(_buttons != null)
					    {
						    _buttons._ChangeFalse();
                        }
					}
					break;
				case _eMoney.Force:
					if (cRoot._GetInst()._totalForce < _gold)
                    {
                        if(_buttons != null)
					    {
						    _buttons._ChangeFalse();
                        }
					}
					break;
			}
			if (_gold == -1 && _buttons != null)
			{
				_buttons._ChangeFalse();
			}
		}
	}

	/// <summary>
	/// Two objects shown alternately: _ChangeTrue shows lobj and hides robj, and _ChangeFalse does
	/// the reverse. The ref arguments are copied into fields, so reassigning the caller's variables
	/// later has no effect here.
	/// </summary>
	public class cButtons
	{
		GameObject _robj;
		GameObject _lobj;

		public cButtons(ref GameObject robj, ref GameObject lobj)
		{
			_robj = robj;
			_lobj = lobj;
		}

		public void _ChangeTrue()
		{
			_robj.SetActive(false);
			_lobj.SetActive(true);
		}

		public void _ChangeFalse()
		{
			_robj.SetActive(true);
			_lobj.SetActive(false);
		}
	}

    /// <summary>
    /// A marker tied to a place. The constructor spawns the effect at scene root, and _place keeps
    /// its default until the caller sets it.
    /// </summary>
    public class cExclamation
    {
        public _eScenePlace _place;
        GameObject _obj;

        public cExclamation()
        {
            _obj = Instantiate(Resources.Load("Exclamation_mark_effect/Exclamation_mark_effect_Obj")) as GameObject;
        }

        public GameObject _GetObj()
        {
            return _obj;
        }
    }
}
