// Achievements, cloud save and cloud load (issue [cloud]), through the options and save/load popups.
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class CloudTests : Drive
{
    [Fact]
    public void A_reached_tier_pays_its_rubies_reports_the_achievement_and_moves_on()
    {
        // The report list is static, so it is emptied first and only this test's reports are
        // counted.
        PlayGamesPlatform.AchievementReports.Clear();
        // The count is written before the restart, so the game starts with 50 already reached.
        PlayerPrefs.SetString("Ach_aCount", "50");
        Restart();
        ToHub();
        Do("tap cManagerMainScene._PopupCreate @PopupAchievement");
        Assert.Equal(14, Engine.Objects.Count(o => o.activeInHierarchy && Engine.ComponentsOf(o).OfType<cAchievement>().Any()));

        // Row #1 has not reached its tier, so the rubies stay at the seeded 300 and Ach_bLevel
        // stays at 0. Row #0 pays 25 rubies, moves Ach_aLevel to 1 and sends one report.
        Do("tap cAchievement#1._ButtonEvent");
        Assert.Equal("300", Pref("Rubykey"));
        Assert.Equal("0", Pref("Ach_bLevel"));

        Do("tap cAchievement#0._ButtonEvent");
        Assert.Equal("325", Pref("Rubykey"));
        Assert.Equal("1", Pref("Ach_aLevel"));
        Assert.Single(PlayGamesPlatform.AchievementReports);
    }

    [Fact]
    public void A_cloud_load_brings_back_what_the_cloud_save_wrote_and_restarts_at_the_title()
    {
        Dictionary<string, string> saved = new Dictionary<string, string>
        {
            { "GoldKey", "5000" }, { "Rubykey", "777" }, { "Forcekey", "12" }, { "CouponKey", "2" },
            { "1_1", "StagePerfectClear" }, { "1_30", "StageClear" }, { "2_1", "StageOpen" },
            { "LevelKeyPipe", "3" }, { "GaugeKeyPipe", "7" }, { "FarmB", "True" }, { "KindSpecial", "2" },
            { "BattleDeckBuy4", "true" }, { "LifeKey", "2" },
        };
        foreach (KeyValuePair<string, string> p in saved) PlayerPrefs.SetString(p.Key, p.Value);
        // The job end time, one hour ahead, and the two rooms are left out of the compared list
        // and are checked separately after the load.
        PlayerPrefs.SetString("JobPart2_Time", System.DateTime.Now.AddHours(1).ToString(System.Globalization.CultureInfo.InvariantCulture));
        PlayerPrefs.SetString("Part2JobRoom0", "1");
        PlayerPrefs.SetString("Part2JobRoom1", "4");
        PlayerPrefs.SetString("Intro", "true");
        Restart();
        ToHub();
        Do("tap cManagerMainScene._Button_Option");
        Do("tap cPopupOption._Save");
        Do("tap cPopupSaveLoad._Save");
        // The save shows a blocking popup that is gone 0.1 seconds later.
        Assert.Contains(cPopupAndBackKey._GetInst()._stackObject, o => o.name == "PopupSave_LoadDontTouch(Clone)");
        Do("wait 0.1");
        Assert.DoesNotContain(cPopupAndBackKey._GetInst()._stackObject, o => o.name == "PopupSave_LoadDontTouch(Clone)");

        // Three values are changed after the save, so the load has to write them back, for example
        // GoldKey from 1 to 5000.
        PlayerPrefs.SetString("GoldKey", "1");
        PlayerPrefs.SetString("1_30", "");
        PlayerPrefs.SetString("Part2JobRoom1", "");
        Do("tap cPopupOption._Load");
        Do("tap cPopupSaveLoad._Load");
        Do("wait 1");
        Assert.Equal(0, Engine.SceneIndex);
        // Comparing key=value strings makes a failed check name its key.
        foreach (KeyValuePair<string, string> p in saved) Assert.Equal(p.Key + "=" + p.Value, p.Key + "=" + Pref(p.Key));
        Assert.Equal("1", Pref("Part2JobRoom0"));
        Assert.Equal("4", Pref("Part2JobRoom1"));
        Assert.NotEqual("", Pref("JobPart2_Time"));
        // JobPart3_Time was never written, so it stays empty after the load.
        Assert.Equal("", Pref("JobPart3_Time"));
    }

    [Fact]
    public void A_cloud_load_with_nothing_saved_keeps_the_local_progress()
    {
        ToHub();
        Do("tap cManagerMainScene._Button_Option");
        Do("tap cPopupOption._Load");
        Do("tap cPopupSaveLoad._Load");
        Do("wait 1");
        // With nothing saved in the cloud the load still returns to the title, and Intro keeps its
        // local value.
        Assert.Equal(0, Engine.SceneIndex);
        Assert.Equal("true", Pref("Intro"));
    }

    [Fact]
    public void Not_signed_in_save_and_load_only_start_the_sign_in()
    {
        ToHub();
        // Once signed out, the save tap starts a sign-in instead of opening the save/load popup,
        // and _IsLogin is true again afterwards.
        cRoot._GetInst().GetComponent<cGoogld>().SignOut();
        Do("tap cManagerMainScene._Button_Option");
        Do("tap cPopupOption._Save");
        Assert.DoesNotContain(Engine.Objects, o => Engine.ComponentsOf(o).OfType<cPopupSaveLoad>().Any());
        Assert.True(cGoogldPlayService.Instance._IsLogin());
    }
}
