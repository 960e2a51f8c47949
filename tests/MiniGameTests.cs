// The mini games: entry with a coupon from the hub's popup, the ball game (scene 4), the defence
// game (scene 5), their rewards, pause and the way back. The start banner's end is a tap; the
// physics engine's contacts are delivered by the test.
using System.Linq;
using UnityEngine;
using Xunit;

public class MiniGameTests : Drive
{
    // From a new game's hub, opens the mini game popup with that many coupons.
    static void OpenPopup(int coupons)
    {
        // The coupon count is set through cRoot before the popup is created, so the popup sees
        // that stock.
        ToHub();
        Do("tap cRoot._SetCoupon " + coupons);
        Do("tap cManagerMainScene._PopupCreate @PopupMiniGame");
    }

    static void Enter(string game)
    {
        // One coupon is enough to enter, and entering spends it, so the stock ends at zero.
        OpenPopup(1);
        Do("tap cPopupMiniGameInPopup._Enter" + game);
        // Entering goes through scene 1 first, and the four-second wait lets the game scene load.
        Do("wait 4");
    }

    /// <summary>
    /// Counts only objects active in the hierarchy, so copies that are switched off are left out.
    /// </summary>
    static int Active(string name) { return Engine.Objects.Count(o => o.activeInHierarchy && o.name == name); }

    [Fact]
    public void The_popup_shows_the_reward_tiers_and_a_coupon_enters_a_game()
    {
        OpenPopup(0);
        Do("tap cPopupMiniGame._PopupCreateBallGame");
        // The tier labels in the inner popup begin with their values: 600 for the first tier and
        // 15 for the ninth.
        Assert.StartsWith("[FFE300FF]600[", Label("LabelBallGame0"));
        Assert.StartsWith("[FFE300FF]15[", Label("LabelBallGame8"));
        Do("tap cPopupMiniGameInPopup._EnterBallGame");
        // With no coupons, entering does nothing: the scene stays at the hub (2) and the stock
        // stays at 0.
        Do("wait 4");
        Assert.Equal(2, Engine.SceneIndex);
        Assert.Equal("0", Pref("CouponKey"));

        Do("tap cPopupMiniGame._Close");
        Do("tap cRoot._SetCoupon 2");
        Do("tap cManagerMainScene._PopupCreate @PopupMiniGame");
        Do("tap cPopupMiniGameInPopup._EnterBallGame");
        // With coupons, the game loads through scene 1 and reaches scene 4 after the wait.
        Assert.Equal(1, Engine.SceneIndex);
        Do("wait 4");
        Assert.Equal(4, Engine.SceneIndex);
        // Entering spends one coupon (2 to 1) and counts Ach_e once.
        Assert.Equal("1", Pref("CouponKey"));
        Assert.Equal("1", Pref("Ach_eCount"));

        Do("tap cBallGameUI._HomeButtom");
        Do("wait 4");
        Do("tap cManagerMainScene._PopupCreate @PopupMiniGame");
        // The remaining coupon enters the defence game, scene 5, and counts Ach_f.
        Do("tap cPopupMiniGameInPopup._EnterDefenceGame");
        Do("wait 4");
        Assert.Equal(5, Engine.SceneIndex);
        Assert.Equal("0", Pref("CouponKey"));
        Assert.Equal("1", Pref("Ach_fCount"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Ball_game_sends_stars_and_blocks_and_three_minutes_pay_the_top_tier()
    {
        Enter("BallGame");
        Do("tap cBallGame._StartGame");
        Do("wait 2");
        // The start banner ends after two seconds and drops the first ball along with one falling
        // star effect.
        Assert.Equal(1, Active("Ball(Clone)"));
        Assert.Equal(1, Active("Effect_FallingStarBoom(Clone)"));
        // Every 45 seconds another ball joins: one at the start, two after 45 seconds, three after
        // 90. By the first step at least two map cells hold an object.
        Do("wait 45");
        Assert.Equal(2, Active("Ball(Clone)"));
        Assert.True(cBallGame._GetInst()._mapManager._mapList.Count(c => c._object != null) >= 2);
        Do("wait 45");
        Assert.Equal(3, Active("Ball(Clone)"));
        // After 180 seconds in all the game clears on its own, and the clear time reads 03:00.
        Do("wait 90");
        Assert.True(cBallGame._GetInst()._ui._Clear.activeSelf);
        Assert.Equal("03:00", Label("LabelClearTime"));
        // The top tier leaves 4600 gold and 15 force and adds one upper-class seed, and it counts
        // Ach_g.
        Assert.Equal("4600", Pref("GoldKey"));
        Assert.Equal("15", Pref("Forcekey"));
        Assert.Equal("1", Pref("KindUpperClass"));
        Assert.Equal("1", Pref("Ach_gCount"));

        Do("tap cBallGameUI._HomeButtom");
        Do("wait 4");
        Assert.Equal(2, Engine.SceneIndex);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Defence_game_pools_the_invaders_the_ball_hits_and_one_at_the_barricade_ends_it()
    {
        Enter("DefenceGame");
        Do("tap cDefenceGame._Start");
        Do("wait 4");
        cBarteriaBase air = Find<cBarteriaBase>();
        // Four seconds in, at least two invaders are active at once.
        Assert.True(StageTests.Active<cBarteriaBase>() >= 2);
        // A ball hit switches the invader off rather than destroying it, so the same object can be
        // dealt out again.
        Do("tap cDefenceBall.OnCollisionEnter2D cBarteriaBase#0");
        Assert.False(air.gameObject.activeSelf);
        Transform ball = Find<cDefenceBall>().transform;
        // The ball is moved far below the field and fed to the out trigger, which puts it back at
        // (-1, 5).
        ball.position = new Vector3(2, -9);
        Do("tap cDefenceBallOut.OnTriggerEnter2D cDefenceBall#0");
        Assert.Equal(new Vector3(-1, 5), ball.position);

        // An invader reaching the barricade ends the game. This short run pays only 300 gold over
        // the 1000 start, with no force and no achievement.
        Do("tap cBarricade.OnTriggerEnter2D cBarteriaBase#0");
        Do("wait 1");
        Assert.True(cDefenceGame._GetInst()._ui._Clear.activeSelf);
        Assert.Equal("1300", Pref("GoldKey"));
        // A second barricade contact after the end pays nothing more.
        Do("tap cBarricade.OnTriggerEnter2D cBarteriaBase#0");
        Assert.Equal("1300", Pref("GoldKey"));
        Assert.Equal("0", Pref("Forcekey"));
        Assert.Equal("0", Pref("Ach_hCount"));
        // The touch manager is switched off, so the finished game takes no more input.
        Assert.False(cDefenceGame._GetInst()._touchManager.gameObject.activeSelf);

        Do("tap cDefenceGameUI._HomeButtom");
        Do("wait 4");
        Assert.Equal(2, Engine.SceneIndex);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Defence_game_that_lasts_three_minutes_pays_the_top_tier_and_counts_its_achievement()
    {
        Enter("DefenceGame");
        Do("tap cDefenceGame._Start");
        GameObject ball = Find<cDefenceBall>().gameObject;
        // 181 one-second steps pass the three-minute mark. After each step every active invader is
        // hit until none is left, so none ever reaches the barricade.
        for (int i = 0; i < 181; i++)
        {
            Do("wait 1");
            while (StageTests.Active<cBarteriaBase>() > 0)
                Engine.SendMessage(ball, "OnCollisionEnter2D", new Collision2D(Find<cBarteriaBase>().gameObject));
        }
        // Across three minutes of spawning the total number of invader objects stays under 60.
        Assert.True(Engine.Objects.Count(o => o.GetComponent<cBarteriaBase>() != null) < 60);
        Assert.True(cDefenceGame._GetInst()._ui._Clear.activeSelf);
        Assert.Equal("4600", Pref("GoldKey"));
        Assert.Equal("15", Pref("Forcekey"));
        Assert.Equal("1", Pref("Ach_hCount"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Back_key_or_the_option_button_pauses_a_mini_game_until_the_popup_closes()
    {
        Enter("BallGame");
        Do("tap cBallGame._StartGame");
        // Escape opens the option popup and sets timeScale to 0, so the time label does not change
        // through five seconds of waiting.
        Do("key escape");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(1, StageTests.Named("PopupMiniGameOption(Clone)"));
        string time = Label("LabelTime");
        Do("wait 5");
        Assert.Equal(time, Label("LabelTime"));
        // A second escape closes the popup and sets timeScale back to 1, and the clock moves
        // again.
        Do("key escape");
        Assert.Equal(1f, Time.timeScale);
        Do("wait 2");
        Assert.NotEqual(time, Label("LabelTime"));

        Do("tap cBallGameUI._HomeButtom");
        Do("wait 4");
        // The ball game took the only coupon, so another is set before entering the defence game.
        Do("tap cRoot._SetCoupon 1");
        Do("tap cManagerMainScene._PopupCreate @PopupMiniGame");
        Do("tap cPopupMiniGameInPopup._EnterDefenceGame");
        Do("wait 4");
        // In the defence game the option button pauses in the same way, and escape closes its
        // popup.
        Do("tap cDefenceGameUI._Button_Option");
        Assert.Equal(0f, Time.timeScale);
        Do("key escape");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0, StageTests.Named("PopupMiniGameOption(Clone)"));
        Assert.Empty(Engine.Errors);
    }
}
