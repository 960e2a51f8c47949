/*
 * Options popup that shows the app version and current language. It reloads a scene by build index
 * and opens save, load and language sub-popups, each spawned as a child and pushed onto the shared
 * popup stack.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class cPopupOption : MonoBehaviour {
	public GameObject _popupSave_Load;
	public UILabel _labelversion;

    public GameObject _popupLanguage;
    public UILabel _labelLanguage;

	// Use this for initialization
	void Start () {
		// The localised #Version word, a space, then Application.version.
		_labelversion.text = string.Format("{0}{1}{2}", LanguageManager.GetInstance().GetWord("#Version"), " ",Application.version.ToString());
        // A language not listed here leaves the label unchanged.
        switch (LanguageManager.GetInstance().GetLanguage())
        {
            case SystemLanguage.Korean:
                _labelLanguage.text = "한국어";
                break;
            case SystemLanguage.English:
                _labelLanguage.text = "English";
                break;
            case SystemLanguage.ChineseSimplified:
                _labelLanguage.text = "簡體字";
                break;
            case SystemLanguage.ChineseTraditional:
                _labelLanguage.text = "繁體字";
                break;
            case SystemLanguage.French:
                _labelLanguage.text = "français";
                break;
            case SystemLanguage.Japanese:
                _labelLanguage.text = "日本語";
                break;
            case SystemLanguage.Russian:
                _labelLanguage.text = "русский язык";
                break;
        }
	}
	public void _Button_ReShowIntro()
	{
		// Loads by build index, so this depends on the scene order in build settings.
		SceneManager.LoadScene(6);
	}

	public void _Save()
	{
		// Without a signed-in session, only sign-in starts and no popup opens; the button must be
		// pressed again.
		if(cGoogldPlayService.Instance._IsLogin())
		{
			GameObject obj = Instantiate(_popupSave_Load, transform);
			obj.GetComponent<cPopupSaveLoad>()._Init(cPopupSaveLoad._SaveLoad.SAVE);
			cPopupAndBackKey._GetInst()._stackObject.Push(obj);
		}
		else{
			cGoogldPlayService.Instance.SignIn();
		}
	}

	public void _Load()
	{
		// Same as _Save, but the popup opens in LOAD mode.
		if(cGoogldPlayService.Instance._IsLogin())
		{
			GameObject obj = Instantiate(_popupSave_Load, transform);
			obj.GetComponent<cPopupSaveLoad>()._Init(cPopupSaveLoad._SaveLoad.LOAD);
			cPopupAndBackKey._GetInst()._stackObject.Push(obj);
		}
		else{
			cGoogldPlayService.Instance.SignIn();
		}
	}

    public void _LanguageOpen()
    {
        // The language popup is parented to this popup and stacked so it can be closed first.
        GameObject obj = Instantiate(_popupLanguage, transform);
        cPopupAndBackKey._GetInst()._stackObject.Push(obj);
    }
}
