using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// A stage on the hub map. It is open once its key "chapter_stage" holds StageOpen, StageClear or
/// StagePerfectClear. An open stage shows its clear and perfect rewards on the map; a click on it
/// starts it through the loading scene.
/// </summary>
public class cStage : MonoBehaviour
{
    public GameObject _objLock;
    public GameObject _objNew;
    public UISprite _spriteClear;
    public UILabel _labelClear;
    public UISprite _spritePerfect;
    public UILabel _labelPerfect;
    int _chapter;
    int _stage;

    public void _Initialization(int chapter, int stage)
    {
        _chapter = chapter;
        _stage = stage;
        _objLock.SetActive(!_GetOpen());
        _objNew.SetActive(false);
        if (!_GetOpen())
            return;
        cClearDBINFO.cClearDB db = cManagerMainScene._GetInst()._cleardbinfo._GetPerfectDB(_chapter, _stage);
        db._Clear()._UISetting(_spriteClear, _labelClear);
        db._ClearPerfect()._UISetting(_spritePerfect, _labelPerfect);
    }

    public bool _GetOpen()
    {
        return PlayerPrefs.GetString(string.Format("{0}_{1}", _chapter, _stage)) != string.Empty;
    }

    public void _NewOpenStage()
    {
        _objNew.SetActive(true);
    }

    void OnClick()
    {
        if (!_GetOpen())
            return;
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        cRoot._GetInst()._chapter = _chapter;
        cRoot._GetInst()._stage = _stage;
        cRoot._GetInst()._stageName = string.Format("{0}_{1}", _chapter, _stage);
        cRoot._GetInst()._loadScene = _eGameRule.GameScene;
        cPopupAndBackKey._GetInst()._stackObject.Clear();
        SceneManager.LoadScene((int)_eGameRule.Loding);
    }
}
