// The hub (scene 2): it opens with the saved balances, its tabs and markers, the stage map, the back
// key and exit popup, the options popup, and the tutorial hint markers.
using System.Linq;
using UnityEngine;
using Xunit;

public class HubTests : Drive
{
    // The hub on a game whose saved values include these key/value pairs.
    internal static cManagerMainScene Hub(params string[] keyValues)
    {
        // The pairs are written onto the values the engine booted with.
        for (int i = 0; i < keyValues.Length; i += 2) PlayerPrefs.SetString(keyValues[i], keyValues[i + 1]);
        // A fresh engine is already at the title (scene 0) and needs no restart when nothing was
        // written. New pairs, or a call made after leaving the title, restart it so the game
        // starts again on the saved values.
        if (keyValues.Length > 0 || Engine.SceneIndex != 0) Restart();
        ToHub();
        return cManagerMainScene._GetInst();
    }

    internal static string Top()
    {
        // This is the name of the popup on top of the back-key stack, or null when none is open.
        return cPopupAndBackKey._GetInst()._stackObject.Count == 0 ? null : cPopupAndBackKey._GetInst()._stackObject.Peek().name;
    }

    // Whether an item carries a "new" notice marker.
    internal static bool Marked(Transform item)
    {
        // Only an active child with the marker's clone name counts, so a hidden marker leaves the
        // item unmarked.
        return Enumerable.Range(0, item.childCount).Any(i => item.GetChild(i).name == "Exclamation_mark_effect_Obj_1(Clone)" && item.GetChild(i).gameObject.activeSelf);
    }

    static string Word(string key) { return LanguageManager.GetInstance().GetWord(key); }

    [Fact]
    public void Hub_opens_with_the_saved_balances_and_stays_locked_until_stage_1_1_is_cleared()
    {
        // A new game shows 1000 gold, 300 rubies and 0 force, and every bottom tab has its
        // collider off until 1_1 is cleared.
        cManagerMainScene main = Hub();
        Assert.Equal(2, Engine.SceneIndex);
        Assert.Equal("1000", Label("LabelCoin"));
        Assert.Equal("300", Label("LabelRuby"));
        Assert.Equal("0", Label("LabelForce"));
        Assert.All(main._BottomButtonList, tab => Assert.False(tab.GetComponent<BoxCollider2D>().enabled));
        // Clicking the farm tab while locked leaves the hub at Home. The first top box stays
        // disabled, the shop marker is set, the area markers stay hidden, and one marker object
        // hangs under the hub's second child.
        Do("click cButtonOnOff#4");
        Assert.Equal(_eScenePlace.Home, main._ePlace);
        Assert.False(main._topboxlist[0].enabled);
        Assert.True(main._IsExclamation(_eScenePlace.Shop));
        Assert.All(main._listExclamation, e => Assert.False(e._GetObj().activeSelf));
        Assert.Single(Engine.Objects, o => o.name == "Exclamation_mark_effect_Obj(Clone)" && o.transform.parent == main.transform.GetChild(1));

        // After 1_1 is cleared, the restart unlocks every tab and the first top box and shows all
        // area markers.
        main = Hub("1_1", "StageClear");
        Assert.All(main._BottomButtonList, tab => Assert.True(tab.GetComponent<BoxCollider2D>().enabled));
        Assert.True(main._topboxlist[0].enabled);
        Assert.All(main._listExclamation, e => Assert.True(e._GetObj().activeSelf));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void A_tab_moves_to_its_area_swaps_its_sprites_and_removes_that_areas_markers()
    {
        cManagerMainScene main = Hub("1_1", "StageClear");
        cButtonOnOff home = main._BottomButtonList[(int)_eScenePlace.Home], farm = main._BottomButtonList[(int)_eScenePlace.Farm];
        Assert.False(main._BackPanel.gameObject.activeSelf);
        Assert.True(home._onObj.activeSelf);

        // A tab moves the scroll view to the negative of its area's x, so the area lands at the
        // view's origin. It also shows the back panel and swaps the on and off sprites of both
        // tabs.
        Do("click cButtonOnOff#4");
        Assert.Equal(_eScenePlace.Farm, main._ePlace);
        Assert.True(main._BackPanel.gameObject.activeSelf);
        Assert.True(farm._onObj.activeSelf && !farm._offObj.activeSelf);
        Assert.True(home._offObj.activeSelf && !home._onObj.activeSelf);
        Assert.Equal(-main._ScrollList[(int)_eScenePlace.Farm].localPosition.x, main._scrollview.transform.localPosition.x);
        Assert.True(main._IsExclamation(_eScenePlace.Shop));

        // The gold shop button moves to Shop, which clears the shop marker and turns the farm tab
        // off.
        Do("tap cManagerMainScene._ButtonMoveShopGold");
        Assert.Equal(_eScenePlace.Shop, main._ePlace);
        Assert.Equal(-main._ScrollList[(int)_eScenePlace.Shop].localPosition.x, main._scrollview.transform.localPosition.x);
        Assert.False(main._IsExclamation(_eScenePlace.Shop));
        Assert.False(farm._onObj.activeSelf);

        // The ruby shop button, pressed from another tab, also lands on Shop.
        Do("click cButtonOnOff#3");
        Do("tap cManagerMainScene._ButtonMoveShopRuby");
        Assert.Equal(_eScenePlace.Shop, main._ePlace);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Stage_map_opens_cleared_and_open_stages_marks_the_newest_and_scrolls_back_to_it()
    {
        // With 1_1 cleared and 1_2 open, the first two stages are unlocked and the third is
        // locked, and only 1_2 is marked new.
        Hub("1_1", "StageClear", "1_2", "StageOpen");
        cSaveLastState map = Find<cSaveLastState>();
        cStage[] stages = Enumerable.Range(0, 3).Select(i => map._Chapters[0].GetChild(i).GetComponent<cStage>()).ToArray();
        Assert.False(stages[0]._objLock.activeSelf);
        Assert.False(stages[1]._objLock.activeSelf);
        Assert.True(stages[2]._objLock.activeSelf);
        Assert.True(stages[1]._objNew.activeSelf);
        Assert.False(stages[0]._objNew.activeSelf);
        // The open stage's perfect label starts with a bracketed tag and 20, while the locked
        // stage's label is empty.
        Assert.StartsWith("[FFE300FF]20[", stages[1]._labelPerfect.text);
        Assert.True(string.IsNullOrEmpty(stages[2]._labelPerfect.text));
        // The map sits at the negative of the newest stage's y. After a scroll of 900 the back
        // button returns it there.
        Assert.Equal(-stages[1].transform.localPosition.y, map.transform.localPosition.y);

        map.GetComponent<UIScrollView>().MoveRelative(new Vector3(0, -900));
        Do("tap cSaveLastState._ButtonPositionBack");
        Assert.Equal(-stages[1].transform.localPosition.y, map.transform.localPosition.y);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Back_from_a_stage_the_map_scrolls_to_the_stage_just_played()
    {
        // 2_3 is also open, so the map position after playing shows that it follows the stage just
        // played, 1_2, and not the newest stage.
        Hub("1_1", "StageClear", "1_2", "StageClear", "2_3", "StageOpen");
        // Clicking stage #1 reaches the game scene (3) within 4 seconds, and its home button
        // returns to the hub (2).
        Do("click cStage#1");
        Do("wait 4");
        Assert.Equal(3, Engine.SceneIndex);
        Do("tap cGameUIManager._HomeButton");
        Do("wait 4");
        Assert.Equal(2, Engine.SceneIndex);
        cSaveLastState map = Find<cSaveLastState>();
        Assert.Equal(-map._Chapters[0].GetChild(1).localPosition.y, map.transform.localPosition.y);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Back_key_closes_the_top_popup_or_asks_to_exit()
    {
        Hub();
        Do("tap cManagerMainScene._Button_Option");
        Do("tap cPopupOption._LanguageOpen");
        // The first back key closes the language popup and the second closes the options. The
        // third, on an empty stack, opens the exit popup.
        Do("key escape");
        Assert.Equal("PopupOption(Clone)", Top());
        Do("key escape");
        Assert.Null(Top());

        Do("key escape");
        Assert.Equal("PopupExit(Clone)", Top());
        // cOptionButton#1 closes the exit popup and removes it, and #0 asks the engine to quit.
        Do("click cOptionButton#1");
        Assert.Null(Top());
        Assert.DoesNotContain(Engine.Objects, o => o.name == "PopupExit(Clone)");
        Do("key escape");
        Do("click cOptionButton#0");
        Assert.True(Engine.QuitRequested);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Options_show_the_version_switch_sounds_and_the_google_link_and_replay_the_intro()
    {
        Hub();
        Do("tap cManagerMainScene._Button_Option");
        Assert.Equal(Word("#Version") + " " + Application.version, Label("_labelversion"));
        // The language label reads English here, and the personal and terms buttons stay hidden
        // without the Korean culture.
        Assert.Equal("English", Label("_labelLanguage"));
        Assert.DoesNotContain(Engine.Objects, o => o.activeInHierarchy && (o.name.StartsWith("ButtonPersonal") || o.name.StartsWith("ButtonTerms")));
        // Buttons #1 and #3 switch off music and effects. The mixer's BGMVolume drops to -80 and
        // both keys are saved as True.
        Do("click cOptionButton#1");
        Do("click cOptionButton#3");
        float volume;
        cRoot._GetInst()._mixer.GetFloat("BGMVolume", out volume);
        Assert.Equal(-80f, volume);
        Assert.Equal("True", Pref("BGMKey"));
        Assert.Equal("True", Pref("EffectKey"));

        Restart();
        // Right after the restart, before the hub is reached, the saved effect setting has already
        // set the mixer's EffectVolume to -80.
        cRoot._GetInst()._mixer.GetFloat("EffectVolume", out volume);
        Assert.Equal(-80f, volume);
        ToHub();
        Do("tap cManagerMainScene._Button_Option");
        // Button #0 switches the music on again, which sets BGMVolume back to 0 and empties
        // BGMKey.
        Do("click cOptionButton#0");
        cRoot._GetInst()._mixer.GetFloat("BGMVolume", out volume);
        Assert.Equal(0f, volume);
        Assert.Equal("", Pref("BGMKey"));

        bool signedIn = cGoogldPlayService.Instance._IsLogin();
        // The Google label offers the opposite of the current sign-in state, and each click of #4
        // flips both the state and the label.
        Assert.Equal(Word(signedIn ? "#LinkOut" : "#LinkIn"), Label("LabelGoogle"));
        Do("click cOptionButton#4");
        Assert.Equal(!signedIn, cGoogldPlayService.Instance._IsLogin());
        Assert.Equal(Word(signedIn ? "#LinkIn" : "#LinkOut"), Label("LabelGoogle"));
        Do("click cOptionButton#4");
        Assert.Equal(signedIn, cGoogldPlayService.Instance._IsLogin());

        // Replaying the intro from the options switches to scene 6.
        Do("tap cPopupOption._Button_ReShowIntro");
        Assert.Equal(6, Engine.SceneIndex);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Hint_markers_pay_five_rubies_once_per_area()
    {
        Hub();
        // A new hub shows fourteen active hint markers.
        Assert.Equal(14, Engine.Objects.Count(o => o.activeInHierarchy && o.GetComponent<cTutorialinfo>() != null));
        // Touching #0 opens the tutorial popup with the #Tuto_1 text. The back key leaves it open,
        // and only its close button shuts it.
        Do("touch cTutorialinfo#0");
        Assert.Equal("100.PopupTutorial(Clone)", Top());
        Assert.Equal(Word("#Tuto_1"), Find<cPopupTutorial>()._labelstate.text);
        Do("key escape");
        Assert.Equal("100.PopupTutorial(Clone)", Top());
        // Closing pays 5 rubies (300 up to 305) and saves TutorialBarteria, and after a restart
        // only 12 markers are active.
        Do("tap cPopupTutorial._ButtonClose");
        Assert.Equal("305", Pref("Rubykey"));
        Assert.Equal("true", Pref("TutorialBarteria"));

        Restart();
        ToHub();
        Assert.Equal(12, Engine.Objects.Count(o => o.activeInHierarchy && o.GetComponent<cTutorialinfo>() != null));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Korean_devices_show_the_privacy_and_terms_links()
    {
        System.Globalization.CultureInfo before = System.Globalization.CultureInfo.CurrentUICulture;
        System.Globalization.CultureInfo.CurrentUICulture = new System.Globalization.CultureInfo("ko-KR");
        try
        {
            Restart();
            // Agreeing to both boxes lets the Korean start reach the hub.
            Do("tap cPopupService._ButtonAll @CheckService @CheckInformation");
            ToHub();
            Do("tap cManagerMainScene._Button_Option");
            // Options buttons #7 and #8 open the privacy and terms pages, and Engine.LastUrl
            // records the address each one opened.
            Do("click cOptionButton#7");
            Assert.Equal("http://publisher.example/customer/privacy.asp", Engine.LastUrl);
            Do("click cOptionButton#8");
            Assert.Equal("http://publisher.example/customer/terms.asp", Engine.LastUrl);
        }
        finally
        {
            System.Globalization.CultureInfo.CurrentUICulture = before;
        }
    }

    [Fact]
    public void Back_key_first_cancels_a_mushroom_choice()
    {
        Hub("1_1", "StageClear");
        // Tab #2 followed by a mushroom click creates a cClickObject.
        Do("click cButtonOnOff#2");
        Do("click cMushRoom#0");
        Assert.NotNull(Find<cClickObject>());
        // While that choice is pending, the back key only removes it and opens no popup; the next
        // back key opens the exit popup.
        Do("key escape");
        Assert.DoesNotContain(Engine.Objects, o => o.activeInHierarchy && o.GetComponent<cClickObject>() != null);
        Assert.Null(Top());
        Do("key escape");
        Assert.Equal("PopupExit(Clone)", Top());
        Assert.Empty(Engine.Errors);
    }
}
