using UnityEngine;
using BaseAsset;

/// <summary>
/// Base of the scene's main controller: holds the prefab loader that processes are made from.
/// </summary>
public class MainController : MonoBehaviour
{
    protected XMLResourcesController m_xmlResourcesController;

    internal XMLResourcesController XMLResourcesControllerMemory
    {
        get { return m_xmlResourcesController; }
    }
}
