/*
 * Base process controller that keeps a byte-coded state, the main controller and the current
 * ProcessBase, with virtual members for subclasses to override. Initialization stores the main
 * controller and applies the start state through SetProcess, which records the state, destroys the
 * current process object if there is one, and then calls ChangeProcess; here ChangeProcess does
 * nothing for any state. CreateProcessByProcessPrefabName gets a prefab through the main
 * controller's resource controller and initializes its ProcessBase with that controller, so
 * Initialization must run before it. UiState and the static uiId and curUiState hold the current
 * screen for other code.
 */
using UnityEngine;

public class ProcessController : MonoBehaviour {
    public enum ProcessState : byte {
        start,      // 进程状态：开始
        end         // 进程状态：结束
    }
    public enum UiState {
        FengMian,   //0  开屏动画
        Lobby,      //1  首页
        Chengjiu,	//2	 成就
        LevelMap,   //3  游戏关卡选择
        LevelInfo,  //4  游戏关卡详细信息
        Gaming,     //5 进入游戏界面
        Pause,      //6 游戏暂停界面打开
        Failed,     //7 游戏第一次失败界面打开
        Succeed,    //8 游戏过关界面打开
    }
    public static int uiId = 0;
    public static ProcessController.UiState curUiState;
    public static ProcessController Instance = null;
    protected byte m_processState;
    protected ProcessBase m_currentProcess;

    protected MainController m_mainController;

    #region 进程状态
    public virtual byte ProcessStateMemory
    {
        get
        {
            return m_processState;
        }

        set
        {
            m_processState = value;
        }
    }
    #endregion

    /// <summary>
    /// 构造创建实列
    /// </summary>
    public ProcessController()
    {
        // Every construction overwrites the static Instance, so it points at the last
        // ProcessController created.
        Instance = this;
    }
    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="mainController"></param>
    internal virtual void Initialization(MainController mainController)
    {
        m_mainController = mainController;

        m_processState = (byte)ProcessState.start;
        SetProcess(ProcessStateMemory);
    }

    /// <summary>
    /// 设置进程
    /// </summary>
    /// <param name="state"></param>
    internal virtual void SetProcess(byte state)
    {
        m_processState = state;
        // A null check guards the first call from Initialization, when no process has been created
        // yet.
        if (m_currentProcess != null)
        {
            DesProcess(m_currentProcess);
        }

        ChangeProcess();
    }
    /// <summary>
    /// 冲洗进程标记
    /// </summary>
    internal virtual void ChangeProcess()
    {
        switch (ProcessStateMemory)
        {
            case (byte)ProcessState.start:
                {
                    break;
                }
            case (byte)ProcessState.end:
                {
                    break;
                }
            default:
                break;
        }
    }

    /// <summary>
    /// 开子进程，逻辑进程要用base里的maincontroller
    /// </summary>
    /// <param name="processName"></param>
    internal virtual void CreateProcessByProcessPrefabName(string processName)
    {
        // If the returned object has no ProcessBase component, GetComponent yields null and the
        // Initialization call below throws.
        GameObject processPrefab = m_mainController.XMLResourcesControllerMemory.GetIniPrefabResourceByName(processName);

        m_currentProcess = processPrefab.GetComponent<ProcessBase>();

        m_currentProcess.Initialization(m_mainController);
    }

    /// <summary>
    /// 关闭进程
    /// </summary>
    /// <param name="process"></param>
    internal virtual void DesProcess(ProcessBase process)
    {
        // Destroys the whole GameObject holding the process, not just the component.
        Destroy(process.gameObject);
    }
}
