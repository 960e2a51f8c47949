/*
 * Runs the intro scene. It records in PlayerPrefs that the intro was seen, shows the skip button
 * only on repeat viewings and steps through localized captions one call at a time. It then hands
 * off to the loading scene after setting MainScene as the scene that screen opens next.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class cIntro : MonoBehaviour {

    int _index = 0;

    public UILabel _label;
	public GameObject _Button_Skip;

    string sKey;

	// Use this for initialization
	void Start ()
    {

        sKey = _eDateKey.Intro.ToString();

		// PlayerPrefs.GetString returns an empty string for a missing key, so an empty value means
		// a first viewing.
		if (PlayerPrefs.GetString (sKey) == string.Empty) {
			// The first viewing hides the skip button; later viewings show it and advance
			// the intro achievement.
			_Button_Skip.SetActive (false);
		} else {

            cRoot._GetInst()._listAch[(int)eAchievement.Intro]._AddCount();

		}

		// Written after the check so this run still sees the old value.
		PlayerPrefs.SetString (sKey, "true");
		cRoot._GetInst ()._loadScene = _eGameRule.MainScene;

    }

	/// <summary>
	/// The loading scene reads cRoot._loadScene, set in Start, to choose where to go next.
	/// </summary>
	public void _ChangeScene() {

		SceneManager.LoadScene((int)_eGameRule.Loding);

	}
	
    /// <summary>
    /// Each call shows the caption for the current _index, then advances it, so the first call
    /// shows #Intro_0. Calls after the eighth change nothing but still increment _index. Caption 6
    /// makes the parent background 50 taller and caption 7 takes the 50 off again.
    /// </summary>
    public void _ChangeLabel() {
        
		switch (_index) {
		case 0:
			_label.text = LanguageManager.GetInstance ().GetWord ("#Intro_0");
                _label.transform.localPosition = new Vector2(0.5f, 0.5f);
                _label.transform.localPosition = new Vector2(5.0f, 5.0f);
                break;
		case 1:
			_label.text = LanguageManager.GetInstance ().GetWord ("#Intro_1");
			break;
		case 2:
			_label.text = LanguageManager.GetInstance ().GetWord ("#Intro_2");
			break;
		case 3:
			_label.text = LanguageManager.GetInstance ().GetWord ("#Intro_3");
			break;
		case 4:
			_label.text = LanguageManager.GetInstance ().GetWord ("#Intro_4");
			break;
		case 5:
			_label.text = LanguageManager.GetInstance ().GetWord ("#Intro_5");
			break;
		case 6:
			_label.text = LanguageManager.GetInstance ().GetWord ("#Intro_6");
			_label.parent.GetComponent<UI2DSprite> ().height += 50;
			break;
		case 7:
			_label.text = LanguageManager.GetInstance ().GetWord ("#Intro_7");
			_label.parent.GetComponent<UI2DSprite> ().height -= 50;
			break;
		}

        _index++;

    }

}
