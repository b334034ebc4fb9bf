/*
 * Lobby step of the process chain. Initialization stores the main controller, publishes this
 * instance as m_lobby and finds the sibling LobbyUIController and menuMapController. It then sets
 * up the map, then the UI, then the UI's level selection. EndProcess asks ProcessController to
 * switch to its end state.
 */
using UnityEngine;

public class LobbyProcess : ProcessBase
{
    public static LobbyProcess m_lobby;
    protected LobbyUIController m_lobbyUIController;
    protected menuMapController m_menuMapController;

    internal LobbyUIController m_lobbyUIControllerMemory { get { return m_lobbyUIController; } }
    internal menuMapController m_menuMapControllerMemory { get { return m_menuMapController; } }

    internal override void Initialization(MainController mainController)
    {
        base.Initialization(mainController);
        m_lobby = this;
        m_lobbyUIController = GetComponent<LobbyUIController>();
        m_menuMapController = GetComponent<menuMapController>();
        m_menuMapController.Init();
        m_lobbyUIController.Initialization(this);
        m_lobbyUIController.InitSelectLevel();
    }

    public void EndProcess()
    {
        ProcessController.Instance.SetProcess((byte)ProcessController.ProcessState.end);
    }
}
