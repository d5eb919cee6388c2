/*
 * Builds GameScene and the prefabs in code, giving each object the name, nesting, components and
 * Inspector fields that the game scripts and Host's commands look up. Obj, Ui, Label, Picture and
 * Btn stack on each other: a Btn is a Picture with a Button, a Picture is a Ui with an Image, and
 * a Ui is an Obj with a RectTransform. GameScene runs inside Engine.LoadScene. Each prefab builder
 * is kept under its path and is called once for the cached template and again for each instance.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The editor's part: GameScene and the prefabs, with just the objects, components and Inspector
/// values that the scripts look up. Sprites and art are blank placeholders with names.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// A null parent makes a root object, which Host's show lists. With false, SetParent keeps the
    /// local position and rotation as they are instead of the world ones.
    /// </summary>
    static GameObject Obj(string name, GameObject parent, params Type[] types)
    {
        GameObject go = new GameObject(name, types);
        if (parent != null)
            go.transform.SetParent(parent.transform, false);
        return go;
    }
    /// <summary>
    /// Every UI element gets a RectTransform on top of the caller's types. Ui with no types makes a
    /// bare layout node such as Viewport or Handle.
    /// </summary>
    static GameObject Ui(string name, GameObject parent, params Type[] types) => Obj(name, parent, types.Append(typeof(RectTransform)).ToArray());
    static GameObject Label(string name, GameObject parent, string text = "", bool active = true)
    {
        GameObject go = Ui(name, parent, typeof(Text));
        go.GetComponent<Text>().text = text;
        // Active is set last, so a label built hidden still holds its text. Host's show skips it
        // and its children while it is inactive.
        go.SetActive(active);
        return go;
    }
    static GameObject Picture(string name, GameObject parent, string sprite, float fill = 1, bool active = true)
    {
        GameObject go = Ui(name, parent, typeof(Image));
        // The sprite is a new placeholder named by the string, and Host's show prints that name in
        // brackets.
        go.GetComponent<Image>().sprite = new Sprite(sprite);
        // A fill of 1 is full. Anything lower, such as the 0 given to Progress, is printed by
        // Host's show as "fill 0.00".
        go.GetComponent<Image>().fillAmount = fill;
        go.SetActive(active);
        return go;
    }
    static GameObject Btn(string name, GameObject parent, string sprite, params Type[] types)
    {
        GameObject go = Picture(name, parent, sprite);
        // Host's click invokes this Button's onClick. A script passed in types, such as
        // OpenLuckyTruntableScript, lives on the same object and fetches the Button with
        // GetComponent.
        go.AddComponent<Button>();
        foreach (Type t in types)
            go.AddComponent(t);
        return go;
    }

    /// <summary>
    /// Engine.Build holds Awake back until this builder returns, so the fields set below after
    /// AddComponent are in place when the scripts wake.
    /// </summary>
    public static void GameScene()
    {
        GameObject canvas = Ui("GameSceneCanvas", null);
        GameObject up = Ui("Up", canvas, typeof(ShowSetHeadUIScript));
        GameObject gold = Picture("GoldBGImage", up, "goldBG");
        gold.AddComponent<SetGoledScript>();
        Label("GoldNumText", gold);
        // The red-packet coin box starts hidden, as does the GetMoneyBut button a few lines down.
        GameObject red = Picture("RedPackgeBGImage", up, "redPackgeBG", active: false);
        red.AddComponent<SetRedPackgeScript>();
        Label("Text", red);
        Btn("GetMoneyBut", up, "getMoney").SetActive(false);

        GameObject level = Ui("LevelText", canvas, typeof(Text), typeof(ShowLevelNumScript));
        // The level script's ShowGetRedPackgeLevelNum field points at its own hidden child label.
        level.GetComponent<ShowLevelNumScript>().ShowGetRedPackgeLevelNum = Label("RedPackgeLevelText", level, active: false).transform;

        GameObject fly = Picture("FlyDistanceBG", canvas, "flyBG");
        fly.AddComponent<FlyDIstanceScript>();
        // Progress starts empty with fill 0. The distance marker sits under its Handle child, so
        // its path is FlyDistanceBG/Progress/Handle/Distance.
        GameObject progress = Picture("Progress", fly, "flyProgress", 0);
        Label("EndLevelNumText", fly);
        GameObject marker = Ui("Distance", Ui("Handle", progress), typeof(ShowDIstanceAndMoveScript));
        Label("Text", marker);

        GameObject attributes = Picture("AttributeLevelBG", canvas, "attributeBG");
        AttributeScript attribute = attributes.AddComponent<AttributeScript>();
        // The four attribute buttons are handed to AttributeScript as transforms. Each gets a
        // select and a not sprite below, eight sprites in all.
        attribute.force_But = Btn("ForceBut", attributes, "").transform;
        attribute.speed_But = Btn("SpeedBut", attributes, "").transform;
        attribute.elasticity_But = Btn("ElasticityBut", attributes, "").transform;
        attribute.offline_But = Btn("OffLineBut", attributes, "").transform;
        attribute.force_Sprite_select = new Sprite("force_select");
        attribute.speed_Sprite_select = new Sprite("speed_select");
        attribute.elasticity_Sprite_select = new Sprite("elasticity_select");
        attribute.offline_Sprite_select = new Sprite("offline_select");
        attribute.force_Sprite_Not = new Sprite("force_not");
        attribute.speed_Sprite_Not = new Sprite("speed_not");
        attribute.elasticity_Sprite_Not = new Sprite("elasticity_not");
        attribute.offline_Sprite_Not = new Sprite("offline_not");

        Ui("PlayGameUI", canvas, typeof(PlayGameUIScript));

        GameObject tabs = Picture("GameButControllBGImage", canvas, "tabsBG");
        // HomeButtonScript gets the three tab buttons here, and below it gets one select and one
        // not sprite per tab.
        HomeButtonScript home = tabs.AddComponent<HomeButtonScript>();
        home.footBall = Btn("FootBall", tabs, "").transform;
        home.taskPage = Btn("Task", tabs, "").transform;
        home.myMessagePage = Btn("MyMessage", tabs, "").transform;
        // The hidden badge and its count label hang under the Task tab button, at
        // GameSceneCanvas/GameButControllBGImage/Task/AccomplishImage.
        GameObject badge = Picture("AccomplishImage", home.taskPage.gameObject, "badge", active: false);
        Label("ShowAccNumText", badge);
        home.footBall_Sprite = new Sprite("football_select");
        home.task_Sprite = new Sprite("task_select");
        home.myMessage_Sprite = new Sprite("message_select");
        home.footBall_Sprite_Not = new Sprite("football_not");
        home.task_Sprite_Not = new Sprite("task_not");
        home.myMessage_Sprite_Not = new Sprite("message_not");

        // The 3D objects are roots with plain Transforms and no RectTransform. Pointer is a child
        // of DirectionBoard.
        Obj("Pointer", Obj("DirectionBoard", null), typeof(PointerMoveScript));
        Obj("Target", null).transform.position = new Vector3(0, 100, 5);
        Obj("Player", null, typeof(Animator)).tag = "Player";
        // Ball carries the Ball tag. Its Rigidbody has gravity switched off and is stepped by
        // Engine in each fixed step while the ball is active.
        GameObject ball = Obj("Ball", null, typeof(Rigidbody), typeof(BallMoveScript), typeof(GameOverScript));
        ball.tag = "Ball";
        ball.GetComponent<Rigidbody>().useGravity = false;
        Obj("FootBallModel", ball, typeof(BallRotationScripts));
        // The camera starts 6 up and 12 behind the origin, pitched down 15 degrees about x.
        GameObject camera = Obj("Main Camera", null, typeof(Camera), typeof(CameraRotationScript), typeof(CameraMoceScript), typeof(CameraSeeGroundScript));
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 6, -12);
        camera.transform.rotation = Quaternion.Euler(15, 0, 0);
    }

    static void Prefab(string path, Func<GameObject> build) => Engine.RegisterPrefab(path, build);

    /// <summary>A page with a title, a coin count and its buttons; the win and lose screens.</summary>
    static GameObject Clearing<T>(string name, string title) where T : Component
    {
        GameObject page = Ui(name, null, typeof(T));
        Label("TitleText", page, title);
        Label("LevelText", page, active: false);
        Label("NumberText", Ui("ShowText", page));
        Btn("DoubleAwardGetBut", page, "doubleAward");
        Btn("NextButton", page, "next");
        return page;
    }

    /// <summary>A sign-in tile: the day and award texts and the claimed mark.</summary>
    static GameObject SingInTile(string name, GameObject parent)
    {
        GameObject tile = Picture(name, parent, "singInBG");
        SIngIDSetScript id = tile.AddComponent<SIngIDSetScript>();
        id.showDayNum = Label("DayText", tile).GetComponent<Text>();
        id.award = Label("AwardText", tile).GetComponent<Text>();
        id.yellowBG = new Sprite("yellowBG");
        id.greenBG = new Sprite("greenBG");
        // The claimed mark, AccomplishSinginImage, starts hidden inside RedBackground, which stays
        // visible.
        Picture("AccomplishSinginImage", Picture("RedBackground", tile, "redBackground"), "accomplish", active: false);
        return tile;
    }

    /// <summary>
    /// Each key is the path that Engine.LoadPrefab looks up. LoadPrefab builds the template once
    /// and caches it, and Engine.Instantiate calls the same builder again for each copy. A builder
    /// must therefore make a fresh tree on every call and share no objects between calls.
    /// </summary>
    public static void RegisterPrefabs()
    {
        Prefab("UI/UIPage/LoadGameCanvas", () =>
        {
            GameObject page = Ui("LoadGameCanvas", null);
            Label("LoadText", page, "加载中");
            GameObject ball = Picture("LoadBall", page, "loadBall");
            // LoadBall carries the LoadScene tag and the loading script. MaxBallPos is an empty
            // node at local x 500.
            ball.tag = "LoadScene";
            ball.AddComponent<LoadGameScript>();
            Ui("MaxBallPos", page).transform.localPosition = new Vector3(500, 0, 0);
            return page;
        });
        Prefab("TempCanvas", () =>
        {
            GameObject page = Ui("TempCanvas", null, typeof(TempCanvasScript));
            // TempCanvas is a page with its script and one fixed text label.
            Label("Text", page, "暂未开通");
            return page;
        });
        // EffectTuoWei carries EffectDestroyScript, while EffectXuLi is an empty object.
        Prefab("Effect/EffectTuoWei", () => Obj("EffectTuoWei", null, typeof(EffectDestroyScript)));
        Prefab("Effect/EffectXuLi", () => Obj("EffectXuLi", null));
        Prefab("UI/UIPage/ClearingWinCanvas", () =>
        {
            GameObject page = Clearing<ClearingWinPackageScript>("ClearingWinCanvas", "恭喜过关");
            // Only the win page adds a hidden progress bar, whose inner image starts at fill 0.
            Picture("ProgressImage", Picture("ProgressBGImage", page, "progressBG", active: false), "progress", 0);
            return page;
        });
        Prefab("UI/UIPage/ClearingLoseCanvas", () => Clearing<ClearingLosePackageScrip>("ClearingLoseCanvas", "挑战失败"));
        Prefab("UI/UIPage/ClearingWinRedPackageCanvas", () =>
        {
            // ClearingWinRedPackageScript finds NextButton by this name in Start and wires its
            // click, so renaming the child breaks the reward screen.
            GameObject page = Ui("ClearingWinRedPackageCanvas", null, typeof(ClearingWinRedPackageScript));
            Label("TitleText", page, "获得红包");
            Btn("NextButton", page, "next");
            return page;
        });
        Prefab("UI/GameSceneUI/ShowAttributImage", () =>
        {
            // Both panel scripts sit on the root, and UpAttributeScript gets its two sprites,
            // lookVB and huiB.
            GameObject panel = Ui("ShowAttributImage", null, typeof(KingAttriScript), typeof(UpAttributeScript));
            panel.GetComponent<UpAttributeScript>().lookVB = new Sprite("lookVB");
            panel.GetComponent<UpAttributeScript>().huiB = new Sprite("huiB");
            // GoldUpLevelNumText sits inside UpLevelBut, at
            // ShowAttributImage/UpLevelBut/GoldUpLevelNumText.
            Label("GoldUpLevelNumText", Btn("UpLevelBut", panel, "upLevelB"));
            Label("ShowLevelText", panel);
            Label("Text", panel);
            return panel;
        });
        Prefab("UI/UIPage/TaskPageCanvas", () =>
        {
            GameObject page = Ui("TaskPageCanvas", null);
            GameObject home = Ui("TaskHomePage", page);
            // TaskBGImage/Scroll View/Viewport/Content is built with no children.
            Ui("Content", Ui("Viewport", Ui("Scroll View", Picture("TaskBGImage", home, "taskBG"))));
            GameObject kinds = Ui("TaskKindBG", home, typeof(LineOrEveryDayScript));
            Btn("LineTaskBut", kinds, "lineTask");
            Btn("EveryDayTaskBut", kinds, "everyDayTask");
            return page;
        });
        Prefab("UI/Task/TaskBGImage", () =>
        {
            // Unlike the win page's bar, this row's progress image starts full at fill 1, under
            // ProgressBGImage.
            GameObject row = Picture("TaskBGImage", null, "taskRow");
            row.AddComponent<TaskIDScript>();
            Label("TaskIntroText", row);
            Label("TaskProgressNumText", row);
            Picture("ProgressImage", Picture("ProgressBGImage", row, "progressBG"), "progress");
            Label("GlodNumText", Picture("ShowGoldImage", Picture("GetGoldButtonBGImage", row, "getGold"), "gold"));
            return row;
        });
        Prefab("UI/UIPage/MyMessagePageCanvas", () =>
        {
            GameObject page = Ui("MyMessagePageCanvas", null);
            // The sign-in panel holds both sign-in scripts and a hidden seventh tile, built the
            // same way as the SingIn prefab.
            GameObject singIn = Ui("SingInBGImage", page, typeof(CreatSingInScript), typeof(SingInManagerScript));
            SingInTile("SingInSeven", singIn).SetActive(false);
            // OpenLuckyTruntableScript on this button wires its own Button in Start to open
            // LuckTurntableCanvas through MyToolsScript.
            Btn("LuckTurntableBut", page, "luckTurntable", typeof(OpenLuckyTruntableScript));
            return page;
        });
        Prefab("UI/SingInUI/SingIn", () => SingInTile("SingIn", null));
        Prefab("UI/UIPage/LuckTurntableCanvas", () =>
        {
            // The turntable page has a count label, the star button, a plain pointer image and a
            // close button carrying CloseLuckyTruntableScript.
            GameObject page = Ui("LuckTurntableCanvas", null, typeof(LuckyTruntableControllerScript));
            Label("TruntableNumText", page);
            Btn("StarBagTruntableButton", page, "star");
            Picture("Pointer", page, "pointer");
            Btn("CloseButton", page, "close", typeof(CloseLuckyTruntableScript));
            return page;
        });
    }
}
