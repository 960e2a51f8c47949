// Scene 2's farm, side-job and shop tabs (called from Hub.cs; see Scenes.cs): their plots, seeds,
// jobs, rooms, shop lists and the popup prefabs these tabs open.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    // Plot prices: the first chain (A, owned from the start, to F) is paid in coins, the second
    // (G to L) in rubies.
    static readonly int[] plotPrices = { 0, 1000, 3000, 6000, 10000, 15000, 100, 200, 300, 400, 500, 600 };

    static partial void HubFarm(cFarmManager farm)
    {
        farm._listfarm = new cFarm[12];
        for (int i = 0; i < 12; i++)
        {
            cFarm plot = Add<cFarm>("Farm" + (cFarm._FarmNumber)i, farm.transform);
            plot._number = (cFarm._FarmNumber)i;
            plot._money = i < 6 ? _eMoney.Momey : _eMoney.Ruby;
            plot._needMoney = plotPrices[i];
            plot._Objsign = Off(Child("Sign", plot.transform));
            plot._ObjDeletesign = Off(Child("DeleteSign", plot.transform));
            plot._ObjcompletionSign = Off(Child("CompletionSign", plot.transform));
            plot._timeBorderObj = Off(Child("TimeBorder", plot.transform));
            farm._listfarm[i] = plot;
        }
        farm._lisfkind = new cKind[4];
        for (int i = 0; i < 4; i++)
        {
            cKind kind = Add<cKind>("Kind" + (cKind._eKindNumber)i, farm.transform);
            kind._number = (cKind._eKindNumber)i;
            kind._choiceImage = Off(Child("Choice", kind.transform));
            farm._lisfkind[i] = kind;
        }
        farm._babyObj = new GameObject[4];
        for (int i = 0; i < 4; i++) farm._babyObj[i] = Prefab("Prefabs/Farm/Baby" + i);
        farm._GiftBox = Prefab("Prefabs/Farm/GiftBox");

        farm._popupbuy = Prefab("Prefabs/Farm/PopupFarmBuy");
        farm._popupbuy.AddComponent<cPopupFarmBuy>();
        farm._popupCulture = CulturePopup("Prefabs/Farm/PopupFarmCulture").gameObject;
        farm._popupCompletion = CulturePopup("Prefabs/Farm/PopupFarmCompletion").gameObject;
        farm._popupCompletion.AddComponent<cPopupCompletion>();
        farm._popupDelete = Prefab("Prefabs/Farm/PopupFarmDelete");
        farm._popupDelete.AddComponent<cPopupFarmDelete>();

        // The gift popup: the card box animation, the rising effect (a position and a scale tween)
        // and the top border shown once every card is out.
        farm._popupGift = Prefab("Prefabs/Farm/105.PopupFarmGift");
        GameObject up = Child("UpEffect", farm._popupGift.transform);
        GameObject border = Off(Child("TopBorder", farm._popupGift.transform));
        cPopupFarmGift gift = farm._popupGift.AddComponent<cPopupFarmGift>();
        gift._upeffect = up.AddComponent<TweenPosition>();
        up.AddComponent<TweenScale>();
        gift._topborder = border;
        // When the effect has risen it hides and the box animation plays again for the next card.
        gift._ani = Add<UI2DSpriteAnimation>("Ani", farm._popupGift.transform);
        EventDelegate risen = new EventDelegate(gift, "_TweenEndUPEvent");
        risen.parameters = new[] { new EventDelegate.Parameter(up), new EventDelegate.Parameter(gift._ani.gameObject) };
        gift._upeffect.onFinished.Add(risen);
    }

    // The seed info popup (also the body of the finish-early popup): three reward cards, each under
    // its own object, of which the second and third start hidden.
    static cFarmPopupCulture CulturePopup(string path)
    {
        GameObject popup = Prefab(path);
        UISprite[] images = new UISprite[3];
        UILabel[] counts = new UILabel[3];
        UILabel[] names = new UILabel[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject card = Child("Card" + (i + 1), popup.transform);
            images[i] = Add<UISprite>("Image", card.transform);
            counts[i] = Add<UILabel>("Count", card.transform);
            names[i] = Add<UILabel>("Name", card.transform);
            if (i > 0) card.SetActive(false);
        }
        cFarmPopupCulture culture = popup.AddComponent<cFarmPopupCulture>();
        culture._LabelCardImage1 = images[0];
        culture._LabelCardImage2 = images[1];
        culture._LabelCardImage3 = images[2];
        culture._LabelCardCount1 = counts[0];
        culture._LabelCardCount2 = counts[1];
        culture._LabelCardCount3 = counts[2];
        culture._LabelCardName1 = names[0];
        culture._LabelCardName2 = names[1];
        culture._LabelCardName3 = names[2];
        return culture;
    }

    // The three side jobs (Part1 with one room, Part2 and Part3 with two, as the cloud save lays
    // them out), the card list popup, the pay popup and the stop popup.
    static partial void HubJobs(cJobManager jobs)
    {
        jobs._listjob = new List<cJob>();
        int[] rooms = { 1, 2, 2 };
        for (int i = 0; i < 3; i++)
        {
            cJob job = Add<cJob>("Job" + (cJobManager._eJobNumber)i, jobs.transform);
            job._number = (cJobManager._eJobNumber)i;
            job._startButton = Off(Child("StartButton", job.transform));
            job._stopButton = Off(Child("StopButton", job.transform));
            job._ObjectCompletion = Off(Child("Completion", job.transform));
            for (int r = 0; r < rooms[i]; r++)
            {
                cJobRoom room = Add<cJobRoom>("Room" + r, job.transform);
                room._job = job;
                room._idx = r;
                job._listRoom.Add(room);
            }
            jobs._listjob.Add(job);
        }

        GameObject deck = Prefab("Prefabs/Job/PopupJobCardDeck");
        Transform grid = Child("Grid", deck.transform).transform;
        jobs._popupCardDeck = deck.AddComponent<cPopupJobCardDeck>();
        jobs._popupCardDeck._grid = grid;
        jobs._popupCompletion = Prefab("Prefabs/Job/PopupJobCompletion");
        jobs._popupCompletion.AddComponent<cPopupJobCompletion>();
        jobs._popupStop = Prefab("Prefabs/Job/PopupJobStop");
        jobs._popupStop.AddComponent<cPopupFarmWorkStop>();
    }

    // The shop: its price labels, packs and daily deal rooms, and the popups it opens.
    static partial void HubShop(cShopManager shop)
    {
        shop._labelsmoney = new UILabel[5];
        for (int i = 0; i < 5; i++) shop._labelsmoney[i] = Add<UILabel>("LabelPrice" + i, shop.transform);
        shop._Packs = new cShopPack[3];
        for (int i = 0; i < 3; i++)
        {
            cShopPack pack = Add<cShopPack>("Pack" + i, shop.transform);
            pack._picknumber = (cShopPack._eShopPack)i;
            pack._ButtonObjs = new GameObject[] { Off(Child("Bought", pack.transform)), Child("Buy", pack.transform) };
            shop._Packs[i] = pack;
        }
        shop._listdailyroom = new cShopDailyRoom[3];
        for (int i = 0; i < 3; i++)
        {
            cShopDailyRoom room = Add<cShopDailyRoom>("DailyRoom" + i, shop.transform);
            room.gameObject.AddComponent<BoxCollider2D>();
            room._index = i;
            room._soldoutimage = Off(Child("SoldOut", room.transform));
            shop._listdailyroom[i] = room;
        }

        shop._popupPick = PickPopup();
        shop._popupDailyBuy = Prefab("Prefabs/Shop/PopupShopDailyBuy");
        shop._popupDailyBuy.AddComponent<cPopupShopDailyBuy>();
        shop._popupLifeUpgread = Prefab("Prefabs/Shop/PopupShopLifeUpGread");
        shop._popupLifeUpgread.AddComponent<cPopupShopLifeUpGread>();
        shop._popupGoShop = Prefab("Prefabs/Shop/PopupShopGo");
        shop._popupGoShop.AddComponent<cPopupShopGo>();
        shop._popupBuyGold = Prefab("Prefabs/Shop/PopupShopBuyGold");
        GameObject[] goldStates = { Child("Short", shop._popupBuyGold.transform), Child("Enough", shop._popupBuyGold.transform) };
        shop._popupBuyGold.AddComponent<cPopupShopBuyGold>()._objs = goldStates;
        shop._popupBuyKind = Prefab("Prefabs/Shop/PopupShopBuyKind");
        GameObject[] kindStates = { Child("Short", shop._popupBuyKind.transform), Child("Enough", shop._popupBuyKind.transform) };
        shop._popupBuyKind.AddComponent<cPopupShopBuyKind>()._objs = kindStates;
        shop._popupFail = Prefab("Prefabs/Shop/PopupShopFail");
        shop._popupComplate = Prefab("Prefabs/Shop/PopupShopComplate");
        shop._popupRewardRuby = Prefab("Prefabs/Shop/PopupRewardRuby");
    }

    // The pick board: cPickManager's object holds only its twelve cards (it lists its children);
    // its other widgets sit beside it. A card's prize shows in the effect popup, whose prize item
    // fades in and, once its slide ends, lets the back key close it.
    static GameObject PickPopup()
    {
        GameObject effect = Prefab("Prefabs/Shop/106.PopupShopPickEffect");
        GameObject item = Off(Child("Item", effect.transform));
        item.AddComponent<TweenAlpha>();
        TweenPosition slide = item.AddComponent<TweenPosition>();
        UIWidget first = Add<UIWidget>("FirstPrize", effect.transform);
        first.gameObject.AddComponent<TweenAlpha>();
        first.gameObject.SetActive(false);
        GameObject check = Off(Child("FirstGiftCheck", effect.transform));
        cPopupShopEffectGift gift = effect.AddComponent<cPopupShopEffectGift>();
        gift._item = item;
        gift._FirstPrizeObject = first;
        gift._FirstGiftCheck = check;
        slide.onFinished.Add(new EventDelegate(gift, "_FinshEnd"));

        GameObject popup = Prefab("Prefabs/Shop/PopupPick");
        GameObject board = Child("Board", popup.transform);
        for (int i = 0; i < 12; i++) Add<cPick>("Pick" + i, board.transform);
        UILabel count = Add<UILabel>("LabelPickCount", popup.transform);
        UILabel time = Add<UILabel>("LabelTime", popup.transform);
        UISprite button = Add<UISprite>("ActiveButton", popup.transform);
        Animator ani = Add<Animator>("Ani", popup.transform);
        UISprite banner = Add<UISprite>("Banner", popup.transform);
        cPickManager picks = board.AddComponent<cPickManager>();
        picks._PopupShopEffect = effect;
        picks._rootGameobj = popup;
        picks._labelpickCount = count;
        picks._labelTime = time;
        picks._activeButtonSprite = button;
        picks._ani = ani;
        picks._pick_a = banner;
        return popup;
    }
}
