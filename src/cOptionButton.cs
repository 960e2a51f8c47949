/*
 * Drives one button in an options screen, picked by _enumbutton: sound toggles, sign-in link,
 * legal and help pages, close and quit. Start sets the button's look from saved state, and OnClick
 * acts on a press. The two sound toggles keep their state in PlayerPrefs under keys built from
 * _eDateKey, where a non-empty value means muted. They also set the matching volume on the shared
 * audio mixer held by cRoot. The sign-in button asks cRoot's cGoogld component whether a user is
 * signed in.
 */
using UnityEngine;

public class cOptionButton : MonoBehaviour 
{
    /// <summary>
    /// For BGM and Effect, index 0 gets the "Use" sprite when sound is on and index 1 when it is
    /// off. For Google, index 0 is shown when signed out and index 1 when signed in.
    /// </summary>
    public UISprite[] _sprites;
    public enum _eOptionButton
    {
        BGM,
        Effect,
        Close,
        Personal_information,
        Terms_and_conditions,
        Service_center,
        Google,
        Exit,
    }
    public _eOptionButton _enumbutton;
    /// <summary>
    /// Only read by the BGM and Effect cases, where it picks what a press does: true turns the
    /// sound on and false mutes it.
    /// </summary>
    public bool _OnOff;

	// Use this for initialization
	void Start ()
    {
        string _key = string.Empty;

        switch (_enumbutton)
        {
            case _eOptionButton.BGM:
                _key = string.Format("{0}", _eDateKey.BGMKey);

                // PlayerPrefs.GetString returns an empty string for a missing key, so a fresh
                // install counts as sound on. Only a stored non-empty value such as "True" marks
                // it muted.
                string _BGMValue = PlayerPrefs.GetString(_key);

                if (_BGMValue != string.Empty)
                {
                    // end BGM
                    _sprites[1].spriteName = "Use";
                }
                else if (_BGMValue == string.Empty)
                {
                    // Start only sets one indicator to "Use"; the other keeps whatever sprite it
                    // already has.
                    _sprites[0].spriteName = "Use";
                }

            break;

            case _eOptionButton.Effect:
                _key = string.Format("{0}", _eDateKey.EffectKey);

                string _EffectValue = PlayerPrefs.GetString(_key);

                if (_EffectValue != string.Empty)
                {
                    // end Effect
                    _sprites[1].spriteName = "Use";
                }
                else if (_EffectValue == string.Empty)
                {
                    // Using Effect
                    _sprites[0].spriteName = "Use";
                }
                break;

            case _eOptionButton.Google:

                // The label on the first child shows the opposite action: "#LinkOut" when signed
                // in, "#LinkIn" when not.
                if (cRoot._GetInst().GetComponent<cGoogld>()._IsGoogldLogin())
                {
                    _sprites[0].gameObject.SetActive(false);
                    _sprites[1].gameObject.SetActive(true);
                    transform.GetChild(0).GetComponent<UILabel>().text = LanguageManager.GetInstance().GetWord("#LinkOut");
                }
                else
                {
                    _sprites[0].gameObject.SetActive(true);
                    _sprites[1].gameObject.SetActive(false);
                    transform.GetChild(0).GetComponent<UILabel>().text = LanguageManager.GetInstance().GetWord("#LinkIn");
                }
                break;
            case _eOptionButton.Personal_information:
            case _eOptionButton.Terms_and_conditions:
                    // These two buttons stay visible only when the device language is Korean;
                    // otherwise the whole button is deactivated.
                    if(Application.systemLanguage == SystemLanguage.Korean)
                    {
                    }
                    else
                    {
                        gameObject.SetActive(false);
                    }
                break;
        }
	}
   
    void OnClick()
    {
        string _key = string.Empty;

        switch (_enumbutton)
        {
            case _eOptionButton.BGM:
                _key = string.Format("{0}", _eDateKey.BGMKey);

                string _BGMValue = PlayerPrefs.GetString(_key);
            // Both indicators are reset to "UpgreadNot" first, so after the branch only the chosen
            // one shows "Use".
            _sprites[0].spriteName = "UpgreadNot";
            _sprites[1].spriteName = "UpgreadNot";
                if (_OnOff == true)
                {
                    // Using BGM
                    cRoot._GetInst()._mixer.SetFloat("BGMVolume", 0.0f);
                    _sprites[0].spriteName = "Use";
                    // Writing an empty string rather than deleting the key still reads back as
                    // sound on in Start.
                    PlayerPrefs.SetString(_key, string.Empty);
                }
                else
                {
                    // end BGM
                    cRoot._GetInst()._mixer.SetFloat("BGMVolume", -80.0f);
                    _sprites[1].spriteName = "Use";
                    PlayerPrefs.SetString(_key, "True");
                }

                break;

            case _eOptionButton.Effect:
                _key = string.Format("{0}", _eDateKey.EffectKey);

                string _EffectValue = PlayerPrefs.GetString(_key);

            _sprites[0].spriteName = "UpgreadNot";
            _sprites[1].spriteName = "UpgreadNot";
                if (_OnOff == true)
                {
                    // Using Effect
                    cRoot._GetInst()._mixer.SetFloat("EffectVolume", 0.0f);

                    _sprites[0].spriteName = "Use";
                    PlayerPrefs.SetString(_key, string.Empty);

                }
                else
                {
                    // end Effect
                    cRoot._GetInst()._mixer.SetFloat("EffectVolume", -80.0f);

                    _sprites[1].spriteName = "Use";
                    PlayerPrefs.SetString(_key, "True");
                }
                break;

            case _eOptionButton.Close:
                _Close();
                break;

            case _eOptionButton.Personal_information:
                Application.OpenURL("http://publisher.example/customer/privacy.asp");
                break;

            case _eOptionButton.Terms_and_conditions:
                Application.OpenURL("http://publisher.example/customer/terms.asp");
                break;

            case _eOptionButton.Service_center:
                Application.OpenURL("https://www.facebook.com/examplepublisher");
                break;
            case _eOptionButton.Google:
                if (cRoot._GetInst().GetComponent<cGoogld>()._IsGoogldLogin())
                {
                    // After sign-out the sprites and label switch straight to the signed-out look.
                    cRoot._GetInst().GetComponent<cGoogld>().SignOut();
                    // 로그인이 되어 있을 경우
                    _sprites[0].gameObject.SetActive(true);
                    _sprites[1].gameObject.SetActive(false);
                    transform.GetChild(0).GetComponent<UILabel>().text = LanguageManager.GetInstance().GetWord("#LinkIn");
                }

                else
                {
                    // The sprites and label are not changed here; this button is passed to
                    // _OptionSign.
                    cRoot._GetInst().GetComponent<cGoogld>()._OptionSign(this);
                    // 로그인이 되어 있지 않을 경우
                }
                break;
            case _eOptionButton.Exit:
                Application.Quit();
                break;

        }
    }

    public void _Close()
    {
        // The close goes through cPopupAndBackKey, which is given this button's own GameObject.
        cPopupAndBackKey._GetInst()._Close(this.gameObject);
    }
}
