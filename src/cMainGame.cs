/*
 * Sets up and runs one game scene. Start reads life, bar type, chapter and stage from cRoot,
 * spawns the bar prefab, staggers the pipe start animations, skins the map for the chapter and may
 * show the tutorial. During play, _LifeUpDown applies life changes and starts the death sequence,
 * which turns off the wave and touch managers. _Continue rewinds the wave manager to an earlier
 * spawn entry and restores life. Other scripts reach the single instance through _GetInst, which
 * Awake sets.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class cMainGame : MonoBehaviour {

	public List<int> _throwList = new List<int>();

	static cMainGame _inst = null;

	public cWaveManager _waveManager = null;
	public cTouchManager _gameTouchManager = null;

	public float _life = 10000f; // 목숨 개수

	public cMapManager _mapManager = null;

	public cSoundManager _ManagerSound = null;
	public SpriteRenderer[] _spriteMaps = null;

	public List<BoxCollider2D> _TouchColliders = null;

	public bool _Start = false;

	public bool _Die = false;

	public int _ContinueCount = 0;
	private float _totalgold = 0f;

	/// <summary>
	/// Returns the instance cached in Awake. If it is called before any Awake has run, it falls
	/// back to a scene search and caches the result.
	/// </summary>
	public static cMainGame _GetInst() // static으로 한개 생성
	{
		if (_inst == null)
		{
			_inst = FindObjectOfType(typeof(cMainGame)) as cMainGame;
		}

		return _inst;
	}

	void Awake()
	{
		_inst = this;
	}

	// Use this for initialization
	void Start() 
	{
		_life = cRoot._GetInst()._GetLife();
		cGameUIManager._GetInst()._LifeSetting(_life);

		_CreateBar(cRoot._GetInst()._bar._GetNumber());

		_GameStartUIOn();

		_MapSetting();

		// 튜토리얼 먼저
		if(cRoot._GetInst()._chapter == 1 && cRoot._GetInst()._stage == 1)
		{
			if ((PlayerPrefs.GetString("1_1") == _eDateKey.StageClear.ToString()) || (PlayerPrefs.GetString("1_1") == _eDateKey.StagePerfectClear.ToString()))
			{

			}
			else
			{
				GameObject obj = Instantiate(Resources.Load("Prefabs/GameScene/GameTutorial")) as GameObject;
			}

		}
	}

	/// <summary>
	/// Scans backward from the entry before _stageIndex and rewinds _stageIndex to the first
	/// cAppear it finds. It skips control entries and counts the cSpecial entries it passes, so the
	/// progression bar resumes at that appear count plus the specials after it. Example: with list
	/// [cAppear, cSpecial, cIfTime] and _stageIndex 3, the scan skips cIfTime, counts one special,
	/// then stops at index 0, so the bar resumes at _appearCount + 1.
	/// </summary>
	public void _Continue()
	{
		int specialcnt = 0;
		for (int i = _waveManager._stageIndex - 1; i >= 0; i--)
		{
			if (_waveManager._stageList[i].GetType() == (typeof(cAppear)))
			{
				_waveManager._stageIndex = i;
				break;
			}
			else if (_waveManager._stageList[i].GetType() == (typeof(cIfTime))) { continue; }
			else if (_waveManager._stageList[i].GetType() == (typeof(cIfNextRound))) { continue; }
			else if (_waveManager._stageList[i].GetType() == (typeof(cWarning))) { continue; }
			else if (_waveManager._stageList[i].GetType() == (typeof(cFinal))) { continue; }
			else if (_waveManager._stageList[i].GetType() == (typeof(cSpecial))) { specialcnt++;}
		}
		_Die = false;
		cGameUIManager._GetInst()._GameFailUI.SetActive(false);
		_gameTouchManager.gameObject.SetActive(true);

		_life = cRoot._GetInst()._GetLife();
		cGameUIManager._GetInst()._LifeSetting(_life);
		cGameUIManager._GetInst()._ProGressionReset();

		cGameUIManager._GetInst()._ObjDieEffect.SetActive(false);
		cGameUIManager._GetInst()._uiProgression._ProGressionContinue(((cAppear)(_waveManager._stageList[_waveManager._stageIndex]))._appearCount + specialcnt);

		StartCoroutine(_iPlayAudioContinue());

		cGameUIManager._GetInst()._GameStartUI.gameObject.SetActive(true);
		cGameUIManager._GetInst()._GameStartUI._SetAni("_Continue");
	}

	/// <summary>
	/// Only counts the continue and clears the fail state and death visuals. It does not restore
	/// life or re-enable the wave and touch managers.
	/// </summary>
	public void _ContinueReword()
	{
		_ContinueCount++;

		cGameUIManager._GetInst()._GameFailUI.SetActive(false);
		_Die = false;
		cGameUIManager._GetInst()._ObjDieEffect.SetActive(false);
	}

	public void _ContinueNOT()
	{
		StartCoroutine(_iPlayAudioContinue());
	}

	public void _BarteriaKillGoldAdd(float gold)
	{
		//객체들이 naullRef 되면서 사망으로 취급하여 이함수를 호출할시에 totalgold더하기로만 한정
		_totalgold += gold;
	}
	public float _GetBarteriaKillGold()
	{
		return _totalgold;
	}

	/// <summary>
	/// Starts the pipes one by one, 0.3 seconds apart, and shows the player UI after the last one.
	/// With three pipes that is about 0.9 seconds.
	/// </summary>
	IEnumerator _iPipeAniStart()
	{
		for(int i = 0; i < _waveManager._cPipe.Count; i++)
		{
			_waveManager._cPipe[i]._StartSound();
			_waveManager._cPipe[i]._GetAnimator().SetTrigger("_start");
			yield return new WaitForSeconds(0.3f);
		}

		cGameUIManager._GetInst()._GamePlayerUI.SetActive(true);
	}
	IEnumerator _iPlayAudioContinue()
	{
		// Waits one frame, then activates the sound manager object before playing the sound.
		yield return null;
		_ManagerSound.gameObject.SetActive(true);
		_ManagerSound._GetSound().PlayOneShot(_ManagerSound._GameRSG);
	}

	/// <summary>
	/// Enables every touch collider, plays the confirm and start sounds, plays the "_Start"
	/// animation on the start UI, and hides the object passed in.
	/// </summary>
	public void _GameStart(GameObject obj)
	{

		for(int i = 0; i < _TouchColliders.Count; i++)
		{
			_TouchColliders[i].enabled = true;
		}
		_GetInst()._ManagerSound._GetSound().PlayOneShot(_GetInst()._ManagerSound._OkButton);
		cGameUIManager._GetInst()._GameStartUI.gameObject.SetActive(true);
		cGameUIManager._GetInst()._GameStartUI._SetAni("_Start");
		_ManagerSound._GetSound().PlayOneShot(_ManagerSound._GameRSG);
		obj.SetActive(false);

	}
	public void _GameStartUIOn()
	{
		StartCoroutine(_iPipeAniStart());
	}

	public void _LifeUpDown(float value)
	{
		// Life changes even after death. The early return only skips the UI update and the death
		// branch, so the death sequence runs once until _Die is cleared.
		_life += value;

		if (_Die)
			return;

		if (_life <= 0 )
		{
			// Shows 0 instead of a negative life, then stops waves and touch input so play freezes
			// while the fail UI is delayed.
			cGameUIManager._GetInst()._LifeSetting(0);
			StartCoroutine(_IDie());
			_waveManager.gameObject.SetActive(false);
			_gameTouchManager.gameObject.SetActive(false);
			_Die = true;
		}
		else
		{
			cGameUIManager._GetInst()._LifeSetting(_life);
		}
	}
	IEnumerator _IDie()
	{
		cGameUIManager._GetInst()._ObjDieEffect.SetActive(true);
		_GetInst()._ManagerSound._GetSound().PlayOneShot(_GetInst()._ManagerSound._GameDeath);
		// The fail UI appears 3 seconds after the death effect and sound.
		yield return new WaitForSeconds(3f);
		cGameUIManager._GetInst()._GameFailUI.SetActive(true);
	}

	public float _GetLife()
	{
		return _life;
	}
	/// <summary>
	/// Loads "Bar/&lt;name&gt;" from Resources and places it at (0, -1.5). An enum value with no
	/// case creates nothing.
	/// </summary>
	void _CreateBar(_eBarNUMBER barnumber)
	{
		GameObject _barteriaBar = null;
		string path = string.Empty;
		switch (barnumber)
		{
			case _eBarNUMBER.Normal:
				path = string.Format("{0}{1}", "Bar/", "NomalBar");
				 _barteriaBar = Instantiate(Resources.Load(path), new Vector2(0, -1.5f), Quaternion.identity) as GameObject;
				break;
			case _eBarNUMBER.Spiky:
				path = string.Format("{0}{1}", "Bar/", "SpikyBar");
				_barteriaBar = Instantiate(Resources.Load(path), new Vector2(0, -1.5f), Quaternion.identity) as GameObject;
				break;
			case _eBarNUMBER.Electricity:
				path = string.Format("{0}{1}", "Bar/", "ElectricityBar");
				_barteriaBar = Instantiate(Resources.Load(path), new Vector2(0, -1.5f), Quaternion.identity) as GameObject;
				break;
			case _eBarNUMBER.Droplet:
				path = string.Format("{0}{1}", "Bar/", "DropletBar");
				_barteriaBar = Instantiate(Resources.Load(path), new Vector2(0, -1.5f), Quaternion.identity) as GameObject;
				break;
			case _eBarNUMBER.Bat:
				path = string.Format("{0}{1}", "Bar/", "BatBar");
				_barteriaBar = Instantiate(Resources.Load(path), new Vector2(0, -1.5f), Quaternion.identity) as GameObject;


				// The Bat bar also gets an empty GameObject that carries a cBatEffectContainer.
				GameObject go = new GameObject();
				go.AddComponent(typeof(cBatEffectContainer));
				
				break;
			case _eBarNUMBER.Sword:
				path = string.Format("{0}{1}", "Bar/", "SwordBar");
				_barteriaBar = Instantiate(Resources.Load(path), new Vector2(0, -1.5f), Quaternion.identity) as GameObject;
				break;
		}
	}

	void _MapSetting()
	{
		// Index 0 is the background and indices 1–3 are the left, right and top fences, so
		// _spriteMaps needs at least four entries. For chapter 2 this path becomes
		// "2.GameScene/Image/0.BackGround/Map2_BackGround".
		string bgpath = string.Format("{0}{1}{2}", "2.GameScene/Image/0.BackGround/Map", cRoot._GetInst()._chapter.ToString(), "_BackGround");
		_spriteMaps[0].sprite = Resources.Load<Sprite>(bgpath);

		string leftpath = string.Format("{0}{1}{2}", "2.GameScene/Image/1.Wall/Map", cRoot._GetInst()._chapter.ToString(), "_FenceLeft");
		_spriteMaps[1].sprite = Resources.Load<Sprite>(leftpath);

		string rightpath = string.Format("{0}{1}{2}", "2.GameScene/Image/1.Wall/Map", cRoot._GetInst()._chapter.ToString(), "_FenceRight");
		_spriteMaps[2].sprite = Resources.Load<Sprite>(rightpath);

		string toppath = string.Format("{0}{1}{2}", "2.GameScene/Image/1.Wall/Map", cRoot._GetInst()._chapter.ToString(), "_FenceTop");
		_spriteMaps[3].sprite = Resources.Load<Sprite>(toppath);

		// Only chapters 1–3 move or scale fences. Other chapters keep their transforms as placed
		// in the scene.
		if(cRoot._GetInst()._chapter == 1)
		{
			_spriteMaps[3].transform.localPosition = new Vector3(-0.15f, 3);
			_spriteMaps[3].transform.localScale = new Vector2(1.75f, 1.75f);
		}
		else if (cRoot._GetInst()._chapter == 2)
		{
			_spriteMaps[1].transform.localPosition = new Vector3(-1.85f, -0.5f);
			_spriteMaps[2].transform.localPosition = new Vector3(1.85f, -0.5f);
			_spriteMaps[3].transform.localPosition = new Vector3(0f, 2.65f);
		}
		else if (cRoot._GetInst()._chapter == 3)
		{
			_spriteMaps[1].transform.localPosition = new Vector3(-1.8f, -0.52f);
			_spriteMaps[2].transform.localPosition = new Vector3(1.8f, -1.18f);
			_spriteMaps[3].transform.localPosition = new Vector3(-0.13f, 2.68f);
		}

	}


}
