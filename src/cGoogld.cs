using GooglePlayGames;
using UnityEngine;

/// <summary>
/// The options popup's Google button, on the cRoot object beside cGoogldPlayService, which does the
/// signing in.
/// </summary>
public class cGoogld : MonoBehaviour
{
    public bool _IsGoogldLogin()
    {
        return GetComponent<cGoogldPlayService>()._IsLogin();
    }

    public void SignOut()
    {
        PlayGamesPlatform.Instance.SignOut();
    }

    /// <summary>
    /// Signs in; once signed in the button shows the signed-in sprite and the sign-out text.
    /// </summary>
    public void _OptionSign(cOptionButton button)
    {
        GetComponent<cGoogldPlayService>().SignIn();
        if (!_IsGoogldLogin())
            return;
        button._sprites[0].gameObject.SetActive(false);
        button._sprites[1].gameObject.SetActive(true);
        button.transform.GetChild(0).GetComponent<UILabel>().text = LanguageManager.GetInstance().GetWord("#LinkOut");
    }
}
