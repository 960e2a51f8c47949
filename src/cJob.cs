/*
 * Drives one timed job slot on screen. Start loads the slot's cJobInformation from the job
 * manager, shows whether the job is open and its hourly pay, and resumes a run saved in
 * PlayerPrefs. _StartWork saves an end time and each room's card number, then the _timeProcess
 * coroutine counts down once a second, updating the time label and progress bar, and finally shows
 * the completion object and an exclamation mark. _Stop, reached through the manager's stop popup,
 * clears the saved time and releases the rooms. _ImmedateCommit pays out through a completion
 * popup and resets the slot, while cJobRoom switches the pay upgrade through _UpGreadPay and
 * _NotUpGreadPay.
 */
using UnityEngine;
using System;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;

public class cJob : MonoBehaviour {
    public GameObject _BorderClose;
    public cJobManager._eJobNumber _number;
    /// <summary>
    /// Set only in Start, from whether the job information reports the job as open.
    /// </summary>
    cJobManager._eJobState _state;
    /// <summary>
    /// Remaining time of the current run; the one-hour default is replaced by _StartWork or
    /// _ReStartWork before any countdown starts.
    /// </summary>
    System.TimeSpan _timeCount = new System.TimeSpan(1, 0, 0);
    /// <summary>
    /// One-second step subtracted on each countdown tick.
    /// </summary>
    System.TimeSpan _constSeconds = new System.TimeSpan(0, 0, 1);
    
    cJobManager.cJobInformation _infomation;
    public UILabel _stateLabel;
    public GameObject _idleButton;
    public GameObject _startButton;
    public GameObject _stopButton;
    public UILabel _LabelTime;
    public UISprite _progress;
    [HideInInspector]
    public bool _isupgread;
    /// <summary>
    /// Rooms of this job, each holding at most one card; the Start button appears only once every
    /// room is filled, see cJobRoom._SetRoom.
    /// </summary>
    public List<cJobRoom> _listRoom = new List<cJobRoom>();
    public GameObject _ObjectCompletion;
	void Start () {
        _infomation = cManagerMainScene._GetInst()._jobManager._GetCreateJobInformation(_number);
        if(_infomation._IsOpen())
        {
            _BorderClose.SetActive(false);
            _state = cJobManager._eJobState.Open_True;
        }
        else
        {
            _BorderClose.SetActive(true);
            _state = cJobManager._eJobState.Open_False;
        }
        // The pay line is the per-hour word, the base hourly pay and the gold word; _UpGreadPay
        // shows the same line with the pay addition included.
        _stateLabel.text = LanguageManager.GetInstance().GetWord("#PerHour") + " " + _infomation._GetPayTime().ToString() + " " + LanguageManager.GetInstance().GetWord("#AcquisitionGold");
        // Whole hours by integer division, e.g. 21600 seconds / 3600 = 6.
        _LabelTime.text = (_infomation._Getneedsecondtime() / 3600).ToString() + LanguageManager.GetInstance().GetWord("#Time");
        // Runs after the labels are set, so a saved run's countdown then takes over the time
        // label.
        _ReStartWork();

        cRoot._GetInst()._GetNotice(_eScenePlace.Job)._NoticeInitalization();
    }
    /// <summary>
    /// Shows base plus addition, e.g. 200 + 200 = 400 for Part1, and marks the run as upgraded.
    /// </summary>
    public void _UpGreadPay()
    {
        _stateLabel.text = LanguageManager.GetInstance().GetWord("#PerHour") + " " + (_infomation._GetPayTime() + _infomation._Getpayaddition()).ToString() + " " +LanguageManager.GetInstance().GetWord("#AcquisitionGold");
        _isupgread = true;
    }
    /// <summary>
    /// Restores the base hourly pay and clears the upgrade flag.
    /// </summary>
    public void _NotUpGreadPay()
    {
        _stateLabel.text = LanguageManager.GetInstance().GetWord("#PerHour") + " " + _infomation._GetPayTime().ToString() + " " + LanguageManager.GetInstance().GetWord("#AcquisitionGold");
        _isupgread = false;
    }
    public cJobManager.cJobInformation _GetInformatrion()
    {
        return _infomation;
    }
    /// <summary>
    /// Saves the end time under a key such as JobPart1_Time, and each room's card enum number under
    /// a key such as Part1JobRoom0 for room index 0, so _ReStartWork can rebuild the slot later.
    /// </summary>
    public void _StartWork()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
            // The end time is stored as local DateTime text in the invariant culture and read back
            // the same way, so a change of device culture in between does not matter.
            System.DateTime now = System.DateTime.Now;
            // End = now + needed seconds; 21600 seconds puts it six hours ahead.
            System.DateTime endTime = now.Add(new System.TimeSpan(0, 0, _infomation._Getneedsecondtime()));
            string str = string.Format("{0}{1}{2}",
                    _eDateKey.Job.ToString(),
                    _number,
                    "_Time");
            PlayerPrefs.SetString(str, endTime.ToString(CultureInfo.InvariantCulture));
            _timeCount = new TimeSpan(0, 0, _infomation._Getneedsecondtime());
            for(int i = 0; i < _listRoom.Count; i++)
            {
                string roomKey = string.Format("{0}{1}{2}",
                        _number.ToString(),
                        _eDateKey.JobRoom.ToString(),
                        _listRoom[i]._idx);
                PlayerPrefs.SetString(roomKey, ((int)_listRoom[i]._GetRoom()._number).ToString());
                _listRoom[i]._GetRoom()._StartWork();
            }

            // The countdown starts from the full need time set above.
            StartCoroutine("_timeProcess");

            _stopButton.SetActive(true);
            _startButton.SetActive(false);
    }
    public void _Idle()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
    }
    
    /// <summary>
    /// An empty saved value means no run, leaving the slot idle. Remaining time is end minus now,
    /// so when the end has already passed it is zero or negative, the countdown loop is skipped and
    /// completion is shown at once.
    /// </summary>
    public void _ReStartWork()
    {
        string str = string.Format("{0}{1}{2}",
                                _eDateKey.Job.ToString(),
                                _number,
                                "_Time");
        string value = PlayerPrefs.GetString(str);
        if (value != string.Empty)
        {
            System.DateTime targetTime = System.Convert.ToDateTime(value, CultureInfo.InvariantCulture);
            System.DateTime presentTime = System.DateTime.Now;
            _timeCount = targetTime - presentTime;
            for (int i = 0; i < _listRoom.Count; i++)
            {
                string roomKey = string.Format("{0}{1}{2}",
                        _number.ToString(),
                        _eDateKey.JobRoom.ToString(),
                        _listRoom[i]._idx);
                string roomValue = PlayerPrefs.GetString(roomKey);
                // Rooms are restored in index order and restoring stops at the first room with no
                // saved card.
                if (roomValue == string.Empty)
                {
                    break;
                }
                // The saved value indexes the mushroom card list, and a fresh copy of that card is
                // placed in the room.
                int index = int.Parse(roomValue);
                GameObject card = Instantiate(cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[index].gameObject);
                _listRoom[i]._SetRoom(card.GetComponent<cMushRoom>());
                _listRoom[i]._GetRoom()._StartWork();
            }
            StartCoroutine("_timeProcess");

            _idleButton.SetActive(false);
            _stopButton.SetActive(true);
            _startButton.SetActive(false);
        }
    }
    /// <summary>
    /// Only opens the confirmation popup; the job manager remembers this job and calls _Stop if the
    /// player confirms.
    /// </summary>
    public void _StopWork()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        cManagerMainScene._GetInst()._jobManager._PopupCreateJobStop(this);
    }
    /// <summary>
    /// Clears the saved end time so the run is not resumed, ends the countdown, restores the idle
    /// button and hour label, and drops any pay upgrade. Every room must hold a card here, since
    /// _GetRoom is used without a null check.
    /// </summary>
    public void _Stop()
    {
        string str = string.Format("{0}{1}{2}",
                        _eDateKey.Job.ToString(),
                        _number,
                        "_Time");
        PlayerPrefs.SetString(str, string.Empty);
        StopAllCoroutines();
        _stopButton.SetActive(false);
        _startButton.SetActive(false);
        _idleButton.SetActive(true);
        _LabelTime.text = (_infomation._Getneedsecondtime() / 3600).ToString() + LanguageManager.GetInstance().GetWord("#Time");
        _progress.fillAmount = 0.0f;
        _NotUpGreadPay();
        for (int i = 0; i < _listRoom.Count; i++)
        {
            _listRoom[i]._GetRoom()._JobStopWork();
        }
    }
    /// <summary>
    /// Each tick subtracts a second before drawing, so a 21600-second run first shows 5 hours 59
    /// minutes 59 seconds.
    /// </summary>
    IEnumerator _timeProcess()
    {
        while (_timeCount.TotalSeconds > 0)
        {
            _timeCount = _timeCount.Add(-_constSeconds);
            // From a minute to an hour shows minutes and seconds, under a minute seconds only.
            if (_timeCount.TotalSeconds < 60 * 60 && _timeCount.TotalSeconds >= 60)
            {
                _LabelTime.text = _timeCount.Minutes + LanguageManager.GetInstance().GetWord("#Minute") + _timeCount.Seconds + LanguageManager.GetInstance().GetWord("#Second");
            }
            else if (_timeCount.TotalSeconds < 60)
            {
                _LabelTime.text = _timeCount.Seconds + LanguageManager.GetInstance().GetWord("#Second");
            }
            else
            {
                _LabelTime.text = _timeCount.Hours + LanguageManager.GetInstance().GetWord("#Hour") +
                              _timeCount.Minutes + LanguageManager.GetInstance().GetWord("#Minute") +
                              _timeCount.Seconds + LanguageManager.GetInstance().GetWord("#Second");
            }
            // Fill is the done fraction: with 21600 needed and 5400 left, 1 - 5400/21600 = 0.75.
            _progress.fillAmount = 1.0f - (float)(_timeCount.TotalSeconds/ _infomation._Getneedsecondtime());
            yield return new WaitForSeconds(1.0f);
        }
        // After the countdown the completion object appears and an exclamation mark is attached to
        // the bottom button for the job place.
        StopAllCoroutines();
        _ObjectCompletion.SetActive(true);


        if(cManagerMainScene._GetInst()._IsExclamation(_eScenePlace.Job))
        {
            yield return null;
        }
        cManagerMainScene.cExclamation ex = new cManagerMainScene.cExclamation();
        ex._place = _eScenePlace.Job;
        ex._GetObj().transform.parent =
            cManagerMainScene._GetInst()._BottomButtonList[(int)ex._place].transform;
        ex._GetObj().transform.localScale = new Vector3(50, 50, 1);

        // The mark sits at a third of the active button sprite's size, mirrored to the left: a 90
        // by 90 sprite gives (-30, 30).
        Vector3 objpos = Vector3.zero;
        if (cManagerMainScene._GetInst()._BottomButtonList[(int)ex._place]._onObj.activeSelf)
        {
            objpos = (cManagerMainScene._GetInst()._BottomButtonList[(int)ex._place]._onObj.GetComponent<UISprite>().localSize) / 9.0f * 3;
            objpos.x *= -1;
            ex._GetObj().transform.localPosition = objpos;
        }
        else
        {
            objpos = (cManagerMainScene._GetInst()._BottomButtonList[(int)ex._place]._offObj.GetComponent<UISprite>().localSize / 9.0f * 3);
            objpos.x *= -1;
            ex._GetObj().transform.localPosition = objpos;
        }
        cManagerMainScene._GetInst()._AddExclamation(ex);
    }
    /// <summary>
    /// Pays out a finished run: counts the job achievement, clears the saved end time and returns
    /// every room card to waiting, so the same cards can start again. The completion popup is
    /// pushed on the popup stack and given the total pay, upgraded when _isupgread is set, plus a
    /// random force and seed rolled by the job information.
    /// </summary>
    public void _ImmedateCommit()
    {
        cRoot._GetInst()._listAch[(int)eAchievement.Job]._AddCount();
        string str = string.Format("{0}{1}{2}",
                        _eDateKey.Job.ToString(),
                        _number,
                        "_Time");
        PlayerPrefs.SetString(str, string.Empty);
        _ObjectCompletion.SetActive(false);
        _stopButton.SetActive(false);
        _startButton.SetActive(true);
        _progress.fillAmount = 0.0f;
        _LabelTime.text = (_infomation._Getneedsecondtime() / 3600).ToString() + LanguageManager.GetInstance().GetWord("#Time"); 
        for (int i = 0; i < _listRoom.Count; i++)
        {
            _listRoom[i]._GetRoom()._JobWaitWork();
        }

        GameObject obj =  Instantiate(cManagerMainScene._GetInst()._jobManager._popupCompletion,
                    cManagerMainScene._GetInst()._jobManager.transform);
        cPopupAndBackKey._GetInst()._stackObject.Push(obj);

        int sum = 0;
        if(_isupgread)
        {
            sum = _infomation._GetUpGreadTotalPay();
        }
        else
        {
            sum = _infomation._GetTotalPay();
        }
        obj.GetComponent<cPopupJobCompletion>()._Init(sum, _infomation._GetCreateForce(), _infomation._GetCreateSeed());

        // Removes every job exclamation mark; i-- keeps the next entry from being skipped after
        // RemoveAt shifts the list.
        for (int i = 0; i < cManagerMainScene._GetInst()._listExclamation.Count; i++)
        {
            if(cManagerMainScene._GetInst()._listExclamation[i]._place == _eScenePlace.Job)
            {
                Destroy(cManagerMainScene._GetInst()._listExclamation[i]._GetObj());
                cManagerMainScene._GetInst()._listExclamation[i] = null;
                cManagerMainScene._GetInst()._listExclamation.RemoveAt(i);
                i--;
            }
        }
    }
}
