// Scene 2, the hub: cManagerMainScene with its tabs and each tab's manager (see Scenes.cs).
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    // The farm, side-job and shop tabs are wired in HubTabs.cs.
    static partial void HubFarm(cFarmManager farm);
    static partial void HubJobs(cJobManager jobs);
    static partial void HubShop(cShopManager shop);

    // Tutorial hint anchors each tab's _listtween gives, by _eScenePlace.
    static readonly int[] tweens = { 1, 0, 0, 0, 2, 1, 3 };

    /// <summary>
    /// Builds the hub in a fixed order: the main manager, seven areas each paired with a tab, the
    /// top labels and panels, each area's manager, the tutorial, the markers and then the popups.
    /// Index i ties the three together: tab i passes place i, area i is _ScrollList[i], and
    /// tweens[i] gives its hint count.
    /// </summary>
    static partial void Hub()
    {
        cManagerMainScene main = Add<cManagerMainScene>("cManagerMainScene");
        main._ePlace = _eScenePlace.Home;
        // Adds an AudioSource to the manager's own object; nothing here sets it up further.
        main.gameObject.AddComponent<AudioSource>();
        // Children: the areas' scroll view, then the tab bar (Start puts the "play 1-1" marker on the
        // second child while 1-1 is not cleared). Home starts open: only its tab shows _onObj.
        main._scrollview = Add<UIScrollView>("Areas", main.transform);
        Transform bottom = Child("BottomTabs", main.transform).transform;
        // The two lists are created empty here and filled in place order by the loop, so each list
        // index equals the _eScenePlace value cast from the loop counter.
        main._BottomButtonList = new List<cButtonOnOff>();
        main._ScrollList = new List<Transform>();
        for (int i = 0; i < 7; i++)
        {
            // The place is cast from the counter, so the area and tab names use that enum value's
            // name (for example "AreaHome") and the tab's click parameter is the same value.
            _eScenePlace place = (_eScenePlace)i;
            Transform area = Child("Area" + place, main._scrollview.transform).transform;
            // Areas sit 720 apart around the scroll view's centre: i = 0 is at x = -2160, i = 3 at
            // 0 and i = 6 at 2160.
            area.localPosition = new Vector3((i - 3) * 720, 0);
            main._ScrollList.Add(area);
            cButtonOnOff tab = Add<cButtonOnOff>("Tab" + place, bottom);
            // Tabs are spaced 100 apart in one row at y = -600, from x = -300 for i = 0 to 300 for
            // i = 6.
            tab.transform.localPosition = new Vector3((i - 3) * 100, -600);
            tab.gameObject.AddComponent<BoxCollider2D>();
            // Its NGUI button calls ButtonOnOff with the tab's own place.
            ButtonTo(tab.gameObject, main, "ButtonOnOff").onClick[0].parameters = new[] { new EventDelegate.Parameter(place) };
            tab._onObj = Add<UISprite>("On", tab.transform).gameObject;
            tab._offObj = Add<UISprite>("Off", tab.transform).gameObject;
            (place == _eScenePlace.Home ? tab._offObj : tab._onObj).SetActive(false);
            tab._listtween = new List<UITweener>();
            // The hint TweenScales are children of the area, not the tab, and tweens[i] of them
            // are made: the place with value 4 gets "Hint0" and "Hint1", and places 1, 2 and 3 get
            // none.
            for (int k = 0; k < tweens[i]; k++) tab._listtween.Add(Add<TweenScale>("Hint" + k, area));
            main._BottomButtonList.Add(tab);
        }
        main._LabelCoin = Add<UILabel>("LabelCoin", main.transform);
        main._LabelRuby = Add<UILabel>("LabelRuby", main.transform);
        main._LabelForce = Add<UILabel>("LabelForce", main.transform);
        main._BackPanel = Add<UIDragScrollView>("BackPanel", main.transform);
        // The back panel is built but starts inactive.
        main._BackPanel.gameObject.SetActive(false);
        main._objAchievement = Add<UI2DSprite>("ButtonAchievement", main.transform).gameObject;
        // Unlike the lists above, _topboxlist is not created here, so it must already exist on the
        // manager; the achievement button's new BoxCollider2D is added to it.
        main._topboxlist.Add(main._objAchievement.AddComponent<BoxCollider2D>());
        main._cleardbinfo = Add<cClearDBINFO>("cClearDBINFO", main.transform);

        // Each manager is built under the area for its place: 0 institute, 1 bars, 2 mushrooms, 3
        // stage map, 4 farm, 5 jobs, 6 shop. The managers' fields on main are set from these
        // return values.
        main._barteriamanager = Institute(main._ScrollList[0]);
        main._barManager = Bars(main._ScrollList[1]);
        main._mushroomWindow = MushRooms(main._ScrollList[2]);
        // The stage map's root is not stored on main; it is reached only through the area's
        // children.
        StageMap(main._ScrollList[3]);
        main._farmManager = Add<cFarmManager>("cFarmManager", main._ScrollList[4]);
        main._jobManager = Add<cJobManager>("cJobManager", main._ScrollList[5]);
        main._shopManager = Add<cShopManager>("cShopManager", main._ScrollList[6]);
        // The tab wiring runs after the three Add calls above, because each partial receives the
        // manager it fills.
        HubFarm(main._farmManager);
        HubJobs(main._jobManager);
        HubShop(main._shopManager);

        cTutorial tutorial = Add<cTutorial>("cTutorial");
        // The tutorial popup's cPopupTutorial is attached to the prefab, and the tutorial holds
        // that component rather than the GameObject.
        tutorial._popupTutorial = Prefab("100.PopupTutorial").AddComponent<cPopupTutorial>();

        // Only the first exclamation marker gets the "ExcObj" tag; the second is built the same
        // way but untagged.
        Marker("Exclamation_mark_effect/Exclamation_mark_effect_Obj").tag = "ExcObj";
        Marker("Exclamation_mark_effect/Exclamation_mark_effect_Obj_1");
        // Building the options popup also builds the save/load popup, since OptionPopups calls
        // SaveLoadPopup.
        OptionPopups();
        // The popups the hub's buttons open with _PopupCreate (Cloud.cs, MiniGames.cs).
        AchievementPopup();
        // The return values of both popup builders are discarded here.
        MiniGamePrefabs();
    }

    /// <summary>
    /// Builds a marker prefab with "Mark" and "Glow" children, each carrying a SpriteRenderer, and
    /// returns the prefab root so the caller can tag it.
    /// </summary>
    static GameObject Marker(string path)
    {
        GameObject marker = Prefab(path);
        Child("Mark", marker.transform).AddComponent<SpriteRenderer>();
        Child("Glow", marker.transform).AddComponent<SpriteRenderer>();
        return marker;
    }

    // The options popup (sound on/off pairs sharing their two marks, the Google button with its
    // label first, links last as they hide outside Korean) and the exit popup.
    static void OptionPopups()
    {
        GameObject option = Prefab("Prefabs/PopupOption");
        // Each array holds the on sprite first and the off sprite second; both buttons of a pair
        // receive the same array instance.
        UISprite[] bgm = { Add<UISprite>("BGMOn", option.transform), Add<UISprite>("BGMOff", option.transform) };
        UISprite[] effect = { Add<UISprite>("EffectOn", option.transform), Add<UISprite>("EffectOff", option.transform) };
        OptionButton(option, cOptionButton._eOptionButton.BGM, true, bgm);
        OptionButton(option, cOptionButton._eOptionButton.BGM, false, bgm);
        OptionButton(option, cOptionButton._eOptionButton.Effect, true, effect);
        OptionButton(option, cOptionButton._eOptionButton.Effect, false, effect);
        // The Google button is created with null sprites, and its Link/Unlink pair is assigned
        // after its label has been added under it.
        cOptionButton google = OptionButton(option, cOptionButton._eOptionButton.Google, false, null);
        Add<UILabel>("LabelGoogle", google.transform);
        google._sprites = new[] { Add<UISprite>("Link", google.transform), Add<UISprite>("Unlink", google.transform) };
        OptionButton(option, cOptionButton._eOptionButton.Service_center, false, null);
        // A Close button is also made for the exit popup, but the two live under different popups,
        // so their equal names do not collide within one parent.
        OptionButton(option, cOptionButton._eOptionButton.Close, false, null);
        OptionButton(option, cOptionButton._eOptionButton.Personal_information, false, null);
        OptionButton(option, cOptionButton._eOptionButton.Terms_and_conditions, false, null);
        cPopupOption popup = option.AddComponent<cPopupOption>();
        popup._popupLanguage = Prefab("PopupLanguage");
        // The save/load popup comes from Cloud.cs and is stored on the options popup only.
        popup._popupSave_Load = SaveLoadPopup();

        GameObject exit = Prefab("Prefabs/PopupExit");
        OptionButton(exit, cOptionButton._eOptionButton.Exit, false, null);
        OptionButton(exit, cOptionButton._eOptionButton.Close, false, null);
    }

    /// <summary>
    /// Names the button "Button" + kind, adding "On" only for the on half, so a pair becomes for
    /// example "ButtonBGMOn" and "ButtonBGM". The sprites argument may be null.
    /// </summary>
    static cOptionButton OptionButton(GameObject popup, cOptionButton._eOptionButton kind, bool on, UISprite[] sprites)
    {
        cOptionButton button = Add<cOptionButton>("Button" + kind + (on ? "On" : ""), popup.transform);
        button._enumbutton = kind;
        button._OnOff = on;
        button._sprites = sprites;
        return button;
    }

    // The institute: 32 entries under _barterias in catalogue order; each entry's number is its
    // index in _infolist (1-29, then 33-35), and its first child is the bacterium shown.
    static cInstituteManager Institute(Transform area)
    {
        cInstituteManager institute = Add<cInstituteManager>("cInstituteManager", area);
        institute._barterias = Child("Barterias", institute.transform).transform;
        for (int i = 0; i < 32; i++)
        {
            cInstituteBarteria entry = Add<cInstituteBarteria>("Barteria" + i, institute._barterias);
            entry._objectBarteria = Add<UI2DSprite>("Barteria", entry.transform).gameObject;
            // The first 29 entries get numbers 1 to 29 (i = 0 gives 1, i = 28 gives 29), and the
            // last three skip ahead by four (i = 29 gives 33, i = 31 gives 35).
            entry._number = (eBarteriaNUMBER)(i < 29 ? i + 1 : i + 4);
            entry.gameObject.AddComponent<BoxCollider2D>();
        }
        return institute;
    }

    static cBarManager Bars(Transform area)
    {
        cBarManager bars = Add<cBarManager>("cBarManager", area);
        bars._infoList = new cBarInfo[6];
        for (int i = 0; i < 6; i++)
        {
            // Bar objects are named by the _eBarNUMBER value of 0 to 5, and each stores that same
            // value as its number.
            bars._infoList[i] = Add<cBarInfo>("Bar" + (_eBarNUMBER)i, bars.transform);
            bars._infoList[i]._number = (_eBarNUMBER)i;
            // The use label and buttons show once the bar is open (_Init, _Buy).
            bars._infoList[i]._UseLabel = Add<UILabel>("_UseLabel", bars._infoList[i].transform);
            bars._infoList[i]._UseFalse = Child("_UseFalse", bars._infoList[i].transform);
            bars._infoList[i]._UseTrue = Child("_UseTrue", bars._infoList[i].transform);
            // All three objects of every bar start inactive.
            foreach (GameObject use in new[] { bars._infoList[i]._UseLabel.gameObject, bars._infoList[i]._UseFalse, bars._infoList[i]._UseTrue }) use.SetActive(false);
        }
        bars._popupBuy = Prefab("PopupBarBuy");
        bars._popupBuy.AddComponent<cPopupBarBuy>();
        return bars;
    }

    /// <summary>
    /// One class per mushroom card, indexed by the card loop in MushRooms. Entries 8, 9 and 15 to
    /// 17 are Rare, 12 to 14 are Unique, and the rest are Normal; the array must have 18 entries to
    /// match that loop.
    /// </summary>
    static readonly _eCardClass[] classes = { _eCardClass.Normal, _eCardClass.Normal, _eCardClass.Normal, _eCardClass.Normal,
        _eCardClass.Normal, _eCardClass.Normal, _eCardClass.Normal, _eCardClass.Normal, _eCardClass.Rare, _eCardClass.Rare,
        _eCardClass.Normal, _eCardClass.Normal, _eCardClass.Unique, _eCardClass.Unique, _eCardClass.Unique, _eCardClass.Rare,
        _eCardClass.Rare, _eCardClass.Rare };

    // The mushroom tab: the eight battle-deck slots (4-7 under their buy places), one card per
    // kind in the card grid, and the popups the cards open.
    static cMushRoomWindows MushRooms(Transform area)
    {
        cMushRoomWindows window = Add<cMushRoomWindows>("cMushRoomWindows", area);
        window._CardTop = Child("CardTop", window.transform);
        window._battleDeckList = new List<cBattleDeck>();
        window._battleDeckPlaceList = new List<cBattleDeckPlace>();
        Transform deck = Child("BattleDeck", window.transform).transform;
        for (int i = 0; i < 8; i++)
        {
            cBattleDeck slot = Add<cBattleDeck>("Slot" + i, deck);
            // Four slots per row, 150 apart and centred, with rows 200 apart: slot 0 is at (-225,
            // 300), slot 3 at (225, 300) and slot 5 at (-75, 100).
            slot.transform.localPosition = new Vector3((i % 4) * 150 - 225, 300 - (i / 4) * 200);
            slot._idx = i;
            window._battleDeckList.Add(slot);
            // Slots 0 to 3 get no buy place and so never appear in _battleDeckPlaceList.
            if (i < 4) continue;
            cBattleDeckPlace place = Add<cBattleDeckPlace>("DeckPlace" + i, slot.transform);
            place.gameObject.AddComponent<BoxCollider2D>();
            place._obj = new[] { Child("Buy", place.transform), Child("Locked", place.transform) };
            place._index = i;
            // Prices follow the slot: slot 4 costs 1000, 5 costs 3000, 6 costs 5000 and 7 costs
            // 10000. A place keeps _index = i while sitting at position i - 4 in
            // _battleDeckPlaceList.
            place._gold = new[] { 1000, 3000, 5000, 10000 }[i - 4];
            window._battleDeckPlaceList.Add(place);
        }
        window._infomanager = Add<cCardManager>("cCardManager", window.transform);
        Transform grid = Child("CardGrid", window._infomanager.transform).transform;
        for (int i = 0; i < 18; i++)
        {
            cMushRoom card = Add<cMushRoom>("Card" + (_eMushRoomNUMBER)i, grid);
            // Cards use the same four-column spacing, going down from y = 0: card 17 lands in
            // column 1, row 4, at (-75, -800).
            card.transform.localPosition = new Vector3((i % 4) * 150 - 225, -(i / 4) * 200);
            card._Spritemushimage = Add<UISprite>("Image", card.transform);
            card._SpriteGauge = Add<UISprite>("Gauge", Add<UISprite>("GaugeBack", card.transform).transform);
            card.gameObject.AddComponent<BoxCollider2D>();
            card.gameObject.AddComponent<UIDragScrollView>();
            card._number = (_eMushRoomNUMBER)i;
            card._class = classes[i];
            // _Cardlist is not created here, so cCardManager must provide it; cards are appended
            // in _eMushRoomNUMBER order.
            window._infomanager._Cardlist.Add(card);
        }

        window._ClickCallObject = Prefab("ClickObject").AddComponent<cClickObject>();
        window._popupBattleDeckBuy = Prefab("PopupBattleDeckBuy");
        window._popupBattleDeckBuy.AddComponent<cPopupBattleDeckBuy>();
        GameObject evolution = Prefab("104.PopupEvolution");
        Transform shown = Child("Create", evolution.transform).transform;
        // The evolution popup is not stored on the window; it is reached only through the mushroom
        // popup's _PopupEvoObject.
        evolution.AddComponent<cPopupEvolution>()._createtransform = shown;
        window._popupMushRoom = Prefab("PopupMushRoom");
        Transform enter = Child("EnterDeck", window._popupMushRoom.transform).transform;
        cPopupMushRoom info = window._popupMushRoom.AddComponent<cPopupMushRoom>();
        info._EnterDeck = enter;
        info._PopupEvoObject = evolution;
        return window;
    }

    // The stage map: three chapters of 30 stages in play order, going up the map.
    static void StageMap(Transform area)
    {
        cSaveLastState map = Add<cSaveLastState>("cSaveLastState", area);
        map._stageview = map.gameObject.AddComponent<UIScrollView>();
        map.gameObject.AddComponent<UIPanel>();
        map._Chapters = new Transform[3];
        for (int c = 0; c < 3; c++)
        {
            map._Chapters[c] = Child("Chapter" + (c + 1), map.transform).transform;
            // Chapters sit 3000 apart (y = 0, 3000, 6000), and each chapter's 30 stages run from y
            // = 0 to 2900 within it, so they stay below the next chapter.
            map._Chapters[c].localPosition = new Vector3(0, c * 3000);
            for (int s = 0; s < 30; s++)
            {
                // Stages are named from 1, for example "Stage2_15" for c = 1, s = 14.
                cStage stage = Add<cStage>("Stage" + (c + 1) + "_" + (s + 1), map._Chapters[c]);
                stage.transform.localPosition = new Vector3(0, s * 100);
                stage.gameObject.AddComponent<BoxCollider2D>();
            }
        }
        map._ObjHouse = Add<Animator>("House", map.transform).gameObject;
        map._ObjHouse2 = Add<Animator>("House2", map.transform).gameObject;
        // The two arrow sprites are left null here.
        map._arrows = new Sprite[2];
    }
}
