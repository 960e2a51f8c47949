// The achievement and cloud save popups of the hub (see Scenes.cs).
using UnityEngine;

public static partial class Scenes
{
    // The save/load popup that the options popup opens, with its "don't touch" overlay, whose second
    // child carries the label the popup animates.
    public static GameObject SaveLoadPopup()
    {
        GameObject popup = Prefab("Prefabs/PopupSave_Load");
        GameObject overlay = Prefab("Prefabs/PopupSave_LoadDontTouch");
        Child("Back", overlay.transform);
        Add<UILabel>("LabelDontTouch", overlay.transform);
        popup.AddComponent<cPopupSaveLoad>()._popupDontTouch = overlay;
        return popup;
    }

    // The achievement popup (opened by cManagerMainScene._PopupCreate) and the row it builds from.
    public static GameObject AchievementPopup()
    {
        GameObject row = Prefab("Prefabs/0.MainScene/Popup/View (1)");
        row.AddComponent<cAchievement>();
        GameObject popup = Prefab("Prefabs/PopupAchievement");
        UIGrid grid = Add<UIGrid>("Grid", popup.transform);
        grid.enabled = false;
        popup.AddComponent<cPopupAchievement>()._scrollview = grid.transform;
        return popup;
    }
}
