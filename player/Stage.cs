// Scene 3, a stage: cMainGame with its wave, touch, map and sound managers, the pipes and the gold
// fever; cGameUIManager with the life label, start banner, progress bar and the clear and fail
// screens; the prefabs the stage loads (bars, bacterium, battle tutorial) and the pause and
// continue popups of cPopupAndBackKey.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    static partial void Stage()
    {
        // Each bar prefab goes into built and into Scenes.Prefabs under its object's name. No
        // field here keeps them, so code that wants them looks them up by name.
        foreach (string bar in new[] { "NomalBar", "SpikyBar", "ElectricityBar", "DropletBar", "BatBar", "SwordBar" }) Prefab("Bar/" + bar);
        // The bacterium prefab is made before the wave manager and the gold fever, because both of
        // them get this same object in their _barteria fields.
        GameObject barteria = Prefab("Prefabs/GameScene/Barteria");
        barteria.AddComponent<cBarteriaBase>();

        cMainGame main = Add<cMainGame>("cMainGame");
        main._spriteMaps = new SpriteRenderer[4];
        for (int i = 0; i < 4; i++) main._spriteMaps[i] = Add<SpriteRenderer>("Map" + i, main.transform);
        main._TouchColliders = new List<BoxCollider2D> { Add<BoxCollider2D>("TouchCollider", main.transform) };
        main._ManagerSound = Sound(main.transform);
        // The map has 24 cells, laid out six to a row, which gives four rows (see Map).
        main._mapManager = Map(main.transform, 24);

        cTouchManager touch = Add<cTouchManager>("cTouchManager", main.transform);
        main._gameTouchManager = touch;
        cNotUISlotManager slots = Add<cNotUISlotManager>("cNotUISlotManager", touch.transform);
        touch._notslotManager = slots;
        slots._CreateSlot = Child("CreateSlot", slots.transform);
        slots._DeleteSlot = Child("DeleteSlot", slots.transform);
        // The create and delete slot markers start hidden.
        slots._CreateSlot.SetActive(false);
        slots._DeleteSlot.SetActive(false);
        slots._uiSlotList.Add(Add<cUISlot>("UISlot", slots.transform));

        cWaveManager wave = Add<cWaveManager>("cWaveManager", main.transform);
        main._waveManager = wave;
        wave._barteria = barteria;
        // Six pipes sit in a row at local y 3, one over each map column. Pipe i goes at x = i -
        // 2.5, so pipe 0 is at -2.5 and pipe 5 is at 2.5, the same x values the map columns use.
        for (int i = 0; i < 6; i++)
        {
            cPipe pipe = Add<cPipe>("Pipe" + i, wave.transform);
            pipe.transform.localPosition = new Vector3(i - 2.5f, 3f, 0);
            wave._cPipe.Add(pipe);
        }
        // The gold fever has no parent, so it is a root of its own in built. It is switched off
        // here, and the wave manager reaches it only through _goldFever. Its gold template is
        // hidden and its list starts empty.
        cGoldFever fever = Add<cGoldFever>("cGoldFever");
        fever._barteria = barteria;
        fever._gold = Add<cGold>("Gold", fever.transform);
        fever._gold.gameObject.SetActive(false);
        fever._GoldList = new List<cGold>();
        fever.gameObject.SetActive(false);
        wave._goldFever = fever.gameObject;

        cGameUIManager ui = Add<cGameUIManager>("cGameUIManager");
        ui._LabelLife = Add<UILabel>("LabelLife", ui.transform);
        ui._uiProgression = Add<cUIProgression>("UIProgression", ui.transform);
        ui._StartButton = Child("StartButton", ui.transform);
        ui._GameStartUI = Add<cGameStartUI>("GameStartUI", ui.transform);
        ui._GameStartUI.gameObject.SetActive(false);
        ui._WarningUI = Hidden("WarningUI", ui.transform);
        ui._ObjDieEffect = Hidden("DieEffect", ui.transform);
        ui._GamePlayerUI = Hidden("GamePlayerUI", ui.transform);

        cGameClear clear = Add<cGameClear>("GameClear", ui.transform);
        clear._listclearObj = Rewards("Clear", clear.transform);
        ui._GameClearUI = clear.gameObject;
        clear.gameObject.SetActive(false);

        cGmaeFail fail = Add<cGmaeFail>("GameFail", ui.transform);
        fail._listclearObj = Rewards("Fail", fail.transform);
        fail._Spritecontinue = Add<UISprite>("SpriteContinue", fail.transform);
        // Clicking the continue sprite calls the method named "_ContinueButton" on cGameUIManager.
        // The call is bound by its name, so that method name must stay the same.
        ButtonTo(fail._Spritecontinue.gameObject, ui, "_ContinueButton");
        ui._GameFailUI = fail.gameObject;
        fail.gameObject.SetActive(false);

        // PausePopups needs the cPopupAndBackKey instance that scene 0 made to still exist.
        PausePopups();
        GameObject again = Prefab("Prefabs/GameScene/PopupGameContinue");
        ButtonTo(again, ui, "_ContinueStart");
        // The continue popup replaces whatever was in _optionContinuePopup, every time the stage
        // is built.
        cPopupAndBackKey._GetInst()._optionContinuePopup = again;

        GameObject skipPopup = Prefab("Prefabs/GameScene/100.PopupTutorialSkip");
        UILabel skipLabel = Add<UILabel>("LabelSkip", skipPopup.transform);
        skipPopup.AddComponent<cPopupTutorial>()._labelstate = skipLabel;
        GameObject tipPopup = Prefab("Prefabs/GameScene/100.PopupTutorial");
        UILabel tipLabel = Add<UILabel>("LabelTutorial", tipPopup.transform);
        cPopupTutorial tip = tipPopup.AddComponent<cPopupTutorial>();
        tip._labelstate = tipLabel;
        GameObject skipButton = Prefab("Prefabs/GameScene/ButtonSkip");
        skipButton.AddComponent<UIButton>();
        // The tutorial gets the tip popup's component, but the skip popup and the skip button go
        // in as plain objects.
        cTutorial tutorial = Prefab("Prefabs/GameScene/GameTutorial").AddComponent<cTutorial>();
        tutorial._popupTutorial = tip;
        tutorial._popupSkip = skipPopup;
        tutorial._objSkip = skipButton;
    }

    // The pause popups of cPopupAndBackKey (scene 0), where they are still the fill's blanks.
    static void PausePopups()
    {
        cPopupAndBackKey keys = cPopupAndBackKey._GetInst();
        // Fill names each blank it makes after its field. A popup still named "_optionPopup" is
        // therefore such a blank and gets swapped for the real prefab. A prefab already set on an
        // earlier build is kept, so building the stage again makes no second copy.
        if (keys._optionPopup == null || keys._optionPopup.name == "_optionPopup")
            keys._optionPopup = Prefab("Prefabs/GameScene/PopupGameOption");
        if (keys._optionMiniPopup == null || keys._optionMiniPopup.name == "_optionMiniPopup")
            keys._optionMiniPopup = Prefab("Prefabs/MiniGame/PopupMiniGameOption");
    }

    static cSoundManager Sound(Transform parent)
    {
        cSoundManager sound = Add<cSoundManager>("cSoundManager", parent);
        // The sound manager's object also gets an AudioSource of its own.
        sound.gameObject.AddComponent<AudioSource>();
        return sound;
    }

    static cMapManager Map(Transform parent, int cells)
    {
        cMapManager map = Add<cMapManager>("cMapManager", parent);
        for (int i = 0; i < cells; i++)
        {
            cMapCell cell = Add<cMapCell>("Cell" + i, map.transform);
            // A cell's column is i % 6, which gives x from -2.5 to 2.5, and its row is i / 6,
            // which gives y from 0 down to -3. For example, cell 13 goes at (-1.5, -2).
            cell.transform.localPosition = new Vector3(i % 6 - 2.5f, -(i / 6), 0);
            map._mapList.Add(cell);
        }
        return map;
    }

    static GameObject Hidden(string name, Transform parent)
    {
        // Returns the new child already inactive.
        return Off(Child(name, parent));
    }

    // Reward slots 0 gold, 1 clear, 2 perfect clear; their check marks start hidden.
    static List<cClearObject> Rewards(string screen, Transform parent)
    {
        List<cClearObject> list = new List<cClearObject>();
        for (int i = 0; i < 3; i++)
        {
            // Names follow the screen's name, e.g. "ClearReward0" with the label
            // "LabelClearReward0" under it.
            cClearObject slot = Add<cClearObject>(screen + "Reward" + i, parent);
            slot._labelCount = Add<UILabel>("Label" + screen + "Reward" + i, slot.transform);
            slot._objcheck = Hidden("Check", slot.transform);
            list.Add(slot);
        }
        return list;
    }

    static UIButton ButtonTo(GameObject go, MonoBehaviour target, string method)
    {
        UIButton button = go.AddComponent<UIButton>();
        // NGUI's EventDelegate finds the target's method by its name when it is called.
        button.onClick.Add(new EventDelegate(target, method));
        return button;
    }
}
