/*
 * Fills the culture information panel for one spore kind. It sets a localized title and
 * description, the kind's sprite and grow time in minutes, and the reward card slots with their
 * piece counts, and shows the stock passed in. Closing pops and destroys the top of the shared
 * popup stack.
 */
using UnityEngine;

public class cFarmPopupCulture : MonoBehaviour {
    public UISprite _ImageCulture;
    public UILabel _LabelTitle;
    public UILabel _LabelTime;
    public UILabel _LabelCultureCount;
    public UILabel _LabelCultureState;

    public UIGrid _grid;

    public UISprite _LabelCardImage1;
    public UISprite _LabelCardImage2;
    public UISprite _LabelCardImage3;

    public UILabel _LabelCardCount1;
    public UILabel _LabelCardCount2;
    public UILabel _LabelCardCount3;

    public UILabel _LabelCardName1;
    public UILabel _LabelCardName2;
    public UILabel _LabelCardName3;


    int _count;

    /// <summary>
    /// Title key is "#" plus the enum name, e.g. "#LowClass"; the description key adds "Info",
    /// giving "#LowClassInfo".
    /// </summary>
    public void _Init(cKind._eKindNumber number, int count)
    {
        _LabelTitle.text = LanguageManager.GetInstance().GetWord(string.Format("{0}{1}", "#", number.ToString()));
        _LabelCultureState.text = LanguageManager.GetInstance().GetWord(string.Format("{0}{1}{2}", "#", number.ToString(),"Info"));
        // Each case matches a culture type in cFarmManager. The minutes equal its grow seconds /
        // 60 (3600 gives 60), and the "x" counts equal its piece count. The extra slots turned on
        // match its pool count; slot 1 stays as the prefab has it. Cases only turn slots on, so a
        // fresh popup instance is needed each time.
        switch (number)
        {
            case cKind._eKindNumber.LowClass:
                _ImageCulture.spriteName = "Farm_7";
                _LabelTime.text = string.Format("{0}{1}", "60", LanguageManager.GetInstance().GetWord("#Minute"));
                _grid.pivot = UIWidget.Pivot.Left;
                _LabelCardCount1.text = "x10";
                break;
            case cKind._eKindNumber.MiddleClass:
                _ImageCulture.spriteName = "Farm_8";
                _LabelTime.text = string.Format("{0}{1}", "300", LanguageManager.GetInstance().GetWord("#Minute"));
                _grid.pivot = UIWidget.Pivot.Center;
                _LabelCardImage2.transform.parent.gameObject.SetActive(true);
                _LabelCardCount1.text = "x20";
                _LabelCardCount2.text = "x20";
                break;
            case cKind._eKindNumber.UpperClass:
                _ImageCulture.spriteName = "Farm_9";
                _LabelTime.text = string.Format("{0}{1}", "720", LanguageManager.GetInstance().GetWord("#Minute"));
                _grid.pivot = UIWidget.Pivot.Right;
                _LabelCardImage2.transform.parent.gameObject.SetActive(true);
                _LabelCardImage3.transform.parent.gameObject.SetActive(true);
                _LabelCardCount1.text = "x50";
                _LabelCardCount2.text = "x50";
                _LabelCardCount3.text = "x50";
                // Only the third slot's name is set here; slots 1 and 2 keep the prefab's name
                // text.
                _LabelCardName3.text = LanguageManager.GetInstance().GetWord("#NormalCard");
                break;
            case cKind._eKindNumber.Special:
                _ImageCulture.spriteName = "Farm_10";
                _LabelTime.text = string.Format("{0}{1}", "1440", LanguageManager.GetInstance().GetWord("#Minute"));
                _grid.pivot = UIWidget.Pivot.Right;
                _LabelCardImage2.transform.parent.gameObject.SetActive(true);
                _LabelCardImage3.transform.parent.gameObject.SetActive(true);
                // Special also swaps the third slot's sprite, marking the pool that cCulture4
                // always makes unique.
                _LabelCardImage3.spriteName = "Farm_14";
                _LabelCardCount1.text = "x100";
                _LabelCardCount2.text = "x100";
                _LabelCardCount3.text = "x100";
                _LabelCardName3.text = LanguageManager.GetInstance().GetWord("#UniqueCard");
                break;
        }
        _LabelCultureCount.text = count.ToString();
        _count = count;
        
    }

    /// <summary>
    /// Destroys whatever is on top of the popup stack, which is this popup when it was the last one
    /// pushed; with an empty stack it destroys itself.
    /// </summary>
    public void _Close()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        if (cPopupAndBackKey._GetInst()._stackObject.Count >= 1)
        {
            DestroyObject(cPopupAndBackKey._GetInst()._stackObject.Pop());
        }
        else
        {
            DestroyObject(gameObject);
        }
    }

}
