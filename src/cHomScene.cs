/*
 * Shows the version label and initializes the play service component, then on Korean-language
 * systems opens the service popup unless an agreement was saved. Per-frame updates stay off until
 * _StartCoroutine begins a background scene load with activation held back. Update then advances
 * the slider by elapsed time and releases activation after three seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class cHomScene : MonoBehaviour 
{
	public UI2DSprite slider;
	bool IsDone;
	float fTime;
	AsyncOperation async_operation;
	public GameObject _popupService;
	public UILabel _labelversion;
    public GameObject _Progress = null;
    public GameObject _touchScreen = null;
    public GameObject _LabeltouchScreenObj = null;
    void Start()
	{
		_labelversion.text = LanguageManager.GetInstance().GetWord("#Version")+" "+Application.version.ToString();
		cRoot._GetInst().GetComponent<cGoogldPlayService>()._Init ();
		if (Application.systemLanguage == SystemLanguage.Korean) {
			string key = _eDateKey.ServiceAgree.ToString ();
			// A missing key reads as empty, so any stored value counts as prior agreement.
			if (PlayerPrefs.GetString (key) != string.Empty) {
				cRoot._GetInst()._isServiceTrue = true;

			} else {
				_popupService.SetActive (true);
			}
		} else {
            cRoot._GetInst()._isServiceTrue = true;
        }
        // Keeps Update from touching async_operation before a load has started.
        enabled = false;

    }
  
    public void _StartCoroutine()
    {
        _LabeltouchScreenObj.SetActive(false);
        _Progress.SetActive(true);
        enabled = true;
        StartCoroutine(StartLoad());
        _touchScreen.SetActive(false);
    }
    void Update()
	{
		fTime += Time.deltaTime;
		// Both this line and the loading loop write fillAmount, so the bar reflects whichever ran
		// last.
		slider.fillAmount = fTime;
		if (fTime >= 3f) 
		{
			async_operation.allowSceneActivation = true;
		}
	}

	public IEnumerator StartLoad()
	{
		string key = _eDateKey.Intro.ToString ();
		string date = PlayerPrefs.GetString(key);
		// No saved Intro value selects scene index 6; otherwise the Loding index is loaded.
		if (date == string.Empty) 
		{
			async_operation = SceneManager.LoadSceneAsync(6);
		} else 
		{
			async_operation = SceneManager.LoadSceneAsync((int)_eGameRule.Loding);
		}
		async_operation.allowSceneActivation = false;

		if(!IsDone)
		{
			IsDone = true;
			while (async_operation.progress < 0.9f)
			{
				slider.fillAmount = async_operation.progress;
				yield return true;
			}

		}
	}
}
