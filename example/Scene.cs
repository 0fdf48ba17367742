/*
 * Builds the game scene in code for the host and gives it its first frame. Build resets the engine
 * and the statics the game keeps between scenes. It then creates every object through Add, Hidden
 * and the Make helpers, wiring each one into the script fields that use it. Parentless objects
 * stay switched off until the end of Build. Objects that are meant to be copied later are taken
 * out of the scene with Host.Prefab.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game scene, built in code as the engine would load it: objects wired as the scripts' fields say,
/// blank sprites, plain values. The roots wake together once all are wired.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Parentless objects of the current build, switched on in this order at the end of Build. The
    /// list is cleared at the start of each build, so roots that Host.Reset destroyed are never
    /// switched on again.
    /// </summary>
    static List<GameObject> roots = new List<GameObject>();

    /// <summary>
    /// Every object also gets a RectTransform. A root is switched off and recorded in roots. A
    /// child is attached under its parent and keeps its own active flag, so it wakes when its root
    /// does.
    /// </summary>
    static GameObject Add(string name, GameObject parent, params Type[] types)
    {
        GameObject go = new GameObject(name, types.Append(typeof(RectTransform)).ToArray());
        if (parent == null)
        {
            go.SetActive(false);
            roots.Add(go);
        }
        else
        {
            go.transform.SetParent(parent.transform);
        }
        return go;
    }

    static T Add<T>(string name, GameObject parent) where T : Component
    {
        return Add(name, parent, typeof(T)).GetComponent<T>();
    }

    /// <summary>
    /// Host.Activate only descends into children whose activeSelf is true. A hidden object and its
    /// whole subtree therefore stay asleep when the roots are switched on, and the screen command
    /// leaves them out.
    /// </summary>
    static GameObject Hidden(string name, GameObject parent, params Type[] types)
    {
        GameObject go = Add(name, parent, types);
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// A sprite that carries only a name.
    /// </summary>
    static Sprite Blank(string name)
    {
        return new Sprite { name = name };
    }

    /// <summary>
    /// Clears the engine, builds the scene, wakes it and runs its first frame (Start).
    /// </summary>
    public static void Build()
    {
        // Reset comes first: it destroys the previous scene and clears PlayerPrefs, so
        // Host.Objects holds only what this build makes.
        Host.Reset();
        roots.Clear();
        // Static fields outlive Host.Reset, so each one is set back by hand. For example,
        // shopDatas gets a fresh 13-slot array, and IapManger writes slot 12 of it.
        mc.stat = mc.statbak = mc.userstat.READY;
        Base.gametype = 0;
        Base.currentLevel = 1;
        Base.currentName = "player";
        Base.forceCount = Base.showADCount = Base.testedSkinStat = Base.testSkinLevel = 0;
        Base.currentSpirit = 0;
        Base.currentReverseMoney = 3;
        Base.vibrateOn = 1;
        Base.shopDatas = new int[13];
        Base.isInifiteRevive = Base.isNoAds = false;
        initGiftItem1.ADSLimitCount = 0;
        PlayerInfoCollecte.info = null;

        GameObject canvas = Add("UICanvas", null, typeof(CanvasScaler));
        // Portrait reference resolution, 1080 wide by 1920 tall.
        canvas.GetComponent<CanvasScaler>().referenceResolution = new Vector2(1080, 1920);
        UI ui = canvas.AddComponent<UI>();
        ui.click = Add<AudioSource>("click", canvas);
        ui.colorStart = new Color(1, 0, 0);
        ui.colorEnd = new Color(0, 1, 0);
        ui.MM = Add("MM", canvas);
        ui.mainScence = Add("mainScence", canvas);
        ui.soundButton = Hidden("soundButton", ui.mainScence);
        ui.vibrateButton = Add("vibrateButton", ui.mainScence);
        ui.noadsButton = Add("noadsButton", ui.mainScence);
        ui.shopButton = Add("shopButton", ui.mainScence);
        ui.storeButton = Add("storeButton", ui.mainScence);
        ui.gcButton = Add("gcButton", ui.mainScence);
        ui._VIP_Button = Add("VIPButton", ui.mainScence);
        ui.skinsComingSoon = Add<Animator>("skinsComingSoon", ui.mainScence);
        ui.stageText = Add("stageText", ui.mainScence, typeof(Text));
        ui.gameScence = Add("gameScence", canvas);
        ui.InfoBox = Hidden("InfoBox", canvas);
        ui.spiritCount = Add("spiritCount", ui.InfoBox, typeof(Text));
        // The spirit and revive counters get separate positions because mc.picMove flies its icons
        // to their transform positions.
        ui.spiritCount.GetComponent<RectTransform>().localPosition = new Vector3(-400, 900, 0);
        ui.spiritRemainTime = Add("spiritRemainTime", ui.InfoBox, typeof(Text));
        ui.ReviveCount = Add("ReviveCount", ui.InfoBox, typeof(Text));
        ui.ReviveCount.GetComponent<RectTransform>().localPosition = new Vector3(400, 900, 0);
        ui.settingBox = Hidden("settingBox", canvas);
        ui.soundoff = Hidden("soundoff", ui.settingBox);
        ui.vibrateoff = Hidden("vibrateoff", ui.settingBox);
        ui.skinTip = Hidden("skinTip", canvas);
        ui.skinTipTime = 3;
        ui.skinBox = Hidden("skinBox", canvas);
        ui.noadsBox = Hidden("noadsBox", canvas);
        ui.skinChanceBox = Hidden("skinChanceBox", canvas);
        ui.reviveCountText = Add("reviveCountText", ui.gameScence, typeof(Text));
        ui.ADBox = Hidden("ADBox", canvas);
        GameObject revive2 = Add("revive2", ui.ADBox);
        Add("ADLOAD", revive2, typeof(Text));
        Add("CIRCLE", revive2, typeof(Image));

        ui.messagebox = Hidden("messagebox", canvas);
        ui.messageText = Add("messageText", ui.messagebox, typeof(Text));
        ui.messageTitle = Hidden("messageTitle", ui.messagebox, typeof(Text));
        ui.messageBG = Add("messageBG", ui.messagebox);
        ui.messageICON = Add("messageICON", ui.messagebox, typeof(Image));
        ui.messageClose = Add("messageClose", ui.messagebox, typeof(Button));
        ui.messageYes = Add("messageYes", ui.messagebox, typeof(Button));
        Add("label", ui.messageYes, typeof(Text));
        ui.messageNo = Add("messageNo", ui.messagebox, typeof(Button));
        Add("label", ui.messageNo, typeof(Text));
        ui.icons = new List<Sprite> { Blank("icon0"), Blank("icon1") };

        ui.SKINSSHOWTEXT = Add("SKINSSHOWTEXT", ui.gameScence, typeof(Text));
        ui.SKINSSHOWTRATEEXT = Add("SKINSSHOWTRATEEXT", ui.gameScence, typeof(Text));
        ui.SKINSSHOWTBAR = Hidden("SKINSSHOWTBAR", ui.gameScence);
        ui.SKINSSHOWTBARIMG = Add("SKINSSHOWTBARIMG", ui.SKINSSHOWTBAR, typeof(Image));
        ui.SKINSLIST = Enumerable.Range(0, 3).Select(i => Hidden("skin" + i, ui.gameScence)).ToList();
        ui.SKINSHOWLIST = new List<GameObject> { Hidden("skinShow", ui.gameScence) };
        ui.SKINHIDELIST = new List<GameObject> { Add("skinHide", ui.gameScence) };

        // The second-level boxes: every child of secondFuncBox is one panel.
        ui.secondFuncBox = Add("Canvas", null);
        ui.shopTitle = Add("shopTitle", ui.secondFuncBox, typeof(Text));
        // The resource shop is hidden until TiliAddChild.ShowType switches it on. Three cells are
        // made, and ShowType fills and shows only the first len of them for the chosen type.
        TiliAddChild resourceShop = Hidden("ResourceShop", ui.secondFuncBox, typeof(TiliAddChild), typeof(BuyConfig)).GetComponent<TiliAddChild>();
        BuyConfig buyConfig = resourceShop.GetComponent<BuyConfig>();
        buyConfig.TTexts = new List<string> { "small", "medium", "large" };
        buyConfig.TCounts_0 = new List<int> { 5, 20, 50 };
        buyConfig.TCounts_1 = new List<int> { 100, 500 };
        buyConfig.TCounts_2 = new List<int> { 1, 5, 10 };
        buyConfig.TSprites = new List<Sprite> { Blank("tili"), Blank("coin"), Blank("revive") };
        resourceShop.cells = Enumerable.Range(0, 3).Select(i => MakeCell(resourceShop.gameObject, i)).ToList();
        ui._ResouceShop = resourceShop;

        GameObject shop = Hidden("shop", ui.secondFuncBox, typeof(ShopShowControll), typeof(addGiftItem));
        ShopShowControll shopShow = shop.GetComponent<ShopShowControll>();
        ui.shopShowControll = shopShow;
        ui._giftShop = shop.GetComponent<addGiftItem>();
        // These children must be named background and layout, because addGiftItem.Add finds its
        // container by that path.
        shopShow.shopObj = Add("background", shop);
        Add("layout", shopShow.shopObj);
        shopShow.shopBt = Add("shopBt", shop);
        shopShow.giftBt = Add("giftBt", shop);
        shopShow.shopBack = Add("shopBack", shop);
        shopShow.giftBack = Add("giftBack", shop);
        shopShow.skin_setting = Hidden("skinSetting", shop, typeof(SkinSetting)).GetComponent<SkinSetting>();
        shopShow.skin_setting.giftPanel = Add("giftPanel", shopShow.skin_setting.gameObject);
        shopShow.skin_setting.shopPanel = Add("shopPanel", shopShow.skin_setting.gameObject);
        ui.skinSetting = shopShow.skin_setting.gameObject;
        // The gift item is made with new GameObject rather than Add, so it is neither a root nor
        // switched off. Host.Prefab then takes it and its limitText and ADICON children out of the
        // scene, and addGiftItem.Add copies it into layout once per gift.
        GameObject item = new GameObject("giftItem", typeof(RectTransform), typeof(initGiftItem1));
        Add("limitText", item, typeof(Text));
        item.GetComponent<initGiftItem1>().ADICON = Hidden("ADICON", item, typeof(Image));
        ui._giftShop.itemPrefab = Host.Prefab(item);

        mc player = Add<mc>("mc", null);
        ui._mc = player;
        player.progression = Add<Image>("progression", ui.gameScence);
        player.restartMenu = Hidden("restartMenu", canvas);
        player.restartBTN = Hidden("restartBTN", player.restartMenu);
        player.restartADBTN = Add("restartADBTN", player.restartMenu);
        player.restartBTNTime = 2;
        player.diamond = Add<AudioSource>("diamond", player.gameObject);
        // The curve runs straight from (0,0) to (1,1). mc.picMove copies this prefab under the UI
        // canvas for each flying icon.
        GameObject pic = Host.Prefab(new GameObject("picMove", typeof(RectTransform), typeof(Image), typeof(PicMoveByCruve)));
        PicMoveByCruve move = pic.GetComponent<PicMoveByCruve>();
        move.m_picMoveCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
        move.sprite = Blank("spirit");
        move.revive = Blank("revivemoney");
        player.picMovePrefab = pic;

        Base level = Add<Base>("Base", null);
        // Eleven platforms, platform0 to platform10, all active children of Base.
        level.platforms = Enumerable.Range(0, 11).Select(i => Add("platform" + i, level.gameObject)).ToList();

        ChangeThemes themes = Add<ChangeThemes>("colorScheme", null);
        themes.m_BackGroundParent = Add("backgrounds", themes.gameObject);
        themes.m_BackGroundBase = Add("backgroundBase", themes.gameObject);
        // Eleven themes with indices 0 to 10, plus the boss theme as index 11; MakeTheme hides
        // each of them.
        themes.m_Themes = Enumerable.Range(0, 11).Select(i => MakeTheme("theme" + i, themes.gameObject, i)).ToArray();
        themes.m_BossTheme = MakeTheme("bossTheme", themes.gameObject, 11);
        themes.m_BossTheme.GetComponent<Theme>().m_Effect = Host.Prefab(new GameObject("bossEffect"));

        ChangeBackgrounds backgrounds = Add<ChangeBackgrounds>("ChangeBackgrounds", null);
        GameObject[] bgs = Enumerable.Range(0, 11).Select(i => Hidden("background" + i, backgrounds.gameObject)).ToArray();
        // Each public field declared on ChangeBackgrounds takes the background whose number
        // follows the first ten characters of the field name, so a field whose tail after those
        // ten is 7 gets background7. A tail that is not a number throws FormatException, and a
        // number above 10 throws IndexOutOfRangeException.
        typeof(ChangeBackgrounds).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly).ToList().ForEach(f => f.SetValue(backgrounds, bgs[int.Parse(f.Name.Substring(10))]));

        Add("Main Camera", null);
        Add("Plane", null);
        // Consent is given up front, so checkIfGDPRAgreedAdStayInformed returns true.
        Add<CMPGDPRUtils>("gdpr", null).agreed = true;
        Add<PlayerInfoCollecte>("PlayerInfoCollecte", null);

        MeshFilter meshFilter = Add<MeshFilter>("mesh", null);
        meshFilter.gameObject.AddComponent<MeshClipFunctions>();
        // A quad one unit wide and two tall in the XY plane, with triangles (0,2,1) and (1,2,3),
        // corner UVs and normals along negative Z. Each array is assigned through the mesh's
        // property setter.
        meshFilter.mesh.vertices = new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(0, 2, 0), new Vector3(1, 2, 0) };
        meshFilter.mesh.triangles = new[] { 0, 2, 1, 1, 2, 3 };
        meshFilter.mesh.uv = new[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(0, 1), new Vector2(1, 1) };
        meshFilter.mesh.normals = Enumerable.Repeat(new Vector3(0, 0, -1), 4).ToArray();

        TimeCountDownShowGift countDown = Add<TimeCountDownShowGift>("giftCountDown", null);
        countDown._close = Add("close", countDown.gameObject);
        countDown._ui = Add("giftButton", canvas);
        countDown._ui2 = Add("giftButton2", canvas);
        countDown.timeLeft = Add<Text>("timeLeft", countDown.gameObject);
        // timeLeft2 and timeLeft3 sit under the two gift buttons on the canvas, not under
        // giftCountDown.
        countDown.timeLeft2 = Add<Text>("timeLeft2", countDown._ui);
        countDown.timeLeft3 = Add<Text>("timeLeft3", countDown._ui2);

        Add<RightLeftBeginerDone>("beginnerHint", canvas);
        Add<BuyVip>("vipBox", canvas);
        Add<seeAdGetRevive>("seeAdGetRevive", ui.gameScence);
        PlayAnimationOnstart onStart = Add<PlayAnimationOnstart>("logo", ui.mainScence);
        onStart.m_anim = onStart.gameObject.AddComponent<Animation>();
        onStart.m_name = "logoIn";

        foreach (GameObject root in roots)
        {
            // Roots are switched on in the order they were made, from UICanvas first to
            // giftCountDown last.
            root.SetActive(true);
        }
        // One frame of 1/30 s: Start runs for each behaviour that is now active and enabled, then
        // Update, then one step of each coroutine. Hidden panels get their Start on the first
        // frame after they are shown.
        Host.Frame(1 / 30f);
    }

    static initBuyCellItem MakeCell(GameObject shop, int i)
    {
        // The text, count and icon children are the parts that initBuyCellItem.init fills.
        initBuyCellItem cell = Add<initBuyCellItem>("cell" + i, shop);
        cell.text = Add<Text>("text", cell.gameObject);
        cell.count = Add<Text>("count", cell.gameObject);
        cell.icon = Add<Image>("icon", cell.gameObject);
        return cell;
    }

    static GameObject MakeTheme(string name, GameObject parent, int i)
    {
        Theme theme = Hidden(name, parent, typeof(Theme)).GetComponent<Theme>();
        // Even indices get a fully transparent light and odd ones get (i/11, 0.5, 0.5). Theme 3
        // gets about (0.27, 0.5, 0.5), and the boss theme at index 11 gets (1, 0.5, 0.5).
        theme.m_ThemeLight = i % 2 == 0 ? new Color(0, 0, 0, 0) : new Color(i / 11f, 0.5f, 0.5f);
        theme.m_baseLight = new Color(0.2f, 0.2f, 0.2f);
        // Each theme's background is its own prefab, kept out of the scene.
        theme.m_BackGround = Host.Prefab(new GameObject(name + "Background"));
        return theme.gameObject;
    }
}
