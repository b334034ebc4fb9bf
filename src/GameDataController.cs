using UnityEngine;

public class GameDataController : MonoBehaviour
{
    public static GameDataController s_gameDataController;
    internal LocalDataController localDataController;
    internal ConnectController connectController;

    /// <summary>
    /// Initializes the save and the server connection held by the same object.
    /// </summary>
    internal void Initlization()
    {
        s_gameDataController = this;
        localDataController = GetComponent<LocalDataController>();
        localDataController.Initlization(this);
        connectController = GetComponent<ConnectController>();
        connectController.Initlization(this);
    }
}
