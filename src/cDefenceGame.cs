/*
 * Runs the timed defence mini-game. After _Start it spawns the ball, then one random air monster
 * at the top of the field every 0.5 to 2 seconds. Pooled monsters from the waste basket manager
 * are reused before new ones are created from Resources. A three-minute countdown drives the
 * progress bar and calls _EndGame when it runs out, and the barrier can call _EndGame earlier.
 * _EndGame pays the reward tier picked by _clearLavel through cRoot and stops this component's
 * coroutines.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class cDefenceGame : MonoBehaviour
{
    private static cDefenceGame _inst = null;

    public cTouchManager _touchManager;

    public cSoundManager _soundmanager;

    public cDefenceBallOut _ballout;

    public GameObject _ball;
    /// <summary>
    /// Monsters spawn at a random x between -3.5 and 3.5, at y 6.5.
    /// </summary>
    private const float _respawnX = 3.5f;

    public cDefenceGameUI _ui;

    //보상
    public int _clearLavel;
    /// <summary>
    /// Four reward tiers built in Start and indexed by _clearLavel.
    /// </summary>
    private cDefenceGameClear[] _listClear;

    /// <summary>
    /// Keeps the spawn loop running; once this is false, the loop exits after its current wait.
    /// </summary>
    public bool _isgameactive;

    //타이머
    private System.TimeSpan _ts = new System.TimeSpan(0, 3, 0);
    /// <summary>
    /// One-second tick taken from _ts, which starts at three minutes.
    /// </summary>
    private System.TimeSpan _mints = new System.TimeSpan(0, 0, 1);

    private class cDefenceGameClear
    {
        private sForce _force;

        private sGold _gold;

        private sKind _kind;

        public cDefenceGameClear(sForce force, sGold gold, sKind kind)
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

    /// <summary>
    /// Gold amount together with an icon sprite name.
    /// </summary>
    private struct sGold
    {
        private int _gold;
        private string _spritename;

        public sGold(int gold, string spritename)
        {
            this._gold = gold;
            this._spritename = spritename;
        }
        public string _GetSpritename()
        {
            return this._spritename;
        }
        public int _GetGold()
        {
            return this._gold;
        }
    }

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
    /// Returns the instance cached by Awake, falling back to a scene search.
    /// </summary>
    public static cDefenceGame _GetInst()
    {
        if (_inst == null)
        {
            _inst = FindObjectOfType(typeof(cDefenceGame)) as cDefenceGame;

        }
        return _inst;
    }

    void Awake()
    {
        _inst = this;
    }
    private void Start()
    {
        _ListCreateClear();
        // Only the opening animation runs here; spawning and the countdown wait for _Start.
        _ui._anistart.SetTrigger("_Start");
    }



    public void _Start()
    {
        _isgameactive = true;
        StartCoroutine(_GameStart());
        StartCoroutine(_I_Time());

    }

    private IEnumerator _GameStart()
    {
        float randomTime = Random.Range(0, 5);

        // The clone replaces the prefab reference, so afterwards _ball points to the live ball in
        // the scene.
        _ball = Instantiate(_ball);
        _ball.transform.position = new Vector2(-1, 5);

        while (_isgameactive)
        {
           
            eBarteriaNUMBER number = _RandomAir();

            // A pooled monster of the same type is reused when one is available; otherwise a new
            // one is loaded and created.
            cBarteriaBase barteria = cWasteBasketManager._GetInst()._ObjectReuseMonster(number);

            if (barteria == null)
            {
                barteria = _CreateBarteria(number).GetComponent<cBarteriaBase>();

               
            }

            // Reused monsters are repositioned and reactivated in the same way as new ones.
            barteria.transform.position = new Vector3(Random.Range(-_respawnX, _respawnX), 6.5f, 0);
            barteria.gameObject.SetActive(true);

            // This is a float range, so the delay can be anywhere from 0.5 to 2 seconds.
            randomTime = Random.Range(0.5f, 2);

            yield return new WaitForSeconds(randomTime);
        }
    }

    /// <summary>
    /// Counts _ts down one second per real second, 180 ticks from three minutes, and then ends the
    /// game.
    /// </summary>
    private IEnumerator _I_Time()
    {
        while (_ts.TotalSeconds >= 1)
        {
            _ts = _ts.Add(-_mints);
            _ui._ProgressBar(_ts);

            yield return new WaitForSeconds(1.0f);
        }

        _EndGame();
    }

    /// <summary>
    /// Gold is always paid; stones and creature only for _clearLavel above 0. _clearLavel must be
    /// 0..3. Called by the timer or by the barrier, so it can run before time expires; a game
    /// already ended (its clear panel shown) is not ended or paid again.
    /// </summary>
    public void _EndGame()
    {
        if (_ui._Clear.activeSelf)
            return;
        // The UI shows the time left; when the barrier ends the game early, this is above zero.
        _ui._EndTime(_ts);

        _ballout.gameObject.SetActive(false);
        // Tier 0 pays only 300 gold; for example, tier 2 pays 1200 gold, 10 stones and a
        // MiddleClass creature.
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

        if (_ui._Clear.activeSelf == false)
        {
            // The achievement counts only when time fully ran out, so an early end from the
            // barrier never earns it.
            if (_ts.TotalSeconds <= 0)
            {
                cRoot._GetInst()._listAch[(int)eAchievement.DefenceGameTime]._AddCount();
            }
        }
        _ui._Clear.SetActive(true);
        // Stops spawning and the countdown.
        StopAllCoroutines();
    }

    /// <summary>
    /// Tiers by _clearLavel: gold rises from 300 to 3600, stones from 0 to 15, and the creature
    /// class from LowClass to UpperClass.
    /// </summary>
    private void _ListCreateClear()
    {
        _listClear = new cDefenceGameClear[]
        {
            new cDefenceGameClear(new sForce(0), new sGold(300, "Money_1"), new sKind(cKind._eKindNumber.LowClass, "Farm_7")),
            new cDefenceGameClear(new sForce(5), new sGold(600, "Money_1"), new sKind(cKind._eKindNumber.LowClass, "Farm_7")),
            new cDefenceGameClear(new sForce(10), new sGold(1200, "Money_1"), new sKind(cKind._eKindNumber.MiddleClass, "Farm_8")),
            new cDefenceGameClear(new sForce(15), new sGold(3600, "Money_1"), new sKind(cKind._eKindNumber.UpperClass, "Farm_9"))
        };
    }

    /// <summary>
    /// Fills the result widgets from this game's tier table in the same way as cBallGame; the kind
    /// count shown is always 1.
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
                _ui._ThreeLabel.text = "[FFE300FF]" + "1" + "[FFFFFFFF]"  + " " + LanguageManager.GetInstance().GetWord("#MiddleClass");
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
        kind.spriteName = _listClear[_clearLavel]._GetKind()._GetSpritename();
        gold.MakePixelPerfect();
        gold.transform.localScale = new Vector3(1.25f, 1.25f);
    }

    private eBarteriaNUMBER _RandomAir()
    {
        // Random.Range with ints excludes 3, so only 0, 1 or 2 come back, giving each air type a
        // one-in-three chance.
        switch (Random.Range(0, 3))
        {
            case 0:
                return eBarteriaNUMBER.air_1;
            case 1:
                return eBarteriaNUMBER.air_2;
            case 2:
                return eBarteriaNUMBER.air_3;
        }
        return eBarteriaNUMBER.END;
    }

    /// <summary>
    /// Loads and instantiates the prefab for an air type; any other type gives null.
    /// </summary>
    private GameObject _CreateBarteria(eBarteriaNUMBER number)
    {
        switch (number)
        {
            case eBarteriaNUMBER.air_1:
                return Instantiate(Resources.Load("Monster/prefabs/air_1")) as GameObject;
            case eBarteriaNUMBER.air_2:
                return Instantiate(Resources.Load("Monster/prefabs/air_2")) as GameObject;
            case eBarteriaNUMBER.air_3:
                return Instantiate(Resources.Load("Monster/prefabs/air_3")) as GameObject;
        }

        return null;
    }

    public void _HomeButton()
    {
        // Loads the scene whose build index equals the value of Loding.
        SceneManager.LoadScene((int)_eGameRule.Loding);
    }

    /// <summary>
    /// Cuts the remaining time to three seconds, so the countdown ends the game about three ticks
    /// later.
    /// </summary>
    public void _TimeASADASD()
    {
        _ts = new System.TimeSpan(0, 0, 3);
    }

}
