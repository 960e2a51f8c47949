// The farm tab: buying plots, planting seeds, finishing early, harvesting and discarding.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class FarmTests : Drive
{
    // The hub of a started game whose saved values then get these key/value pairs.
    internal static cManagerMainScene At(params string[] keyValues)
    {
        // The first ToHub runs the new game, so the pairs are written over its seeded values. The
        // restart and the second ToHub then start the game again on them.
        ToHub();
        if (keyValues.Length > 0)
        {
            for (int i = 0; i < keyValues.Length; i += 2) PlayerPrefs.SetString(keyValues[i], keyValues[i + 1]);
            Restart();
            ToHub();
        }
        return cManagerMainScene._GetInst();
    }

    internal static string Top()
    {
        return cPopupAndBackKey._GetInst()._stackObject.Count == 0 ? null : cPopupAndBackKey._GetInst()._stackObject.Peek().name;
    }

    /// <summary>
    /// A missing key reads as an empty string and counts as 0; any other text must parse as an int.
    /// </summary>
    internal static int N(string key) { return Pref(key) == "" ? 0 : int.Parse(Pref(key)); }

    static int Pieces()
    {
        // This is the total gauge over every mushroom from index 0 up to, but not including, the
        // NULL member, so a harvest shows as one rise.
        return Enumerable.Range(0, (int)_eMushRoomNUMBER.NULL).Sum(i => cCharacterInfoManager._GetInst()._GetMushRoomInfo(i)._GetGauge());
    }

    /// <summary>
    /// This is an end time in the form the game saves it: now plus the seconds, in the invariant
    /// culture. A negative count gives a time already past.
    /// </summary>
    static string Later(int seconds) { return DateTime.Now.AddSeconds(seconds).ToString(CultureInfo.InvariantCulture); }

    [Fact]
    public void Buying_a_plot_charges_its_currency_saves_it_and_opens_the_next_plot_of_its_chain()
    {
        cFarm[] plots = At()._farmManager._listfarm;
        // On a new game plots 1 and 6 can be bought, and the plots after them, 2 and 7, cannot.
        Assert.True(plots[1]._BuyButton.activeSelf && plots[6]._BuyButton.activeSelf);
        Assert.False(plots[2]._BuyButton.activeSelf || plots[7]._BuyButton.activeSelf);

        Do("tap cFarmManager._PopupBuyCreate cFarm#1");
        Assert.Equal("PopupFarmBuy(Clone)", Top());
        // Plot 1 costs all 1000 seeded gold, is saved as FarmB True, turns Idle and shows plot 2's
        // buy button.
        Do("tap cPopupFarmBuy._Buy");
        Assert.Equal(0, N("GoldKey"));
        Assert.Equal("True", Pref("FarmB"));
        Assert.Equal(cFarm._FarmState.Idle, plots[1]._state);
        Assert.True(plots[2]._BuyButton.activeSelf);

        Do("tap cFarmManager._PopupBuyCreate cFarm#6");
        // Plot 6 costs rubies instead, taking 300 down to 200. It is saved as FarmG and opens plot
        // 7.
        Do("tap cPopupFarmBuy._Buy");
        Assert.Equal(200, N("Rubykey"));
        Assert.Equal("True", Pref("FarmG"));
        Assert.True(plots[7]._BuyButton.activeSelf);

        // With 0 gold, plot 2 opens the shop popup for _eMoney.Momey and neither charges anything
        // nor saves FarmC.
        Do("tap cFarmManager._PopupBuyCreate cFarm#2");
        Assert.Equal("PopupShopGo(Clone)", Top());
        Assert.Equal(_eMoney.Momey, cPopupAndBackKey._GetInst()._stackObject.Peek().GetComponent<cPopupShopGo>()._money);
        Assert.Equal("", Pref("FarmC"));
        Assert.Equal(0, N("GoldKey"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Planting_spends_a_seed_saves_the_end_time_and_counts_down()
    {
        cFarmManager farm = At("KindLowClass", "1")._farmManager;
        // Clicking an idle plot and then seed kind #0 plants the one low-class seed. The stock
        // drops to 0, the culture type name and an end time about an hour ahead are saved, and the
        // plot starts working.
        Do("click cFarm#0");
        Do("click cKind#0");
        Assert.Equal("0", Pref("KindLowClass"));
        Assert.Equal("cFarmManager+cCulture1", Pref("FarmA_Compensation"));
        Assert.InRange((Convert.ToDateTime(Pref("FarmA_Time"), CultureInfo.InvariantCulture) - DateTime.Now).TotalSeconds, 3590, 3601);
        Assert.Equal(cFarm._FarmState.Working, farm._listfarm[0]._state);
        Do("wait 2");
        // After two seconds the label starts with 59, the #Minute word and 5, which is 59 minutes
        // and fifty-odd seconds.
        Assert.StartsWith("59" + LanguageManager.GetInstance().GetWord("#Minute") + "5", farm._listfarm[0]._LabelTime.text);

        // Clicking seed kind #1 afterwards opens the culture popup titled with the #MiddleClass
        // word.
        Do("click cKind#1");
        Assert.Equal("PopupFarmCulture(Clone)", Top());
        Assert.Equal(LanguageManager.GetInstance().GetWord("#MiddleClass"), Label("_LabelTitle"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void A_seed_out_of_stock_cannot_be_planted_and_a_second_tap_cancels_the_choice()
    {
        cFarmManager farm = At()._farmManager;
        Do("click cFarm#0");
        // The plot click starts a choice (_iscut). Kind #0, with no seeds in stock, ends that
        // choice without planting, saving or opening a popup.
        Assert.True(farm._iscut);
        Do("click cKind#0");
        Assert.False(farm._iscut);
        Assert.Equal(cFarm._FarmState.Idle, farm._listfarm[0]._state);
        Assert.Equal("", Pref("FarmA_Time"));
        Assert.Null(Top());

        Do("click cFarm#0");
        // A second click on the same plot also ends the choice without a popup.
        Do("click cFarm#0");
        Assert.False(farm._iscut);
        Assert.Null(Top());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Finishing_early_costs_a_ruby_per_started_ten_minutes_and_readies_the_harvest()
    {
        // Later(1500) leaves 25 minutes, which is three started ten-minute periods, so finishing
        // costs 3 rubies (300 down to 297).
        cManagerMainScene main = At("FarmA_Time", Later(1500), "FarmA_Compensation", "cFarmManager+cCulture1");
        cFarm plot = main._farmManager._listfarm[0];
        Assert.Equal(cFarm._FarmState.Working, plot._state);
        Do("click cFarm#0");
        Assert.Equal("PopupFarmCompletion(Clone)", Top());
        Assert.Equal("3", Label("_LabelcompletionMoney"));
        Do("tap cPopupCompletion._Completion");
        Assert.Equal(297, N("Rubykey"));
        Assert.Equal(cFarm._FarmState.Gifting, plot._state);
        Assert.True(main._IsExclamation(_eScenePlace.Farm));
        Assert.Null(Top());
        // The Gifting state survives a restart, so the finish is saved and not only shown.
        Restart();
        ToHub();
        Assert.Equal(cFarm._FarmState.Gifting, cManagerMainScene._GetInst()._farmManager._listfarm[0]._state);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Finishing_early_without_the_rubies_opens_the_ruby_shop_popup()
    {
        // With 2 rubies against a price of 3, the shop popup opens and the plot keeps working.
        cFarm plot = At("Rubykey", "2", "FarmA_Time", Later(1500), "FarmA_Compensation", "cFarmManager+cCulture1")._farmManager._listfarm[0];
        Do("click cFarm#0");
        Do("tap cPopupCompletion._Completion");
        Assert.Equal("PopupShopGo(Clone)", Top());
        Assert.Equal(2, N("Rubykey"));
        Assert.Equal(cFarm._FarmState.Working, plot._state);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void A_plot_past_its_end_time_is_ready_at_start_and_its_harvest_adds_pieces_card_by_card()
    {
        // An end time 60 seconds in the past makes the plot Gifting at start and sets the farm
        // marker.
        cManagerMainScene main = At("FarmA_Time", Later(-60), "FarmA_Compensation", "cFarmManager+cCulture2");
        cFarm plot = main._farmManager._listfarm[0];
        Assert.Equal(cFarm._FarmState.Gifting, plot._state);
        Assert.True(main._IsExclamation(_eScenePlace.Farm));
        int before = Pieces();

        // Harvesting the cCulture2 plot adds 40 pieces across the mushrooms, counts Ach_mCount
        // once, clears both keys, idles the plot and removes the marker.
        Do("click cFarm#0");
        Assert.Equal("105.PopupFarmGift(Clone)", Top());
        Assert.Equal(before + 40, Pieces());
        Assert.Equal("1", Pref("Ach_mCount"));
        Assert.Equal("", Pref("FarmA_Time"));
        Assert.Equal("", Pref("FarmA_Compensation"));
        Assert.Equal(cFarm._FarmState.Idle, plot._state);
        Assert.False(main._IsExclamation(_eScenePlace.Farm));
        // The gift popup deals its cards over time: one card is left after a second, and none
        // after a back key and two more seconds. Two further back keys then empty the popup stack.
        Do("wait 1");
        Assert.Equal("1", Label("_labelResiduumCardCount"));
        Do("key escape");
        Do("wait 2");
        Assert.Equal("0", Label("_labelResiduumCardCount"));
        Do("key escape");
        Do("key escape");
        Assert.Null(Top());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Discarding_a_growing_plot_clears_its_keys_without_refund()
    {
        // Delete mode sets the plot's state to Delete, so clicking the plot opens the delete
        // popup.
        cFarm plot = At("FarmA_Time", Later(3), "FarmA_Compensation", "cFarmManager+cCulture1")._farmManager._listfarm[0];
        int before = Pieces();
        Do("tap cFarmManager._Delete");
        Assert.Equal(cFarm._FarmState.Delete, plot._state);
        Do("click cFarm#0");
        Assert.Equal("PopupFarmDelete(Clone)", Top());
        // Confirming clears both keys and idles the plot with no refund, so gold and rubies stay
        // at 1000 and 300.
        Do("tap cPopupFarmDelete._Delete");
        Assert.Equal("", Pref("FarmA_Time"));
        Assert.Equal("", Pref("FarmA_Compensation"));
        Assert.Equal(cFarm._FarmState.Idle, plot._state);
        Assert.Equal(1000, N("GoldKey"));
        Assert.Equal(300, N("Rubykey"));
        Assert.Null(Top());
        // After a further 5-second wait the plot is still Idle and nothing was harvested: no
        // pieces, no Ach_mCount and no farm marker.
        Do("wait 5");
        Assert.Equal(cFarm._FarmState.Idle, plot._state);
        Assert.Equal(before, Pieces());
        Assert.Equal(0, N("Ach_mCount"));
        Assert.False(cManagerMainScene._GetInst()._IsExclamation(_eScenePlace.Farm));
        Assert.Empty(Engine.Errors);
    }
}
