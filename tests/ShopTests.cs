// The shop tab: gold, seeds and life for coins or rubies, free rubies by video, purchases, daily deals
// and the pick board.
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class ShopTests : Drive
{
    static int N(string key) { return FarmTests.N(key); }

    static string Top() { return FarmTests.Top(); }

    [Fact]
    public void Gold_for_rubies_and_without_enough_the_go_to_shop_popup_moves_to_the_ruby_section()
    {
        cManagerMainScene main = FarmTests.At();
        // The 1000-gold popup trades 50 rubies for 1000 gold, taking rubies from 300 to 250 and
        // gold from 1000 to 2000.
        Do("tap cShopManager._Button_Gold1000");
        Assert.Equal("PopupShopBuyGold(Clone)", Top());
        Do("tap cPopupShopBuyGold._Buy");
        Assert.Equal(250, N("Rubykey"));
        Assert.Equal(2000, N("GoldKey"));

        Do("tap cShopManager._Button_Gold100000");
        // 250 rubies cannot pay for 100000 gold, so nothing is charged and the go-to-shop popup
        // opens; clicking it moves the hub to the shop place and closes the popup.
        Do("tap cPopupShopBuyGold._Buy");
        Assert.Equal("PopupShopGo(Clone)", Top());
        Assert.Equal(250, N("Rubykey"));
        Do("tap cPopupShopGo._Click");
        Assert.Equal(_eScenePlace.Shop, main._ePlace);
        Assert.Null(Top());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Seeds_for_coins_add_one_to_the_stock_and_without_coins_open_the_gold_shop_popup()
    {
        cManagerMainScene main = FarmTests.At();
        // Seed 1 costs the 1000 starting coins, leaving 0, and adds one to the low-class stock and
        // to its farm label.
        Do("tap cShopManager._Button_1");
        Do("tap cPopupShopBuyKind._Buy");
        Assert.Equal(0, N("GoldKey"));
        Assert.Equal("1", Pref("KindLowClass"));
        Assert.Equal("1", main._farmManager._lisfkind[0]._labelcount.text);

        Do("tap cShopManager._Button_12");
        Do("tap cPopupShopBuyKind._Buy");
        // Without coins, the go-to-shop popup on top of the popup stack is set for coins, and no
        // middle-class seed is added.
        Assert.Equal(_eMoney.Momey, cPopupAndBackKey._GetInst()._stackObject.Peek().GetComponent<cPopupShopGo>()._money);
        Assert.Equal("0", Pref("KindMiddleClass"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Life_goes_up_a_level_for_its_coins_and_sets_the_stage_life()
    {
        FarmTests.At("GoldKey", "7000");
        // Life starts at 50 and each level adds 20. Level 1 costs 2000 (7000 to 5000) and gives
        // 70; level 2 costs 5000 (down to 0) and gives 90.
        Assert.Equal(50, cRoot._GetInst()._GetLife());
        Do("tap cShopManager._CreatePopupLife");
        Assert.Equal("PopupShopLifeUpGread(Clone)", Top());
        Do("tap cPopupShopLifeUpGread._UpGread");
        Assert.Equal("1", Pref("LifeKey"));
        Assert.Equal(5000, N("GoldKey"));
        Assert.Equal(70, cRoot._GetInst()._GetLife());

        Do("tap cShopManager._CreatePopupLife");
        Do("tap cPopupShopLifeUpGread._UpGread");
        Assert.Equal(0, N("GoldKey"));
        Assert.Equal(90, cRoot._GetInst()._GetLife());
        // With 0 coins, opening the life upgrade goes to the go-to-shop popup, and LifeKey stays
        // 2.
        Do("tap cShopManager._CreatePopupLife");
        Assert.Equal("PopupShopGo(Clone)", Top());
        Assert.Equal("2", Pref("LifeKey"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void A_video_gives_ten_free_rubies_and_without_the_service_agreement_the_service_popup_opens()
    {
        FarmTests.At();
        // A video grants 10 rubies (300 to 310) and shows the reward popup.
        Do("tap cShopManager._AddAbsRuby");
        Assert.Equal(310, N("Rubykey"));
        Assert.Equal("PopupRewardRuby(Clone)", Top());

        cRoot._GetInst()._isServiceTrue = false;
        // With the service agreement off, the video is refused and the service popup opens.
        // Checking both boxes and agreeing saves ServiceAgree, and the next video pays again
        // (320).
        Do("tap cShopManager._AddAbsRuby");
        Assert.Equal("PopupService(Clone)", Top());
        Assert.Equal(310, N("Rubykey"));
        Do("tap cPopupService._ButtonAll @CheckService @CheckInformation");
        Assert.Equal("true", Pref("ServiceAgree"));
        Do("tap cShopManager._AddAbsRuby");
        Assert.Equal(320, N("Rubykey"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Purchases_fail_unpaid_and_when_paid_grant_rubies_and_a_pack_once_for_good()
    {
        FarmTests.At();
        Do("tap cShopManager._Button_Ruby100");
        // While purchases are unpaid, both buys fail, show the fail popup and grant nothing.
        Do("tap cShopManager._Button_Pack10000");
        Assert.Equal("PopupShopFail(Clone)", Top());
        Assert.Equal(300, N("Rubykey"));
        Assert.Equal("", Pref("pack10000"));

        // Purchases go through only while StandInPays is true; the finally block turns it off even
        // if an assertion fails, so later tests see unpaid purchases again.
        UnityPurchasing.StandInPays = true;
        try
        {
            Do("tap cShopManager._Button_Ruby100");
            // The ruby package adds 100, from 300 to 400.
            Assert.Equal(400, N("Rubykey"));
            Assert.Equal("PopupShopComplate(Clone)", Top());
            Do("tap cShopManager._Button_Pack10000");
            // The pack is tapped twice but granted once: gold ends at 11000 (1000 plus 10000) and
            // rubies at 1400 (400 plus 1000), along with one special seed and five coupons.
            Do("tap cShopManager._Button_Pack10000");
        }
        finally
        {
            UnityPurchasing.StandInPays = false;
        }
        Assert.Equal("true", Pref("pack10000"));
        Assert.Equal(11000, N("GoldKey"));
        Assert.Equal(1400, N("Rubykey"));
        Assert.Equal("1", Pref("KindSpecial"));
        Assert.Equal(5, N("CouponKey"));

        Restart();
        ToHub();
        // After a restart pack 0 still shows as bought and pack 1 does not.
        Assert.True(cManagerMainScene._GetInst()._shopManager._Packs[0]._isbuy);
        Assert.False(cManagerMainScene._GetInst()._shopManager._Packs[1]._isbuy);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void A_daily_deal_adds_its_pieces_for_its_rubies_and_a_reset_deals_again_for_fifty()
    {
        cShopDailyRoom room = FarmTests.At("Rubykey", "1000")._shopManager._listdailyroom[0];
        // Daily slot 0 holds a card number saved in DailySpecials0, and the expected values below
        // are worked out from that card.
        int number = int.Parse(Pref("DailySpecials0"));
        cCharacterInfoBase info = cCharacterInfoManager._GetInst()._GetMushRoomInfo(number);
        int cls = (int)cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[number]._class;
        int before = info._GetGauge();
        Assert.Equal(number, (int)room._cardobject.GetComponent<cMushRoom>()._number);

        Do("click cShopDailyRoom#0");
        Assert.Equal("PopupShopDailyBuy(Clone)", Top());
        Do("tap cPopupShopDailyBuy._Buy");
        // Pieces and ruby price follow the card's class index: class 0 gives 100 pieces for 200
        // rubies, class 1 gives 75 for 300, and class 2 gives 50 for 500.
        Assert.Equal(before + new[] { 100, 75, 50 }[cls], info._GetGauge());
        Assert.Equal(1000 - new[] { 200, 300, 500 }[cls], N("Rubykey"));
        Assert.Equal("true", Pref("DailySpecials0Buy"));
        Assert.True(room._soldoutimage.activeSelf);
        Assert.False(room.GetComponent<BoxCollider2D>().enabled);

        int left = N("Rubykey");
        // A reset costs 50 rubies, clears the bought flag and makes the room clickable again.
        Do("tap cShopManager._Button_DailyReset");
        Assert.Equal(left - 50, N("Rubykey"));
        Assert.Equal("", Pref("DailySpecials0Buy"));
        Assert.False(room._soldoutimage.activeSelf);
        Assert.True(room.GetComponent<BoxCollider2D>().enabled);
        Assert.Empty(Engine.Errors);
    }

    // The saved key and amount of a card's prize.
    static (string key, int amount) Prize(cPick pick)
    {
        // Maps the card's setting name to the saved key and amount of its prize. Any other name is
        // treated as a seed whose key is Kind followed by _GetKindNumber's value.
        cPickManager.cPickInformation info = pick._GetDB()._GetInformation();
        switch (pick._GetDB()._GetSettingData())
        {
            case "Gold": return ("GoldKey", info._GetGold());
            case "Rudy": return ("Rubykey", info._GetRudy());
            case "Force": return ("Forcekey", info._GetForce());
            case "CouPon": return ("CouponKey", info._GetCoupon());
        }
        return ("Kind" + info._GetKindNumber(), info._GetKindCount());
    }

    [Fact]
    public void A_free_draw_opens_a_card_grants_its_prize_and_counts_the_pick_achievements()
    {
        FarmTests.At();
        Do("tap cShopManager._CreatePopupPick");
        // The short wait lets the board deal its twelve cards.
        Do("wait 0.1");
        cPickManager board = Find<cPickManager>();
        cPick first = board._GetFirstPrize();
        // Finds which of the twelve cards holds the first prize, so it can be clicked by its
        // index.
        int n = Enumerable.Range(0, 12).First(i => Find<cPick>(i) == first);
        var prize = Prize(first);
        int before = N(prize.key);

        // The first click leaves the card Disabled; after _Active the same click opens it.
        Do("click cPick#" + n);
        Assert.Equal(cPickManager._ePickState.Disabled, first._estate);
        Do("tap cPickManager._Active");
        Do("click cPick#" + n);
        Assert.Equal(before + prize.amount, N(prize.key));
        // One draw is used, leaving 2 saved, and the card's board index is saved as opened.
        Assert.Equal("2", Pref("PickCount"));
        Assert.Equal("true", Pref("PickOpen" + first._GetDB()._GetIndex()._index));
        Assert.Equal("1", Pref("Ach_aCount"));
        Assert.Equal("1", Pref("Ach_bCount"));

        Do("wait 2");
        // Two seconds later the pick effect popup opens and PickFirst is saved; escape then
        // returns to the board.
        Assert.Equal("106.PopupShopPickEffect(Clone)", Top());
        Assert.Equal("true", Pref("PickFirst"));
        Do("key escape");
        Assert.Equal("PopupPick(Clone)", Top());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void A_passed_reset_time_deals_an_opened_board_anew_also_on_a_japanese_device()
    {
        CultureInfo region = CultureInfo.CurrentCulture;
        try
        {
            ToHub();
            // NowTime is set to UTC plus eight hours, an hour behind the UTC plus nine used in the
            // check below, so the reset time has already passed.
            PlayerPrefs.SetString("NowTime", System.DateTime.UtcNow.AddHours(8).ToString(CultureInfo.InvariantCulture));
            PlayerPrefs.SetString("PickCount", "0");
            // Every card is marked opened and the indices are set to 0 through 11 in order, so a
            // new deal can be detected.
            for (int i = 0; i < 12; i++) { PlayerPrefs.SetString("PickOpen" + i, "true"); PlayerPrefs.SetString("PickIndex" + i, i.ToString()); }
            // The restart happens under Japanese culture, which checks that the invariant-culture
            // time still parses on that device.
            CultureInfo.CurrentCulture = new CultureInfo("ja-JP");
            Restart();
            ToHub();
            // The passed reset time refills the free draws to 3 on restart.
            Assert.Equal("3", Pref("PickCount"));
            Do("tap cShopManager._CreatePopupPick");
            Do("wait 0.1");
            Assert.All(Enumerable.Range(0, 12), i => Assert.Equal("", Pref("PickOpen" + i)));
            // At least one index has moved from its place, so the board was dealt again.
            Assert.Contains(Enumerable.Range(0, 12), i => Pref("PickIndex" + i) != i.ToString());
            // The new reset time lies within the next 24 hours, measured from UTC plus nine.
            Assert.InRange((System.Convert.ToDateTime(Pref("NowTime"), CultureInfo.InvariantCulture) - System.DateTime.UtcNow.AddHours(9)).TotalHours, 0, 24);
            Assert.Empty(Engine.Errors);
        }
        finally { CultureInfo.CurrentCulture = region; }
    }

    [Fact]
    public void With_no_free_draws_left_a_video_allows_one_draw()
    {
        FarmTests.At("PickCount", "0");
        Do("tap cShopManager._CreatePopupPick");
        Do("wait 0.1");
        // With no free draws every card starts Disabled; _Active grants one draw and activates all
        // twelve cards.
        Assert.All(Enumerable.Range(0, 12), i => Assert.Equal(cPickManager._ePickState.Disabled, Find<cPick>(i)._estate));
        Do("tap cPickManager._Active");
        Assert.Equal("1", Pref("PickCount"));
        Assert.All(Enumerable.Range(0, 12), i => Assert.Equal(cPickManager._ePickState.Activation, Find<cPick>(i)._estate));

        Do("click cPick#0");
        // The click spends that draw and counts Ach_a once; a second click a second later adds no
        // further count.
        Assert.Equal("0", Pref("PickCount"));
        Assert.Equal("1", Pref("Ach_aCount"));
        Do("wait 1");
        Do("click cPick#1");
        Assert.Equal("1", Pref("Ach_aCount"));
        Assert.Empty(Engine.Errors);
    }
}
