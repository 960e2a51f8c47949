/*
 * Runs a step-by-step tutorial in one of two modes, picked by which scene manager exists. In the
 * main scene, _Initalization builds hint entries for each place and drops any place group whose
 * PlayerPrefs key is already set. Update then switches the component off once the player is at a
 * place that still has entries. In the game scene, it builds a fixed list of hints and a skip
 * button, and the shared _index counter is moved forward by _NextStep, which stages each slot
 * placement, the game start and the ruby rewards. Update meanwhile keeps the UI camera's event
 * type in line with the popup stack. Start must run _Initalization before cTutorialSub is
 * attached, and _TutorialSkip marks every place as done.
 */
using UnityEngine;
using System.Collections.Generic;

public class cTutorial : MonoBehaviour {
	/// <summary>
	/// Set in Awake and found lazily by _GetInst, so only the most recently awakened cTutorial is
	/// reachable.
	/// </summary>
	static cTutorial _inst = null;

	public GameObject _objSkip;
	/// <summary>
	/// Instance of _objSkip, created only in the game-scene branch of _Initalization, so step 15
	/// and _TutorialSkip depend on that branch having run.
	/// </summary>
	GameObject _objskipm;
	public GameObject _popupSkip;

	public AudioClip _uitutoclip;
	public cPopupTutorial _popupTutorial;

	/// <summary>
	/// Step counter for the game-scene tutorial. Each _NextStep call moves it up by one until it
	/// reaches 21, and Update reads it to special-case steps 16 and 20.
	/// </summary>
	public int _index = 0;
	/// <summary>
	/// Only read by _TutorialSkip, where it is subtracted from 115 to build the popup text.
	/// </summary>
	public int _count = 0;
	/// <summary>
	/// Hint entries in creation order. In the main scene, only places not yet marked done are
	/// added; in the game scene, there are always 19 entries.
	/// </summary>
	public List<cTutorialBase> _list = new List<cTutorialBase>();

	/// <summary>
	/// Returns the cached instance, or searches the scene if Awake has not stored one yet. If the
	/// cached object is destroyed, Unity's null comparison makes it search again.
	/// </summary>
	public static cTutorial _GetInst()
	{
		if(_inst == null)
		{
			_inst = GameObject.FindObjectOfType(typeof(cTutorial)) as cTutorial;
		}

		return _inst;
	}

	void Awake()
	{
		// Storing this here lets other components call _GetInst from their own Start without a
		// scene search.
		_inst = this;
	}

	// Use this for initialization
	void Start ()
	{
		// The list must be filled before cTutorialSub is added, because that component is given
		// this tutorial as soon as it is attached.
		_Initalization ();
		gameObject.AddComponent<cTutorialSub> ()._tutorial = this;

		// Without a main-scene manager this is the game scene, so board touches stay off until
		// _NextStep steps 15 or _TutorialSkip turn them back on.
		if (cManagerMainScene._GetInst () == null) {
			cMainGame._GetInst ()._gameTouchManager.gameObject.SetActive (false);
			UICamera.eventHandler.eventType = UICamera.EventType.UI_3D;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// In the main scene, the first frame in which the current place matches any remaining
		// entry's place restores 3D events, runs the place optimisation, and disables this
		// component so Update stops. Every matching entry in that frame triggers the same calls.
		if (cManagerMainScene._GetInst () != null) {

			for(int i = 0; i < _list.Count; ++i)
			{
				if(cManagerMainScene._GetInst()._ePlace == _list[i]._place)
				{
					UICamera.eventHandler.eventType = UICamera.EventType.UI_3D;
					cManagerMainScene._GetInst ()._PlaceOptimization ();
					enabled = false;
				}
			}
		} else {	
			// The popup stack decides the event mode. A tutorial popup on top forces 2D events.
			// The options popup also pauses cTutorialSub. An empty stack restores 3D events and
			// resumes cTutorialSub. Any other popup on top leaves both unchanged.
			if(cPopupAndBackKey._GetInst()._stackObject.Count >= 1)
			{
				if(cPopupAndBackKey._GetInst()._stackObject.Peek().name.Equals("100.PopupTutorial(Clone)") || cPopupAndBackKey._GetInst()._stackObject.Peek().name.Equals("100.PopupTutorialSkip(Clone)"))
				{
					UICamera.eventHandler.eventType = UICamera.EventType.UI_2D;
				}
				else if(cPopupAndBackKey._GetInst()._stackObject.Peek().name.Equals("PopupGameOption(Clone)"))
				{
					UICamera.eventHandler.eventType = UICamera.EventType.UI_2D;
					GetComponent<cTutorialSub>().enabled = false;
				}
			}
			else
			{
				UICamera.eventHandler.eventType = UICamera.EventType.UI_3D;
				GetComponent<cTutorialSub>().enabled = true;
			}
			
			// Step 16 waits for the clear screen. _NextStep is called here, not from a click, so the
			// step advances exactly when _GameClearUI becomes active.
			if(_index == 16)
			{
				UICamera.eventHandler.eventType = UICamera.EventType.UI_2D;
				if(cGameUIManager._GetInst()._GameClearUI.activeSelf)
				{
					_NextStep();
				}
			}
			
			// Step 20 is held in 2D event mode every frame, overriding the empty-stack branch
			// above.
			if(_index == 20)
			{
				UICamera.eventHandler.eventType = UICamera.EventType.UI_2D;
			}
		}
	}

	public void _NextStep()
	{
		// Each case advances _index only after its own work, so a call at one step never runs the
		// next step's actions. Once _index is past 20, no case matches and calls do nothing.
		switch (_index) {
		// The even steps 0 to 10 each open a create slot over one map tile (tiles 20, 18, 19, 21,
		// 22, 23 in turn). Each odd step after them calls _TestTutorial on the first UI slot that
		// was opened.
		case 0:
				UICamera.eventHandler.eventType = UICamera.EventType.UI_3D;
				cMainGame._GetInst()._ManagerSound._PlaySoundGameMushSet();
				cMainGame._GetInst()._gameTouchManager._notslotManager._MapArea = cMainGame._GetInst()._mapManager._mapList[20];
				
				// The tile's world position goes through the main camera's viewport and then into
				// the UI camera's world space. Assigning to a Vector2 drops z, so the second
				// conversion works at distance zero from the UI camera.
				Vector2 vec = Camera.main.WorldToViewportPoint(cMainGame._GetInst()._gameTouchManager._notslotManager._MapArea.transform.position);
				vec = UICamera.mainCamera.ViewportToWorldPoint(vec);
			
				// The slot manager is moved onto the converted point, its create slot is centred
				// on it, and its delete slot is pushed to a fixed offset before the slot is
				// opened.
				cMainGame._GetInst()._gameTouchManager._notslotManager.transform.position = vec;
				cMainGame._GetInst()._gameTouchManager._notslotManager._CreateSlot.transform.localPosition = new Vector2(0, 0);
				cMainGame._GetInst()._gameTouchManager._notslotManager._DeleteSlot.transform.localPosition = new Vector2(1000, 500);
				cMainGame._GetInst()._gameTouchManager._notslotManager._SlotOpen(cMainGame._GetInst()._gameTouchManager._notslotManager._MapArea.transform.localPosition, cNotUISlotManager._eSlotState.CreateOpen);
				
				// Restores normal time in case the game is paused while the tutorial waits for
				// input.
				Time.timeScale = 1.0f;
				++_index;
				// Always reactivates the object of the first list entry, whatever the current
				// step.
				_list[0]._exc._GetObj().SetActive(true);
			break;
		case 1:
				cMainGame._GetInst()._gameTouchManager._notslotManager._uiSlotList[0]._TestTutorial();
				++_index;
				_list[0]._exc._GetObj().SetActive(true);
				
				UICamera.eventHandler.eventType = UICamera.EventType.UI_3D;
			break;
		case 2:
				UICamera.eventHandler.eventType = UICamera.EventType.UI_3D;
				cMainGame._GetInst()._ManagerSound._PlaySoundGameMushSet();
				cMainGame._GetInst()._gameTouchManager._notslotManager._MapArea = cMainGame._GetInst()._mapManager._mapList[18];
				
				// vec is declared in case 0, but switch sections share one scope, so the later
				// tile steps reuse that variable and assign it before reading it.
				vec = Camera.main.WorldToViewportPoint(cMainGame._GetInst()._gameTouchManager._notslotManager._MapArea.transform.position);
				vec = UICamera.mainCamera.ViewportToWorldPoint(vec);
				
				cMainGame._GetInst()._gameTouchManager._notslotManager.transform.position = vec;
				cMainGame._GetInst()._gameTouchManager._notslotManager._CreateSlot.transform.localPosition = new Vector2(0, 0);
				cMainGame._GetInst()._gameTouchManager._notslotManager._DeleteSlot.transform.localPosition = new Vector2(1000, 500);
				cMainGame._GetInst()._gameTouchManager._notslotManager._SlotOpen(cMainGame._GetInst()._gameTouchManager._notslotManager._MapArea.transform.localPosition, cNotUISlotManager._eSlotState.CreateOpen);
				
				Time.timeScale = 1.0f;
				++_index;
				_list[0]._exc._GetObj().SetActive(true);
			break;
		case 3:
				cMainGame._GetInst()._gameTouchManager._notslotManager._uiSlotList[0]._TestTutorial();
				++_index;
				_list[0]._exc._GetObj().SetActive(true);

			break;
		case 4:
				UICamera.eventHandler.eventType = UICamera.EventType.UI_3D;
				cMainGame._GetInst()._ManagerSound._PlaySoundGameMushSet();
				cMainGame._GetInst()._gameTouchManager._notslotManager._MapArea = cMainGame._GetInst()._mapManager._mapList[19];
				
				vec = Camera.main.WorldToViewportPoint(cMainGame._GetInst()._gameTouchManager._notslotManager._MapArea.transform.position);
				vec = UICamera.mainCamera.ViewportToWorldPoint(vec);
				
				cMainGame._GetInst()._gameTouchManager._notslotManager.transform.position = vec;
				cMainGame._GetInst()._gameTouchManager._notslotManager._CreateSlot.transform.localPosition = new Vector2(0, 0);
				cMainGame._GetInst()._gameTouchManager._notslotManager._DeleteSlot.transform.localPosition = new Vector2(1000, 500);
				cMainGame._GetInst()._gameTouchManager._notslotManager._SlotOpen(cMainGame._GetInst()._gameTouchManager._notslotManager._MapArea.transform.localPosition, cNotUISlotManager._eSlotState.CreateOpen);
				
				Time.timeScale = 1.0f;
				++_index;
				_list[0]._exc._GetObj().SetActive(true);
			break;
		case 5:
				cMainGame._GetInst()._gameTouchManager._notslotManager._uiSlotList[0]._TestTutorial();
				++_index;
				_list[0]._exc._GetObj().SetActive(true);
			break;
		case 6:
				UICamera.eventHandler.eventType = UICamera.EventType.UI_3D;
				cMainGame._GetInst()._ManagerSound._PlaySoundGameMushSet();
				cMainGame._GetInst()._gameTouchManager._notslotManager._MapArea = cMainGame._GetInst()._mapManager._mapList[21];
				
				vec = Camera.main.WorldToViewportPoint(cMainGame._GetInst()._gameTouchManager._notslotManager._MapArea.transform.position);
				vec = UICamera.mainCamera.ViewportToWorldPoint(vec);
				
				cMainGame._GetInst()._gameTouchManager._notslotManager.transform.position = vec;
				cMainGame._GetInst()._gameTouchManager._notslotManager._CreateSlot.transform.localPosition = new Vector2(0, 0);
				cMainGame._GetInst()._gameTouchManager._notslotManager._DeleteSlot.transform.localPosition = new Vector2(1000, 500);
				cMainGame._GetInst()._gameTouchManager._notslotManager._SlotOpen(cMainGame._GetInst()._gameTouchManager._notslotManager._MapArea.transform.localPosition, cNotUISlotManager._eSlotState.CreateOpen);
				
				Time.timeScale = 1.0f;
				++_index;
				_list[0]._exc._GetObj().SetActive(true);
			break;
			
		case 7:
				cMainGame._GetInst()._gameTouchManager._notslotManager._uiSlotList[0]._TestTutorial();
				++_index;
				_list[0]._exc._GetObj().SetActive(true);
			break;
			
		case 8:
				UICamera.eventHandler.eventType = UICamera.EventType.UI_3D;
				cMainGame._GetInst()._ManagerSound._PlaySoundGameMushSet();
				cMainGame._GetInst()._gameTouchManager._notslotManager._MapArea = cMainGame._GetInst()._mapManager._mapList[22];
				
				vec = Camera.main.WorldToViewportPoint(cMainGame._GetInst()._gameTouchManager._notslotManager._MapArea.transform.position);
				vec = UICamera.mainCamera.ViewportToWorldPoint(vec);
				
				cMainGame._GetInst()._gameTouchManager._notslotManager.transform.position = vec;
				cMainGame._GetInst()._gameTouchManager._notslotManager._CreateSlot.transform.localPosition = new Vector2(0, 0);
				cMainGame._GetInst()._gameTouchManager._notslotManager._DeleteSlot.transform.localPosition = new Vector2(1000, 500);
				cMainGame._GetInst()._gameTouchManager._notslotManager._SlotOpen(cMainGame._GetInst()._gameTouchManager._notslotManager._MapArea.transform.localPosition, cNotUISlotManager._eSlotState.CreateOpen);
				
				Time.timeScale = 1.0f;
				++_index;
				_list[0]._exc._GetObj().SetActive(true);
			break;
		case 9:
				cMainGame._GetInst()._gameTouchManager._notslotManager._uiSlotList[0]._TestTutorial();
				++_index;
				_list[0]._exc._GetObj().SetActive(true);
			break;
		case 10:
				UICamera.eventHandler.eventType = UICamera.EventType.UI_3D;
				cMainGame._GetInst()._ManagerSound._PlaySoundGameMushSet();
				cMainGame._GetInst()._gameTouchManager._notslotManager._MapArea = cMainGame._GetInst()._mapManager._mapList[23];
				
				vec = Camera.main.WorldToViewportPoint(cMainGame._GetInst()._gameTouchManager._notslotManager._MapArea.transform.position);
				vec = UICamera.mainCamera.ViewportToWorldPoint(vec);
				
				cMainGame._GetInst()._gameTouchManager._notslotManager.transform.position = vec;
				cMainGame._GetInst()._gameTouchManager._notslotManager._CreateSlot.transform.localPosition = new Vector2(0, 0);
				cMainGame._GetInst()._gameTouchManager._notslotManager._DeleteSlot.transform.localPosition = new Vector2(1000, 500);
				cMainGame._GetInst()._gameTouchManager._notslotManager._SlotOpen(cMainGame._GetInst()._gameTouchManager._notslotManager._MapArea.transform.localPosition, cNotUISlotManager._eSlotState.CreateOpen);
				
				Time.timeScale = 1.0f;
				++_index;
				_list[0]._exc._GetObj().SetActive(true);
			break;
		case 11:
				cMainGame._GetInst()._gameTouchManager._notslotManager._uiSlotList[0]._TestTutorial();
				++_index;
				_list[0]._exc._GetObj().SetActive(true);
			break;
		case 12:
				++_index;
				_list[0]._exc._GetObj().SetActive(true);
				// Step 12 only hides the start button, so the game cannot be started by hand
				// during steps 13 to 15.
				_TutorialGameStart(cGameUIManager._GetInst()._StartButton);
			break;
		case 13:
				++_index;
				_list[0]._exc._GetObj().SetActive(true);
				// Steps 13 and 14 keep touches and waves off while their hints are shown. Step 15
				// turns both back on before starting the game.
				cMainGame._GetInst()._gameTouchManager.gameObject.SetActive(false);
				cMainGame._GetInst()._waveManager.gameObject.SetActive(false);
			break;
		case 14:
				++_index;
				_list[0]._exc._GetObj().SetActive(true);
			break;
		case 15:
				cMainGame._GetInst()._gameTouchManager.gameObject.SetActive(true);
				cMainGame._GetInst()._waveManager.gameObject.SetActive(true);
				UICamera.eventHandler.eventType = UICamera.EventType.UI_2D;
				++_index;
				_list[0]._exc._GetObj().SetActive(true);
				// Starts the game with the same start button that step 12 hid. After this, the
				// skip button is removed, so skipping is no longer possible.
				cMainGame._GetInst()._GameStart(cGameUIManager._GetInst()._StartButton);
				_objskipm.SetActive(false);
			break;
		case 16:
				// Reached from Update once _GameClearUI is active, not from a click.
				++_index;
			break;
		case 17:
				UICamera.eventHandler.eventType = UICamera.EventType.UI_3D;
				++_index;
				// Steps 17, 18 and 19 each grant five rubies through _SetRuby, so a full run
				// through these steps makes three calls.
				cRoot._GetInst()._SetRuby(5);
			break;
		case 18:
				UICamera.eventHandler.eventType = UICamera.EventType.UI_3D;
				++_index;
				cRoot._GetInst()._SetRuby(5);
			break;
		case 19:
				UICamera.eventHandler.eventType = UICamera.EventType.UI_3D;
				++_index;
				cRoot._GetInst()._SetRuby(5);
			break;
		case 20:
				UICamera.eventHandler.eventType = UICamera.EventType.UI_2D;
				++_index;
			break;
		}
	}

	/// <summary>
	/// Destroys every entry's hint object and clears its key. It then writes "true" under each
	/// place's tutorial key, so _Initalization sees a non-empty value and builds none of those
	/// places again.
	/// </summary>
	public void _TutorialSkip()
	{
		for(int i = 0; i < _list.Count; ++i)
		{
			Object.DestroyObject(_list[i]._exc._GetObj());
			_list[i]._KeyClear();
		}

		// Formatting an enum gives its name, so this key is _eDateKey.Tutorial's name followed
		// directly by "Barteria". It must match the key built in _Initalization exactly.
		string key = string.Format("{0}{1}", _eDateKey.Tutorial, _eScenePlace.Barteria);
		PlayerPrefs.SetString(key, "true");

		key = string.Format("{0}{1}", _eDateKey.Tutorial, _eScenePlace.Bar);
		PlayerPrefs.SetString(key, "true");

		key = string.Format("{0}{1}", _eDateKey.Tutorial, _eScenePlace.MushRoom);
		PlayerPrefs.SetString(key, "true");

		key = string.Format("{0}{1}", _eDateKey.Tutorial, _eScenePlace.Farm);
		PlayerPrefs.SetString(key, "true");

		key = string.Format("{0}{1}", _eDateKey.Tutorial, _eScenePlace.Job);
		PlayerPrefs.SetString(key, "true");

		key = string.Format("{0}{1}", _eDateKey.Tutorial, _eScenePlace.Shop);
		PlayerPrefs.SetString(key, "true");

		GameObject obj = Instantiate(_popupSkip, cGameUIManager._GetInst().transform);
		// The label shows 115 minus _count, followed by the localized ruby word. For example, a
		// _count of 15 gives "100" and then the word.
		obj.GetComponent<cPopupTutorial>()._labelstate.text = string.Format("{0}{1}", (115 - _count).ToString(), LanguageManager.GetInstance().GetWord("#Ruby"));
		obj.transform.localPosition = new Vector3(0, 0);
		obj.SetActive(true);
		// Pushing the popup onto the shared back-key stack lets the back-key handler close it.
		cPopupAndBackKey._GetInst()._stackObject.Push(obj);

		cMainGame._GetInst()._gameTouchManager.gameObject.SetActive(true);
		_objskipm.SetActive(false);
		// Deactivating this object stops Update, so the event mode set just below stays in place.
		gameObject.SetActive(false);
		UICamera.eventHandler.eventType = UICamera.EventType.UI_2D;
	}

	/// <summary>
	/// Registers a NGUI click callback that finds the method by name on target. A renamed method no
	/// longer matches the string passed in.
	/// </summary>
	public void AddOnClickEvent(MonoBehaviour target, UIButton btn, string method)
	{
		EventDelegate Evnet = new EventDelegate(target, method);
	
		EventDelegate.Add(btn.onClick, Evnet); 
	}

	/// <summary>
	/// Only hides the given object. Step 12 passes the start button.
	/// </summary>
	public void _TutorialGameStart(GameObject obj)
	{
		obj.SetActive(false);
	}

	void _Initalization()
	{		
		string key = null;
		
		// In the main scene, each place builds its entries first and then either destroys their
		// objects or adds them to _list, depending on whether the place's PlayerPrefs key has any
		// value. A key of "false" would still count as done.
		if (cManagerMainScene._GetInst () != null) {

			// Each entry takes a localized text, an anchor transform, a local offset and the place
			// it belongs to. Update compares that place with the current one.
			cTutorialBase barteria = new cTutorialBase(LanguageManager.GetInstance().GetWord("#Tuto_1"), cManagerMainScene._GetInst()._barteriamanager._Border, new Vector2(400, 700), _eScenePlace.Barteria);
			cTutorialBase barteriatest2 = new cTutorialBase(LanguageManager.GetInstance().GetWord("#Tuto_2"), cManagerMainScene._GetInst()._BottomButtonList[(int)_eScenePlace.Barteria]._listtween[0].transform, new Vector2(75, 45), _eScenePlace.Barteria);

			key = string.Format("{0}{1}", _eDateKey.Tutorial, _eScenePlace.Barteria);
			if (PlayerPrefs.GetString(key) != string.Empty) {
				Object.DestroyObject (barteria._exc._GetObj());
				Object.DestroyObject (barteriatest2._exc._GetObj());
			} else {
				_list.Add (barteria);
				_list.Add (barteriatest2);
			}

			cTutorialBase bar = new cTutorialBase(LanguageManager.GetInstance().GetWord("#Tuto_3"), cManagerMainScene._GetInst()._barManager._infoList[0].transform, new Vector2(-385, 250), _eScenePlace.Bar);
			cTutorialBase bartest2 = new cTutorialBase(LanguageManager.GetInstance().GetWord("#Tuto_4"), cManagerMainScene._GetInst()._barManager._infoList[1].transform, new Vector2(300, 30), _eScenePlace.Bar);

			key = string.Format("{0}{1}", _eDateKey.Tutorial, _eScenePlace.Bar);
			if (PlayerPrefs.GetString(key) != string.Empty) {
				Object.DestroyObject (bar._exc._GetObj());
				Object.DestroyObject (bartest2._exc._GetObj());
			} else {
				_list.Add (bar);
				_list.Add (bartest2);
			}

			cTutorialBase mushroom = new cTutorialBase(LanguageManager.GetInstance().GetWord("#Tuto_5"), cManagerMainScene._GetInst()._mushroomWindow._battleDeckList[0].transform, new Vector2(-75, 100), _eScenePlace.MushRoom);
			cTutorialBase mushroomtest2 = new cTutorialBase(LanguageManager.GetInstance().GetWord("#Tuto_6"), cManagerMainScene._GetInst()._mushroomWindow._CardTop.transform, new Vector2(-450, 0), _eScenePlace.MushRoom);

			key = string.Format("{0}{1}", _eDateKey.Tutorial, _eScenePlace.MushRoom);
			if (PlayerPrefs.GetString(key) != string.Empty) {
				Object.DestroyObject (mushroom._exc._GetObj());
				Object.DestroyObject (mushroomtest2._exc._GetObj());
			} else {
				_list.Add (mushroom);
				_list.Add (mushroomtest2);
			}

			// Farm and Shop add three entries each, and the other four places add two each, so at
			// most 14 entries are listed when no place is done.
			cTutorialBase farm = new cTutorialBase(LanguageManager.GetInstance().GetWord("#Tuto_7"), cManagerMainScene._GetInst()._BottomButtonList[(int)_eScenePlace.Farm]._listtween[0].transform, new Vector2(-385, -115), _eScenePlace.Farm);
			cTutorialBase farmtest2 = new cTutorialBase(LanguageManager.GetInstance().GetWord("#Tuto_8"), cManagerMainScene._GetInst()._BottomButtonList[(int)_eScenePlace.Farm]._listtween[1].transform, new Vector2(-20, 85), _eScenePlace.Farm);
			cTutorialBase farmtest3 = new cTutorialBase(LanguageManager.GetInstance().GetWord("#Tuto_9"), cManagerMainScene._GetInst()._BottomButtonList[(int)_eScenePlace.Farm]._listtween[1].transform, new Vector2(275, 85), _eScenePlace.Farm);
			
			key = string.Format("{0}{1}", _eDateKey.Tutorial, _eScenePlace.Farm);
			if (PlayerPrefs.GetString(key) != string.Empty) {
				Object.DestroyObject (farm._exc._GetObj());
				Object.DestroyObject (farmtest2._exc._GetObj());
				Object.DestroyObject (farmtest3._exc._GetObj());
			} else {
				_list.Add (farm);
				_list.Add (farmtest2);
				_list.Add (farmtest3);
			}
			
			cTutorialBase job = new cTutorialBase(LanguageManager.GetInstance().GetWord("#Tuto_10"), cManagerMainScene._GetInst()._BottomButtonList[(int)_eScenePlace.Job]._listtween[0].transform, new Vector2(-385, 200), _eScenePlace.Job);
			cTutorialBase jobtest2 = new cTutorialBase(LanguageManager.GetInstance().GetWord("#Tuto_11"), cManagerMainScene._GetInst()._BottomButtonList[(int)_eScenePlace.Job]._listtween[0].transform, new Vector2(170, 30), _eScenePlace.Job);

			key = string.Format("{0}{1}", _eDateKey.Tutorial, _eScenePlace.Job);
			if (PlayerPrefs.GetString(key) != string.Empty) {
				Object.DestroyObject (job._exc._GetObj());
				Object.DestroyObject (jobtest2._exc._GetObj());
			} else {
				_list.Add (job);
				_list.Add (jobtest2);
			}

			cTutorialBase shop = new cTutorialBase(LanguageManager.GetInstance().GetWord("#Tuto_12"), cManagerMainScene._GetInst()._BottomButtonList[(int)_eScenePlace.Shop]._listtween[0].transform, new Vector2(-333, -125), _eScenePlace.Shop);
			cTutorialBase shoptest2 = new cTutorialBase(LanguageManager.GetInstance().GetWord("#Tuto_13"), cManagerMainScene._GetInst()._BottomButtonList[(int)_eScenePlace.Shop]._listtween[1].transform, new Vector2(-365, 80), _eScenePlace.Shop);
			cTutorialBase shoptest3 = new cTutorialBase(LanguageManager.GetInstance().GetWord("#Tuto_14"), cManagerMainScene._GetInst()._BottomButtonList[(int)_eScenePlace.Shop]._listtween[2].transform, new Vector2(-430, 80), _eScenePlace.Shop);

			key = string.Format("{0}{1}", _eDateKey.Tutorial, _eScenePlace.Shop);
			if (PlayerPrefs.GetString(key) != string.Empty) {
				Object.DestroyObject (shop._exc._GetObj());
				Object.DestroyObject (shoptest2._exc._GetObj());
				Object.DestroyObject (shoptest3._exc._GetObj());
			} else {
				_list.Add (shop);
				_list.Add (shoptest2);
				_list.Add (shoptest3);
			}
		} else if (cMainGame._GetInst () != null) {
			// The first entry is left in its created state, while every later entry anchored to
			// the UI root is deactivated right after creation.
			cTutorialBase test1 = new cTutorialBase(LanguageManager.GetInstance().GetWord("#Tuto_15"), cGameUIManager._GetInst().transform, new Vector2(-65, 0), _eScenePlace.Barteria);
			_list.Add (test1);

			// Together with test1, this forms the first "1"/"2" pair. In every pair, the "2" sits
			// 50 units to the left of and 200 units above its "1", for example -65,0 and -115,200.
			cTutorialBase test2 = new cTutorialBase(LanguageManager.GetInstance().GetWord("#Tuto_16"), cGameUIManager._GetInst().transform, new Vector2(-115, 200), _eScenePlace.Barteria);
			test2._exc._GetObj().SetActive (false);
			_list.Add (test2 );


			// These pairs of "1" and "2" bubbles mark the two taps of each slot step, one pair per
			// map tile. Their x offsets follow the tile order used in _NextStep.
			cTutorialBase test3 = new cTutorialBase("1", cGameUIManager._GetInst().transform, new Vector2(-305, 0), _eScenePlace.Barteria);
			test3._exc._GetObj().SetActive (false);
			_list.Add (test3 );

			cTutorialBase test4 = new cTutorialBase("2", cGameUIManager._GetInst().transform, new Vector2(-355, 200), _eScenePlace.Barteria);
			test4._exc._GetObj().SetActive (false);
			_list.Add (test4 );


			cTutorialBase test5 = new cTutorialBase("1", cGameUIManager._GetInst().transform, new Vector2(-185, 0), _eScenePlace.Barteria);
			test5._exc._GetObj().SetActive (false);
			_list.Add (test5 );
			
			cTutorialBase test6 = new cTutorialBase("2", cGameUIManager._GetInst().transform, new Vector2(-235, 200), _eScenePlace.Barteria);
			test6._exc._GetObj().SetActive (false);
			_list.Add (test6 );


			cTutorialBase test7 = new cTutorialBase("1", cGameUIManager._GetInst().transform, new Vector2(55, 0), _eScenePlace.Barteria);
			test7._exc._GetObj().SetActive (false);
			_list.Add (test7 );
			
			cTutorialBase test8 = new cTutorialBase("2", cGameUIManager._GetInst().transform, new Vector2(5, 200), _eScenePlace.Barteria);
			test8._exc._GetObj().SetActive (false);
			_list.Add (test8 );


			cTutorialBase test9 = new cTutorialBase("1", cGameUIManager._GetInst().transform, new Vector2(175, 0), _eScenePlace.Barteria);
			test9._exc._GetObj().SetActive (false);
			_list.Add (test9 );
			
			cTutorialBase test10 = new cTutorialBase("2", cGameUIManager._GetInst().transform, new Vector2(125, 200), _eScenePlace.Barteria);
			test10._exc._GetObj().SetActive (false);
			_list.Add (test10 );


			cTutorialBase test11 = new cTutorialBase("1", cGameUIManager._GetInst().transform, new Vector2(295, 0), _eScenePlace.Barteria);
			test11._exc._GetObj().SetActive (false);
			_list.Add (test11 );
			
			cTutorialBase test12 = new cTutorialBase("2", cGameUIManager._GetInst().transform, new Vector2(245, 200), _eScenePlace.Barteria);
			test12._exc._GetObj().SetActive (false);
			_list.Add (test12 );


			cTutorialBase test13 = new cTutorialBase(LanguageManager.GetInstance().GetWord("#Tuto_17"), cGameUIManager._GetInst().transform, new Vector2(-120, -685), _eScenePlace.Barteria);
			test13._exc._GetObj().SetActive (false);
			_list.Add (test13 );
			
			
			cTutorialBase test14 = new cTutorialBase(LanguageManager.GetInstance().GetWord("#Tuto_18"), cGameUIManager._GetInst().transform, new Vector2(-300, 550), _eScenePlace.Barteria);
			test14._exc._GetObj().SetActive (false);
			_list.Add (test14 );

			cTutorialBase test15 = new cTutorialBase(LanguageManager.GetInstance().GetWord("#Tuto_19"), cGameUIManager._GetInst().transform, new Vector2(0, -800), _eScenePlace.Barteria);
			test15._exc._GetObj().SetActive (false);
			_list.Add (test15 );
			
			cTutorialBase test16 = new cTutorialBase(LanguageManager.GetInstance().GetWord("#Tuto_20"), cGameUIManager._GetInst().transform, new Vector2(215, -650), _eScenePlace.Barteria);
			test16._exc._GetObj().SetActive (false);
			_list.Add (test16 );



			// These three hints are children of _GameClearUI, so they show only while the clear
			// screen is active. That is the screen that step 16 waits for.
			cTutorialBase test17 = new cTutorialBase(LanguageManager.GetInstance().GetWord("#Tuto_21"), cGameUIManager._GetInst()._GameClearUI.transform, new Vector2(-300, -275), _eScenePlace.Barteria);
			_list.Add (test17 );
			
			cTutorialBase test18 = new cTutorialBase(LanguageManager.GetInstance().GetWord("#Tuto_22"), cGameUIManager._GetInst()._GameClearUI.transform, new Vector2(0, -275), _eScenePlace.Barteria);
			_list.Add (test18 );
			
			cTutorialBase test19 = new cTutorialBase(LanguageManager.GetInstance().GetWord("#Tuto_23"), cGameUIManager._GetInst()._GameClearUI.transform, new Vector2(300, -275), _eScenePlace.Barteria);
			_list.Add (test19 );

			// The skip button is created only in this branch, under the game UI root at a fixed
			// local position.
			_objskipm = Instantiate(_objSkip, cGameUIManager._GetInst().transform);
			_objskipm.transform.localPosition = new Vector3 (280, 350,0);

			// Clicking the button calls _TutorialSkip on this component by name.
			AddOnClickEvent(this, _objskipm.GetComponent<UIButton>(), "_TutorialSkip");
		}
	}
}
