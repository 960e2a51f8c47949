/*
 * Runs a timed mini-game. _StartGame starts a three-minute countdown and three falling stars
 * spaced 45 seconds apart. Once _GameStart is set, Update drops up to six obstacle blocks into
 * random map cells, one every 15 to 21 seconds. Start builds a pooled warning and explosion effect
 * for each star. When the countdown runs out, _EndGame pays the reward tier chosen by _clearLavel
 * through cRoot, reveals the matching reward panels and stops this component's coroutines.
 * _UISetting fills the reward widgets from the same tier table, and _GetInst gives other scripts
 * the instance registered in Awake.
 */
using UnityEngine;
using System.Collections;

public class cBallGame : MonoBehaviour
{
    public cBallGameUI _ui;
    /// <summary>
    /// Update does nothing while this is false, so neither blocks nor _totaltime advance.
    /// </summary>
    public bool _GameStart;
    public Transform _camera;
    public GameObject[] _ball;
    public GameObject _FalingStar;
    private GameObject[] _effectBoom;
    private GameObject[] _effectWarning;

    public cTouchManager _touchManager;

    /// <summary>
    /// Cached instance returned by _GetInst; Awake overwrites it with whichever instance woke last.
    /// </summary>
    private static cBallGame _ballgame = null;

    public cMapManager _mapManager;

    public cSoundManager _soundManager;


    //별 소환
    private Vector2 _wall = new Vector2(-4.5f, -2.5f);
    /// <summary>
    /// Bounds for the random y of a star's wall point; they reach Random.Range high value first,
    /// giving a y between -5 and 3.
    /// </summary>
    private float _wallYup = 3.0f;
    private float _wallYdown = -5.0f;

    /// <summary>
    /// Star launch point; its y is replaced by a value between _startY and _endY, and its x is
    /// negated for a star coming from the other side.
    /// </summary>
    private Vector2 _start = new Vector2(10, 15);
    private float _startY = 15;
    private float _endY = 20;


    //운석 소환
    public float _time;
    /// <summary>
    /// Two obstacle prefabs; each placed block is picked from them at random.
    /// </summary>
    public GameObject[] _block = new GameObject[2];
    /// <summary>
    /// Seconds until the next block, redrawn between 15 and 21 after each block that lands.
    /// </summary>
    private float _randomtime;    
    /// <summary>
    /// Seconds of play since _GameStart became true.
    /// </summary>
    public float _totaltime;
    /// <summary>
    /// Index into the four reward tiers, so it must stay within 0..3; tier 0 pays gold only.
    /// </summary>
    public int _clearLavel;


    /// <summary>
    /// Blocks placed so far; also the map row for the next block, so blocks fill rows 0 to 5 in
    /// order.
    /// </summary>
    private int _count;
    /// <summary>
    /// Used as the pool size for boom and warning effects and as the star count in _I_FallingStar;
    /// set to 3 in Start.
    /// </summary>
    private int _starCount;

    //타이머
    private System.TimeSpan _ts = new System.TimeSpan(0, 3, 0);
    /// <summary>
    /// One-second step that _I_Time subtracts from _ts on each tick; _ts starts at three minutes.
    /// </summary>
    private System.TimeSpan _mints = new System.TimeSpan(0, 0, 1);

    //보상
    private cBallGameClear[] _listClear;
    /// <summary>
    /// One reward tier: enhancement stones, gold, and a creature kind with its sprite name.
    /// </summary>
    private class cBallGameClear
    {
        private sForce _force;
        private sGold _gold;
        private sKind _kind;

        public cBallGameClear(sForce force, sGold gold, sKind kind)
        {
            this._force = force;
            this._gold = gold;
            this._kind = kind;
        }
        public sForce _GetForce()
        {
            return this._force;
        }
        public sGold _GetGold()
        {
            return this._gold;
        }
        public sKind _GetKind()
        {
            return this._kind;
        }
    }

    /// <summary>
    /// Value wrapper holding one reward amount behind a getter.
    /// </summary>
    private struct sForce
    {
        private int _force;

        public sForce(int force)
        {
            this._force = force;
        }
        public int _GetForce()
        {
            return this._force;
        }
    }

    private struct sGold
    {
        private int _gold;

        public sGold(int gold)
        {
            this._gold = gold;
        }

        public int _GetGold()
        {
            return this._gold;
        }
    }

    /// <summary>
    /// Creature class to reward, plus the sprite name _UISetting shows for it.
    /// </summary>
    private struct sKind
    {
        private cKind._eKindNumber _number;
        private string _spritename;

        public sKind(cKind._eKindNumber number, string spritename)
        {
            this._number = number;
            this._spritename = spritename;
        }
        public string _GetSpritename()
        {
            return this._spritename;
        }
       
        public cKind._eKindNumber _GetKind()
        {
            return this._number;
        }
    }


    /// <summary>
    /// Returns the cached instance and searches the scene only when none is set yet; the result is
    /// null if the scene has no cBallGame.
    /// </summary>
    public static cBallGame _GetInst()
    {
        if (_ballgame == null)
        {
            _ballgame = FindObjectOfType(typeof(cBallGame)) as cBallGame;

        }
        return _ballgame;
    }

    void Awake()
    {
        // Registering here means _GetInst needs no scene search once this object is awake.
        _ballgame = this;
    }

    // Use this for initialization
    void Start()
    {
        // Start only plays the opening animation and builds the effect pools; the timer and the
        // stars begin in _StartGame.
        _ui._animatorStart.SetTrigger("_Start");
        // Three effect pairs are pooled, one per star launched by _I_FallingStar, which indexes them
        // by the same counter.
        _starCount = 3;
        _effectBoom = new GameObject[_starCount];
        _effectWarning = new GameObject[_starCount];
        for (int i = 0; i < _starCount; ++i)
        {
            // Effects are loaded from Resources and kept inactive until a falling star uses them.
            _effectBoom[i] = Instantiate(Resources.Load("MiniGame/Ball/Effect_FallingStarBoom")) as GameObject;
            _effectBoom[i].SetActive(false);

            _effectWarning[i] = Instantiate(Resources.Load("MiniGame/Ball/Warning")) as GameObject;
            _effectWarning[i].SetActive(false);
        }
        // The first block waits 15 to 21 seconds of play.
        _randomtime = Random.Range(15.0f, 21.0f);

        _ListCreateClear();
    }

    // Update is called once per frame
    void Update()
    {
        if (_GameStart == false)
            return;
        _totaltime += Time.deltaTime;

        if (_count < 6)
        {
            _time += Time.deltaTime;
            if (_time >= _randomtime)
            {
                _time = 0.0f;

                // The row is fixed by _count and the column is random; for example, _count 2 and
                // randomindex 4 give cell 16, so _mapList needs at least 36 cells.
                int randomindex = Random.Range(0, 6);
                int cellindex = _count * 6 + randomindex;

                // Only an empty cell takes a block, and _count advances only on success, so the
                // row stays the same until a block lands.
                if (_mapManager._mapList[cellindex]._object == null)
                {
                    // Random whole-degree tilt about z, from 0 to 359.
                    Quaternion rotate = Quaternion.Euler(0.0f, 0.0f, Random.Range(0, 360));

                    // The block is parented to the cell and centred on it, and the cell records it
                    // so later picks see that cell as taken.
                    GameObject obj = Instantiate(_block[Random.Range(0, 2)], _mapManager._mapList[cellindex].transform);
                    obj.transform.localRotation = rotate;
                    obj.transform.localPosition = Vector2.zero;
                    _mapManager._mapList[cellindex]._object = obj;
                    _count++;
                    _randomtime = Random.Range(15.0f, 21.0f);
                }
                else
                {
                   // 31 is above the 21-second maximum delay, so the next frame retries at once
                   // with a new random column.
                   _time = 31.0f;
                }

            }
        }
        else
        {
            // After six blocks Update is switched off.
            enabled = false;
        }
    }
 

    /// <summary>
    /// Launches _starCount stars one at a time, 45 seconds apart, so with three stars the last one
    /// starts 90 seconds in; each star uses the warning and boom effects with its own index.
    /// </summary>
    public IEnumerator _I_FallingStar()
    {
        int flog = 0;

        for (int i = 0; i < _starCount; ++i)
        {
            // Both points are reset on each pass, so the x flip below applies to one star only
            // instead of compounding.
            _wall = new Vector2(-4.5f, -2.5f);
            _start = new Vector2(10, 15);

            flog = Random.Range(0, 2);

            GameObject falingStar = Instantiate(_FalingStar);
            cFallingStar cfalling = falingStar.GetComponent<cFallingStar>();

            _start.y = Random.Range(_startY, _endY);
            _wall.y = Random.Range(_wallYup, _wallYdown);

            // 0 keeps the original side and 1 mirrors both points across x = 0; for example, start
            // (10, 17.3) and wall (-4.5, 1.2) become (-10, 17.3) and (4.5, 1.2).
            switch(flog)
            {
                case 0:
                    break;
                case 1:
                    _wall.x *= -1.0f;
                    _start.x *= -1.0f;
                     // The warning is turned only on the flipped branch; an unflipped star keeps
                     // the effect's existing rotation.
                     _effectWarning[i].transform.rotation = Quaternion.Euler(0, 180, 0);
                    break;
            }

            // cFallingStar receives its path and warning effect here, then a new ball and its boom
            // effect through _GetObject.
            cfalling._TweenSetting(_start, _wall, _effectWarning[i]);

            GameObject ball1 = Instantiate(_ball[0]);

            cfalling._GetObject(ball1, _effectBoom[i]);

            yield return new WaitForSeconds(45);
        }
    }

    /// <summary>
    /// Jiggles the camera six times, alternating an x offset of up to 0.2 left and then right at
    /// fixed y -0.5 and z -10, each held for 0.01 to 0.05 seconds.
    /// </summary>
    private IEnumerator _Shake()
    {
        _camera.transform.position = new Vector3(Random.Range(-0.2f, 0), -0.5f, -10);
        yield return new WaitForSeconds(Random.Range(0.01f, 0.05f));

        _camera.transform.position = new Vector3(Random.Range(0.2f, 0), -0.5f, -10);
        yield return new WaitForSeconds(Random.Range(0.01f, 0.05f));

        _camera.transform.position = new Vector3(Random.Range(-0.2f, 0), -0.5f, -10);
        yield return new WaitForSeconds(Random.Range(0.01f, 0.05f));

        _camera.transform.position = new Vector3(Random.Range(0.2f, 0), -0.5f, -10);
        yield return new WaitForSeconds(Random.Range(0.01f, 0.05f));

        _camera.transform.position = new Vector3(Random.Range(-0.2f, 0), -0.5f, -10);
        yield return new WaitForSeconds(Random.Range(0.01f, 0.05f));

        _camera.transform.position = new Vector3(Random.Range(0.2f, 0), -0.5f, -10);
        yield return new WaitForSeconds(Random.Range(0.01f, 0.05f));
    }

    /// <summary>
    /// Counts _ts down one second per real second and refreshes the progress bar on each tick; from
    /// three minutes that is 180 ticks before _EndGame runs.
    /// </summary>
    private IEnumerator _I_Time()
    {
        // The loop stops once less than a second remains, which is after the tick that reaches
        // 0:00.
        while (_ts.TotalSeconds >= 1)
        {
            _ts = _ts.Add(-_mints);
            _ui._ProgressBar(_ts);

            yield return new WaitForSeconds(1.0f);
        }

        _EndGame();
    }

    public void _ShakeStart()
    {
        // StartCoroutine would fail on an inactive object, so the shake is skipped then.
        if (!gameObject.activeSelf)
            return;
        StartCoroutine(_Shake());
    }

    public void _StartGame()
    {
        // Starts the star sequence and the countdown together; blocks depend separately on
        // _GameStart.
        StartCoroutine(_I_FallingStar());
        StartCoroutine(_I_Time());
    }

    /// <summary>
    /// Pays gold for every tier and, for tiers above 0, enhancement stones and a creature; only the
    /// reward panels that were paid are shown.
    /// </summary>
    public void _EndGame()
    {
        _ui._EndTime(_ts);
        cRoot._GetInst()._SetCoin(_listClear[_clearLavel]._GetGold()._GetGold());
        _ui._TwoLabel.transform.parent.gameObject.SetActive(false);
        _ui._ThreeKin.transform.parent.gameObject.SetActive(false);

        if (_clearLavel != 0)
        {
            cRoot._GetInst()._SetForce(_listClear[_clearLavel]._GetForce()._GetForce());
            _ui._TwoLabel.transform.parent.gameObject.SetActive(true);
        }
        if (_clearLavel != 0)
        {
            cRoot._GetInst()._SetKind(_listClear[_clearLavel]._GetKind()._GetKind());
            _ui._ThreeKin.transform.parent.gameObject.SetActive(true);
        }

        _touchManager.gameObject.SetActive(false);

        // The time achievement counts only when the clear panel was not already open and the
        // countdown reached zero.
        if(_ui._Clear.activeSelf == false)
        {
            if(_ts.TotalSeconds <= 0)
            {
                cRoot._GetInst()._listAch[(int)eAchievement.BallGameTime]._AddCount();
            }
        }
        _ui._Clear.SetActive(true);
        // Stops the timer, the star sequence and any shake so that none of them act after the
        // result screen appears.
        StopAllCoroutines();
    }


    /// <summary>
    /// Same block placement step as Update, including the 31-second retry; it adds Time.deltaTime,
    /// so it has to run once per frame to keep time correctly.
    /// </summary>
    private void _CreateWallObject()
    {
        if (_count < 6)
        {
            _time += Time.deltaTime;
            if (_time >= _randomtime)
            {
                _time = 0.0f;

                int randomindex = Random.Range(0, 6);
                int cellindex = _count * 6 + randomindex;

                if (_mapManager._mapList[cellindex]._object == null)
                {
                    Quaternion rotate = Quaternion.Euler(0.0f, 0.0f, Random.Range(0, 360));

                    GameObject obj = Instantiate(_block[Random.Range(0, 2)], _mapManager._mapList[cellindex].transform);
                    obj.transform.localRotation = rotate;
                    obj.transform.localPosition = Vector2.zero;
                    _mapManager._mapList[cellindex]._object = obj;
                    _count++;
                    _randomtime = Random.Range(15.0f, 21.0f);
                }
                else
                {
                    _time = 31.0f;
                }

            }
        }
    }

    /// <summary>
    /// Reward tiers indexed by _clearLavel: gold 300, 600, 1200 and 3600, and stones 0, 5, 10 and
    /// 15; _EndGame never pays tier 0's creature entry.
    /// </summary>
    private void _ListCreateClear()
    {
        _listClear = new cBallGameClear[]
        {
            new cBallGameClear(new sForce(0), new sGold(300), new sKind(cKind._eKindNumber.LowClass, "Farm_7")),
            new cBallGameClear(new sForce(5), new sGold(600), new sKind(cKind._eKindNumber.LowClass, "Farm_7")),
            new cBallGameClear(new sForce(10), new sGold(1200), new sKind(cKind._eKindNumber.MiddleClass, "Farm_8")),
            new cBallGameClear(new sForce(15), new sGold(3600), new sKind(cKind._eKindNumber.UpperClass, "Farm_9"))
        };
    }

    /// <summary>
    /// Fills the result widgets from the current tier. Each number is wrapped in color tags ahead
    /// of its localized word, and the kind label always shows a count of 1 with the localized class
    /// name.
    /// </summary>
    public void _UISetting(UISprite gold, UILabel goldlabel, UILabel forcelabel, UISprite kind)
    {
        goldlabel.text = "[FFE300FF]" + _listClear[_clearLavel]._GetGold()._GetGold().ToString() + "[FFFFFFFF]" + " " + LanguageManager.GetInstance().GetWord("#Gold");
        forcelabel.text = "[FFE300FF]" + _listClear[_clearLavel]._GetForce()._GetForce().ToString() + "[FFFFFFFF]" + " " + LanguageManager.GetInstance().GetWord("#EnhancedStone");
        switch (_listClear[_clearLavel]._GetKind()._GetKind())
        {
            case cKind._eKindNumber.LowClass:
                kind.spriteName = _listClear[_clearLavel]._GetKind()._GetSpritename();
                _ui._ThreeLabel.text = "[FFE300FF]" + "1" + "[FFFFFFFF]" + " " + LanguageManager.GetInstance().GetWord("#LowClass");
                break;
            case cKind._eKindNumber.MiddleClass:
                kind.spriteName = _listClear[_clearLavel]._GetKind()._GetSpritename();
                _ui._ThreeLabel.text = "[FFE300FF]" + "1" + "[FFFFFFFF]" + " " + LanguageManager.GetInstance().GetWord("#MiddleClass");
                break;
            case cKind._eKindNumber.UpperClass:
                kind.spriteName = _listClear[_clearLavel]._GetKind()._GetSpritename();
                _ui._ThreeLabel.text = "[FFE300FF]" + "1" + "[FFFFFFFF]" + " " + LanguageManager.GetInstance().GetWord("#UpperClass");
                break;
            case cKind._eKindNumber.Special:
                kind.spriteName = _listClear[_clearLavel]._GetKind()._GetSpritename();
                _ui._ThreeLabel.text = "[FFE300FF]" + "1" + "[FFFFFFFF]" + " " + LanguageManager.GetInstance().GetWord("#Special");
                break;
        }
        // The sprite is set again after the switch, so a kind without a case still gets one.
        kind.spriteName = _listClear[_clearLavel]._GetKind()._GetSpritename();
        gold.MakePixelPerfect();
        // The gold icon is sized pixel-perfect first and then given a fixed 1.25 scale.
        gold.transform.localScale = new Vector3(1.25f, 1.25f);
    }

    /// <summary>
    /// Drops the remaining time to three seconds, so _I_Time ends the game after about three more
    /// ticks.
    /// </summary>
    public void _TimeASADASD()
    {
        _ts = new System.TimeSpan(0, 0, 3);
    }
}
