/*
 * Drives the timed ball game's HUD. _ProgressBar turns a TimeSpan into an mm:ss label, a fill
 * amount and a clear level, and pushes that level to the shared cBallGame instance. _EndTime shows
 * the three-minute complement of a span on the clear screen. The buttons either leave for the main
 * scene through the loading scene or pause the game and open the option popup.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class cBallGameUI : MonoBehaviour
{
    public GameObject _Clear;
    public UILabel _CleartimeLabel;
    public UISprite _TimeIcon;
    public UISprite _processbar;
    public Animator _animatorStart;

    public UISprite _onegold;
    public UILabel _oneLabel;

    public UILabel _TwoLabel;

    public UISprite _ThreeKin;
    public UILabel _ThreeLabel;

    /// <summary>
    /// _constTime and the 3-minute span in _EndTime both equal 180 seconds, so changing one without
    /// the other makes the bar and the clear time use different limits.
    /// </summary>
    private const float _constTime = 180.0f;

    public UILabel _LabelTime;

    public void _HomeButtom()
    {
        // The destination is stored on cRoot before the load, because only the loading scene is
        // opened here, picked by casting the enum value to a build index.
        cRoot._GetInst()._loadScene = _eGameRule.MainScene;
        SceneManager.LoadScene((int)_eGameRule.Loding);
    }

    public void _ProgressBar(TimeSpan time)
    {
        // Seconds are zero-padded by hand, and a 0 is always put before the minutes: 2 min 5 s
        // gives "02:05" and 2 min 35 s gives "02:35".
        if (time.Seconds < 10)
        {
            _LabelTime.text = string.Format("{0}{1}{2}{3}{4}", "0", time.Minutes, ":", "0", time.Seconds);
        }
        else
        {
            _LabelTime.text = string.Format("{0}{1}{2}{3}", "0", time.Minutes, ":", time.Seconds);
        }

        // The fill runs opposite to the span: 180 s gives 0, 45 s gives 0.75 and 0 s gives 1.
        _processbar.fillAmount = 1.0f - (float)(time.TotalSeconds / _constTime);
        // Bands pick the clear level: at or below 0 gives 3, up to 60 s gives 2, up to 120 s gives
        // 1 and up to 180 s gives 0. Above 180 s no band matches and nothing changes. The level is
        // set on cBallGame before _UISetting receives the four widgets.
        if (time.TotalSeconds <= 0)
        {
            _TimeIcon.spriteName = "TimeBarIcon3";
            cBallGame._GetInst()._clearLavel = 3;
            cBallGame._GetInst()._UISetting(_onegold, _oneLabel, _TwoLabel, _ThreeKin);
        }
        else if (time.TotalSeconds > 0 && time.TotalSeconds <= 60)
        {
            _TimeIcon.spriteName = "TimeBarIcon2";
            cBallGame._GetInst()._clearLavel = 2;
            cBallGame._GetInst()._UISetting(_onegold, _oneLabel, _TwoLabel, _ThreeKin);
        }
        else if (time.TotalSeconds > 60 && time.TotalSeconds <= 120)
        {
            _TimeIcon.spriteName = "TimeBarIcon1";
            cBallGame._GetInst()._clearLavel = 1;
            cBallGame._GetInst()._UISetting(_onegold, _oneLabel, _TwoLabel, _ThreeKin);
        }
        else if (time.TotalSeconds > 120 && time.TotalSeconds <= 180)
        {
            // This band leaves the icon sprite as it was.
            cBallGame._GetInst()._clearLavel = 0;
            cBallGame._GetInst()._UISetting(_onegold, _oneLabel, _TwoLabel, _ThreeKin);
        }
    }

    public void _EndTime(TimeSpan time)
    {
        // Example: a span of 1:20 leaves 1:40, shown as "01:40".
        TimeSpan elapsed = new TimeSpan(0, 3, 0);
        elapsed = elapsed.Add(-time);

        if (elapsed.Seconds < 10)
        {
            _CleartimeLabel.text = string.Format("{0}{1}{2}{3}{4}", "0", elapsed.Minutes, ":", "0", elapsed.Seconds);
        }
        else
        {
            _CleartimeLabel.text = string.Format("{0}{1}{2}{3}", "0", elapsed.Minutes, ":", elapsed.Seconds);
        }
    }

    public void _Button_Option()
    {
        // A timeScale of 0 halts scaled-time updates until something sets it again. The popup is
        // parented under this UI and pushed on the back-key stack.
        Time.timeScale = 0;
        cPopupAndBackKey._GetInst()._stackObject.Push(Instantiate(cPopupAndBackKey._GetInst()._optionMiniPopup, transform));
    }
}
