// The host's part, as the engine and the inspector would do it: starts the server stand-in, builds the scene objects
// and the prefabs that the game loads, wires the lobby's toggles, and turns typed lines into the UI's clicks.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using GameServer;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class Scene
{
    /// <summary>
    /// Names that State looks up with GameObject.Find and reports when found; cloudBack and levelUI
    /// start inactive, and loginPanel is made in BuildPrefabs.
    /// </summary>
    private static readonly string[] s_lobbyPanels = { "loginPanel", "cloudBack", "levelUI" };
    /// <summary>
    /// Program may add files and switches to it before Build, which starts it only if it has no Url
    /// yet.
    /// </summary>
    public GameServerStandIn server = new GameServerStandIn();
    /// <summary>
    /// Holds every object made by Panel plus the loading UI, in the order they were made; State
    /// lists those that are active in the hierarchy.
    /// </summary>
    public List<GameObject> panels = new List<GameObject>();
    public Text prompt;
    /// <summary>
    /// Maps a typed line such as "togglePlayer 2" or "selectLabelPlayer true" to the toggle that
    /// Type switches on; Wire rebuilds it.
    /// </summary>
    private Dictionary<string, Toggle> m_clicks = new Dictionary<string, Toggle>();
    /// <summary>
    /// The lobby instance whose toggles already carry listeners, so Wire does not add a second
    /// listener to the same toggles.
    /// </summary>
    private LobbyUIController m_wired;

    /// <summary>
    /// A null parent, as Build passes for the singletons, leaves the object at the scene root.
    /// </summary>
    public static GameObject Make(Transform parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        return go;
    }

    public static T Make<T>(Transform parent, string name) where T : Component
    {
        return Make(parent, name).AddComponent<T>();
    }

    /// <summary>
    /// Makes count children named by index, e.g. name "bear" and count 4 give bear0 to bear3.
    /// </summary>
    private static T[] Children<T>(Transform parent, string name, int count) where T : Component
    {
        T[] children = new T[count];
        for (int i = 0; i < count; i++)
        {
            children[i] = Make<T>(parent, name + i);
        }
        return children;
    }

    /// <summary>
    /// Panels start hidden, and State reports them only once the game shows them.
    /// </summary>
    private GameObject Panel(Transform parent, string name)
    {
        GameObject go = Make(parent, name);
        go.SetActive(false);
        panels.Add(go);
        return go;
    }

    /// <summary>
    /// Names run from 0, e.g. "petPanel" with 4 gives petPanel0 to petPanel3.
    /// </summary>
    private GameObject[] Panels(Transform parent, string name, int count)
    {
        GameObject[] list = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            list[i] = Panel(parent, name + i);
        }
        return list;
    }

    /// <summary>
    /// The object takes the path's last segment as its name: "Prefabs/Lobby/SelectLevelUI" gives
    /// SelectLevelUI, and "LobbyProcess" has no slash, so LastIndexOf returns -1 and the whole path
    /// is kept; it is registered under the full path.
    /// </summary>
    public static GameObject Prefab(string path)
    {
        GameObject go = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
        Resources.AddPrefab(path, go);
        return go;
    }

    /// <summary>
    /// Each toggle joins the group and only the first starts on, so a new tab row shows tab 0 as
    /// chosen.
    /// </summary>
    private static RectTransform Tabs(Transform parent, string name, int count)
    {
        ToggleGroup group = Make<ToggleGroup>(parent, name);
        for (int i = 0; i < count; i++)
        {
            Toggle toggle = Make<Toggle>(group.transform, name + i);
            toggle.group = group;
            toggle.isOn = i == 0;
        }
        return group.GetComponent<RectTransform>();
    }

    /// <summary>
    /// The clip carries only a name, which the AudioController methods write to the log.
    /// </summary>
    private static AudioClip Clip(string name)
    {
        AudioClip clip = new AudioClip();
        clip.name = name;
        return clip;
    }

    // Starts the server stand-in (unless it was started), points Contant at it, builds the scene and starts it.
    public void Build(bool isConnect)
    {
        // A null Url means the server has not been started, so a second Build reuses the running
        // server.
        if (server.Url == null)
        {
            server.Start();
        }
        // Both server addresses point at the same server, so every request goes to it.
        Contant.serverUrl = server.Url;
        Contant.serverUrlNew = server.Url;
        // The prefabs are registered before the main object is activated, because its Update opens
        // LobbyProcess by that name.
        BuildPrefabs();

        // The main object stays inactive until every component and field is set, because
        // BearMainController.Awake looks up the prompt, loading, game data and process controllers
        // on this object and reads their fields.
        GameObject main = new GameObject("BearMainController");
        main.SetActive(false);
        main.AddComponent<GameDataController>();
        main.AddComponent<LocalDataController>();
        main.AddComponent<ConnectController>();
        main.AddComponent<ProcessController>();
        PromptOptionInfomationController promptController = main.AddComponent<PromptOptionInfomationController>();
        promptController.promptPanel = Panel(main.transform, "prompt");
        // The prompt's Text is kept so State can print the last prompt.
        prompt = promptController.promptText = Make<Text>(promptController.promptPanel.transform, "text");
        LoadingUiController loading = main.AddComponent<LoadingUiController>();
        loading.loadingUI = Make(main.transform, "loading");
        // Added straight to panels rather than through Panel, so the loading UI starts active.
        panels.Add(loading.loadingUI);
        main.AddComponent<BearMainController>().isConnect = isConnect;

        // These objects are active when they are made, so each Awake has set its static Instance
        // before the main object is activated.
        Make<GameSystemController>(null, "GameSystemController");
        MarketingController marketing = Make<MarketingController>(null, "MarketingController");
        marketing.bearPanels = Panels(marketing.transform, "bearPanel", 3);
        marketing.petPanels = Panels(marketing.transform, "petPanel", 4);
        marketing.goldShop = Panel(marketing.transform, "goldShop");
        marketing.diamondShop = Panel(marketing.transform, "diamondShop");
        marketing.propPanel = Panel(marketing.transform, "propPanel");
        AudioController audio = Make<AudioController>(null, "AudioController");
        audio.m_bg_menuClip = Clip("bg_menu");
        audio.m_bg_fengmian = Clip("bg_cover");
        audio.m_ui_clickClip = Clip("click");
        audio.m_ui_pet1Clip = Clip("pet1");
        audio.m_ui_pet2Clip = Clip("pet2");
        audio.m_ui_pet3Clip = Clip("pet3");
        audio.m_ui_pet4Clip = Clip("pet4");
        // PlayBearSound(int) indexes this array, so bear numbers 0 to 3 have a clip.
        audio.m_bearClips = new AudioClip[] { Clip("bear0"), Clip("bear1"), Clip("bear2"), Clip("bear3") };
        GuideController guide = Make<GuideController>(null, "GuideController");
        // GuideController.OpenGuide uses the guide number as an index into steps, so only numbers
        // 0 and 1 have a panel here.
        guide.steps = Panels(guide.transform, "guide", 2);
        Shop shop = Make<Shop>(null, "Shop");
        shop.powerShop = Panel(shop.transform, "powerShop");
        Make<UIActivity>(null, "UIActivity");
        Make<Contant>(null, "Contant");
        // Activation runs the Awake of each component on the main object, which loads the tables
        // and the save.
        main.SetActive(true);
    }

    private void BuildPrefabs()
    {
        // LobbyProcess carries the lobby's controllers and its whole canvas; objects are named as
        // the lobby code and State look them up.
        GameObject lobbyRoot = Prefab("LobbyProcess");
        Transform root = lobbyRoot.transform;
        lobbyRoot.AddComponent<LobbyProcess>();
        LobbyUIController lobby = lobbyRoot.AddComponent<LobbyUIController>();
        menuMapController map = lobbyRoot.AddComponent<menuMapController>();
        DataBeanMenuUI menuInfo = lobbyRoot.AddComponent<DataBeanMenuUI>();
        lobbyRoot.AddComponent<DayMissionController>();
        LoginControl login = lobbyRoot.AddComponent<LoginControl>();
        Transform canvas = Make<RectTransform>(root, "Canvas");

        Transform menu = Make<RectTransform>(canvas, "menuUI");
        lobby.menuUI = menu.gameObject;
        // State reads down_Item's position by name to decide whether the menu is shown.
        foreach (string name in new string[] { "upgradePlane", "res_plane", "down_Item", "label_change", "b_vip" })
        {
            Make<RectTransform>(menu, name);
        }
        Make<Image>(menu, "b_left_arrow");
        Make<Image>(menu, "b_right_arrow");
        // labelChoose gets two tabs and each of labelPlayer and labelPet gets four, which matches
        // Wire's reads of children 0 to 1 and 0 to 3.
        lobby.labelChoose = Tabs(menu, "labelChoose", 2).gameObject;
        lobby.labelPlayer = Tabs(menu, "labelPlayer", 4);
        lobby.labelPet = Tabs(menu, "labelPet", 4);
        lobby.playerNameList = Make<RectTransform>(menu, "playerNameList");
        lobby.petNameList = Make<RectTransform>(menu, "petNameList");
        // The pet list and pet stage start hidden, so the player side is the one shown first.
        lobby.petNameList.gameObject.SetActive(false);
        lobby.m_playerZhuazi = Children<Image>(menu, "playerZhuazi", 4);
        lobby.m_petZhuazi = Children<Image>(menu, "petZhuazi", 4);
        lobby.b_renwu = Make(menu, "b_renwu");
        // DayMissionController.InitRedTip finds this object by the name "red", and it starts off.
        Make(lobby.b_renwu.transform, "red").SetActive(false);
        menuInfo.nameText = Make<Text>(menu, "name");
        menuInfo.levelText = Make<Text>(menu, "level");
        menuInfo.skelUpgrade = Make(menu, "skelUpgrade");

        Transform chengjiu = Make<RectTransform>(canvas, "chengjiuUI");
        lobby.chengjiuUI = chengjiu.gameObject;
        Make<RectTransform>(chengjiu, "backToMenu");
        Transform back = Make<RectTransform>(chengjiu, "back");
        Transform item = Make<RectTransform>(chengjiu, "item");
        // Items are numbered from 1, giving item1 to item3, each with a "num" Text.
        for (int i = 1; i <= 3; i++)
        {
            Make<Text>(Make<RectTransform>(item, "item" + i), "num");
        }
        // Both scroll views sit under back, and State names the view "missions" when renwuSR is
        // active and "achievements" otherwise.
        lobby.renwuSR = Make<ScrollRect>(back, "renwu");
        lobby.renwuGrid = Make<RectTransform>(lobby.renwuSR.transform, "grid").gameObject;
        lobby.chengjiuSR = Make<ScrollRect>(back, "chengjiu");
        lobby.chengjiuGrid = Make<RectTransform>(lobby.chengjiuSR.transform, "grid").gameObject;
        lobby.toggleback = Children<Image>(chengjiu, "toggleback", 2);
        lobby.huoyueJindu = Make<Slider>(chengjiu, "huoyue");
        lobby.huoyueNum = Make<RectTransform>(chengjiu, "huoyueNum");

        lobby.enterGame = Make<RectTransform>(canvas, "enterGame").gameObject;
        // State treats the cover as shown only while this button's anchored y is above 0.
        lobby.enterGameButton = Make<RectTransform>(lobby.enterGame.transform, "enterGameButton");
        lobby.img_rightButton = Make<RectTransform>(canvas, "img_rightButton");
        lobby.img_leftButton = Make<RectTransform>(canvas, "img_leftButton");
        lobby.resPlane = Make(canvas, "resPlane");
        lobby.cloudBack = Make<Image>(canvas, "cloudBack");
        // cloudBack starts fully transparent and inactive, and it is one of the names State finds.
        lobby.cloudBack.color = new Color(1, 1, 1, 0);
        lobby.cloudBack.gameObject.SetActive(false);
        lobby.mask = Make<Image>(canvas, "mask");
        lobby.uiMask = Make(canvas, "uiMask");
        lobby.coverMask = Make(Make(canvas, "cover").transform, "coverMask");
        lobby.logo_skAnim = Make<SkeletonAnimation>(canvas, "logo");
        lobby.beginGame_skAnim = Make<SkeletonAnimation>(canvas, "beginGame");
        lobby.email_skAnim = Make<SkeletonAnimation>(canvas, "email");
        login.loginPanel = Make(canvas, "loginPanel");
        login.dayText = Make<Text>(login.loginPanel.transform, "day");

        map.cam = Make(root, "camera").transform;
        // The two camera positions differ only in y, by 20.
        map.menuPos = new Vector3(0, 0, 10);
        map.mapPos = new Vector3(0, 20, 10);
        map.playerStage = Make(root, "playerStage");
        // Four bears and four pets, indexed like the four player and pet tabs.
        map.bears = Children<SkeletonAnimation>(map.playerStage.transform, "bear", 4);
        map.petStage = Make(root, "petStage");
        map.pets = Children<SkeletonAnimation>(map.petStage.transform, "pet", 4);
        map.petStage.SetActive(false);

        // Made inactive under the prefab root, levelUI and mapCamera are hidden until the level
        // map opens.
        GameObject levelRoot = Prefab("Prefabs/Lobby/SelectLevelUI");
        SelectLevelController select = levelRoot.AddComponent<SelectLevelController>();
        DataBeanSelectUI mapUI = levelRoot.AddComponent<DataBeanSelectUI>();
        CollectUIController collect = levelRoot.AddComponent<CollectUIController>();
        select.levelUI = Make(levelRoot.transform, "levelUI");
        select.levelUI.SetActive(false);
        select.mapCamera = Make(levelRoot.transform, "mapCamera");
        select.mapCamera.SetActive(false);
        select.zhangName = Make<Text>(select.levelUI.transform, "zhangName");
        select.unlockPetAnim = Make<SkeletonAnimation>(levelRoot.transform, "unlockPet");
        // Four zhang nodes with 12 guan Texts each; setMapData writes beanZhang[i].guan[j] into
        // child j, so the save needs at least 12 guan in each of the first four zhang.
        mapUI.map = new Transform[4];
        for (int i = 0; i < mapUI.map.Length; i++)
        {
            mapUI.map[i] = Make(levelRoot.transform, "zhang" + i).transform;
            Children<Text>(mapUI.map[i], "guan", 12);
        }
        mapUI.bagEff = Make(levelRoot.transform, "bagEff");
        mapUI.chestText = Make<Text>(select.levelUI.transform, "chest");
        // CollectUIController reads beanCollect[0] to beanCollect[2] for these three labels.
        collect.collectTexts = Children<Text>(select.levelUI.transform, "collect", 3);

        // The two list item prefabs are handed to the lobby, which fills its renwu and chengjiu
        // grids with them.
        GameObject renwu = Prefab("itemrenwu");
        renwu.AddComponent<RectTransform>();
        ItemRenwuControl renwuItem = renwu.AddComponent<ItemRenwuControl>();
        renwuItem.desText = Make<Text>(renwu.transform, "des");
        renwuItem.stateText = Make<Text>(renwu.transform, "state");
        renwuItem.awardButton = Make(renwu.transform, "award");
        lobby.itemRenwu = renwu;
        GameObject chengjiuItem = Prefab("itemchengjiu");
        chengjiuItem.AddComponent<RectTransform>();
        ItemChengjiuControl chengjiuControl = chengjiuItem.AddComponent<ItemChengjiuControl>();
        chengjiuControl.desText = Make<Text>(chengjiuItem.transform, "des");
        chengjiuControl.stateText = Make<Text>(chengjiuItem.transform, "state");
        lobby.itemChengjiu = chengjiuItem;
    }

    // Runs frames until the cover shows and the level map has been built.
    public bool RunUntilLobby()
    {
        // A 30-second wall-clock limit; if it passes first, the method returns false and Program
        // goes on anyway.
        DateTime end = DateTime.Now.AddSeconds(30);
        // Both singletons use Unity's object test, so a destroyed instance counts as missing just
        // as null does.
        while (DateTime.Now < end && !(LobbyUIController.s_lobbyUIController && DataBeanSelectUI.s_dataBeanSelectUI))
        {
            // Each frame advances game time by 0.05 seconds.
            EngineLoop.RunFrame(0.05f);
            System.Threading.Thread.Sleep(1);
        }
        return LobbyUIController.s_lobbyUIController && DataBeanSelectUI.s_dataBeanSelectUI;
    }

    // The toggles' wiring of the lobby made from the prefab: tabs, bears and pets.
    private void Wire()
    {
        LobbyUIController lobby = LobbyUIController.s_lobbyUIController;
        // Wiring again only when the lobby instance has changed; otherwise each line would stack
        // one more listener on every toggle.
        if (lobby == m_wired)
        {
            return;
        }
        m_wired = lobby;
        // Keys pointing at the old lobby's toggles are dropped before the new ones are added.
        m_clicks.Clear();
        // The key ends in lowercase "true" because Type lowercases the argument, so
        // "selectLabelPlayer True" matches too.
        Wire(lobby.labelChoose.transform.GetChild(0), "selectLabelPlayer true", isOn => lobby.selectLabelPlayer(isOn));
        Wire(lobby.labelChoose.transform.GetChild(1), "selectLabelPet true", isOn => lobby.selectLabelPet(isOn));
        for (int i = 0; i < 4; i++)
        {
            // A copy of i for the lambda; capturing i itself would leave every listener seeing 4
            // once the loop ends.
            int index = i;
            Wire(lobby.labelPlayer.GetChild(i), "togglePlayer " + i, isOn => lobby.togglePlayer(index));
            Wire(lobby.labelPet.GetChild(i), "togglePet " + i, isOn => lobby.togglePet(index));
        }
    }

    private void Wire(Transform tab, string click, Action<bool> call)
    {
        Toggle toggle = tab.GetComponent<Toggle>();
        toggle.onValueChanged.AddListener(call);
        // A later call with the same click key replaces the earlier toggle.
        m_clicks[click] = toggle;
    }

    // A typed line: `wait N`, or a LobbyUIController handler with its argument, as the UI's wiring calls it.
    public void Type(string line)
    {
        // Words are split on single spaces: "wait 1.5" gives "wait" and "1.5".
        string[] parts = line.Trim().Split(' ');
        string arg = parts.Length > 1 ? parts[1] : string.Empty;
        if (parts[0] == "wait")
        {
            // Invariant culture makes "0.5" parse the same on every locale; the loop runs for that
            // many seconds of game time.
            EngineLoop.Run(float.Parse(arg, CultureInfo.InvariantCulture));
            return;
        }
        if (parts[0] == "togglePlayerWithVip")
        {
            throw new ArgumentException("togglePlayerWithVip is what a paid purchase runs, not a click");
        }
        // Wiring first keeps the keys in step with the lobby that is live now.
        Wire();
        Toggle toggle;
        // A wired click sets the toggle on, e.g. "togglePet 2" switches on labelPet's third tab,
        // and its group and listener act as they would for a real click.
        if (m_clicks.TryGetValue(parts[0] + " " + arg.ToLowerInvariant(), out toggle))
        {
            toggle.isOn = true;
            return;
        }
        // Any other word names a public instance method of LobbyUIController; if that name is
        // overloaded, GetMethod throws AmbiguousMatchException, which Program prints.
        MethodInfo handler = typeof(LobbyUIController).GetMethod(parts[0], BindingFlags.Public | BindingFlags.Instance);
        if (handler == null)
        {
            throw new ArgumentException("no handler " + parts[0]);
        }
        ParameterInfo[] parameters = handler.GetParameters();
        object[] args = new object[parameters.Length];
        if (parameters.Length == 1)
        {
            Type type = parameters[0].ParameterType;
            // GameObject parameters are found by name in the scene; other types are converted,
            // e.g. "3" becomes the int 3 and "true" the bool true.
            args[0] = type == typeof(GameObject) ? GameObject.Find(arg) : Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
        }
        // An exception inside the handler comes out as TargetInvocationException, which is why
        // Program prints the inner exception's message.
        handler.Invoke(LobbyUIController.s_lobbyUIController, args);
    }

    // One line of state: the UI state, the choice, gold and power, the last prompt and the panels shown.
    public string State()
    {
        List<string> shown = new List<string>();
        foreach (GameObject panel in panels)
        {
            if (panel.activeInHierarchy)
            {
                shown.Add(panel.name);
            }
        }
        LobbyUIController lobby = LobbyUIController.s_lobbyUIController;
        // Cover, menu and list views count as shown by where their anchored y lies, not only by
        // whether they are active.
        if (lobby && lobby.enterGame.activeInHierarchy && lobby.enterGameButton.anchoredPosition.y > 0)
        {
            shown.Add("cover");
        }
        // The cast relies on down_Item having been made as a RectTransform in BuildPrefabs.
        if (lobby && lobby.menuUI.activeInHierarchy && ((RectTransform)lobby.menuUI.transform.Find("down_Item")).anchoredPosition.y > 0)
        {
            shown.Add("menu");
        }
        if (lobby && ((RectTransform)lobby.chengjiuUI.transform.Find("item")).anchoredPosition.y > 0)
        {
            shown.Add(lobby.renwuSR.gameObject.activeSelf ? "missions" : "achievements");
        }
        foreach (string name in s_lobbyPanels)
        {
            if (GameObject.Find(name) != null)
            {
                shown.Add(name);
            }
        }
        // A line looks like: > state=… bear=0 pet=0 gold=… power=5/5 prompt="" shown=[loading,
        // cover].
        return string.Format("> state={0} bear={1} pet={2} gold={3} power={4}/{5} prompt=\"{6}\" shown=[{7}]", ProcessController.curUiState,
            GameBean.player_selectPlayerID, GameBean.player_selectPetID, GameBean.player_gold, GameBean.player_power, GameBean.player_powerMax,
            prompt.text, string.Join(", ", shown));
    }

    // Destroys the scene, so LocalDataController saves, and stops the server stand-in.
    public void Destroy()
    {
        // Objects are destroyed while the server is still running, and the server is stopped only
        // after that.
        EngineLoop.DestroyAll();
        server.Dispose();
    }
}
