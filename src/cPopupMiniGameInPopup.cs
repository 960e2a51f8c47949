/*
 * A coupon-gated popup for entering two mini games: Start loads the saved coupon count, and each
 * entry button spends one coupon, adds an achievement count and loads the loading scene with the
 * chosen game set as the next scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;



public class cPopupMiniGameInPopup : MonoBehaviour
{
    public UILabel _labelState;
    public UI2DSprite _spriteCoupon;
    int _count;


	void Start ()
    {
        string key = string.Format("{0}", _eDateKey.CouponKey);
        string value = PlayerPrefs.GetString(key);

        // A missing or zero count is saved as "0", and the label and coupon sprite are made
        // visible.
        if (value == string.Empty || value == "0")
        {
            PlayerPrefs.SetString(key, "0");
            _count = 0;
            _labelState.gameObject.SetActive(true);
            _spriteCoupon.gameObject.SetActive(true);
        }
        else
        {
            // int.Parse throws if the saved value is not an integer.
            _count = int.Parse(value);
        }

        _labelState.text = string.Format("{0}", _count.ToString());
    }
	
    public void _Close()
    {
        cPopupAndBackKey._GetInst()._Close(gameObject);
    }

    public void _EnterBallGame()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);

        // With no coupon, the click only plays the sound.
        if (_count <= 0)
        {
            return;
        }

        cRoot._GetInst()._SetCoupon(-1);
        cRoot._GetInst()._listAch[(int)eAchievement.BallGame]._AddCount();
        // The popup stack is emptied because the scene is about to change.
        cPopupAndBackKey._GetInst()._stackObject.Clear();
        cRoot._GetInst()._loadScene = _eGameRule.BallGame;
        // Loads the loading scene by build index; the game to load next comes from _loadScene.
        SceneManager.LoadScene((int)_eGameRule.Loding);
    }

    public void _EnterDefenceGame()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);

        if (_count <= 0)
        {
            return;
        }
        
        cRoot._GetInst()._SetCoupon(-1);
        cRoot._GetInst()._listAch[(int)eAchievement.DefenceGame]._AddCount();
        cPopupAndBackKey._GetInst()._stackObject.Clear();
        cRoot._GetInst()._loadScene = _eGameRule.Defence;
        SceneManager.LoadScene((int)_eGameRule.Loding);
    }
}
