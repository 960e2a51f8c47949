/*
 * Handles the tutorial reward popup's close and skip buttons. Both switch the UI camera back to 2D
 * UI events, play the ruby sound from whichever manager is present, and remove the top of the
 * shared popup stack, or this object when the stack is empty.
 */
using UnityEngine;

public class cPopupTutorial : MonoBehaviour
{
    public UILabel _labelstate;

    public cTutorialSub _tutorialsub;
    public cTutorialBase _tutorialbase;

    void Start()
    {
        UICamera.eventHandler.eventType = UICamera.EventType.UI_2D;
    }

    public void _ButtonClose()
    {
        if (cManagerMainScene._GetInst() != null)
        {
            cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._UI_rubyGet);

            // Only the main scene grants rubies through _SetRuby here.
            cRoot._GetInst()._SetRuby(_tutorialbase._ruby);
        }
        else if(cMainGame._GetInst() != null)
        {
            cMainGame._GetInst()._ManagerSound._GetSound().PlayOneShot(cMainGame._GetInst()._ManagerSound._UI_rubyget);
        }


        _tutorialsub.enabled = true;

        UICamera.eventHandler.eventType = UICamera.EventType.UI_2D; //이걸넣어준이유 uilable클릭시이벤트에서 uicamera닫히게한다음 popuptutorial에 마우스able 안할시 스킵버튼 눌려진상태 유지함

        // The main game resumes the tutorial through _NextStep; elsewhere the tutorial component is
        // re-enabled and info buttons unlocked.
        if (cMainGame._GetInst() != null)
        {
            _tutorialsub._tutorial._NextStep();
        }
        else
        {
            _tutorialsub._tutorial.enabled = true;
            _tutorialbase._KeyClear();  //인포에서버튼잠금푼다
        }

        // The tutorial _count grows by the same _ruby amount in either scene.
        cTutorial._GetInst()._count += _tutorialbase._ruby;

        // As in _Close, the stack top is removed rather than this object whenever the stack is
        // non-empty.
        if (cPopupAndBackKey._GetInst()._stackObject.Count >= 1)
        {
            DestroyObject(cPopupAndBackKey._GetInst()._stackObject.Pop());
        }
        else
        {
            DestroyObject(this.gameObject);
        }
    }

    /// <summary>
    /// Requires a main game; sets the tutorial _count straight to 115 and starts the game with the
    /// UI start button.
    /// </summary>
    public void _ButtonSkip()
    {
        cMainGame._GetInst()._ManagerSound._GetSound().PlayOneShot(cMainGame._GetInst()._ManagerSound._UI_rubyget);
        UICamera.eventHandler.eventType = UICamera.EventType.UI_2D;

        cTutorial._GetInst()._count = 115;

        cMainGame._GetInst()._GameStart(cGameUIManager._GetInst()._StartButton);  //튜토리얼스킵시 게임 시작

        if (cPopupAndBackKey._GetInst()._stackObject.Count >= 1)
        {
            DestroyObject(cPopupAndBackKey._GetInst()._stackObject.Pop());
        }
        else
        {
            DestroyObject(this.gameObject);
        }

    }
}
