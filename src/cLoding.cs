/*
 * Shows a random tip while the next scene loads in the background, and switches no sooner than
 * three seconds after this scene starts. The target comes from cRoot's _loadScene, which cIntro
 * sets to MainScene; without a cRoot instance, MainScene is loaded. The coroutine holds activation
 * back and Update releases it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class cLoding : MonoBehaviour {

	public UILabel _label;

	private float fTime = 0.0f;

	AsyncOperation async_operation;

	private bool IsDone = false;

	// Use this for initialization
	void Start () {

		_RandTip();
		// Keeps the three-second wait in Update, which adds scaled Time.deltaTime, from being
		// stretched or stopped by a time scale left behind by the previous scene.
		Time.timeScale = 1.0f;
		// StartCoroutine runs _SceneChange up to its first yield at once, so async_operation is
		// assigned before Update first reads it.
		StartCoroutine(_SceneChange());

	}
	
	// Update is called once per frame

    void Update() {

		fTime += Time.deltaTime;

		// Once activation is allowed, the switch happens as soon as loading finishes. The screen
		// therefore stays at least three seconds, and longer for slow loads.
		if (fTime >= 3.0f) {
			async_operation.allowSceneActivation = true;
		}

	}

	void _RandTip() {

		// Random.Range with int arguments excludes the upper bound, giving 0 to 12, one value per
		// tip key.
		switch (Random.Range(0, 13)) {
		case 0:
			_label.text = LanguageManager.GetInstance ().GetWord ("#Tip_0");
			break;
		case 1:
			_label.text = LanguageManager.GetInstance ().GetWord ("#Tip_1");
			break;
		case 2:
			_label.text = LanguageManager.GetInstance ().GetWord ("#Tip_2");
			break;
		case 3:
			_label.text = LanguageManager.GetInstance ().GetWord ("#Tip_3");
			break;
		case 4:
			_label.text = LanguageManager.GetInstance ().GetWord ("#Tip_4");
			break;
		case 5:
			_label.text = LanguageManager.GetInstance ().GetWord ("#Tip_5");
			break;
		case 6:
			_label.text = LanguageManager.GetInstance ().GetWord ("#Tip_6");
			break;
		case 7:
			_label.text = LanguageManager.GetInstance ().GetWord ("#Tip_7");
			break;
		case 8:
			_label.text = LanguageManager.GetInstance ().GetWord ("#Tip_8");
			break;
		case 9:
			_label.text = LanguageManager.GetInstance ().GetWord ("#Tip_9");
			break;
		case 10:
			_label.text = LanguageManager.GetInstance ().GetWord ("#Tip_10");
			break;
		case 11:
			_label.text = LanguageManager.GetInstance ().GetWord ("#Tip_11");
			break;
		case 12:
			_label.text = LanguageManager.GetInstance ().GetWord ("#Tip_12");
			break;
		}
	}
			
	IEnumerator _SceneChange() {

		if (cRoot._GetInst () != null) {

		    if (cPopupAndBackKey._GetInst () != null) {

				cPopupAndBackKey._GetInst ()._stackObject.Clear ();

			}

		    async_operation = SceneManager.LoadSceneAsync ((int)cRoot._GetInst ()._loadScene);
			
		    // While activation is held, Unity stops progress at 0.9, so the loop waits for 0.9
		    // rather than 1.
		    async_operation.allowSceneActivation = false;
		    if (IsDone == false) {
			    IsDone = true;
			    while (async_operation.progress < 0.9f) {
						yield return true;
			    }
		    }
		}
		else {

			async_operation = SceneManager.LoadSceneAsync ((int)_eGameRule.MainScene);
			
			async_operation.allowSceneActivation = false;
			if (IsDone == false) {
				IsDone = true;
				while (async_operation.progress < 0.9f) {
					yield return true;
				}
			}
		}

	}
}
