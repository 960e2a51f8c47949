/*
 * Supplies fixed data for the three jobs and the popups that go with them.
 * _GetCreateJobInformation returns a new cJobInformation subclass per job number, holding
 * duration, hourly pay, pay addition and designated mushroom, with random force and seed rolls and
 * an open check read from PlayerPrefs. The manager also remembers which room opened the card-deck
 * popup and which job opened the stop popup, so _CardSelected and _StopJob must follow their
 * matching _Popup call. Both take a delegate whose result decides whether the action happens, and
 * both then pop the top popup.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class cJobManager : MonoBehaviour
{
    public enum _eJobState
    {
        Open_False,
        Open_True,
        Work_False,
        Work_True,
        Completion,
    }
    public enum _eJobNumber
    {
        Part1,
        Part2,
        Part3,
    }

    public UIScrollView _scrollView;
    public cPopupJobCardDeck _popupCardDeck;
    public GameObject _popupCompletion;
    public GameObject _popupStop;
    [HideInInspector]
    public cJobRoom _room;
    public List<cJob> _listjob;
    /// <summary>
    /// Base for per-job constants; each subclass fills the protected fields in _Init, called from
    /// its constructor.
    /// </summary>
    public abstract class cJobInformation
    {
        /// <summary>
        /// Run length in seconds; cJob derives the hour label and the progress fill from it.
        /// </summary>
        protected int _needsecondtime;
        protected int _paytime;
        protected _eMushRoomNUMBER _designateMushroom;
        /// <summary>
        /// Added to the hourly pay while the designated mushroom sits in a room.
        /// </summary>
        protected int _payaddition;

        protected abstract void _Init();
        public abstract int _GetCreateForce();
        public abstract cKind._eKindNumber _GetCreateSeed();
        

        /// <summary>
        /// In each job the totals equal hourly pay times hours: Part1 gives 200 × 6 = 1200,
        /// upgraded (200 + 200) × 6 = 2400.
        /// </summary>
        public abstract int _GetUpGreadTotalPay();
        public abstract int _GetTotalPay();

        public int _Getneedsecondtime()
        {
            return _needsecondtime;
        }
        public int _GetPayTime()
        {
            return _paytime;
        }
        public int _Getpayaddition()
        {
            return _payaddition;
        }
        public _eMushRoomNUMBER _GetMushroomNumber()
        {
            return _designateMushroom;
        }
        public abstract bool _IsOpen();
    }
    private class cJob1 : cJobInformation
    {
        public cJob1()
        {
            _Init();
        }
        protected override void _Init()
        {
            _needsecondtime = 21600;
            _paytime = 200;
            _payaddition = 200;
            _designateMushroom = _eMushRoomNUMBER.Pipe;

            _GetCreateSeed();
        }

        /// <summary>
        /// Unity's integer Random.Range excludes the upper bound, so this yields 2 or 3.
        /// </summary>
        public override int _GetCreateForce()
        {
            return UnityEngine.Random.Range(2, 4);
        }

        public override cKind._eKindNumber _GetCreateSeed()
        {
            // Range(0, 101) yields 0 to 100, so 80 of 101 values (0 to 79) give LowClass and the
            // other 21 give MiddleClass.
            int percentage = UnityEngine.Random.Range(0, 101);
            if (percentage >= 0 && percentage < 80)
            {
                return cKind._eKindNumber.LowClass;
            }
            else
            {
                return cKind._eKindNumber.MiddleClass;
            }

        }
        public override int _GetTotalPay()
        {
            return 1200;
        }

        public override int _GetUpGreadTotalPay()
        {
            return 2400;
        }
     
        /// <summary>
        /// Open only when the key 1_16 holds the stage-clear or perfect-clear name; the stage-open
        /// name, an empty value or any other value keeps the job closed.
        /// </summary>
        public override bool _IsOpen()
        {
            string str = string.Format("{0}",
                "1_16");
            string value = PlayerPrefs.GetString(str);
            if (value == _eDateKey.StageOpen.ToString())
            {
                return false;
            }
            else if (value == _eDateKey.StageClear.ToString())
            {
                return true;
            }
            else if (value == _eDateKey.StagePerfectClear.ToString())
            {
                return true;
            }

            return false;
        }
    }
    private class cJob2 : cJobInformation
    {
        public cJob2()
        {
            _Init();
        }
        protected override void _Init()
        {
            _needsecondtime = 28800;
            _paytime = 350;
            _payaddition = 200;
            _designateMushroom = _eMushRoomNUMBER.Droplet;
            _GetCreateSeed();
        }

        public override int _GetCreateForce()
        {
            // Yields 4, 5 or 6.
            return UnityEngine.Random.Range(4, 7);
        }

        public override cKind._eKindNumber _GetCreateSeed()
        {
            // 0 to 76 gives LowClass, 77 to 96 MiddleClass, 97 to 100 UpperClass.
            int percentage = UnityEngine.Random.Range(0, 101);
            if (percentage >= 0 && percentage < 77)
            {
                return cKind._eKindNumber.LowClass;
            }
            else if (percentage >= 77 && percentage < 97)
            {
                return cKind._eKindNumber.MiddleClass;
            }
            return cKind._eKindNumber.UpperClass;
        }
        public override int _GetTotalPay()
        {
            // 350 × 8 hours = 2800; the upgraded total is 550 × 8 = 4400.
            return 2800;
        }

        public override int _GetUpGreadTotalPay()
        {
            return 4400;
        }

        public override bool _IsOpen()
        {
            string str = string.Format("{0}",
                "2_16");
            string value = PlayerPrefs.GetString(str);
            if (value == _eDateKey.StageOpen.ToString())
            {
                return false;
            }
            else if (value == _eDateKey.StageClear.ToString())
            {
                return true;
            }
            else if (value == _eDateKey.StagePerfectClear.ToString())
            {
                return true;
            }

            return false;
        }
    }
    private class cJob3 : cJobInformation
    {
        public cJob3()
        {
            _Init();
        }
        protected override void _Init()
        {
            _needsecondtime = 36000;
            _paytime = 400;
            _payaddition = 200;
            _designateMushroom = _eMushRoomNUMBER.Wind;
        }

        public override int _GetCreateForce()
        {
            // Yields 7, 8 or 9.
            return UnityEngine.Random.Range(7, 10);
        }

        public override cKind._eKindNumber _GetCreateSeed()
        {
            // 0 to 61 gives LowClass, 62 to 93 MiddleClass, 94 to 98 UpperClass, and 99 or 100
            // Special.
            int percentage = UnityEngine.Random.Range(0, 101);
            if (percentage >= 0 && percentage < 62)
            {
                return cKind._eKindNumber.LowClass;
            }
            else if (percentage >= 62 && percentage < 94)
            {
                return cKind._eKindNumber.MiddleClass;
            }
            else if (percentage >= 94 && percentage < 99)
            {
                return cKind._eKindNumber.UpperClass;
            }
            return cKind._eKindNumber.Special;
        }
        public override int _GetTotalPay()
        {
            // 400 × 10 hours = 4000; the upgraded total is 600 × 10 = 6000.
            return 4000;
        }

        public override int _GetUpGreadTotalPay()
        {
            return 6000;
        }

        public override bool _IsOpen()
        {
            string str = string.Format("{0}",
                "3_16");
            string value = PlayerPrefs.GetString(str);
            if (value == _eDateKey.StageOpen.ToString())
            {
                return false;
            }
            else if (value == _eDateKey.StageClear.ToString())
            {
                return true;
            }
            else if (value == _eDateKey.StagePerfectClear.ToString())
            {
                return true;
            }

            return false;
        }

    }

    /// <summary>
    /// Each call builds a new object; a value outside the three parts returns null.
    /// </summary>
    public cJobInformation _GetCreateJobInformation(_eJobNumber number)
    {
        switch (number)
        {
            case _eJobNumber.Part1:
                return new cJob1();
            case _eJobNumber.Part2:
                return new cJob2();
            case _eJobNumber.Part3:
                return new cJob3();
        }
        return null;
    }
    public delegate bool _BattleGoJob();
    /// <summary>
    /// The room is stored before the popup opens, so a later card choice lands in it.
    /// </summary>
    public void _PopupCreateCardDeck(cJobRoom room)
    {
        _room = room;
        GameObject obj = Instantiate(_popupCardDeck.gameObject, transform);
        cPopupAndBackKey._GetInst()._stackObject.Push(obj);
        cPopupJobCardDeck script = obj.GetComponent<cPopupJobCardDeck>();
        script._Init();
    }
    public delegate bool _Selected();

    /// <summary>
    /// Placing the card depends on the delegate; in either case the top popup is popped and
    /// destroyed when the stack is not empty.
    /// </summary>
    public void _CardSelected(_Selected dSelected, cMushRoom obj)
    {
        if(dSelected())
        {
            _room._SetRoom(obj);
        }
        if (cPopupAndBackKey._GetInst()._stackObject.Count >= 1)
        {
            Destroy(cPopupAndBackKey._GetInst()._stackObject.Pop());
        }
    }
    cJob _job;
    /// <summary>
    /// Remembers the job for _StopJob; a later call replaces it.
    /// </summary>
    public void _PopupCreateJobStop(cJob job)
    {
        GameObject obj = Instantiate(_popupStop.gameObject, transform);
        cPopupAndBackKey._GetInst()._stackObject.Push(obj);
        _job = job;
    }
    public delegate bool _JobStop();
    /// <summary>
    /// A true result stops the remembered job; a false one only closes the popup.
    /// </summary>
    public void _StopJob(_JobStop dstop)
    {
        if (dstop())
        {
            _job._Stop();
        }
        if (cPopupAndBackKey._GetInst()._stackObject.Count >= 1)
        {
            Destroy(cPopupAndBackKey._GetInst()._stackObject.Pop());
        }
    }
}
