/*
 * Drives the upgrade popup for one mushroom type, identified by _base._number. Its level, upgrade
 * table and gauge come from cCharacterInfoManager, and its build costs come from the main scene's
 * mushroom window. _Init redraws everything: the names, the current and next-level values with
 * their differences, the next cost, the first resource found short, and which upgrade button
 * shows. _UpGread treats levels 2 and 5 as evolutions paid with force (_NeedGem) and opens an
 * evolution popup; other levels are level-ups paid with coins. Both paths also spend gauge pieces
 * and end in _Init.
 */
using UnityEngine;

public class cPopupMushRoom : MonoBehaviour {
	/// <summary>
	/// Its _infobase gauge is compared with the piece cost in _Init.
	/// </summary>
	public cMushRoom _originalbase;
	public cMushRoom _base;

	/// <summary>
	/// Its first child is cloned into the evolution popup.
	/// </summary>
	public Transform _EnterDeck;

	public UILabel _LabelName;

	public UILabel _LabelValue1;
	public UILabel _LabelValue2;

	public UILabel _LabelInstall1;
	public UILabel _LabelInstall2;

	public UILabel _Labelexplanation;
	public UILabel _LabelSkill;

	public UILabel _LabelNumerical1;
	public UILabel _LabelNumerical2;

	public UILabel _LabelAbility;

	public UILabel _LabelGold;

	public GameObject _upgreadEffect;
	public GameObject _PopupEvoObject;

	/// <summary>
	/// Records which resource the last _Init found short; _UpGread reads it to decide whether to
	/// offer the shop. It is not reset when nothing is short.
	/// </summary>
	private _eMoney _money;

	public UISprite _spriteIcon;

	public GameObject _Button_False;
	public GameObject _Button_True;

	public void _Close()
	{
		cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);

		// Destroys the top entry of the shared back-key stack rather than this object directly;
		// with an empty stack nothing is closed.
		if (cPopupAndBackKey._GetInst()._stackObject.Count >= 1) DestroyObject(cPopupAndBackKey._GetInst()._stackObject.Pop());
	}

	public void _Init()
	{
		_originalbase._Init();
		_base._Init();

		// Turns off the preview mushroom's 2D collider so it no longer takes collider-based input
		// inside the popup.
		_base.GetComponent<BoxCollider2D>().enabled = false;

		NameSetting();

		// The first column shows the current upgrade entry, from _GetUpgread() called without a
		// level.
		_LabelValue1.text = string.Format("{0}", cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetUpgread()._skillvalue.ToString());
		_LabelInstall1.text = string.Format("{0}", cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetUpgread()._installIf.ToString());

		// Levels run up to 8: at level 7 the next level 8 is still shown, and at level 8 the MAX
		// branch is taken.
		if (cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetLevel() + 1 <= 8)
		{
			_LabelValue2.text = string.Format("{0}", cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetUpgread(cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetLevel() + 1)._skillvalue.ToString());
			_LabelInstall2.text = string.Format("{0}", cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetUpgread(cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetLevel() + 1)._installIf.ToString());

			// A _NeedGold of -1 marks a step paid with force, so the force icon and _NeedGem are
			// shown instead of gold.
			if (cManagerMainScene._GetInst()._mushroomWindow._GetBuild(_base._class, cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetLevel() + 1)._NeedGold == -1)
			{
				_spriteIcon.spriteName = "Force";
				_spriteIcon.MakePixelPerfect();

				_LabelGold.text = cManagerMainScene._GetInst()._mushroomWindow._GetBuild(_base._class, cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetLevel() + 1)._NeedGem.ToString();
			}
			else
			{
				_spriteIcon.spriteName = "Gold";
				_spriteIcon.MakePixelPerfect();
                // The gold icon is halved after MakePixelPerfect; the force icon keeps its native
                // size.
                _spriteIcon.transform.localScale = new Vector3(0.5f, 0.5f);

                _LabelGold.text = cManagerMainScene._GetInst()._mushroomWindow._GetBuild(_base._class, cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetLevel() + 1)._NeedGold.ToString();
			}

			// Difference is next minus current: 10 to 12 gives (+2), a drop keeps its own minus
			// sign, and no change gives (0).
			float fValue = cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetUpgread(cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetLevel() + 1)._skillvalue -
						cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetUpgread()._skillvalue;

			string strNumerical1 = string.Empty;
			if (fValue > 0) strNumerical1 = string.Format("{0}{1}{2}{3}", "(", "+", fValue.ToString(), ")");
			else strNumerical1 = string.Format("{0}{1}{2}", "(", fValue.ToString(), ")");
			_LabelNumerical1.text = strNumerical1;

			int iValue = cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetUpgread(cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetLevel() + 1)._installIf - 
						cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetUpgread()._installIf;

			string strNumerical2 = string.Empty;
			if (iValue > 0) strNumerical2 = string.Format("{0}{1}{2}{3}", "(", "+", iValue.ToString(), ")");
			else strNumerical2 = string.Format("{0}{1}{2}", "(", iValue.ToString(), ")");
			_LabelNumerical2.text = strNumerical2;

			// Checks gold, then force, then the gauge against the piece cost, and records only the
			// first shortage; only the gold case turns the label red. For a force step _NeedGold
			// is -1, so a non-negative coin total never fails the gold test.
			if (cRoot._GetInst()._totalCoin < cManagerMainScene._GetInst()._mushroomWindow._GetBuild(_base._class, cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetLevel() + 1)._NeedGold)
			{
				_LabelGold.color = new Color(1, 0, 0, 1);
				_money = _eMoney.Momey;
			}
			else if (cRoot._GetInst()._totalForce < cManagerMainScene._GetInst()._mushroomWindow._GetBuild(_base._class, cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetLevel() + 1)._NeedGem)
			{
				_money = _eMoney.Force;
			}
			else if (_originalbase._infobase._GetGauge() < cManagerMainScene._GetInst()._mushroomWindow._GetBuild(_base._class, cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetLevel() + 1)._pice)
			{
				_money = _eMoney.Ruby;
			}
		}
		else
		{
			// At the top level both columns show the current values and the cost label reads MAX.
			_LabelValue2.text = string.Format("{0}", cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetUpgread()._skillvalue.ToString());
			_LabelInstall2.text = string.Format("{0}", cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetUpgread()._installIf.ToString());
			// These differences compare the entry fetched for the current level with the current
			// entry.
			_LabelNumerical1.text = string.Format("{0}{1}{2}{3}", "(", "+", (cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetUpgread(cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetLevel())._skillvalue -
												cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetUpgread()._skillvalue).ToString(), ")");
			_LabelNumerical2.text = string.Format("{0}{1}{2}{3}", "(", "+", (cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetUpgread(cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetLevel())._installIf -
												cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetUpgread()._installIf).ToString(), ")");
			_LabelGold.text = "MAX";
		}

		// The result of _Upgread alone decides which button is active.
		if (cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._Upgread())
		{
			_Button_False.SetActive(false);
			_Button_True.SetActive(true);
		}
		else
		{
			_Button_False.SetActive(true);
			_Button_True.SetActive(false);
		}
	}

	public void _UpGread()
	{
		cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);

		// Levels 2 and 5 take the evolution path.
		if (cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetLevel() == 2 ||
			cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetLevel() == 5)
		{
			if (cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._Upgread())
			{
				cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._UI_Evolution);

				// The level is raised before the costs are read, so _GetLevel now returns the
				// level whose build entry _Init showed as the next cost. From level 2, for
				// example, the costs come from build entry 3.
				cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._LevelUP();
				cRoot._GetInst()._SetForce(-cManagerMainScene._GetInst()._mushroomWindow._GetBuild(_base._class, cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetLevel())._NeedGem);
				cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._SetGauge(-cManagerMainScene._GetInst()._mushroomWindow._GetBuild(_base._class, cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetLevel())._pice);

				// Redraws before the evolution popup opens, so the window underneath already shows
				// the new level.
				_Init();

				var popup = GameObject.Instantiate(_PopupEvoObject, cManagerMainScene._GetInst()._mushroomWindow.transform);
				// Pushed so that _Close, which pops the top of this stack, removes this popup
				// first.
				cPopupAndBackKey._GetInst()._stackObject.Push(popup);

				// Copies the first mushroom under _EnterDeck into the popup's creation point, at
				// its local origin.
				var evolution = GameObject.Instantiate(_EnterDeck.GetChild(0).gameObject, popup.GetComponent<cPopupEvolution>()._createtransform);
				evolution.transform.localPosition = Vector2.zero;

				// The MushRoomLevel achievement counts evolutions in stages: reaching level 3 adds
				// one only from count 0 at level 0, and level 6 adds one only when the previous
				// stage is done, so repeated evolutions cannot count twice.
				if (cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetLevel() == 3)
				{
					if (cRoot._GetInst()._listAch[(int)eAchievement.MushRoomLevel]._Level == 0 && cRoot._GetInst()._listAch[(int)eAchievement.MushRoomLevel]._Count == 0)
						cRoot._GetInst()._listAch[(int)eAchievement.MushRoomLevel]._AddCount();
				}
				else if (cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetLevel() == 6)
				{
					if (cRoot._GetInst()._listAch[(int)eAchievement.MushRoomLevel]._Level == 0)
					{
						if (cRoot._GetInst()._listAch[(int)eAchievement.MushRoomLevel]._Count == 1)
							cRoot._GetInst()._listAch[(int)eAchievement.MushRoomLevel]._AddCount();
					}
					else if (cRoot._GetInst()._listAch[(int)eAchievement.MushRoomLevel]._Level == 1 && cRoot._GetInst()._listAch[(int)eAchievement.MushRoomLevel]._Count == 0)
					{
						cRoot._GetInst()._listAch[(int)eAchievement.MushRoomLevel]._AddCount();
					}
				}
			}
			else
			{
				// Only a gold shortage opens the go-to-shop popup; a force shortage does nothing
				// here.
				switch (_money)
				{
					case _eMoney.Momey:
						cManagerMainScene._GetInst()._shopManager._CreatePopupGoShop(cManagerMainScene._GetInst()._mushroomWindow.transform, _eMoney.Momey);
						break;
					case _eMoney.Force:
						break;
				}
			}

			// Redraws after either outcome, then returns so the level-up path below does not also
			// run.
			_Init();

			return;
		}


		// Ordinary level-up, paid with coins (_NeedGold) and gauge pieces.
		if (cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._Upgread())
		{
			cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._UI_LvUp);

			cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._LevelUP();
			// As with evolution, the costs are read from the new level's build entry.
			cRoot._GetInst()._SetCoin(-cManagerMainScene._GetInst()._mushroomWindow._GetBuild(_base._class, cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetLevel())._NeedGold);
			cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._SetGauge(-cManagerMainScene._GetInst()._mushroomWindow._GetBuild(_base._class, cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetLevel())._pice);

			_Init();

			// Switched off first when already active, so enabling it again replays the effect.
			if (_upgreadEffect.gameObject.activeSelf) _upgreadEffect.SetActive(false);
			_upgreadEffect.SetActive(true);

			// Level 8 completes the last stage of the MushRoomLevel achievement, accepted from
			// whichever stage the achievement's level says it is at.
			if (cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetLevel() == 8)
			{
				if (cRoot._GetInst()._listAch[(int)eAchievement.MushRoomLevel]._Level == 0)
				{
					if (cRoot._GetInst()._listAch[(int)eAchievement.MushRoomLevel]._Count == 2)
						cRoot._GetInst()._listAch[(int)eAchievement.MushRoomLevel]._AddCount();
				}
				else if (cRoot._GetInst()._listAch[(int)eAchievement.MushRoomLevel]._Level == 1)
				{
					if (cRoot._GetInst()._listAch[(int)eAchievement.MushRoomLevel]._Count == 1)
						cRoot._GetInst()._listAch[(int)eAchievement.MushRoomLevel]._AddCount();
				}
				else if (cRoot._GetInst()._listAch[(int)eAchievement.MushRoomLevel]._Level == 2 && cRoot._GetInst()._listAch[(int)eAchievement.MushRoomLevel]._Count == 0)
				{
					cRoot._GetInst()._listAch[(int)eAchievement.MushRoomLevel]._AddCount();
				}
			}
		}
		else
		{
			// At level 8 there is no next cost, so no shop popup is offered.
			if (cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetLevel() != 8)
			{
				switch (_money)
				{
					case _eMoney.Momey:
						cManagerMainScene._GetInst()._shopManager._CreatePopupGoShop(cManagerMainScene._GetInst()._mushroomWindow.transform, _eMoney.Momey);
						break;
					case _eMoney.Force:
						break;
				}
			}

		}

		// Reached after both the success branch, which already called _Init, and the failure
		// branch, so this path always ends redrawn.
		_Init();

	}

	/// <summary>
	/// Builds localized keys from the enum name: Head gives #HeadName and #HeadInfo. The title is
	/// that word, a space, then the #Mushroom word.
	/// </summary>
	private void NameSetting()
	{

		_LabelName.text = string.Format("{0}{1}{2}", LanguageManager.GetInstance().GetWord(string.Format("{0}{1}{2}", "#", _base._number.ToString(), "Name")), " ", LanguageManager.GetInstance().GetWord("#Mushroom"));
		_Labelexplanation.text = LanguageManager.GetInstance().GetWord(string.Format("{0}{1}{2}", "#", _base._number.ToString(), "Info"));
		// Sets the attribute and attack-type words for each mushroom; an enum value with no case
		// keeps the previous label text.
		switch (_base._number)
		{
			case _eMushRoomNUMBER.Head:
				_LabelSkill.text = LanguageManager.GetInstance().GetWord("#AttributePower");
				_LabelAbility.text = LanguageManager.GetInstance().GetWord("#AttackCollision");
				break;
			case _eMushRoomNUMBER.Pipe:
				_LabelSkill.text = LanguageManager.GetInstance().GetWord("#AttributeDigestive");
				_LabelAbility.text = LanguageManager.GetInstance().GetWord("#AttackMovement");
				break;
			case _eMushRoomNUMBER.Wind:
				_LabelSkill.text = LanguageManager.GetInstance().GetWord("#AttributeSuction");
				_LabelAbility.text = LanguageManager.GetInstance().GetWord("#AttackMovement");
				break;
			case _eMushRoomNUMBER.Spin:
				_LabelSkill.text = LanguageManager.GetInstance().GetWord("#AttributePower");
				_LabelAbility.text = LanguageManager.GetInstance().GetWord("#AttackCollision");
				break;
			case _eMushRoomNUMBER.Sticky:
				_LabelSkill.text = LanguageManager.GetInstance().GetWord("#AttributeDelay");
				_LabelAbility.text = LanguageManager.GetInstance().GetWord("#AttackMovement");
				break;
			case _eMushRoomNUMBER.Bomb:
				_LabelSkill.text = LanguageManager.GetInstance().GetWord("#AttributePower");
				_LabelAbility.text = LanguageManager.GetInstance().GetWord("#AttackConsume");
				break;
			case _eMushRoomNUMBER.Spiky:
				_LabelSkill.text = LanguageManager.GetInstance().GetWord("#AttributePower");
				_LabelAbility.text = LanguageManager.GetInstance().GetWord("#AttackScope");
				break;
			case _eMushRoomNUMBER.Droplet:
				_LabelSkill.text = LanguageManager.GetInstance().GetWord("#AttributeDelay");
				_LabelAbility.text = LanguageManager.GetInstance().GetWord("#AttackSpecial");
				break;
			case _eMushRoomNUMBER.Lightning:
				_LabelSkill.text = LanguageManager.GetInstance().GetWord("#AttributePower");
				_LabelAbility.text = LanguageManager.GetInstance().GetWord("#AttackCollision");
				break;
			case _eMushRoomNUMBER.Cannon:
				_LabelSkill.text = LanguageManager.GetInstance().GetWord("#AttributePower");
				_LabelAbility.text = LanguageManager.GetInstance().GetWord("#AttackLongDistance");
				break;
			case _eMushRoomNUMBER.Fan:
				_LabelSkill.text = LanguageManager.GetInstance().GetWord("#AttributeTornado");
				_LabelAbility.text = LanguageManager.GetInstance().GetWord("#AttackMovement");
				break;
			case _eMushRoomNUMBER.Coin:
				_LabelSkill.text = LanguageManager.GetInstance().GetWord("#AttributeGold");
				_LabelAbility.text = LanguageManager.GetInstance().GetWord("#AttackSummons");
				break;
			case _eMushRoomNUMBER.HeadCoin:
				_LabelSkill.text = LanguageManager.GetInstance().GetWord("#AttributePower");
				_LabelAbility.text = LanguageManager.GetInstance().GetWord("#AttackSummons");
				break;
			case _eMushRoomNUMBER.WindSpiky:
				_LabelSkill.text = LanguageManager.GetInstance().GetWord("#AttributePower");
				_LabelAbility.text = LanguageManager.GetInstance().GetWord("#AttackScope");
				break;
			case _eMushRoomNUMBER.Lightnings:
				_LabelSkill.text = LanguageManager.GetInstance().GetWord("#AttributePower");
				_LabelAbility.text = LanguageManager.GetInstance().GetWord("#AttackScope");
				break;
			case _eMushRoomNUMBER.Poison:
				_LabelSkill.text = LanguageManager.GetInstance().GetWord("#AttributePower");
				_LabelAbility.text = LanguageManager.GetInstance().GetWord("#AttackLongDistance");
				break;
			case _eMushRoomNUMBER.Flamethrower:
				_LabelSkill.text = LanguageManager.GetInstance().GetWord("#AttributePower");
				_LabelAbility.text = LanguageManager.GetInstance().GetWord("#AttackLongDistance");
				break;
			case _eMushRoomNUMBER.Boomerang:
				_LabelSkill.text = LanguageManager.GetInstance().GetWord("#AttributePower");
				_LabelAbility.text = LanguageManager.GetInstance().GetWord("#AttackLongDistance");
				break;
		}
	}
}
