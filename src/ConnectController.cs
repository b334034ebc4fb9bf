/*
 * Sets up a singleton when the scene starts and, if the main controller's connect flag is on,
 * points the shared endpoint table at the primary server and logs the locally saved bean string;
 * Initlization just keeps the data controller it is given.
 */
using UnityEngine;

public class ConnectController : MonoBehaviour
{
    public static ConnectController Instance;
    internal GameDataController m_gameDataController;
    private GameSystemController gameSystem;

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="gameDataController"></param>
    public void Initlization(GameDataController gameDataController)
    {
        m_gameDataController = gameDataController;
    }

    private void InitFunc()
    {
        // Instance is assigned before the connect check, so it is set even when networking is off.
        Instance = this;
        if (!BearMainController.s_bearMainController.isConnect)
        {
            return;
        }
        gameSystem = GameSystemController.Instance;
        Contant.setURL(Contant.serverUrl);
        Debug.Log("ConnectController");
        string localBean = PlayerPrefs.GetString("localbean");
        Debug.Log(localBean);
        Debug.Log("ConnectController END");
    }

    void Start()
    {
        InitFunc();
    }

    void Update()
    {
    }
}
