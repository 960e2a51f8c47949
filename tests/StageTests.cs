// A stage (scene 3): chosen on the hub map, played, cleared or lost and continued, gold fever, the
// pause, and the battle tutorial on stage 1-1 with its skip. The paddle's and mushrooms' fighting
// code is not part of the project: a test delivers each hit as the physics engine would.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StageTests : Drive
{
    // Starts a stage as a click on its map node does, through the loading scene.
    static void Play(int chapter, int stage)
    {
        // All five fields are written before LoadScene so the scene loaded next can read them. The
        // name joins chapter and stage with an underscore, so Play(1, 2) gives "1_2", the same
        // form the tests use as the PlayerPrefs key for that stage's result.
        cRoot root = cRoot._GetInst();
        root._chapter = chapter;
        root._stage = stage;
        root._stageName = chapter + "_" + stage;
        root._loadScene = _eGameRule.GameScene;
        SceneManager.LoadScene(1);
        // The fixed four-second wait has to cover the whole load, because callers assert on the
        // stage's objects at once without polling.
        Do("wait 4");
    }

    /// <summary>
    /// Counts T components only on objects active in the hierarchy, so hidden objects are left out.
    /// A GameObject carrying two T components counts twice.
    /// </summary>
    internal static int Active<T>() where T : Component
    {
        return Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(Engine.ComponentsOf).OfType<T>().Count();
    }

    // Hits every bacterium that comes out until the clear screen shows.
    static void HitAll()
    {
        // The loop is capped at 200 rounds of half a second, about 100 seconds in all, so a stage
        // that never clears ends in the assertion below instead of hanging the run.
        for (int i = 0; i < 200 && !cGameUIManager._GetInst()._GameClearUI.activeSelf; i++)
        {
            // After each wait, the inner loop taps the first active bacterium for 1000 until none
            // is active. It does not check the clear screen, so it only returns once the count
            // reaches zero.
            Do("wait 0.5");
            while (Active<cBarteriaBase>() > 0) Do("tap cBarteriaBase#0._Hit 1000");
        }
        Assert.True(cGameUIManager._GetInst()._GameClearUI.activeSelf);
    }

    /// <summary>
    /// Unlike Active, it applies no activity filter and matches the whole name, including suffixes
    /// such as "(Clone)".
    /// </summary>
    internal static int Named(string name) { return Engine.Objects.Count(o => o.name == name); }

    /// <summary>
    /// int.Parse throws on a missing or non-numeric value, which fails the calling test.
    /// </summary>
    static int Int(string key) { return int.Parse(Pref(key)); }

    [Fact]
    public void Stage_1_1_chosen_on_the_map_is_cleared_with_its_rewards_and_a_replay_pays_kill_gold_only()
    {
        ToHub();
        // Clicking the second node keeps the game in scene 2 and only its perfect label is
        // checked. The first node then starts the stage.
        Do("click cStage#1");
        Assert.Equal(2, Engine.SceneIndex);
        Assert.StartsWith("[FFE300FF]3[", Find<cStage>()._labelPerfect.text);
        Do("click cStage#0");
        Do("wait 4");
        Assert.Equal(3, Engine.SceneIndex);
        Assert.Equal("50", Label("LabelLife"));
        Do("tap cMainGame._GameStart @StartButton");
        HitAll();
        // Kill gold is read after the clear, so the expected total is the fixed 1000 + 310 plus
        // the kills. The replay below expects only the kill gold on top.
        float kill = cMainGame._GetInst()._GetBarteriaKillGold();
        Assert.True(kill > 0);
        Assert.Equal(1000 + 310 + kill, Int("GoldKey"));
        Assert.Equal("StagePerfectClear", Pref("1_1"));
        Assert.Equal("StageOpen", Pref("1_2"));
        Assert.Equal("1", Pref("GaugeKeySpiky"));
        Assert.Equal("3", Pref("KindLowClass"));
        Assert.Equal("1", Pref("Ach_cCount"));
        Assert.Equal("1", Pref("Ach_dCount"));
        Assert.Equal("1", Pref("Ach_lCount"));
        Assert.Equal(((int)eBarteriaNUMBER.Spiky).ToString(), Pref("Notice_Barteria"));

        Do("tap cGameUIManager._HomeButton");
        Do("wait 4");
        Assert.Equal(2, Engine.SceneIndex);
        // LifeKey is stored before Restart so the next session starts with it. The replay then
        // shows 70 life instead of 50.
        PlayerPrefs.SetString("LifeKey", "1");
        Restart();
        ToHub();
        int gold = Int("GoldKey");
        Do("click cStage#0");
        Do("wait 4");
        Assert.Equal("70", Label("LabelLife"));
        Assert.Equal(0, Active<cTutorial>());
        Do("tap cMainGame._GameStart @StartButton");
        HitAll();
        Assert.Equal(gold + cMainGame._GetInst()._GetBarteriaKillGold(), Int("GoldKey"));
        // The gauge and the clear-count achievement stay at 1, so a second clear of the same stage
        // adds nothing to them.
        Assert.Equal("1", Pref("GaugeKeySpiky"));
        Assert.Equal("1", Pref("Ach_cCount"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Life_lost_on_the_way_makes_a_plain_clear_and_a_flawless_replay_then_pays_the_perfect_reward_once()
    {
        ToHub();
        Play(1, 2);
        Do("tap cMainGame._GameStart @StartButton");
        // Thirteen seconds with no hits lets enemies cost life, so the clear below is plain rather
        // than perfect.
        Do("wait 13");
        Assert.True(cMainGame._GetInst()._GetLife() < 50);
        HitAll();
        Assert.Equal("StageClear", Pref("1_2"));
        Assert.Equal("305", Pref("Rubykey"));
        Assert.Equal("0", Pref("Ach_dCount"));

        // After a clear, the stage button goes straight to the next stage, staying in scene 3 with
        // the name "1_3".
        Do("tap cGameUIManager._StageButton");
        Do("wait 4");
        Assert.Equal(3, Engine.SceneIndex);
        Assert.Equal("1_3", cRoot._GetInst()._stageName);

        // The loop runs twice and expects 325 rubies both times, so the perfect reward is paid on
        // the first flawless replay only.
        for (int replay = 0; replay < 2; replay++)
        {
            Play(1, 2);
            Do("tap cMainGame._GameStart @StartButton");
            HitAll();
            Assert.Equal("StagePerfectClear", Pref("1_2"));
            Assert.Equal("325", Pref("Rubykey"));
            Assert.Equal("1", Pref("Ach_dCount"));
        }
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void A_lost_stage_shows_the_missed_rewards_and_a_video_continue_revives_it_once()
    {
        ToHub();
        Play(3, 16);
        Do("tap cMainGame._GameStart @StartButton");
        cGmaeFail fail = cGameUIManager._GetInst()._GameFailUI.GetComponent<cGmaeFail>();
        // Polls every 0.1 s for up to 60 s until the game reports death.
        for (int i = 0; i < 600 && !cMainGame._GetInst()._Die; i++) Do("wait 0.1");
        Assert.Equal("0", Label("LabelLife"));
        Assert.True(cGameUIManager._GetInst()._ObjDieEffect.activeSelf);
        // The fail popup must still be hidden 2.8 s after death and shown by 3.1 s.
        Do("wait 2.8");
        Assert.False(fail.gameObject.activeSelf);
        Do("wait 0.3");
        Assert.True(fail.gameObject.activeSelf);
        Assert.StartsWith("[FFE300FF]860[", Label("LabelFailReward0"));
        cWaveManager wave = cMainGame._GetInst()._waveManager;
        int index = wave._stageIndex;

        // The first button closes the popup. Continuing then restores 50 life and puts the wave
        // index on a cAppear entry at or before where the player died.
        Do("click UIButton#0");
        Assert.False(fail.gameObject.activeSelf);
        Do("tap cGameUIManager._ContinueStart");
        Assert.Equal("50", Label("LabelLife"));
        Assert.IsType<cAppear>(wave._stageList[wave._stageIndex]);
        Assert.True(wave._stageIndex <= index);
        Do("wait 2.5");
        Assert.True(cMainGame._GetInst()._Start && wave.gameObject.activeSelf);

        // The second death is awaited in one-second steps. Continue is now disabled, so the button
        // click leaves the popup up and the count stays 1.
        for (int i = 0; i < 60 && !fail.gameObject.activeSelf; i++) Do("wait 1");
        Assert.StartsWith("[FFE300FF]860[", Label("LabelFailReward0"));
        Assert.Single(Engine.ComponentsOf(fail._listclearObj[1]._icon.gameObject).OfType<UI2DSprite>());
        Assert.False(fail._Spritecontinue.GetComponent<UIButton>().enabled);
        Do("click UIButton#0");
        Assert.True(fail.gameObject.activeSelf);
        Assert.Equal(1, cMainGame._GetInst()._ContinueCount);
        Do("tap cGameUIManager._HomeButton");
        Do("wait 4");
        Assert.Equal(2, Engine.SceneIndex);
        // A lost stage stores nothing under its key.
        Assert.Equal("", Pref("3_16"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Gold_fever_stages_send_gold_out_of_empty_pipes_while_the_stage_runs()
    {
        ToHub();
        Play(1, 5);
        Do("wait 3");
        // No gold shows before the start, and the count must grow during the two seconds after the
        // first check.
        Assert.Equal(0, Active<cGold>());
        Do("tap cMainGame._GameStart @StartButton");
        Do("wait 4.5");
        int gold = Active<cGold>();
        Assert.True(gold > 0);
        Do("wait 2");
        Assert.True(Active<cGold>() > gold);

        // Stage 1_2 is not a fever stage and has no active cGoldFever.
        Play(1, 2);
        Assert.Equal(0, Active<cGoldFever>());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Back_key_pauses_the_stage_with_the_game_options_and_resumes_it()
    {
        ToHub();
        Play(1, 2);
        Do("tap cMainGame._GameStart @StartButton");
        Do("key escape");
        // The pause sets timeScale to 0 and opens one options popup. The five-second wait then
        // checks that no bacteria appear while paused.
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(1, Named("PopupGameOption(Clone)"));
        Do("wait 5");
        Assert.Equal(0, Active<cBarteriaBase>());
        Do("key escape");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0, Named("PopupGameOption(Clone)"));
        Do("wait 3");
        Assert.True(Active<cBarteriaBase>() > 0);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Battle_tutorial_on_stage_1_1_walks_its_steps_and_pays_its_rubies()
    {
        ToHub();
        Do("click cStage#0");
        Do("wait 4");
        cTutorial tutorial = Find<cTutorial>();
        Do("touch cTutorialinfo#0");
        // Escape does not close the tutorial popup here: one copy stays open.
        Do("key escape");
        Assert.Equal(1, Named("100.PopupTutorial(Clone)"));
        // Every step after the first advances with a touch. Steps 0, 1 and 12 to 15 are also
        // closed with the button, steps 2 to 11 are not, and the walk ends at index 16.
        for (int step = 0; step < 16; step++)
        {
            if (step > 0) Do("touch cTutorialinfo#0");
            if (step < 2 || step > 11) Do("tap cPopupTutorial._ButtonClose");
        }
        Assert.Equal(16, tutorial._index);
        // Cells 18 to 23 must each hold an object after the scripted steps.
        foreach (int cell in new[] { 18, 19, 20, 21, 22, 23 })
            Assert.NotNull(cMainGame._GetInst()._mapManager._mapList[cell]._object);
        Assert.True(cMainGame._GetInst()._gameTouchManager.gameObject.activeSelf);

        HitAll();
        Do("wait 0.1");
        Assert.Equal("330", Pref("Rubykey"));
        // The clear brings rubies to 330. These three touch-and-close rounds add 15 more and leave
        // the index at 20.
        for (int step = 17; step < 20; step++)
        {
            Do("touch cTutorialinfo#0");
            Do("tap cPopupTutorial._ButtonClose");
        }
        Assert.Equal("345", Pref("Rubykey"));
        Assert.Equal(20, tutorial._index);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Skipping_the_battle_tutorial_marks_the_hub_tutorials_done_and_the_clear_pays_115_rubies()
    {
        ToHub();
        Do("click cStage#0");
        Do("wait 4");
        // The hub tutorial flags are already true right after this click, before the skip is
        // confirmed.
        Do("click UIButton#0");
        foreach (string place in new[] { "Barteria", "Bar", "MushRoom", "Farm", "Job", "Shop" })
            Assert.Equal("true", Pref("Tutorial" + place));
        // The label joins the number 115 with the localized ruby word.
        Assert.Equal("115" + LanguageManager.GetInstance().GetWord("#Ruby"), Label("LabelSkip"));
        Do("key escape");
        // Escape leaves the skip popup up, and only the skip button removes it.
        Do("tap cPopupTutorial._ButtonSkip");
        Assert.Equal(0, Named("100.PopupTutorialSkip(Clone)"));
        HitAll();
        Assert.Equal("415", Pref("Rubykey"));
        Assert.Empty(Engine.Errors);
    }
}
