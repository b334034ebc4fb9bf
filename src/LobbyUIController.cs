/*
 * Runs the lobby's menu screens. It covers the cover screen with its Spine logo, start button and
 * mail animations, the main menu panels moved with DOTween, and player and pet selection. It also
 * runs the task and achievement panel and the cloud-fade change into and out of the level-select
 * UI. Init must run first: it sets the static instance, wires the sibling components and starts
 * loading the SelectLevelUI scene in the background. The select-level objects are wired later by
 * InitSelectLevel or InitSelectLevelIe(GameObject), which must happen before OpenSelectLevelPanel
 * runs. Shared state is mostly GameBean statics plus labelIndex, and the multi-step changes are
 * chained through DOFade OnComplete callbacks and Invoke delays.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using DG.Tweening;

using UnityEngine.UI;

using Spine.Unity;

public class LobbyUIController : MonoBehaviour {
    /// <summary>
    /// Static handle to the active controller, assigned in Init; it stays null until Init has run.
    /// </summary>
    public static LobbyUIController s_lobbyUIController;

    /// <summary>
    /// Taken from LobbyProcess.m_lobby in Init; its m_menuMapControllerMemory drives the map camera
    /// and the character jump animations that this controller starts.
    /// </summary>
    protected LobbyProcess m_lobbyProcess;
    internal LobbyProcess m_lobbyProcessMemory { get { return m_lobbyProcess; } }

    /// <summary>
    /// Null until the select-level object is wired in; any level-select call made before that would
    /// dereference null.
    /// </summary>
    protected SelectLevelController m_selectLevelController;
    internal SelectLevelController m_selectLevelControllerMemory { get { return m_selectLevelController; } set { m_selectLevelController = value; } }

    protected CollectUIController m_collectUIController;
    internal CollectUIController CollectUIControllerMemory { get { return m_collectUIController; } set { m_collectUIController = value; } }

    /// <summary>
    /// Fetched in Init from a component on this same GameObject and initialized with this
    /// controller.
    /// </summary>
    internal DayMissionController m_dayMissionController;   // 任务系统

    #region 动画

    public SkeletonAnimation logo_skAnim;
    public SkeletonAnimation beginGame_skAnim;
    public SkeletonAnimation email_skAnim;
    #endregion

    public RectTransform img_rightButton;
    public RectTransform img_leftButton;

    public GameObject menuUI;

    public GameObject chengjiuUI;

    public GameObject enterGame;
    public GameObject resPlane;   // 资源界面

    public Image cloudBack;

    /// <summary>
    /// Taken from the select-level object when it is wired in; OpenSelectLevelPanel and
    /// gameBackSelectMap call setChestsProcess on it.
    /// </summary>
    internal DataBeanSelectUI m_dataBeanSelectUI;
    /// <summary>
    /// Fetched in Init from this GameObject and given this controller through init(this).
    /// </summary>
    internal DataBeanMenuUI m_dataBeanMenuUI;

    internal LoginControl loginC;               // 登陆控制器（包含了兑换码系统）

    public Image mask;


    /// <summary>
    /// Read by OpenBackSelectLevelTuijie to decide whether a bear panel opens after returning to
    /// the map; gameBackSelectMap sets it back to false after that read.
    /// </summary>
    public static bool isShowTuijian = false;
    /// <summary>
    /// Written by SetSelectEffect from MyTools.getCurNewGuanIndex().
    /// </summary>
    private int curGuanSelect;

    //--------------选择玩家和宠物---------
    #region 玩家选择按钮

    public GameObject b_renwu;

    /// <summary>
    /// Moved by showCoverAction to y 46 and by closeCoverAction to y -60, each over 1 second.
    /// </summary>
    public RectTransform enterGameButton;

    public GameObject labelChoose;
    /// <summary>
    /// The children of labelPlayer are Toggles, one per player ID, so a child index equals a player
    /// ID; childCount is also the wrap limit in clickLeftRightSelectPlayer.
    /// </summary>
    public RectTransform labelPlayer;
    /// <summary>
    /// Same layout as labelPlayer, but for pet IDs; its childCount bounds clickLeftRightSelectPet.
    /// </summary>
    public RectTransform labelPet;

    /// <summary>
    /// Shown while the player tab is active and hidden while the pet tab is active;
    /// selectLabelPlayer and selectLabelPet swap the two lists.
    /// </summary>
    public RectTransform playerNameList;
    public RectTransform petNameList;

    /// <summary>
    /// Changed only by the tab handlers, getChooseLabelIndex and backChengjiuEnd; clickleftArrow
    /// reads it to decide whether the arrows cycle players or pets.
    /// </summary>
    internal int labelIndex;   // 玩家 0，宠物 1
    #endregion

    #region Mask
    /// <summary>
    /// Turned on by gotoMenu and enableChooseToggle and off by showMenuUI, gameBackSelectMap and
    /// disableChooseToggle.
    /// </summary>
    public GameObject uiMask;
    /// <summary>
    /// Activated by gotoCover and deactivated when the menu or level map is shown; initFun also
    /// activates its parent.
    /// </summary>
    public GameObject coverMask;

    #endregion

    //-------------------- 关于猴爪 --------
    public Image[] m_playerZhuazi;
    /// <summary>
    /// Indexed by GameBean.player_selectPetID, so it needs an entry for every pet ID in use;
    /// setPetZhuazi leaves exactly one of them active.
    /// </summary>
    public Image[] m_petZhuazi;

    public GameObject itemChengjiu;
    public GameObject itemRenwu;

    /// <summary>
    /// Two backgrounds that chooseRenwuChengjiuPlane swaps: entry 1 is active on the task tab and
    /// entry 0 on the achievement tab.
    /// </summary>
    public Image[] toggleback;

    #region 任务和成就平台
    public GameObject renwuGrid;
    public GameObject chengjiuGrid;

    public ScrollRect renwuSR;
    public ScrollRect chengjiuSR;

    /// <summary>
    /// Set in awardRenwu to player_huoyue divided by 100.
    /// </summary>
    public Slider huoyueJindu;
    public Transform huoyueNum;

    /// <summary>
    /// Holds the pooled achievement items that initRenwuChengjiu spawned, so the next refresh can
    /// return them to the pool before it spawns new ones.
    /// </summary>
    private List<GameObject> itemChengjiuList = new List<GameObject>();
    /// <summary>
    /// Holds the pooled task items for the same despawn-then-respawn cycle.
    /// </summary>
    private List<GameObject> itemRenwuList = new List<GameObject>();


    #endregion

    #region 时间调节
    /// <summary>
    /// Tween duration in seconds shared by the menu panel and task panel moves; ShowGuide's 0.4
    /// second delay falls just after it ends.
    /// </summary>
    private float actionTime = 0.3f;


    /// <summary>
    /// Seconds for cloudBack to fade to opaque when opening level select; the 'T2' value is the
    /// fade back to clear.
    /// </summary>
    public float openLevelFadeT1 = 1.0f;  // 黑屏上
    public float openLevelFadeT2 = 1.0f;  // 黑屏下

    /// <summary>
    /// Same pair of durations, used when leaving level select for the menu.
    /// </summary>
    public float closeLevelFadeT1 = 1.0f;  // 黑屏上
    public float closeLevelFadeT2 = 1.0f;  // 黑屏下
    /// <summary>
    /// Seconds for the camera moves passed to the map and select-level controllers during the
    /// fades.
    /// </summary>
    public float camMoveTime = 1.0f;

    #endregion

    /// <summary>
    /// Entry point called with the owning process; all setup is done by Init.
    /// </summary>
    internal void Initialization(LobbyProcess lobbyProcess) {
        Init();
    }
    /// <summary>
    /// Order matters here. The instance and process are stored first, and the marker images are set
    /// from the saved player and pet IDs. The components are initialized before initFun, which
    /// reads DayMissionController.s_dayMissionController. The UI state is set to Lobby before the
    /// select-level scene starts loading.
    /// </summary>
    public void Init() {
        s_lobbyUIController = this;
        m_lobbyProcess = LobbyProcess.m_lobby;
        setPlayerZhuazi();
        setPetZhuazi();
        m_dataBeanMenuUI = GetComponent<DataBeanMenuUI>();
        m_dataBeanMenuUI.init(this);

        m_dayMissionController = GetComponent<DayMissionController>();
        m_dayMissionController.Initlization(this);

        loginC = GetComponent<LoginControl>();
        loginC.setData();

        initFun();
        initPlayer_pet_label();

        // On the isFirstInGame == 0 path the loading screen is advanced one step here.
        if (BearMainController.isFirstInGame == 0) {
            BearMainController.s_bearMainController.loadingUiController.NextStep();
        }

        ProcessController.curUiState = ProcessController.UiState.Lobby;

        // Starts an additive background load and does not wait for it; the objects it brings are
        // wired later through InitSelectLevelIe(GameObject).
        Application.LoadLevelAdditiveAsync("SelectLevelUI");    // 关卡选择界面，需要提前开始加载
    }

    /// <summary> 加载那个界面系统 </summary>
    public void InitSelectLevel() {
        // Runs the coroutine that builds the select-level UI from a Resources prefab.
        StartCoroutine(InitSelectLevelIe());
    }
    private IEnumerator InitSelectLevelIe() {
        // When isFirstInGame is 0 the build waits 2 seconds; otherwise it waits only until the end
        // of the current frame.
        if (BearMainController.isFirstInGame == 0) {
            yield return new WaitForSeconds(2.0f);  // 这样会显得更为逼真？一个是读条的过渡条件
        } else {
            yield return new WaitForEndOfFrame();
        }
        
        // Instantiates the prefab and puts it under menuUI's grandparent. Setting transform.parent
        // keeps the world transform, so local position and scale are then reset to zero and one.
        GameObject obj = GameObject.Instantiate(Resources.Load("Prefabs/Lobby/SelectLevelUI", typeof(GameObject)) as GameObject);
        obj.transform.parent = menuUI.transform.parent.parent;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        // The three components are wired in a set order: SelectLevelController gets this
        // controller, DataBeanSelectUI is initialized, then CollectUIController gets this
        // controller.
        m_selectLevelControllerMemory = obj.GetComponent<SelectLevelController>();
        m_selectLevelControllerMemory.Initliazition(this);

        m_dataBeanSelectUI = obj.GetComponent<DataBeanSelectUI>();
        m_dataBeanSelectUI.init();

        m_collectUIController = obj.GetComponent<CollectUIController>();
        m_collectUIController.Initlization(this);
    }
    /// <summary> 加载那个界面系统 </summary>
    public void InitSelectLevelIe(GameObject obj) {
        obj.transform.parent = menuUI.transform.parent.parent;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        m_selectLevelControllerMemory = obj.GetComponent<SelectLevelController>();
        m_selectLevelControllerMemory.Initliazition(this);

        m_dataBeanSelectUI = obj.GetComponent<DataBeanSelectUI>();
        m_dataBeanSelectUI.init();

        m_collectUIController = obj.GetComponent<CollectUIController>();
        m_collectUIController.Initlization(this);
    }

    /// <summary> 本场景的流程控制结束之后 </summary>
    public void EndCurretnProcess() {
        // Hands control back to the lobby process to finish this scene's flow.
        m_lobbyProcessMemory.EndProcess();
    }

    //----------------------以下是菜单UI逻辑控制-------------




    private void initFun() {
        menuUI.SetActive(true);
        coverMask.transform.parent.gameObject.SetActive(true);
        if (menuMapController.isFirstInGame == 1) { // 第一次进入游戏
            AudioController.Instance.PlayBackSound(AudioController.Instance.m_bg_menuClip, true);
            enterGame.SetActive(false);
            closeCoverAction();
        } else if (menuMapController.isFirstInGame == 2) {    // 从关卡界面返回到大厅
        } else {
            showCoverAction();
        }
        // Red-dot tips are refreshed on every branch.
        DayMissionController.s_dayMissionController.InitRedTip();   // 初始化红点


    }

    /// <summary>
    /// Ticks the toggles matching the saved player and pet IDs; an ID at or beyond a list's child
    /// count makes GetChild throw.
    /// </summary>
    public void initPlayer_pet_label() {
        labelPlayer.transform.GetChild(GameBean.player_selectPlayerID).GetComponent<Toggle>().isOn = true;
        labelPet.transform.GetChild(GameBean.player_selectPetID).GetComponent<Toggle>().isOn = true;
    }




    // 菜单UI兑换码在LoginControl挂接
    /// <summary> 显示菜单UI 隐藏 前置按钮 </summary>
    public void showMenuUI() {
        coverMask.SetActive(false);
        uiMask.SetActive(false);


        RectTransform upgradePlane = menuUI.transform.FindChild("upgradePlane") as RectTransform;
        RectTransform res_plane = menuUI.transform.FindChild("res_plane") as RectTransform;
        RectTransform down_Item = menuUI.transform.FindChild("down_Item") as RectTransform;
        RectTransform label_change = menuUI.transform.FindChild("label_change") as RectTransform;
        RectTransform leftarr = menuUI.transform.FindChild("b_left_arrow") as RectTransform;
        RectTransform rightarr = menuUI.transform.FindChild("b_right_arrow") as RectTransform;
        RectTransform b_vip = menuUI.transform.FindChild("b_vip") as RectTransform;

        upgradePlane.DOAnchorPos(new Vector2(upgradePlane.anchoredPosition.x, -130), actionTime).SetEase(Ease.OutBack);
        res_plane.DOAnchorPos(new Vector2(res_plane.anchoredPosition.x, -22.4f), actionTime).SetEase(Ease.InOutQuad);
        down_Item.DOAnchorPos(new Vector2(down_Item.anchoredPosition.x, 80), actionTime).SetEase(Ease.InOutQuad);
        label_change.DOAnchorPos(new Vector2(75.75f, label_change.anchoredPosition.y), actionTime).SetEase(Ease.InOutQuad);
        // b_vip is scaled uniformly to 100 here; closeUI scales it down to 0.
        b_vip.DOScale(100, actionTime).SetEase(Ease.InOutQuad);
        leftarr.GetComponent<Image>().DOFade(0.6f, actionTime).SetEase(Ease.InOutQuad);
        rightarr.GetComponent<Image>().DOFade(0.6f, actionTime).SetEase(Ease.InOutQuad);
        // The 0.4 second delay lets the 0.3 second panel tweens finish first.
        Invoke("ShowGuide", 0.4f);

        AudioController.Instance.PlayBearSound(GameBean.player_selectPlayerID);
    }
    /// <summary>
    /// Puts the UI state back to Lobby, opens the EnterBigMenu guide and forces the player tab
    /// through getChooseLabelIndex.
    /// </summary>
    private void ShowGuide() {
        Debug.Log("进入到游戏大厅，是否推荐营销页");
        ProcessController.curUiState = ProcessController.UiState.Lobby;
        GuideController.Instance.OpenGuide(GuideNum.EnterBigMenu);

        getChooseLabelIndex(); // 强制调用玩家界面
    }

    /// <summary> 显示菜单UI 隐藏 后置按钮 </summary>
    public void closeUI(bool resClose) {
        RectTransform upgradePlane = menuUI.transform.FindChild("upgradePlane") as RectTransform;
        RectTransform res_plane = menuUI.transform.FindChild("res_plane") as RectTransform;
        RectTransform down_Item = menuUI.transform.FindChild("down_Item") as RectTransform;
        RectTransform label_change = menuUI.transform.FindChild("label_change") as RectTransform;
        RectTransform leftarr = menuUI.transform.FindChild("b_left_arrow") as RectTransform;
        RectTransform rightarr = menuUI.transform.FindChild("b_right_arrow") as RectTransform;
        RectTransform b_vip = menuUI.transform.FindChild("b_vip") as RectTransform;

        upgradePlane.DOAnchorPos(new Vector2(upgradePlane.anchoredPosition.x, 300), actionTime).SetEase(Ease.InBack);
        if (resClose) {
            res_plane.DOAnchorPos(new Vector2(res_plane.anchoredPosition.x, 35.5f), actionTime).SetEase(Ease.InOutQuad);
        }

        down_Item.DOAnchorPos(new Vector2(down_Item.anchoredPosition.x, -46), actionTime).SetEase(Ease.InOutQuad);
        label_change.DOAnchorPos(new Vector2(-170.75f, label_change.anchoredPosition.y), actionTime).SetEase(Ease.InOutQuad);
        b_vip.DOScale(0, actionTime).SetEase(Ease.InOutQuad);
        leftarr.GetComponent<Image>().DOFade(0, actionTime).SetEase(Ease.InOutQuad);
        rightarr.GetComponent<Image>().DOFade(0, actionTime).SetEase(Ease.InOutQuad);
    }
    /// <summary> 关闭任务界面 </summary>
    public void backChengjiu() {
        AudioController.Instance.PlayUiClickSound(AudioController.Instance.m_ui_clickClip);
        RectTransform backButton = chengjiuUI.transform.FindChild("backToMenu") as RectTransform;
        RectTransform backPanel = chengjiuUI.transform.FindChild("back") as RectTransform;
        RectTransform item = chengjiuUI.transform.FindChild("item") as RectTransform;

        backButton.DOAnchorPos(new Vector2(-80, backButton.anchoredPosition.y), actionTime).SetEase(Ease.InOutQuad);
        backPanel.DOAnchorPos(new Vector2(820, backPanel.anchoredPosition.y), actionTime).SetEase(Ease.InOutQuad);
        item.DOAnchorPos(new Vector2(item.anchoredPosition.x, -50), actionTime).SetEase(Ease.InOutQuad);
        Invoke("backChengjiuEnd", 0.5f);
    }
    /// <summary>
    /// Returns the map to the menu and resets the tab to players. It ticks the first labelChoose
    /// toggle and moves the labels to the same positions selectLabelPlayer uses: player up 30, pet
    /// down 100.
    /// </summary>
    private void backChengjiuEnd() {
        m_lobbyProcess.m_menuMapControllerMemory.backToMenu();

        labelChoose.transform.GetChild(0).GetComponent<Toggle>().isOn = true;
        labelIndex = 0;
        labelPlayer.DOAnchorPos(Vector3.up * 30, 0.5f);
        labelPet.DOAnchorPos(Vector3.up * -100, 0.5f);
    }
    /// <summary> 打开任务界面 </summary>
    public void showChengjiuUI() {            // 显示成就
        RectTransform backButton = chengjiuUI.transform.FindChild("backToMenu") as RectTransform;
        RectTransform backPanel = chengjiuUI.transform.FindChild("back") as RectTransform;
        RectTransform item = chengjiuUI.transform.FindChild("item") as RectTransform;

        backButton.DOAnchorPos(new Vector2(35, backButton.anchoredPosition.y), actionTime).SetEase(Ease.InOutQuad);
        backPanel.DOAnchorPos(new Vector2(352, backPanel.anchoredPosition.y), actionTime).SetEase(Ease.InOutQuad);
        item.DOAnchorPos(new Vector2(item.anchoredPosition.x, 50), actionTime).SetEase(Ease.InOutQuad);
        InitChengjiuItem();
    }

    /// <summary> 显示成就条目 </summary>
    public void InitChengjiuItem() {
        if (chengjiuUI) {
            Text item1Num = chengjiuUI.transform.Find("item/item1/num").GetComponent<Text>();
            Text item2Num = chengjiuUI.transform.Find("item/item2/num").GetComponent<Text>();
            Text item3Num = chengjiuUI.transform.Find("item/item3/num").GetComponent<Text>();
            // Appending string.Empty turns the number into text, so 7 shows as "7".
            item1Num.text = GameBean.player_propNum[0] + string.Empty;
            item2Num.text = GameBean.player_propNum[1] + string.Empty;
            item3Num.text = GameBean.player_propNum[2] + string.Empty;
        }
    }




    /// <summary> 如果去往关卡选择界面的按钮 labelindex强制修改为0 显示到玩家界面 </summary>
    public void getChooseLabelIndex() {
        if (labelIndex == 1) {
            labelChoose.transform.GetChild(0).GetComponent<Toggle>().isOn = true;
            labelIndex = 0;
        }
    }

    public int getLabelIndex() {
        return labelIndex;
    }


    /// <summary> 开启关卡选择 </summary>
    public void OpenSelectLevelPanel() {


        BearMainController.s_bearMainController.GameDataControllerMemory.localDataController.SaveLocalBean();
        Debug.Log("去冒险！");

        GuideController.Instance.NextStep();

        AudioController.Instance.PlayUiClickSound(AudioController.Instance.m_ui_clickClip);
        int playerid = GameBean.player_selectPlayerID;
        int petid = GameBean.player_selectPetID;
        // The player check comes before the pet check, so when both are locked only the player
        // branch runs.
        if (GameBean.player_Lv[playerid] < 0) {

            labelChoose.transform.GetChild(0).GetComponent<Toggle>().isOn = true;

            // When isOn[6] is 1 the player sees a prompt and a bear panel; otherwise unlock is
            // called directly. The mapping is player 1 to panel 0 or unlock 0, player 2 to panel 1
            // or unlock 3, and player 3 to panel 2 or unlock 1. Player 0 has no case.
            if (MarketingController.Instance.isOn[6] == 1) {
                switch (GameBean.player_selectPlayerID) {
                    case 1:
                        BearMainController.s_bearMainController.PromptOptionInfomationControllerMemory.ShowPromptText("所选熊未解锁，请先解锁");
                        MarketingController.Instance.OpenBearPanel(0);
                        break;

                    case 2:
                        BearMainController.s_bearMainController.PromptOptionInfomationControllerMemory.ShowPromptText("购买VIP后解锁");
                        // For player 2 the prompt always shows, but panel 1 opens only when
                        // isOn[21] is not 1.
                        if (MarketingController.Instance.isOn[21] == 1) {    // 黑熊是否开启
                        } else {
                            MarketingController.Instance.OpenBearPanel(1);
                        }
                        break;

                    case 3:
                        BearMainController.s_bearMainController.PromptOptionInfomationControllerMemory.ShowPromptText("所选熊未解锁，请先解锁");
                        MarketingController.Instance.OpenBearPanel(2);
                        break;

                }

            } else {

                switch (GameBean.player_selectPlayerID) {
                    case 1:
                        MarketingController.Instance.unlock(0);
                        break;
                    case 2:

                        MarketingController.Instance.unlock(3);
                        break;
                    case 3:
                        MarketingController.Instance.unlock(1);
                        break;
                }

            }

            return;
        } else if (GameBean.player_petLv[petid] < 0) {

            // Switches to the pet tab so the locked pet is in view before its panel opens.
            labelChoose.transform.GetChild(1).GetComponent<Toggle>().isOn = true;

            Debug.Log("所选宠物未解锁！");
            BearMainController.s_bearMainController.PromptOptionInfomationControllerMemory.ShowPromptText("所选宠物未解锁，请先解锁！");
            MarketingController.Instance.OpenPetPanel(petid);

            return;
        }

        ProcessController.curUiState = ProcessController.UiState.LevelMap;//ui界面是关卡选择
        // With true, res_plane also moves away, leaving only the pieces that closeUI does not
        // touch.
        closeUI(true);      // 隐藏主界面 只显示资源界面和返回键

        cloudBack.gameObject.SetActive(true);
        // cloudBack is activated before the fade starts; openSelectLevelDone(0) runs only once it
        // is fully opaque.
        cloudBack.DOFade(1.0f, openLevelFadeT1).OnComplete(delegate {
            openSelectLevelDone(0);
        });
        // The map camera move starts at the same time as the fade rather than after it.
        m_lobbyProcess.m_menuMapControllerMemory.openSelectLevel(camMoveTime);
        m_dataBeanSelectUI.setChestsProcess();

        // Reports the guide step only when talkingDataYinDaoStep is 1; gotoMenu handles step 0.
        if (GameBean.talkingDataYinDaoStep == 1) {
            TalkingDataControl.onStep();
        }
    }

    /// <summary>  从关卡返回到大厅，根据顺序：关闭界面UI ----》展示角色  </summary>
    public void gameBackSelectMap() {
        Debug.Log("gameBackSelectMap");
        coverMask.SetActive(false);
        uiMask.SetActive(false);

        m_lobbyProcess.m_menuMapControllerMemory.openSelectLevel(0.01f);
        m_lobbyProcess.m_menuMapControllerMemory.openSelectDone();
        m_selectLevelControllerMemory.openSelectLevel();
        menuMapController.isFirstInGame = 0;
        menuUI.SetActive(false);
        DataBeanSelectUI.s_dataBeanSelectUI.setMapData();
        SelectLevelController.instince.setZhangName();
        m_dataBeanSelectUI.setChestsProcess();

        // When IsPlayUnlockPetSpine returns true, the bear recommendation is not opened here.
        if (SelectLevelController.instince.IsPlayUnlockPetSpine())
        { //如果不播放解锁宠物，就播放

        } else
        {
            OpenBackSelectLevelTuijie();
        }

        // These resets come after OpenBackSelectLevelTuijie has read isShowTuijian, so the flag
        // affects only the current return.
        SelectLevelController.petIndex = -1;
        isShowTuijian = false;
    }

    /// <summary> 打开返回到大厅的时候的推荐界面（黑熊的问题） </summary>
    public void OpenBackSelectLevelTuijie() {

        BearMainController.s_bearMainController.loggerr += string.Format("\n 胜利后 返回选关界面、准备打开推荐熊,dataGuoguantuijie.count= {0},服务器开关为{1},isShowTuiJian={2}", GameData.Data_GuoguanTuijian.Count, MarketingController.Instance.isOn[18] == 1 ? "true" : "false", isShowTuijian);


        if (isShowTuijian)
        { // 要显示推荐熊
            if (GameBean.player_Lv[2] < 0)
            { // 黑熊未解锁
                // Walks the recommendation table in order; an entry matches only when both its
                // zhang and guan equal the current indices.
                for (int i = 0; i < GameData.Data_GuoguanTuijian.Count; i++)
                {
                    DataGGTuijian data = GameData.Data_GuoguanTuijian[i];

                    if (GameBean.zhangIndex == data.zhang && GameBean.guanIndex == data.guan)
                    { // 对应的关卡

                        if (GameBean.player_Lv[2] < 0)
                        { //三黑

							BearMainController.s_bearMainController.loggerr += "返回 推荐熊三";
                            // Records player 2 in both tuijiePlayerId and willunlockPlayerId
                            // before opening panel 1.
                            GameBean.tuijiePlayerId = 2;
                            GameBean.willunlockPlayerId = 2;

                            MarketingController.Instance.OpenBearPanel(1);
                        }
                        else if (GameBean.player_Lv[3] < 0)
                        { // 直接使用第四个，警告！ 这里有个硬代码了
							BearMainController.s_bearMainController.loggerr += "返回 推荐熊四";
                            GameBean.willunlockPlayerId = 3;
                            GameBean.tuijiePlayerId = 3;
                            MarketingController.Instance.OpenBearPanel(2);
                        }

                        // Stops at the first matching entry, so at most one panel opens per call.
                        break;

                    }
                }

            }
            else if (GameBean.player_Lv[3] < 0)
            { // 直接使用第四个 
                // Same recording as above for player 3, followed by panel 2.
                GameBean.willunlockPlayerId = 3;
                GameBean.tuijiePlayerId = 3;
                MarketingController.Instance.OpenBearPanel(2);
            }
        }
    }

    /// <summary>
    /// Second and third steps of opening level select, chained by fade callbacks. Step 0 runs while
    /// cloudBack is opaque: it starts the fade out, opens the select UI and hides menuUI under the
    /// cover. Step 1 runs once the fade out ends: it disables cloudBack, loads map data, opens the
    /// resources guide and sets the chapter name.
    /// </summary>
    private void openSelectLevelDone(int id) {
        switch (id) {
            case 0:
                cloudBack.DOFade(0.0f, openLevelFadeT2).OnComplete(delegate {
                    openSelectLevelDone(1);
                });

                m_selectLevelControllerMemory.OpenSelectLevelUI(true);
                m_selectLevelControllerMemory.openSelectLevel(camMoveTime);
                m_lobbyProcess.m_menuMapControllerMemory.openSelectDone();
                menuUI.SetActive(false);
                break;

            case 1:
                cloudBack.gameObject.SetActive(false);
                Debug.Log("打开关卡第二步");
                DataBeanSelectUI.s_dataBeanSelectUI.setMapData();

                GuideController.Instance.OpenGuide(GuideNum.FirstSelect_Resources);
                SelectLevelController.instince.setZhangName();  // 出声这个信号 使得 newGuan招心转

                break;
        }
    }

    /// <summary> 这个方将选关界面的地图里面游戏对象传入，然后设置玩家正在选择的关卡 </summary>
    public void SetSelectEffect() {
        if (DataBeanSelectUI.s_dataBeanSelectUI) {
            curGuanSelect = GameBean.guanIndex;
            curGuanSelect = MyTools.getCurNewGuanIndex();
            Debug.Log(string.Format("zhangIndex:{0} , guanIndex {1}:", GameBean.zhangIndex, GameBean.guanIndex));

            DataBeanSelectUI.s_dataBeanSelectUI.bagEff.gameObject.SetActive(true);
            DataBeanSelectUI.s_dataBeanSelectUI.bagEff.transform.parent = DataBeanSelectUI.s_dataBeanSelectUI.map[GameBean.zhangIndex].GetChild(GameBean.guanIndex).transform;
            DataBeanSelectUI.s_dataBeanSelectUI.bagEff.transform.localPosition = Vector3.zero;
            // After the two lines the local position is (0, 2, 0) under the level node.
            DataBeanSelectUI.s_dataBeanSelectUI.bagEff.transform.localPosition += Vector3.up * 2;
        }
    }

    /// <summary> 关闭关卡选择 </summary>
    public void closeSelectLevel() {
        cloudBack.gameObject.SetActive(true);
        cloudBack.DOFade(1.0f, closeLevelFadeT1).OnComplete(delegate {
            closeSelectLevelDone(0);
        });
        m_selectLevelControllerMemory.closeSelectLevel(camMoveTime);
    }
    /// <summary>
    /// Step 0 runs while cloudBack is opaque: it starts the fade out, closes the level UI, moves
    /// the map camera back and reactivates menuUI. Step 1 runs after the fade: it tweens the menu
    /// panels in through showMenuUI and disables cloudBack.
    /// </summary>
    private void closeSelectLevelDone(int id) {
        switch (id) {
            case 0:
                cloudBack.DOFade(0.0f, closeLevelFadeT2).OnComplete(delegate {
                    closeSelectLevelDone(1);
                });
                m_selectLevelControllerMemory.closeLevelUI();
                m_lobbyProcess.m_menuMapControllerMemory.closeSelectLevel(camMoveTime);
                menuUI.SetActive(true);
                break;
            case 1:
                showMenuUI();
                cloudBack.gameObject.SetActive(false);
                break;
        }
    }

    /// <summary> 进入游戏 </summary>
    public void gotoMenu(GameObject button) {
        AudioController.Instance.PlayUiClickSound(AudioController.Instance.m_ui_clickClip);
        uiMask.SetActive(true);
        m_lobbyProcess.m_menuMapControllerMemory.camMoveStart();
        closeCoverAction();
        EntryGame();

        if (GameBean.talkingDataYinDaoStep == 0) {
            TalkingDataControl.onStep(); // onstep 第一次进入界面
        }

        Debug.Log("第一次进入主菜单");
    }

    /// <summary> 进入任务界面 </summary>
    public void gotoChengjiu() {
        AudioController.Instance.PlayUiClickSound(AudioController.Instance.m_ui_clickClip);
        closeUI(false);
        chooseRenwuChengjiuPlane(0);

        m_dayMissionController.Init();       // 初始化任务信息
        m_lobbyProcess.m_lobbyUIControllerMemory.Invoke("showChengjiuUI", 0.5f);
    }


    /// <summary> 显示重新显示出来 菜单隐藏 (设置 游戏返回界面) 返回封面 </summary>
    public void gotoCover(GameObject button) {
        Debug.Log("enheng");
        AudioController.Instance.PlayUiClickSound(AudioController.Instance.m_ui_clickClip);
        AudioController.Instance.PlayBackSound(AudioController.Instance.m_bg_fengmian, true);

        coverMask.SetActive(true);
        closeUI(true);
        m_lobbyProcess.m_menuMapControllerMemory.backToCover();
    }
    /// <summary> 显示菜单按钮 界面 </summary>
    public void showCover() {
        showCoverAction();
    }



    /// <summary> 显示菜单界面 </summary>
    private void showCoverAction() {
        enterGame.SetActive(true);
        enterGameButton.DOAnchorPos(new Vector3(-85, 46, 0), 1.0f).SetEase(Ease.InOutBack);
        img_rightButton.DOAnchorPos(new Vector3(-140, -44, 0), 1.0f).SetEase(Ease.InOutBack);
        img_leftButton.DOAnchorPos(new Vector3(65, 106, 0), 1.0f).SetEase(Ease.InOutBack);
        Showlogo();
    }
    /// <summary> 动画播放 显示logo首界面 </summary>
    private void Showlogo() {
        Debug.Log("ShowLogo");
        logo_skAnim.AnimationName = "action_0";
        logo_skAnim.loop = false;
        logo_skAnim.Reset();
        Debug.Log(logo_skAnim.AnimationName.Length);
        beginGame_skAnim.AnimationName = "action_0";
        beginGame_skAnim.loop = false;
        beginGame_skAnim.Reset();
        Debug.Log(logo_skAnim.AnimationName.Length);

        Invoke("logoIdle", 3.0f);
        ShowEmail();
    }
    /// <summary> logo做idle </summary>
    private void logoIdle() {
        logo_skAnim.AnimationName = "action_1";
        logo_skAnim.loop = true;
        logo_skAnim.Reset();

        beginGame_skAnim.AnimationName = "action_1";
        beginGame_skAnim.loop = true;
        beginGame_skAnim.Reset();

        EmailIdle();
    }
    /// <summary> 隐藏logo </summary>
    private void HideLogo() {
        logo_skAnim.AnimationName = "action_2";
        logo_skAnim.loop = false;
        logo_skAnim.Reset();

        beginGame_skAnim.AnimationName = "action_2";
        beginGame_skAnim.loop = false;
        beginGame_skAnim.Reset();

        HideEmail();
    }
    /// <summary> 进入游戏时获取关闭logo </summary>
    private void EntryGame() {
        CancelInvoke("logoIdle");  // 进入游戏大厅是因为 播放logo隐藏动画
        Debug.Log("在游戏大厅中 播放logo");
        beginGame_skAnim.AnimationName = "action_2";
        beginGame_skAnim.loop = false;
        beginGame_skAnim.Reset();
    }

    /// <summary> 显示信箱 </summary>
    private void ShowEmail() {
        email_skAnim.AnimationName = "action_0";
        email_skAnim.loop = false;
        email_skAnim.Reset();
    }
    /// <summary> 邮箱做idle </summary>
    private void EmailIdle() {
        email_skAnim.AnimationName = "action_1";
        email_skAnim.loop = true;
        email_skAnim.Reset();
    }
    /// <summary> 隐藏邮箱 </summary>
    private void HideEmail() {
        email_skAnim.AnimationName = "action_2";
        email_skAnim.loop = false;
        email_skAnim.Reset();
    }
    /// <summary> 邮箱做点击 </summary>
    public void ClickEmailBtn() {
        email_skAnim.AnimationName = "action_4";
        email_skAnim.loop = false;
        email_skAnim.Reset();
    }
    /// <summary> 兑换码 </summary>
    public void ClickExchangeBtn() {
        email_skAnim.AnimationName = "action_3";
        email_skAnim.loop = false;
        email_skAnim.Reset();
    }

    /// <summary> 隐藏菜单界面 </summary>
    private void closeCoverAction() {
        enterGameButton.DOAnchorPos(new Vector3(-85, -60, 0), 1.0f).SetEase(Ease.InOutBack);

        img_rightButton.DOAnchorPos(new Vector3(-140, 44, 0), 1.0f).SetEase(Ease.InOutBack);
        img_leftButton.DOAnchorPos(new Vector3(-65, 106, 0), 1.0f).SetEase(Ease.InOutBack);
        HideLogo();
    }




    /// <summary> 切换玩家选择</summary>   
    public void selectLabelPlayer(bool isOn) {
        AudioController.Instance.PlayUiClickSound(AudioController.Instance.m_ui_clickClip);
        DataBeanMenuUI.Instance.CloseSkelUpgrade();
        if (!isOn) {
            return;
        }
        if (labelIndex == 0) {
            return;
        }

        labelIndex = 0;

        playerNameList.gameObject.SetActive(true);
        petNameList.gameObject.SetActive(false);

        labelPlayer.DOAnchorPos(Vector3.up * 30, 0.5f);
        labelPet.DOAnchorPos(Vector3.up * -100, 0.5f);

        m_lobbyProcess.m_menuMapControllerMemory.selectPlayer();
        m_dataBeanMenuUI.setPlayerInfor();
    }
    /// <summary> 切换宠物选择 </summary>
    public void selectLabelPet(bool isOn) {
        AudioController.Instance.PlayUiClickSound(AudioController.Instance.m_ui_clickClip);

        if (!isOn) {
            return;
        }

        if (labelIndex == 1) {
            return;
        }

        labelIndex = 1;

        petNameList.gameObject.SetActive(true);
        playerNameList.gameObject.SetActive(false);

        labelPlayer.DOAnchorPos(Vector3.up * -100, 0.5f);
        labelPet.DOAnchorPos(Vector3.up * 30, 0.5f);

        m_lobbyProcess.m_menuMapControllerMemory.selectPet();
        m_dataBeanMenuUI.setPetInfor();
    }

    /// <summary> 兔子回跳之后 会正确显露遮罩，不会播放兔子动画 </summary>
    public void enableChooseToggle() {
        if (uiMask) {
            uiMask.SetActive(true);
        }
    }
    /// <summary> 当兔子过来之后，播报动画之后，打开遮罩 </summary>
    public void disableChooseToggle() {
        uiMask.SetActive(false);
    }


    /// <summary> 切换选择熊 </summary>
    public void togglePlayer(int index) {
        DataBeanMenuUI.Instance.CloseSkelUpgrade();
        Debug.Log("单选主角 " + index);
        AudioController.Instance.PlayUiClickSound(AudioController.Instance.m_ui_clickClip);
        if (!labelPlayer.transform.GetChild(index).GetComponent<Toggle>().isOn) {
            return;
        }
        if (GameBean.player_selectPlayerID == index) {
            if (ProcessController.curUiState == ProcessController.UiState.Lobby) {
                AudioController.Instance.PlayBearSound(index);
            }
            return;
        }
        if (ProcessController.curUiState == ProcessController.UiState.Lobby) {
            AudioController.Instance.PlayBearSound(index);
        }
        // selectPlayer must run before player_selectPlayerID changes so that the jump-out applies
        // to the bear being replaced.
        selectPlayer();
        GameBean.player_selectPlayerID = index;
        setPlayerZhuazi();
        m_dataBeanMenuUI.setPlayerInfor();
    }
    //开启vip解锁黑熊
    public void togglePlayerWithVip(int index) {
        GameBean.player_isBuyBear3 = 1;
		AudioController.Instance.PlayUiClickSound (AudioController.Instance.m_ui_clickClip);
		if (GameBean.player_selectPlayerID != index) {
			selectPlayer ();
			GameBean.player_selectPlayerID = index;
			setPlayerZhuazi ();
		}
		m_dataBeanMenuUI.setPlayerInfor();
		m_dataBeanMenuUI.UnlockPlayerWithVIP (2);
    }
    /// <summary> 选择 设置主角动画 </summary>
    public void SetPlayer() {
        menuMapController.s_menuMapContrl.playerJumpOut();
        DataBeanMenuUI.Instance.setPlayerInfor();
    }
    /// <summary> 选择 设置宠物动画 </summary>
    public void SetPet() {
        menuMapController.s_menuMapContrl.petJumpOut();
        DataBeanMenuUI.Instance.setPetInfor();
    }

    /// <summary> 选择猴爪 </summary>
    public void setPlayerZhuazi() {
        for (int i = 0; i < m_playerZhuazi.Length; i++) {
            m_playerZhuazi[i].gameObject.SetActive(false);
        }
        m_playerZhuazi[GameBean.player_selectPlayerID].gameObject.SetActive(true);
    }
    /// <summary> 切换主角 </summary>
    public void clickLeftRightSelectPlayer(int dir) {
        AudioController.Instance.PlayUiClickSound(AudioController.Instance.m_ui_clickClip);
        selectPlayer();
        GameBean.player_selectPlayerID += dir;
        if (GameBean.player_selectPlayerID < 0) {
            GameBean.player_selectPlayerID = labelPlayer.transform.childCount - 1;
        } else if (GameBean.player_selectPlayerID >= labelPlayer.transform.childCount) {
            GameBean.player_selectPlayerID = 0;
        }
        labelPlayer.transform.GetChild(GameBean.player_selectPlayerID).GetComponent<Toggle>().isOn = true;
        m_dataBeanMenuUI.setPlayerInfor();
    }
    /// <summary> 切换显示主界面的 主角信息 </summary>
    private void selectPlayer() {
        AudioController.Instance.PlayUiClickSound(AudioController.Instance.m_ui_clickClip);
        m_lobbyProcessMemory.m_menuMapControllerMemory.playerJumpOut();
        switch (GameBean.player_selectPlayerID) {
            case 0:

                break;

            case 1:

                break;

            case 2:

                break;

            case 3:

                break;
        }
    }




    /// <summary> 设置宠物看板娘 </summary>
    public void togglePet(int index) {
        AudioController.Instance.PlayUiClickSound(AudioController.Instance.m_ui_clickClip);
        if (!labelPet.transform.GetChild(index).GetComponent<Toggle>().isOn) {
            return;
        }
        if (GameBean.player_selectPetID == index) {
            return;
        }
        selectPet();
        GameBean.player_selectPetID = index;
        setPetZhuazi();
        m_dataBeanMenuUI.setPetInfor();
        switch (GameBean.player_selectPetID) {
            case 0:
                AudioController.Instance.PlayBearSound(AudioController.Instance.m_ui_pet1Clip, false);
                break;
            case 1:
                AudioController.Instance.PlayBearSound(AudioController.Instance.m_ui_pet2Clip, false);
                break;
            case 2:
                AudioController.Instance.PlayBearSound(AudioController.Instance.m_ui_pet3Clip, false);
                break;
            case 3:
                AudioController.Instance.PlayBearSound(AudioController.Instance.m_ui_pet4Clip, false);
                break;
        }

    }
    /// <summary> 设置宠物猴爪 </summary>
    public void setPetZhuazi() {
        for (int i = 0; i < m_petZhuazi.Length; i++) {
            m_petZhuazi[i].gameObject.SetActive(false);
        }
        m_petZhuazi[GameBean.player_selectPetID].gameObject.SetActive(true);
    }


    /// <summary> 切换宠物 </summary>
    public void clickLeftRightSelectPet(int dir) {
        AudioController.Instance.PlayUiClickSound(AudioController.Instance.m_ui_clickClip);
        selectPet();
        GameBean.player_selectPetID += dir;
        if (GameBean.player_selectPetID < 0) {
            GameBean.player_selectPetID = labelPet.transform.childCount - 1;
        } else if (GameBean.player_selectPetID >= labelPet.transform.childCount) {
            GameBean.player_selectPetID = 0;
        }
        labelPet.transform.GetChild(GameBean.player_selectPetID).GetComponent<Toggle>().isOn = true;
        m_dataBeanMenuUI.setPetInfor();
    }

    /// <summary> 切换选择宠物 回到初始状态 </summary>
    private void selectPet() {
        m_lobbyProcessMemory.m_menuMapControllerMemory.petJumpOut();
        switch (GameBean.player_selectPetID) {
            case 0:

                break;

            case 1:

                break;

            case 2:

                break;

            case 3:

                break;
        }
    }


    /// <summary> 玩家点击左右箭头显示宠物玩家信息 </summary>
    public void clickleftArrow(int dir) {
        AudioController.Instance.PlayUiClickSound(AudioController.Instance.m_ui_clickClip);
        switch (labelIndex) {
            case 0:

                clickLeftRightSelectPlayer(dir);
                setPlayerZhuazi();

                break;
            case 1:
                clickLeftRightSelectPet(dir);
                setPetZhuazi();

                break;
        }
    }

    /// <summary> 打开看板娘界面 </summary>
    public void showUIPlane(int id) {
        switch (id) {
            case 0:

                break;

            case 1:

                break;

            case 2:

                break;

            case 3:

                break;
        }
    }
    /// <summary> 关闭看板娘界面 </summary>
    public void closeUIPlane(int id) {
        switch (id) {
            case 0:

                break;

            case 1:

                break;

            case 2:

                break;

            case 3:

                break;
        }
    }

    /// <summary> 打开成就界面 or 成就界面 id 为0 任务界面 id = 1  </summary>
    public void chooseRenwuChengjiuPlane(int id) {
        AudioController.Instance.PlayUiClickSound(AudioController.Instance.m_ui_clickClip);
        GameObject renwu = chengjiuUI.transform.FindChild("back/renwu").gameObject;
        GameObject chengjiu = chengjiuUI.transform.FindChild("back/chengjiu").gameObject;
        if (id == 0) {        // 开放任务界面
            renwu.SetActive(true);
            chengjiu.SetActive(false);
            renwuSR.verticalNormalizedPosition = 1.0f;
            renwuSR.normalizedPosition = new Vector2(0, 1);
            toggleback[0].gameObject.SetActive(false);
            toggleback[1].gameObject.SetActive(true);

        } else if (id == 1) { // 开放成就界面
            renwu.SetActive(false);
            chengjiu.SetActive(true);
            chengjiuSR.verticalNormalizedPosition = 1.0f;
            toggleback[0].gameObject.SetActive(true);
            toggleback[1].gameObject.SetActive(false);
        }
    }

    /// <summary> 刷新任务成就平台可变条目  </summary>
    public void initRenwuChengjiu() {
        //  回收 成就 任务
        foreach (GameObject item in itemChengjiuList) {
            BearMainController.s_bearMainController.SpawnPoolManagerControllerMemory.DespawnObject(item);
        }
        itemChengjiuList.Clear();
        foreach (GameObject item in itemRenwuList) {
            BearMainController.s_bearMainController.SpawnPoolManagerControllerMemory.DespawnObject(item);
        }
        itemRenwuList.Clear();


        //重新显示成就和任务，任务
        for (int i = 0; i < GameData.ToDayMissions.Count; i++) {

            DataDayMission data = GameData.ToDayMissions[i];
            if (GameBean.beanDayMission[i].state == 1) {
                GameObject itemTemp = BearMainController.s_bearMainController.SpawnPoolManagerControllerMemory.SpawnGameObjectByName("itemrenwu");
                itemRenwuList.Add(itemTemp);

                // SetParent keeps the world transform by default, so the pooled item's local
                // position, scale and anchored position are reset after it is parented.
                itemTemp.transform.SetParent(renwuGrid.transform);
                RectTransform trans = itemTemp.GetComponent<RectTransform>();
                trans.transform.localPosition = Vector3.zero;
                trans.transform.localScale = Vector3.one;
                trans.anchoredPosition = Vector3.zero;

                // Each mission item gets its data and its index i into ToDayMissions.
                itemTemp.transform.GetComponent<ItemRenwuControl>().setData(data, i);
            }
        }

        for (int i = 0; i < GameData.ToDayMissions.Count; i++) {
            if (GameBean.beanDayMission[i].state == 0) {
                DataDayMission data = GameData.ToDayMissions[i];

                GameObject itemTemp = BearMainController.s_bearMainController.SpawnPoolManagerControllerMemory.SpawnGameObjectByName("itemrenwu");
                itemRenwuList.Add(itemTemp);

                itemTemp.transform.SetParent(renwuGrid.transform);
                RectTransform trans = itemTemp.GetComponent<RectTransform>();
                trans.transform.localPosition = Vector3.zero;
                trans.transform.localScale = Vector3.one;
                trans.anchoredPosition = Vector3.zero;

                itemTemp.transform.GetComponent<ItemRenwuControl>().setData(data, i);
            }
        }
        for (int i = 0; i < GameData.ToDayMissions.Count; i++) {
            if (GameBean.beanDayMission[i].state == 2) {
                DataDayMission data = GameData.ToDayMissions[i];

                GameObject itemTemp = BearMainController.s_bearMainController.SpawnPoolManagerControllerMemory.SpawnGameObjectByName("itemrenwu");
                itemRenwuList.Add(itemTemp);

                itemTemp.transform.SetParent(renwuGrid.transform);
                RectTransform trans = itemTemp.GetComponent<RectTransform>();
                trans.transform.localPosition = Vector3.zero;
                trans.transform.localScale = Vector3.one;
                trans.anchoredPosition = Vector3.zero;

                itemTemp.transform.GetComponent<ItemRenwuControl>().setData(data, i);
            }
        }

        // Achievements use the same three state passes, but setData receives no index.
        for (int i = 0; i < GameData.DATA_Chengjiu.Count; i++) {
            DataChengjiu data = GameData.DATA_Chengjiu[i];
            if (GameBean.beanChengjiu[i].state == 1) {
                GameObject itemTemp = BearMainController.s_bearMainController.SpawnPoolManagerControllerMemory.SpawnGameObjectByName("itemchengjiu");
                itemChengjiuList.Add(itemTemp);

                itemTemp.transform.SetParent(chengjiuGrid.transform);
                RectTransform trans = itemTemp.GetComponent<RectTransform>();
                trans.transform.localPosition = Vector3.zero;
                trans.transform.localScale = Vector3.one;
                trans.anchoredPosition = Vector3.zero;

                itemTemp.transform.GetComponent<ItemChengjiuControl>().setData(data);
            }
        }
        for (int i = 0; i < GameData.DATA_Chengjiu.Count; i++) {
            DataChengjiu data = GameData.DATA_Chengjiu[i];
            if (GameBean.beanChengjiu[i].state == 0) {
                GameObject itemTemp = BearMainController.s_bearMainController.SpawnPoolManagerControllerMemory.SpawnGameObjectByName("itemchengjiu");
                itemChengjiuList.Add(itemTemp);

                itemTemp.transform.SetParent(chengjiuGrid.transform);
                RectTransform trans = itemTemp.GetComponent<RectTransform>();
                trans.transform.localPosition = Vector3.zero;
                trans.transform.localScale = Vector3.one;
                trans.anchoredPosition = Vector3.zero;

                itemTemp.transform.GetComponent<ItemChengjiuControl>().setData(data);
            }
        }
        for (int i = 0; i < GameData.DATA_Chengjiu.Count; i++) {
            DataChengjiu data = GameData.DATA_Chengjiu[i];
            if (GameBean.beanChengjiu[i].state == 2) {
                GameObject itemTemp = BearMainController.s_bearMainController.SpawnPoolManagerControllerMemory.SpawnGameObjectByName("itemchengjiu");
                itemChengjiuList.Add(itemTemp);

                itemTemp.transform.SetParent(chengjiuGrid.transform);
                RectTransform trans = itemTemp.GetComponent<RectTransform>();
                trans.transform.localPosition = Vector3.zero;
                trans.transform.localScale = Vector3.one;
                trans.anchoredPosition = Vector3.zero;

                itemTemp.transform.GetComponent<ItemChengjiuControl>().setData(data);
            }
        }

    }
    /// <summary> 领取任务奖励，并刷新任务成就  参数为替代 obj的name</summary>
    public void awardRenwu(GameObject obj) {
        // The button's GameObject name carries the mission index, so the name must parse as an int
        // and be a valid index into both beanDayMission and ToDayMissions.
        int index = int.Parse(obj.name);
        // The state is set to 2 before the refresh, so the claimed mission moves into the last
        // group of the list.
        GameBean.beanDayMission[index].state = 2;
        initRenwuChengjiu();

        // rwardType and rwardNum are parallel string arrays. Type 0 adds to gold, 1 to diamonds
        // and 2 to huoyue, and any other type is ignored. Types ["0","2"] with amounts
        // ["100","20"] add 100 gold and 20 huoyue.
        for (int i = 0; i < GameData.ToDayMissions[index].rwardType.Length; i++) {
            switch (int.Parse(GameData.ToDayMissions[index].rwardType[i])) {
                case 0:
                    GameBean.player_gold += int.Parse(GameData.ToDayMissions[index].rwardNum[i]);
                    break;

                case 1:
                    GameBean.player_diamond += int.Parse(GameData.ToDayMissions[index].rwardNum[i]);
                    break;

                case 2:
                    GameBean.player_huoyue += int.Parse(GameData.ToDayMissions[index].rwardNum[i]);
                    break;
            }
        }
        // Maps huoyue to the slider by dividing by 100, so 45 huoyue gives 0.45.
        huoyueJindu.value = GameBean.player_huoyue / 100f;
    }
   /// <summary> ------------------------------- 商店 --------------------- </summary>
    public void OpenGoldShop() {
        MarketingController.Instance.OpenGoldShop();
        DataBeanMenuUI.Instance.CloseSkelUpgrade();
    }
    public void CloseGoldShop() {
        MarketingController.Instance.goldShop.SetActive(false);
    }
    public void OpenDiamondShop() {
        AudioController.Instance.PlayUiClickSound(AudioController.Instance.m_ui_clickClip);
        MarketingController.Instance.OpenDiamondShop();
        DataBeanMenuUI.Instance.CloseSkelUpgrade();

    }
    public void CloseDiamondShop() {
        MarketingController.Instance.diamondShop.SetActive(false);
    }
    public void OpenPowerShop() {
        Shop.Instance.OpenPowerShop();
        DataBeanMenuUI.Instance.CloseSkelUpgrade();
    }
    public void ClosePowerShop() {
        Shop.Instance.powerShop.SetActive(false);
    }
    /// <summary>
    /// Opens bear panel 1, the same panel OpenSelectLevelPanel uses for player 2.
    /// </summary>
    public void OpenBear3Panel() {
        MarketingController.Instance.OpenBearPanel(1);
        DataBeanMenuUI.Instance.CloseSkelUpgrade();
        AudioController.Instance.PlayUiClickSound(AudioController.Instance.m_ui_clickClip);

    }
    public void OpenPropPanel() {
        AudioController.Instance.PlayUiClickSound(AudioController.Instance.m_ui_clickClip);
        MarketingController.Instance.ShowBuy(MarketingController.MarketId.prop);
    }


}
