// The MushRoom tab of the hub: the battle deck, level-ups and evolutions, and the deck slots.
using UnityEngine;
using Xunit;

public class MushRoomTests : Drive
{
    static cMushRoomWindows Window() { return cManagerMainScene._GetInst()._mushroomWindow; }

    static cMushRoom Card(_eMushRoomNUMBER number) { return Window()._infomanager._Cardlist[(int)number]; }

    // Five owned kinds, the first four in the battle deck.
    static readonly string[] fiveCards = { "GaugeKeyPipe", "0", "GaugeKeyWind", "0", "GaugeKeySpin", "0", "GaugeKeySticky", "0",
        "BattleDeck_1", "1", "BattleDeck_2", "2", "BattleDeck_3", "3" };

    [Fact]
    public void Battle_deck_takes_cards_in_and_out_swaps_them_and_keeps_its_layout()
    {
        // Only Pipe is owned, and its card is cMushRoom#1; clicking it brings up the click menu.
        HubTests.Hub("GaugeKeyPipe", "0");
        Do("click cMushRoom#1");
        Assert.NotNull(Find<cClickObject>());
        // Adding to the battle deck saves Pipe's number in slot 1 and moves the card under that
        // slot's transform.
        Do("tap cMushRoom#1._DeckBattleAdd");
        Assert.Equal("1", Pref("BattleDeck_1"));
        Assert.Equal(Window()._battleDeckList[1].transform, Card(_eMushRoomNUMBER.Pipe).transform.parent);
        Do("click cMushRoom#1");
        // Sending the card back clears the saved slot and marks it as being in the card deck.
        Do("tap cMushRoom#1._DeckIdleAdd");
        Assert.Equal("", Pref("BattleDeck_1"));
        Assert.Equal(_MushRoomBelong.CardDeck, Card(_eMushRoomNUMBER.Pipe)._belong);

        HubTests.Hub(fiveCards);
        // With the five-card preset, slots 1 to 3 hold cards 1 to 3. Sticky (card 4) is chosen to
        // enter, and clicking Pipe in slot 1 then swaps them: slot 1 saves 4 and Pipe goes back to
        // the card deck.
        Do("click cMushRoom#4");
        Do("tap cMushRoom#4._DeckBattleAdd");
        Assert.Equal(_MushRoomBelong.EnterBattleDeck, Card(_eMushRoomNUMBER.Sticky)._belong);
        Do("click cMushRoom#1");
        Assert.Equal("4", Pref("BattleDeck_1"));
        Assert.Equal(_MushRoomBelong.CardDeck, Card(_eMushRoomNUMBER.Pipe)._belong);

        // After a restart the saved slot puts Sticky back under slot 1.
        Restart();
        ToHub();
        Assert.Equal(Window()._battleDeckList[1].transform, Card(_eMushRoomNUMBER.Sticky).transform.parent);
        Assert.Equal(_MushRoomBelong.CardDeck, Card(_eMushRoomNUMBER.Pipe)._belong);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Level_ups_charge_coins_and_pieces_and_evolutions_charge_force()
    {
        // Pipe starts at level 0 with 100 pieces, 10000 coins and 100 force.
        HubTests.Hub("GaugeKeyPipe", "100", "GoldKey", "10000", "Forcekey", "100");
        Do("tap cMushRoom#1._CreateInfoPopup");
        Assert.Equal("PopupMushRoom(Clone)", HubTests.Top());
        Do("tap cPopupMushRoom._UpGread");
        // Two level-ups take Pipe from level 0 to 2 for 30 pieces in all (100 to 70) and 1500
        // coins (10000 to 8500); they count no Ach_j.
        Do("tap cPopupMushRoom._UpGread");
        Assert.Equal("2", Pref("LevelKeyPipe"));
        Assert.Equal("70", Pref("GaugeKeyPipe"));
        Assert.Equal("8500", Pref("GoldKey"));
        Assert.Equal("0", Pref("Ach_jCount"));

        // The step from 2 to 3 is an evolution: it takes 30 pieces and 20 force but no coins,
        // counts Ach_j, and opens the evolution popup above the info popup.
        Do("tap cPopupMushRoom._UpGread");
        Assert.Equal("3", Pref("LevelKeyPipe"));
        Assert.Equal("40", Pref("GaugeKeyPipe"));
        Assert.Equal("80", Pref("Forcekey"));
        Assert.Equal("8500", Pref("GoldKey"));
        Assert.Equal("1", Pref("Ach_jCount"));
        Assert.Equal("104.PopupEvolution(Clone)", HubTests.Top());
        // Escape closes only the evolution popup, leaving the info popup on top.
        Do("key escape");
        Assert.Equal("PopupMushRoom(Clone)", HubTests.Top());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void A_level_up_without_coins_sends_to_the_shop_and_level_8_is_the_top()
    {
        HubTests.Hub("GaugeKeyPipe", "100", "GoldKey", "100");
        Do("tap cMushRoom#1._CreateInfoPopup");
        // 100 coins are not enough: nothing is charged, the level stays 0, and the go-to-shop
        // popup opens.
        Do("tap cPopupMushRoom._UpGread");
        Assert.Equal("0", Pref("LevelKeyPipe"));
        Assert.Equal("100", Pref("GoldKey"));
        Assert.Equal("PopupShopGo(Clone)", HubTests.Top());

        HubTests.Hub("LevelKeyPipe", "8", "GoldKey", "100000", "Forcekey", "1000", "GaugeKeyPipe", "1000");
        Do("tap cMushRoom#1._CreateInfoPopup");
        // At level 8 an upgrade changes nothing even with plenty of coins, force and pieces, and
        // the cost label reads MAX.
        Do("tap cPopupMushRoom._UpGread");
        Assert.Equal("8", Pref("LevelKeyPipe"));
        Assert.Equal("100000", Pref("GoldKey"));
        Assert.Equal("MAX", Find<cPopupMushRoom>()._LabelGold.text);
        Assert.Equal("PopupMushRoom(Clone)", HubTests.Top());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void A_locked_deck_slot_is_bought_with_coins_for_good()
    {
        HubTests.Hub(fiveCards);
        cBattleDeckPlace place = Window()._battleDeckPlaceList[0];
        // The locked place's buy popup takes all the coins, down to 0, saves BattleDeckBuy4 as
        // true and hides the lock.
        Do("click cBattleDeckPlace#0");
        Assert.Equal("PopupBattleDeckBuy(Clone)", HubTests.Top());
        Do("tap cPopupBattleDeckBuy._Buy");
        Assert.Equal("0", Pref("GoldKey"));
        Assert.Equal("true", Pref("BattleDeckBuy4"));
        Assert.False(place.gameObject.activeSelf);
        Assert.Null(HubTests.Top());
        Do("click cMushRoom#4");
        // The bought slot 4 now accepts Sticky.
        Do("tap cMushRoom#4._DeckBattleAdd");
        Assert.Equal("4", Pref("BattleDeck_4"));

        // With no coins left, clicking a deck place again opens the go-to-shop popup.
        Do("click cBattleDeckPlace#0");
        Assert.Equal("PopupShopGo(Clone)", HubTests.Top());
        Restart();
        ToHub();
        // The purchase is saved, so after a restart the lock stays hidden and Sticky is back under
        // slot 4.
        Assert.False(Window()._battleDeckPlaceList[0].gameObject.activeSelf);
        Assert.Equal(Window()._battleDeckList[4].transform, Card(_eMushRoomNUMBER.Sticky).transform.parent);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void New_pieces_mark_the_card_until_it_is_opened_and_the_last_battle_card_stays()
    {
        HubTests.Hub();
        // Setting Pipe's gauge to 5 saves the pieces, raises the mushroom notice, counts Ach_k and
        // marks the card. Repeating the same call leaves the notice and Ach_k at 1.
        cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_eMushRoomNUMBER.Pipe)._SetGauge(5);
        Assert.Equal("5", Pref("GaugeKeyPipe"));
        Assert.Equal("1", Pref("Notice_Mushroom"));
        Assert.Equal("1", Pref("Ach_kCount"));
        Assert.True(HubTests.Marked(Card(_eMushRoomNUMBER.Pipe).transform));
        cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_eMushRoomNUMBER.Pipe)._SetGauge(5);
        Assert.Equal("1", Pref("Notice_Mushroom"));
        Assert.Equal("1", Pref("Ach_kCount"));

        Restart();
        ToHub();
        // The mark survives a restart and is cleared only when the card is clicked, which also
        // empties Notice_Mushroom.
        Assert.True(HubTests.Marked(Card(_eMushRoomNUMBER.Pipe).transform));
        Do("click cMushRoom#1");
        Assert.Equal("", Pref("Notice_Mushroom"));
        Assert.False(HubTests.Marked(Card(_eMushRoomNUMBER.Pipe).transform));

        Do("click cMushRoom#0");
        // Head, card 0 in slot 0, is the only battle card, so sending it to idle is refused: slot
        // 0 keeps 0 and Head stays in the battle deck.
        Do("tap cMushRoom#0._DeckIdleAdd");
        Assert.Equal("0", Pref("BattleDeck_0"));
        Assert.Equal(_MushRoomBelong.BattleDeck, Card(_eMushRoomNUMBER.Head)._belong);
        Assert.Empty(Engine.Errors);
    }
}
