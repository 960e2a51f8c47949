/*
 * Runs a popup that is set up for either saving or loading through cGoogldPlayService. _Init shows
 * the matching button and localized labels. _Save or _Load then starts the service call, covers
 * the popup with an overlay and animates the overlay's text. The overlay is pushed onto the shared
 * back-key stack, and the text coroutine runs on this component with no exit of its own.
 */
using System.Collections;
using UnityEngine;

public class cPopupSaveLoad : MonoBehaviour
{
    /// <summary>
    /// Selects which button and which label set _Init shows.
    /// </summary>
    public enum _SaveLoad
    {
        SAVE,
        LOAD
    };

    public UILabel _labeltop;
    public UILabel _labelsave;
    public UILabel _labelload;
    public UILabel _labelstate;
    public GameObject _ButtonSave;
    public GameObject _ButtonLoad;
    /// <summary>
    /// Prefab instantiated as the overlay; its child at index 1 must carry the UILabel that the
    /// coroutine animates.
    /// </summary>
    public GameObject _popupDontTouch;

    public void _Init(_SaveLoad enumstate)
    {
        // Only the button for the chosen mode is made active, and the other mode's button label is
        // left untouched.
        switch (enumstate)
        {
            case _SaveLoad.SAVE:
                {
                    _ButtonSave.SetActive(true);
                    _ButtonLoad.SetActive(false);

                    _labeltop.text = string.Format("{0}", LanguageManager.GetInstance().GetWord("#Save"));
                    _labelstate.text = string.Format("{0}", LanguageManager.GetInstance().GetWord("#Save_0"));
                    _labelsave.text = string.Format("{0}", LanguageManager.GetInstance().GetWord("#Save"));
                }
                break;

            case _SaveLoad.LOAD:
                {
                    _ButtonSave.SetActive(false);
                    _ButtonLoad.SetActive(true);

                    _labeltop.text = string.Format("{0}", LanguageManager.GetInstance().GetWord("#Load"));
                    _labelstate.text = string.Format("{0}", LanguageManager.GetInstance().GetWord("#Load_0"));
                    _labelload.text = string.Format("{0}", LanguageManager.GetInstance().GetWord("#Load"));
                }
                break;
        }
    }

    public void _Save()
    {
        cGoogldPlayService.Instance.SaveData();

        GameObject _overlay = Instantiate(_popupDontTouch, transform);
        // GetChild(1) depends on the prefab's child order, and the label found there receives the
        // animated text.
        UILabel _back = _overlay.transform.GetChild(1).GetComponent<UILabel>();

        // The coroutine belongs to this component, not the overlay, so it keeps running until this
        // popup is disabled or destroyed.
        StartCoroutine(_IE_Saving(_back));

        // The overlay goes on the same stack that the option popup uses.
        cPopupAndBackKey._GetInst()._stackObject.Push(_overlay);
    }

    public void _Load()
    {
        // Local preferences are replaced only once the cloud data has been read, so a failed load
        // keeps the local data.
        cGoogldPlayService.Instance.LoadData();

        GameObject _overlay = Instantiate(_popupDontTouch, transform);
        UILabel _back = _overlay.transform.GetChild(1).GetComponent<UILabel>();

        StartCoroutine(_IE_Loading(_back));

        cPopupAndBackKey._GetInst()._stackObject.Push(_overlay);
    }

    private IEnumerator _IE_Saving(UILabel label)
    {
        string word = string.Empty;
        // Alternates the word with and without a trailing dot every 0.25 s, so one cycle takes 0.5
        // s. WaitForSeconds follows Time.timeScale, so the text stops changing while timeScale is
        // 0. The word is looked up on each pass, so a language change shows on the next step.
        while (true)
        {
            word = string.Format("{0}", LanguageManager.GetInstance().GetWord("#Data_1"));
            label.text = word;
            yield return new WaitForSeconds(0.25f);
            word = string.Format("{0}.", LanguageManager.GetInstance().GetWord("#Data_1"));
            label.text = word;
            yield return new WaitForSeconds(0.25f);
        }
    }

    /// <summary>
    /// Same cycle as _IE_Saving, using the #Data_0 word.
    /// </summary>
    private IEnumerator _IE_Loading(UILabel label)
    {
        string word = string.Empty;
        while (true)
        {
            word = string.Format("{0}", LanguageManager.GetInstance().GetWord("#Data_0"));
            label.text = word;
            yield return new WaitForSeconds(0.25f);
            word = string.Format("{0}.", LanguageManager.GetInstance().GetWord("#Data_0"));
            label.text = word;
            yield return new WaitForSeconds(0.25f);
        }
    }
}
