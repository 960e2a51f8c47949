/*
 * Fills one achievement row from a cRoot.cAchievementInfo and lets the player claim its reward.
 * _Init writes the title, state, icon, progress text, fill bar and button label. It shows a
 * finished state once _Level has passed the last gift, and otherwise the progress toward the
 * current gift. _ButtonEvent claims through _Gift only when _Count has reached the current gift's
 * _MaxCount, then calls _Init again on the same info. _Button_False and _Button_True are always
 * toggled as a pair.
 */
using UnityEngine;

public class cAchievement : MonoBehaviour {
    public UI2DSprite _Icon;
    public UILabel _LabelTitle;
    public UILabel _LabelState;
    public UILabel _LabelProgress;
    public UI2DSprite _Progress;
    public UILabel _LabelButton;
    public UIButton _Button;

    public GameObject _Button_False;
    public GameObject _Button_True;

    /// <summary>
    /// Kept from _Init so _ButtonEvent checks and claims the same achievement.
    /// </summary>
    private cRoot.cAchievementInfo _info;

    public void _Init(cRoot.cAchievementInfo info)
    {
        _info = info;
        _LabelTitle.text = info._LanguageTitle();
        _LabelState.text = info._LanguageState();
        _Icon.sprite2D = info._sprite;

        // Sizes the sprite to its texture first, then scales it up by 2.5.
        _Icon.MakePixelPerfect();
        _Icon.transform.localScale = new Vector2(2.5f, 2.5f);

        // Past the last gift, progress is shown against the final gift at index _Level - 1 and the
        // bar is full.
        if (_info._Level >= info._listGift.Length)
        {
        	// Ach_j shows a level label chosen by _Level instead of a count.
        	if(info._number == _eDateKey.Ach_j)
			{
				if(info._Level == 0)
				{
					_LabelProgress.text = string.Format("{0}","Lv4");
				}
				else if(info._Level == 1)
				{
					_LabelProgress.text = string.Format("{0}","Lv7");
				}
				else if(info._Level == 2)
				{
					_LabelProgress.text = string.Format("{0}","Lv9");
				}
				else if(info._Level == 3)
				{
					_LabelProgress.text = string.Format("{0}","Lv9");
				}
			}
			else
			{
           		_LabelProgress.text = string.Format("{0}{1}{2}", info._Count.ToString(), "/", info._listGift[info._Level - 1]._MaxCount);
			}
            _Progress.fillAmount = 1;

            _LabelButton.text = LanguageManager.GetInstance().GetWord("#Complete");

            _Button_False.SetActive(true);
            _Button_True.SetActive(false);
        }
        else
        {
        	if(info._number == _eDateKey.Ach_j)
			{
				if(info._Level == 0)
				{
					_LabelProgress.text = string.Format("{0}","Lv4");
				}
				else if(info._Level == 1)
				{
					_LabelProgress.text = string.Format("{0}","Lv7");
				}
				else if(info._Level == 2)
				{
					_LabelProgress.text = string.Format("{0}","Lv9");
				}
			}
			else
			{
            	_LabelProgress.text = string.Format("{0}{1}{2}", info._Count.ToString(), "/", info._listGift[info._Level]._MaxCount);
			}
            // Example: _Count 7 and _MaxCount 10 give 7/10 and a fill of 0.7.
            _Progress.fillAmount = (float)info._Count / (float)info._listGift[info._Level]._MaxCount;

            _LabelButton.text = info._listGift[info._Level]._GiftCount.ToString();

            // A negative difference means the goal is not reached, so only the unavailable button
            // shows; a met goal leaves both buttons as they were.
            if (_info._Count - _info._listGift[_info._Level]._MaxCount < 0)
            {
                _Button_False.SetActive(true);
                _Button_True.SetActive(false);
            }
        }
    }

    public void _ButtonEvent()
    {
        if (_info._Level >= _info._listGift.Length)
        {
            _Button_False.SetActive(true);
            _Button_True.SetActive(false);
            _LabelButton.text = LanguageManager.GetInstance().GetWord("#Complete");
            return;
        }

        // Claiming needs _Count to be at least the current gift's _MaxCount, the same test _Init
        // uses.
        if (_info._Count - _info._listGift[_info._Level]._MaxCount < 0)
        {
            _Button_False.SetActive(true);
            _Button_True.SetActive(false);
        }
        else
        {
            // Claims the reward, then redraws the row from the updated info.
            _info._Gift();
            _Init(_info);

            _Button_False.SetActive(false);
            _Button_True.SetActive(true);

            cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._UI_rubyGet);
            // From _Level 3 on, the row shows as completed and no further goal is checked.
            if (_info._Level >= 3)
            {
                _Button_False.SetActive(true);
                _Button_True.SetActive(false);
                _LabelButton.text = LanguageManager.GetInstance().GetWord("#Complete");
                return;
            }


            // For Ach_n the button returns to unavailable right after a claim, whatever the count.
            if (_info._number == _eDateKey.Ach_n)
            {
                _Button_False.SetActive(true);
                _Button_True.SetActive(false);
            }
            else if (_info._Count - _info._listGift[_info._Level]._MaxCount < 0)
            {
                _Button_False.SetActive(true);
                _Button_True.SetActive(false);
            }
        }
    }
}
