/*
 * Drives the defence mission's on-screen timer and results. Each call to _ProgressBar formats the
 * remaining time as mm:ss, shrinks the time bar and picks a clear level from the seconds left,
 * then hands the reward widgets to cDefenceGame to fill. _EndTime turns remaining time into
 * elapsed time for the clear screen. The buttons either queue the main scene behind the loading
 * scene or pause and push an option popup.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
//===========================================================================
//임무수행 ui
//===========================================================================

public class cDefenceGameUI : MonoBehaviour {
    public GameObject _Clear;       //임무 수행 성공
    public UILabel _CleartimeLabel;//클리어에 걸린 시간 출력
    public UISprite _TimeIcon; //시간내에 클리어했는지 시각내 클리어 출력

    public UISprite _processbar;    //제한 시간 바
    public UISprite _onegold;       //1kin획득
    public UILabel _oneLabel;       //남은 시간에 비례하여 습득한 만큼 나옴
    public UILabel _TwoLabel;       //고정 돈 30kin // 상수
    public UISprite _ThreeKin;       //남은시간에 비래하여 습득한 만큼 나옴
    public UILabel _ThreeLabel;      //보스 1마리는 100
    /// <summary>
    /// Full mission length in seconds; with 45 s left the bar fill is 1 - 45/180 = 0.75.
    /// </summary>
    private const float _constTime = 180;//기본 제한시간

    public Animator _anistart;//시작과 동시에 나오는 start라는 글씨

    public UILabel _LabelTime; 

    //홈버튼
    public void _HomeButtom()
    {
        // The destination is recorded on cRoot before the loading scene is opened.
        cRoot._GetInst()._loadScene = _eGameRule.MainScene;
        SceneManager.LoadScene((int)_eGameRule.Loding);
    }

    //시간감소
    public void _ProgressBar(TimeSpan time)
    {
        // Only the seconds get zero-padded: 2 min 5 s shows "02:05", 2 min 45 s shows "02:45".
        if (time.Seconds < 10)
        {
            _LabelTime.text = "0" + time.Minutes + ":" + "0" + time.Seconds;
        }
        else
        {
            _LabelTime.text = "0" + time.Minutes + ":" + time.Seconds;
        }

        //시간 시계 줄어들기
        _processbar.fillAmount = 1 - (float)(time.TotalSeconds / _constTime);

        //클리어 시간 설정
        if (time.TotalSeconds <= 0)
        {
            // No time left gives level 3; up to 60 s gives 2, up to 120 s gives 1, up to 180 s
            // gives 0, and above 180 s no branch runs.
            _TimeIcon.spriteName = "TimeBarIcon3";
            cDefenceGame._GetInst()._clearLavel = 3;
            // The level is set first so that cDefenceGame refreshes the reward widgets with it.
            cDefenceGame._GetInst()._UISetting(_onegold, _oneLabel,
                                    _TwoLabel, _ThreeKin);
        }
        else if (time.TotalSeconds > 0 && time.TotalSeconds <= 60)
        {
            _TimeIcon.spriteName = "TimeBarIcon2";
            cDefenceGame._GetInst()._clearLavel = 2;
            cDefenceGame._GetInst()._UISetting(_onegold, _oneLabel,
                                    _TwoLabel, _ThreeKin);
        }

        else if (time.TotalSeconds > 60 && time.TotalSeconds <= 120)
        {
            _TimeIcon.spriteName = "TimeBarIcon1";
            cDefenceGame._GetInst()._clearLavel = 1;
            cDefenceGame._GetInst()._UISetting(_onegold, _oneLabel,
                                    _TwoLabel, _ThreeKin);
        }

        else if (time.TotalSeconds > 120 && time.TotalSeconds <= 180)
        {
            // This branch leaves the icon sprite unchanged.
            cDefenceGame._GetInst()._clearLavel = 0;
            cDefenceGame._GetInst()._UISetting(_onegold, _oneLabel,
                                    _TwoLabel, _ThreeKin);
        }
    }

    //클리어 시간 출력
    public void _EndTime(TimeSpan time)
    {
        TimeSpan cleartime = new TimeSpan(0, 3, 0);
        // Elapsed time is three minutes minus the remaining time: 1:15 left shows "01:45".
        cleartime = cleartime.Add(-time);
        if (cleartime.Seconds < 10)
        {
            _CleartimeLabel.text = "0" + cleartime.Minutes + ":" + "0" + cleartime.Seconds;
        }
        else
        {
            _CleartimeLabel.text = "0" + cleartime.Minutes + ":" + cleartime.Seconds;
        }
    }

    //옵션창
    public void _Button_Option()
    {
        // A time scale of zero freezes scaled game time while the popup is open.
        Time.timeScale = 0;
        // The popup is created under this UI and pushed onto the shared popup stack.
        cPopupAndBackKey._GetInst()._stackObject.Push(Instantiate(cPopupAndBackKey._GetInst()._optionMiniPopup,transform));
    }
    
}
