using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The stage scene's screen: life, start banner, progress bar, warning, clear and fail screens,
/// and the parent of popups there. _GetInst() is null in every other scene. The clear and fail
/// screens' buttons call the handlers below.
/// </summary>
public class cGameUIManager : MonoBehaviour
{
	static cGameUIManager _inst;

	public GameObject _GameClearUI;
	public GameObject _GameFailUI;
	public GameObject _GamePlayerUI;
	public cGameStartUI _GameStartUI;
	public GameObject _ObjDieEffect;
	public GameObject _StartButton;
	public GameObject _WarningUI;
	public cUIProgression _uiProgression;
	public UILabel _LabelLife;

	public static cGameUIManager _GetInst()
	{
		if (_inst == null)
		{
			_inst = FindObjectOfType(typeof(cGameUIManager)) as cGameUIManager;
		}
		return _inst;
	}

	void Awake()
	{
		_inst = this;
	}

	public void _LifeSetting(float life)
	{
		_LabelLife.text = ((int)life).ToString();
	}

	public void _ProGressionReset()
	{
		_uiProgression._ProGressionContinue(0);
	}

	/// <summary>
	/// Home: back to the hub through the loading scene.
	/// </summary>
	public void _HomeButton()
	{
		cRoot._GetInst()._loadScene = _eGameRule.MainScene;
		SceneManager.LoadScene((int)_eGameRule.Loding);
	}

	/// <summary>
	/// Next (clear screen) or again (fail screen): the stage cRoot now holds, which a first clear
	/// has moved on to the stage it opened.
	/// </summary>
	public void _StageButton()
	{
		cRoot._GetInst()._stageName = string.Format("{0}_{1}", cRoot._GetInst()._chapter, cRoot._GetInst()._stage);
		cRoot._GetInst()._loadScene = _eGameRule.GameScene;
		SceneManager.LoadScene((int)_eGameRule.Loding);
	}

	/// <summary>
	/// Continue on the fail screen: a rewarded video; when it has paid, cRoot's cRewardContinue
	/// hides the fail screen and opens the continue popup.
	/// </summary>
	public void _ContinueButton()
	{
		cRoot.cAbsManager.cRewardContinue _event = new cRoot.cAbsManager.cRewardContinue();
		cRoot._GetInst()._GetAbsManager()._listevent.Push(_event);
		cRoot._GetInst()._GetAbsManager()._GetVideo().Show();
	}

	/// <summary>
	/// The continue popup's button: closes it and plays on from the last appear step.
	/// </summary>
	public void _ContinueStart()
	{
		if (cPopupAndBackKey._GetInst()._stackObject.Count >= 1)
		{
			cPopupAndBackKey._GetInst()._Close(cPopupAndBackKey._GetInst()._stackObject.Peek());
		}
		cMainGame._GetInst()._Continue();
	}
}
