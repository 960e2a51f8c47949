// The title, intro and loading scenes, driven as the player drives them.
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class FoundationTests : Drive
{
    [Fact]
    public void First_run_seeds_a_new_game_and_goes_to_the_intro()
    {
        // The version label joins the #Version word, a space and Application.version.
        Assert.Equal(LanguageManager.GetInstance().GetWord("#Version") + " " + Application.version, Label("LabelVersion"));
        Do("tap cHomScene._StartCoroutine");
        // The start takes more than 2 seconds. After 2 the title is still shown, and after 4 the
        // intro (scene 6) is shown with the new game's values seeded.
        Do("wait 2");
        Assert.Equal(0, Engine.SceneIndex);
        Do("wait 2");
        Assert.Equal(6, Engine.SceneIndex);
        Assert.Equal("1000", Pref("GoldKey"));
        Assert.Equal("300", Pref("Rubykey"));
        Assert.Equal("true", Pref("First"));
        Assert.Equal("StageOpen", Pref("1_1"));
        Assert.Equal("0", Pref("GaugeKeyHead"));
    }

    [Fact]
    public void Intro_shows_its_lines_then_loads_the_hub_and_a_later_viewing_counts_the_secret_achievement()
    {
        Do("tap cHomScene._StartCoroutine");
        Do("wait 4");
        // On a first viewing the skip button stays hidden, and each of the eight taps shows the
        // next line, from #Intro_0 to #Intro_7.
        Assert.False(Engine.Objects.Single(o => o.name == "_Button_Skip").activeSelf);
        for (int i = 0; i < 8; i++)
        {
            Do("tap cIntro._ChangeLabel");
            Assert.Equal(LanguageManager.GetInstance().GetWord("#Intro_" + i), Label("LabelIntro"));
        }
        // Leaving the intro goes to the loading scene (1), which shows one of the 13 tips, and
        // then to the hub (2) within 4 seconds.
        Do("tap cIntro._ChangeScene");
        Assert.Equal(1, Engine.SceneIndex);
        string[] tips = Enumerable.Range(0, 13).Select(i => LanguageManager.GetInstance().GetWord("#Tip_" + i)).ToArray();
        Assert.Contains(Label("LabelTip"), tips);
        Do("wait 4");
        Assert.Equal(2, Engine.SceneIndex);

        // Opening the intro again from the hub shows the skip button and adds one to the count of
        // achievement 13.
        int count = cRoot._GetInst()._listAch[13]._Count;
        SceneManagerLoad(6);
        Assert.True(Engine.Objects.Single(o => o.name == "_Button_Skip").activeSelf);
        Assert.Equal(count + 1, cRoot._GetInst()._listAch[13]._Count);
    }

    [Fact]
    public void A_later_start_goes_through_the_loading_scene_to_the_hub()
    {
        Do("tap cHomScene._StartCoroutine");
        Do("wait 4");
        // The first start seeds the game. After a restart the next start goes to the loading scene
        // instead of the intro, stays there past 2 seconds and reaches the hub by 4.
        Restart();
        Do("tap cHomScene._StartCoroutine");
        Do("wait 4");
        Assert.Equal(1, Engine.SceneIndex);
        Do("wait 2");
        Assert.Equal(1, Engine.SceneIndex);
        Do("wait 2");
        Assert.Equal(2, Engine.SceneIndex);
    }

    [Fact]
    public void Korean_service_agreement_is_asked_until_both_boxes_are_agreed()
    {
        CultureInfo before = CultureInfo.CurrentUICulture;
        // The culture is set before each restart so the agreement popup appears, and it is
        // restored at the end so later tests run under their own culture.
        CultureInfo.CurrentUICulture = new CultureInfo("ko-KR");
        try
        {
            Restart();
            // Agreeing to the service box alone lets the game go on but saves no agreement, so the
            // next start asks again. Closing the popup quits.
            Do("tap cPopupService._ButtonService @CheckService");
            Do("tap cPopupService._ButtonStart");
            Assert.True(cRoot._GetInst()._isServiceTrue);
            Assert.Equal("", Pref("ServiceAgree"));

            Restart();
            Do("tap cPopupService._ButtonClose");
            Assert.True(Engine.QuitRequested);

            Restart();
            // Agreeing to both boxes saves ServiceAgree, and a later start skips the popup.
            Do("tap cPopupService._ButtonAll @CheckService @CheckInformation");
            Assert.Equal("true", Pref("ServiceAgree"));
            Restart();
            Assert.DoesNotContain(Engine.Objects, o => o.name == "PopupService" && o.activeInHierarchy);
            Assert.True(cRoot._GetInst()._isServiceTrue);
        }
        finally
        {
            CultureInfo.CurrentUICulture = before;
        }
    }

    static void SceneManagerLoad(int index)
    {
        // LoadScene only queues the index, and the switch waits for the next Engine.Frame. A
        // second frame follows before the caller's checks.
        UnityEngine.SceneManagement.SceneManager.LoadScene(index);
        Engine.Frame();
        Engine.Frame();
    }
}
