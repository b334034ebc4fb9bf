/*
 * Starts the game on the main object. Awake wires the helpers in a fixed order: tables, save
 * object, game data with its local and connect controllers, player info, process controller, and
 * last the local save. Update then polls the local save's load state each frame, finishes the
 * server sync at state 1 and opens LobbyProcess once at state 2. Other code reaches these helpers
 * through s_bearMainController and the Memory properties.
 */
using UnityEngine;
using BaseAsset;

/// <summary>
/// The game's start, on the first scene's root: loads the tables and the save, syncs it with the
/// server and opens the lobby.
/// </summary>
public class BearMainController : MainController
{
    public static BearMainController s_bearMainController;
    // 0 first entry, 1 cover skipped, 2 back from a level
    public static int isFirstInGame = 0;

    public bool isConnect;
    public bool isOpenAllLevel;
    public string loggerr = string.Empty;
    internal LoadingUiController loadingUiController;

    protected PlayerInfoController m_playerInfoController;
    protected SpawnPoolManagerController m_spawnPoolManagerController;
    protected GameDataController m_gameDataController;
    protected PromptOptionInfomationController m_promptOptionInfomationController;
    protected JsonResourcesController m_jsonResourcesController;
    /// <summary>
    /// Keeps LobbyProcess from being created again on every later frame at load state 2.
    /// </summary>
    private bool m_isLobbyOpen;

    internal PlayerInfoController PlayerInfoControllerMemory { get { return m_playerInfoController; } }
    internal SpawnPoolManagerController SpawnPoolManagerControllerMemory { get { return m_spawnPoolManagerController; } }
    internal GameDataController GameDataControllerMemory { get { return m_gameDataController; } }
    internal PromptOptionInfomationController PromptOptionInfomationControllerMemory { get { return m_promptOptionInfomationController; } }
    internal JsonResourcesController JsonResourcesControllerMemory { get { return m_jsonResourcesController; } }

    void Awake()
    {
        // Set first, so code that Awake calls later can already reach this controller through the
        // static.
        s_bearMainController = this;
        m_xmlResourcesController = new XMLResourcesController();
        m_jsonResourcesController = new JsonResourcesController();
        m_spawnPoolManagerController = new SpawnPoolManagerController();
        m_promptOptionInfomationController = GetComponent<PromptOptionInfomationController>();
        loadingUiController = GetComponent<LoadingUiController>();

        // A table file missing from Resources yields a null TextAsset, and loading then fails with
        // a NullReferenceException.
        GameData.LoadTables(m_jsonResourcesController);
        new GameBean().init();
        m_gameDataController = GetComponent<GameDataController>();
        // Initlization fetches LocalDataController and ConnectController from this same object, so
        // they must be added to it before it is activated.
        m_gameDataController.Initlization();
        m_playerInfoController = new PlayerInfoController();
        m_playerInfoController.Initlialization(this);
        GetComponent<ProcessController>().Initialization(this);
        // The local save is initialised last, after the process controller has been handed this
        // controller.
        m_gameDataController.localDataController.InitLocalBean();
    }

    void Update()
    {
        LocalDataController localData = m_gameDataController.localDataController;
        if (localData.getIsLoadFinish() == 1)
        {
            // While the load state stays 1, this call repeats every frame.
            localData.setDataInGame_serviceDownLoadFinish();
        }
        if (localData.getIsLoadFinish() == 2 && !m_isLobbyOpen)
        {
            m_isLobbyOpen = true;
            ProcessController.Instance.CreateProcessByProcessPrefabName("LobbyProcess");
        }
        // The power timer advances every frame, whatever the load state.
        GameBean.updataPowerTimer();
    }
}
