/*
 * Base of the process steps. Initialization stores the MainController for subclasses to use.
 */
using UnityEngine;

public class ProcessBase : MonoBehaviour
{
    protected MainController m_mainController;

    internal virtual void Initialization(MainController mainController)
    {
        m_mainController = mainController;
    }
}
