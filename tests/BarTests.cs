// The Bar and Barteria (institute) tabs of the hub: equip, unlock and upgrade bars; browse bacteria.
using UnityEngine;
using Xunit;

public class BarTests : Drive
{
    /// <summary>
    /// The bar is looked up by its enum value used as an index, so _infoList must follow the enum's
    /// order.
    /// </summary>
    static cBarInfo Bar(_eBarNUMBER number) { return cManagerMainScene._GetInst()._barManager._infoList[(int)number]; }

    [Fact]
    public void Equipping_an_open_bar_saves_it_and_marks_it_in_use()
    {
        // SpikyKey at 0 makes the spiky bar owned at level 0, while the normal bar is still the
        // one in use.
        HubTests.Hub("SpikyKey", "0");
        Assert.True(Bar(_eBarNUMBER.Normal)._UseTrue.activeSelf);
        // Swapping to bar #1 writes its index to BarUseKey, moves the in-use marker from the
        // normal bar to it and sets the bar cRoot carries.
        Do("tap cBarManager._Swap cBarInfo#1");
        Assert.Equal("1", Pref("BarUseKey"));
        Assert.True(Bar(_eBarNUMBER.Spiky)._UseTrue.activeSelf);
        Assert.True(Bar(_eBarNUMBER.Normal)._UseFalse.activeSelf && !Bar(_eBarNUMBER.Normal)._UseTrue.activeSelf);
        Assert.Equal(_eBarNUMBER.Spiky, cRoot._GetInst()._bar._GetNumber());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Unlocking_a_bar_charges_its_rubies_or_sends_to_the_shop()
    {
        HubTests.Hub();
        // With the seeded 300 rubies the spiky bar costs 150, which leaves 150. Buying it sets its
        // level key to 0, makes it the bar in use and hides its unlock button.
        Do("tap cBarManager._Buy cBarInfo#1");
        Assert.Equal("PopupBarBuy(Clone)", HubTests.Top());
        Do("tap cPopupBarBuy._Buy");
        Assert.Equal("150", Pref("Rubykey"));
        Assert.Equal("0", Pref("SpikyKey"));
        Assert.Equal("1", Pref("BarUseKey"));
        Assert.False(Bar(_eBarNUMBER.Spiky)._OpenButton.activeSelf);
        Assert.Null(HubTests.Top());

        // Bar #5 costs more than the 150 rubies left, so the shop popup opens, nothing is charged
        // and BatKey stays empty.
        Do("tap cBarManager._Buy cBarInfo#5");
        Assert.Equal("PopupShopGo(Clone)", HubTests.Top());
        Assert.Equal("150", Pref("Rubykey"));
        Assert.Equal("", Pref("BatKey"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Upgrading_a_bar_charges_each_level_up_to_max()
    {
        HubTests.Hub("GoldKey", "100000");
        // Of five taps from level 0, four raise the normal bar to level 4 for 90000 gold in all
        // (100000 down to 10000). The fifth tap, at the top level, changes nothing and opens no
        // popup, and the price label reads MAX.
        for (int i = 0; i < 5; i++) Do("tap cBarInfo#0._BarUpGread");
        Assert.Equal("4", Pref("NormalKey"));
        Assert.Equal("10000", Pref("GoldKey"));
        Assert.Equal("MAX", Bar(_eBarNUMBER.Normal)._LabelUpGreadMoney.text);
        Assert.Null(HubTests.Top());

        // With 40 force the first tap costs 30 and reaches level 1. The second tap, with only 10
        // force left, changes nothing and opens no popup.
        HubTests.Hub("SpikyKey", "0", "Forcekey", "40", "GoldKey", "4000", "NormalKey", "0");
        Do("tap cBarInfo#1._BarUpGread");
        Do("tap cBarInfo#1._BarUpGread");
        Assert.Equal("1", Pref("SpikyKey"));
        Assert.Equal("10", Pref("Forcekey"));
        Assert.Null(HubTests.Top());
        // The normal bar at level 0 costs more than the 4000 gold held, so the shop popup opens
        // with _eMoney.Momey as its currency and nothing is spent.
        Do("tap cBarInfo#0._BarUpGread");
        Assert.Equal("0", Pref("NormalKey"));
        Assert.Equal("4000", Pref("GoldKey"));
        Assert.Equal("PopupShopGo(Clone)", HubTests.Top());
        Assert.Equal(_eMoney.Momey, Find<cPopupShopGo>()._money);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Institute_opens_the_bacteria_of_cleared_stages_and_shows_their_details()
    {
        // With these values child 5 (hide_1) and child 31 are open, child 1 stays closed with its
        // collider off, and child 5 carries the new marker.
        HubTests.Hub("1_1", "StageClear", "1_4", "StagePerfectClear", "Notice_Barteria", "6", "GaugeKeyLightnings", "0");
        cInstituteManager institute = cManagerMainScene._GetInst()._barteriamanager;
        cInstituteBarteria hide1 = institute._barterias.GetChild(5).GetComponent<cInstituteBarteria>();
        cInstituteBarteria normal2 = institute._barterias.GetChild(1).GetComponent<cInstituteBarteria>();
        Assert.True(hide1._objectBarteria.activeSelf && hide1.GetComponent<BoxCollider2D>().enabled);
        Assert.False(normal2._objectBarteria.activeSelf || normal2.GetComponent<BoxCollider2D>().enabled);
        Assert.True(institute._barterias.GetChild(31).GetComponent<cInstituteBarteria>()._objectBarteria.activeSelf);
        Assert.True(HubTests.Marked(hide1.transform));

        // Clicking hide_1 fills the detail labels from its words, with hp 180 and damage 8, and
        // clears both Notice_Barteria and the marker.
        Do("click cInstituteBarteria#5");
        LanguageManager words = LanguageManager.GetInstance();
        Assert.Equal(words.GetWord("#hide_1Name"), institute._name.text);
        Assert.Equal(words.GetWord("#hide_1Info"), institute._Labelexplanation.text);
        Assert.Equal("180", institute._hp.text);
        Assert.Equal("8", institute._damager.text);
        Assert.Equal(words.GetWord("#hide_1Skill"), institute._skill.text);
        Assert.Equal("", Pref("Notice_Barteria"));
        Assert.False(HubTests.Marked(hide1.transform));
        Assert.Empty(Engine.Errors);
    }
}
