/*
 * Keeps a single persistent instance that owns a stack of open popups and routes the Escape key
 * (the Android back key in Unity) and app pausing through it. Update picks one branch by which
 * manager reports an instance, checked in this order: main scene, main game UI, ball game, defence
 * game. In each branch a press handles the top popup if the stack has one, otherwise it opens an
 * exit or pause popup. Popups opened here are pushed, and they are popped again by the key
 * handler, by _Close or by other classes that reach into the public stack. Time.timeScale is set
 * to 0 while a pause popup is open.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class cPopupAndBackKey : MonoBehaviour {         //인스펙터에 넣기
    /// <summary>
    /// Cached singleton reference, set by the first Awake or found lazily by _GetInst.
    /// </summary>
    private static cPopupAndBackKey _inst = null;

    public GameObject _optionPopup = null;            //일시정지
    public GameObject _optionMiniPopup = null;          //미니게임 일시정지

    public GameObject _optionContinuePopup = null;      //일시정지 이어하기

    /// <summary>
    /// Open popups with the newest on top; the order decides which popup a back press or _Close
    /// removes.
    /// </summary>
    public Stack<GameObject> _stackObject = new Stack<GameObject>();

    /// <summary>
    /// Falls back to a scene search only when nothing is cached, so it can return null if no
    /// instance exists anywhere.
    /// </summary>
    public static cPopupAndBackKey _GetInst()
    {
        if (_inst == null)
        {
            _inst = FindObjectOfType(typeof (cPopupAndBackKey)) as cPopupAndBackKey;
        }
        return _inst;
    }

    /// <summary>
    /// A later duplicate destroys its own object and returns before overwriting _inst, so the first
    /// instance is the one that survives scene loads.
    /// </summary>
    void Awake ()
    {
        if (_inst != null)
        {
            Destroy(this.gameObject);
            return;
        }
        _inst = this;
        DontDestroyOnLoad(this.gameObject);
    }

    void Update ()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            //메인게임씬에서만 닫힌 팝업 다시 열림true인 상태
            if (cManagerMainScene._GetInst() != null)      //home
            {
                // In the main scene every back press plays the OK sound before any other handling.
                cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);

                // When _BackKeyRollBack returns true, the press is consumed here: the top of the
                // stack, if there is one, is destroyed and the per-name handling below is skipped.
                if (cManagerMainScene._GetInst()._BackKeyRollBack()) // 활성화됬던 팝업다시 닫히게
                {
                    if (_stackObject.Count >= 1)    //1 로할시 팝업이 다 안닫힘 왜냐.. 롤백을 하면 (cloun)이붙여서 _closd 호출이 안됨
                    {
                        DestroyObject(_stackObject.Pop());
                    }

                    return;
                }

                if (_stackObject.Count > 0)
                {
                    //104 evolution
                    if (_stackObject.Peek().name.Equals("104.PopupEvolution(Clone)"))
                    {
                        // The evolution popup is closed through its own _Close and is not popped
                        // here.
                        _stackObject.Peek().GetComponent<cPopupEvolution>()._Close();
                    }
                    //106.shop 뽀개기
                    else if (_stackObject.Peek().name.Equals("106.PopupShopPickEffect(Clone)"))
                    {
                        // The shop pick effect popup stays on the stack; the key only calls
                        // _TouchEnable on it.
                        _stackObject.Peek().GetComponent<cPopupShopEffectGift>()._TouchEnable();
                    }
                    else if (_stackObject.Peek().name.Equals("100.PopupTutorial(Clone)"))   //100
                    {

                    }
                    else if (_stackObject.Peek().name.Equals("105.PopupFarmGift(Clone)"))
                    {
                        // The farm gift popup reacts only while its background touch is enabled;
                        // otherwise the press does nothing.
                        cPopupFarmGift tempPopup = _stackObject.Peek().GetComponent<cPopupFarmGift>();
                        if (tempPopup._touchBackGround.enabled)
                            tempPopup._TouchAndReStart();
                    }
                    else
                    {
                        // Any other popup name is popped and destroyed directly.
                        DestroyObject(_stackObject.Pop());
                    }


                }
                else
                {
                    // With nothing open, the exit popup is created under the main scene manager
                    // and pushed, so the next press closes it again.
                    _stackObject.Push(Instantiate(Resources.Load("Prefabs/PopupExit") as GameObject, cManagerMainScene._GetInst().transform));
                }

            }
            
            //maingame
            else if (cGameUIManager._GetInst() != null)
            {
                // In the main game both tutorial popups ignore the key. Any other top popup is
                // popped, and timeScale is set back to 0 if _gameTouchManager._isOpen is set,
                // otherwise to 1.
                if (_stackObject.Count >= 1)
                {
                    if (_stackObject.Peek().name.Equals("100.PopupTutorial(Clone)") || _stackObject.Peek().name.Equals("100.PopupTutorialSkip(Clone)"))//튜토리얼
                    {

                    }
                    else
                    {
                        DestroyObject(_stackObject.Pop());
                        if (cMainGame._GetInst() != null)
                        {
                            if (cMainGame._GetInst()._gameTouchManager._isOpen)
                            {
                                Time.timeScale = 0;
                            }
                            else
                            {
                                Time.timeScale = 1;
                            }
                        }
                        else
                        {
                            Time.timeScale = 1;
                        }
                    }
                   
                }
                else
                {
                    if (!cGameUIManager._GetInst()._GameClearUI.activeSelf)    //실패 할때 terminateui참조하고잇기때문에 실패 팝업 뜸
                    {
                        // Time is frozen before the pause popup is created under the game UI.
                        Time.timeScale = 0;
                        _stackObject.Push(Instantiate(_optionPopup, cGameUIManager._GetInst().transform));
                    }
                }
            }
            //ballgame
            else if (cBallGame._GetInst() != null)
            {
                // Ball game: when a popup is open, a press unpauses and removes it. When none is
                // open, a press opens the mini pause popup, unless the clear UI is showing.
                if (_stackObject.Count >= 1)
                {
                    Time.timeScale = 1;
                    DestroyObject(_stackObject.Pop());
                }
                else  //클리어했을시 팝업 안뜸
                {
                    if (!cBallGame._GetInst()._ui._Clear.activeSelf)
                    {
                        Time.timeScale = 0;
                        _stackObject.Push(Instantiate(_optionMiniPopup, cBallGame._GetInst()._ui.transform));
                    }
                }
            }
            //defencegame
            else if (cDefenceGame._GetInst() != null)
            {
                // The defence game follows the same handling as the ball game, using its own UI
                // root.
                if (_stackObject.Count >= 1)
                {
                    Time.timeScale = 1;
                    DestroyObject(_stackObject.Pop());
                }
                else
                {
                    if (!cDefenceGame._GetInst()._ui._Clear.activeSelf)
                    {
                        Time.timeScale = 0;
                        _stackObject.Push(Instantiate(_optionMiniPopup, cDefenceGame._GetInst()._ui.transform));
                    }
                }
            }


        }

    }

    /// <summary>
    /// Sets timeScale the same way as the main-game key branch and plays the OK sound from each
    /// manager that exists. It then destroys the top of the stack, and destroys obj only when the
    /// stack is empty, so the argument is unused whenever anything is stacked.
    /// </summary>
    public void _Close(GameObject obj)
    {
        if (cMainGame._GetInst() != null)
        {
            if (cMainGame._GetInst()._gameTouchManager._isOpen)
            {
                Time.timeScale = 0;
            }
            else
            {
                Time.timeScale = 1;
            }
        }
        else
        {
            Time.timeScale = 1;
        }

        if (cManagerMainScene._GetInst() != null)
        {
            cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        }

        if (cMainGame._GetInst() != null)
        {
            cMainGame._GetInst()._ManagerSound._GetSound().PlayOneShot(cMainGame._GetInst()._ManagerSound._OkButton);
        }

        if (_GetInst()._stackObject.Count >= 1)
        {
            DestroyObject(_GetInst()._stackObject.Pop());
        }
        else
        {
            DestroyObject(obj);
        }

    }

    /// <summary>
    /// Needs a main scene manager to parent the option popup, and pushes it so the back key and
    /// _Close can remove it.
    /// </summary>
    public void _ButtonOption()
    {
        _stackObject.Push(Instantiate(Resources.Load("Prefabs/PopupOption") as GameObject, cManagerMainScene._GetInst().transform));
    }

    /// <summary>
    /// On pause, a pause popup opens only when none is stacked and the current game has neither
    /// cleared nor failed, so the game is frozen when the app resumes. In the main scene, time is
    /// just kept at 1.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            if (_stackObject.Count <= 0)    //minigame은 따로
            {
                if (cMainGame._GetInst() != null)
                {
                    // When a main game instance exists, the game UI manager is read to check the
                    // clear and fail screens.
                    if (cGameUIManager._GetInst()._GameClearUI.activeSelf || cGameUIManager._GetInst()._GameFailUI.activeSelf)
                    {

                    }
                    else
                    {
                        _stackObject.Push(Instantiate(_optionPopup, cGameUIManager._GetInst().transform));
                        Time.timeScale = 0;
                    }
                }
                else if (cBallGame._GetInst() != null)
                {
                    if (cBallGame._GetInst()._ui._Clear.activeSelf)
                    {

                    }
                    else
                    {
                        _stackObject.Push(Instantiate(_optionMiniPopup, cBallGame._GetInst()._ui.transform));
                        Time.timeScale = 0;
                    }
                }
                else if (cDefenceGame._GetInst() != null)
                {
                    if (cDefenceGame._GetInst()._ui._Clear.activeSelf)
                    {

                    }
                    else
                    {
                        _stackObject.Push(Instantiate(_optionMiniPopup, cDefenceGame._GetInst()._ui.transform));
                        Time.timeScale = 0;
                    }
                }
                else if (cManagerMainScene._GetInst() != null)
                {
                    Time.timeScale = 1;
                }
            }



        }
    }

}
