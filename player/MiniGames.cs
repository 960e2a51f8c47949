// Scenes 4 (ball game) and 5 (defence game), the prefabs they load, and the hub's mini game popup
// (MiniGamePrefabs, called by the hub's setup). The start banner's end (cBallGame._StartGame,
// cDefenceGame._Start) is an animation event: in the player it is a tap.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Loads the effect and warning prefabs and the pause popups before the game object itself,
    /// then wires the game to its ball, block and falling-star prefabs, its managers and its UI.
    /// </summary>
    static partial void BallGame()
    {
        Prefab("MiniGame/Ball/Effect_FallingStarBoom");
        Prefab("MiniGame/Ball/Warning");
        PausePopups();

        cBallGame game = Add<cBallGame>("cBallGame");
        // The camera is made with a null parent.
        game._camera = Child("Camera", null).transform;
        // Only one ball prefab is given, in a one-element array, while the blocks get two.
        game._ball = new[] { Prefab("MiniGame/Ball/Ball") };
        game._block = new[] { Prefab("MiniGame/Ball/Block_0"), Prefab("MiniGame/Ball/Block_1") };
        game._FalingStar = Prefab("MiniGame/Ball/FallingStar");
        game._FalingStar.AddComponent<cFallingStar>();
        game._touchManager = Add<cTouchManager>("cTouchManager");
        game._soundManager = Sound(null);
        // The numeric argument is passed to Map unchanged.
        game._mapManager = Map(null, 36);

        cBallGameUI ui = Add<cBallGameUI>("cBallGameUI");
        game._ui = ui;
        ui._LabelTime = Add<UILabel>("LabelTime", ui.transform);
        // The out parameters fill the UI fields by position: gold goes to _oneLabel, force to
        // _TwoLabel, the seed sprite to _ThreeKin and the seed label to _ThreeLabel.
        ui._Clear = ClearScreen(ui.transform, out ui._CleartimeLabel, out ui._oneLabel, out ui._TwoLabel, out ui._ThreeKin, out ui._ThreeLabel);
    }

    /// <summary>
    /// Builds the defence game from its pause popups, waste basket manager, three airborne monster
    /// prefabs, ball prefab, walls, barricade and UI, with the same end screen as the ball game.
    /// </summary>
    static partial void DefenceGame()
    {
        PausePopups();
        Add<cWasteBasketManager>("cWasteBasketManager");
        for (int i = 1; i <= 3; i++)
        {
            GameObject air = Prefab("Monster/prefabs/air_" + i);
            air.layer = LayerMask.NameToLayer("Air_MonsterLayer");
            air.AddComponent<BoxCollider2D>();
            // The enum number is offset from air_1, so i = 3 gives air_1 + 2; this relies on the
            // three air values being consecutive.
            air.AddComponent<cBarteriaBase>()._number = eBarteriaNUMBER.air_1 + (i - 1);
        }

        cDefenceGame game = Add<cDefenceGame>("cDefenceGame");
        game._touchManager = Add<cTouchManager>("cTouchManager");
        game._soundmanager = Sound(null);
        game._ballout = Add<cDefenceBallOut>("BallOut");
        game._ball = Prefab("MiniGame/Defence/Ball");
        // The ball prefab gets physics, a collider and audio before cDefenceBall is attached.
        game._ball.AddComponent<Rigidbody2D>();
        game._ball.AddComponent<BoxCollider2D>();
        game._ball.AddComponent<AudioSource>();
        game._ball.AddComponent<cDefenceBall>();
        // Walls are made only for the sides listed here (left, right and down), each on the
        // "Wall_Layer" layer.
        foreach (eWall side in new[] { eWall.L, eWall.R, eWall.D })
        {
            cWall wall = Add<cWall>("Wall" + side);
            wall._ewall = side;
            wall.gameObject.layer = LayerMask.NameToLayer("Wall_Layer");
        }
        // The barricade gets a BoxCollider2D first, and cBarricade is then added to that
        // collider's object.
        Add<BoxCollider2D>("Barricade").gameObject.AddComponent<cBarricade>();

        cDefenceGameUI ui = Add<cDefenceGameUI>("cDefenceGameUI");
        game._ui = ui;
        ui._LabelTime = Add<UILabel>("LabelTime", ui.transform);
        ui._Clear = ClearScreen(ui.transform, out ui._CleartimeLabel, out ui._oneLabel, out ui._TwoLabel, out ui._ThreeKin, out ui._ThreeLabel);
    }

    // A mini game's end screen, hidden until the game ends: the clear time, the gold, and the force
    // and seed rows under parents of their own, which the end shows or hides.
    static GameObject ClearScreen(Transform ui, out UILabel time, out UILabel gold, out UILabel force, out UISprite kindSprite, out UILabel kindLabel)
    {
        // Because the force label and the seed sprite and label sit under their own "Force" and
        // "Kind" parents, the end screen can hide a whole row by its parent.
        GameObject clear = Hidden("Clear", ui);
        time = Add<UILabel>("LabelClearTime", clear.transform);
        gold = Add<UILabel>("LabelGold", clear.transform);
        force = Add<UILabel>("LabelForce", Child("Force", clear.transform).transform);
        GameObject kind = Child("Kind", clear.transform);
        kindSprite = Add<UISprite>("SpriteKind", kind.transform);
        kindLabel = Add<UILabel>("LabelKind", kind.transform);
        return clear;
    }

    // The hub's mini game popup (Prefabs/PopupMiniGame, opened with cManagerMainScene._PopupCreate):
    // the two games' reward tiers, and inside it the coupon entry (cPopupMiniGameInPopup).
    public static GameObject MiniGamePrefabs()
    {
        // The ball game's and defence game's clear info panels start hidden. Each gets nine
        // labels, "LabelBallGame0" to "LabelBallGame8" and likewise for the defence game, and a
        // single TweenPosition wrapped in a list.
        GameObject popup = Prefab("Prefabs/PopupMiniGame");
        GameObject ball = Child("BallGame", popup.transform);
        GameObject defence = Child("DefenceGame", popup.transform);
        // Only the defence game object gets a TweenPosition here.
        defence.AddComponent<TweenPosition>();
        GameObject ballInfo = Hidden("BallGameClearInfo", popup.transform);
        GameObject defenceInfo = Hidden("DefenceGameClearInfo", popup.transform);
        List<UILabel> ballLabels = new List<UILabel>();
        List<UILabel> defenceLabels = new List<UILabel>();
        for (int i = 0; i < 9; i++)
        {
            ballLabels.Add(Add<UILabel>("LabelBallGame" + i, ballInfo.transform));
            defenceLabels.Add(Add<UILabel>("LabelDefenceGame" + i, defenceInfo.transform));
        }
        // The coupon entry is a child of the mini game popup, with its label and sprite under it.
        cPopupMiniGameInPopup entry = Add<cPopupMiniGameInPopup>("PopupMiniGameInPopup", popup.transform);
        entry._labelState = Add<UILabel>("LabelCoupon", entry.transform);
        entry._spriteCoupon = Add<UI2DSprite>("SpriteCoupon", entry.transform);

        cPopupMiniGame mini = popup.AddComponent<cPopupMiniGame>();
        mini._ObjBallGame = ball;
        mini._ObjDefenceGame = defence;
        mini._ObjBallGameClearInfo = ballInfo;
        mini._ObjDefenceGameClearInfo = defenceInfo;
        mini._LabelBallGamelist = ballLabels;
        mini._LabelDefenceGamelist = defenceLabels;
        mini._TPBallGameClearInfos = new List<TweenPosition> { ballInfo.AddComponent<TweenPosition>() };
        mini._TPDefenceGameClearInfos = new List<TweenPosition> { defenceInfo.AddComponent<TweenPosition>() };
        return popup;
    }
}
