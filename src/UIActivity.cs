/*
 * Scene singleton, set in Awake, that holds a public playerID.
 */
using UnityEngine;

public class UIActivity : MonoBehaviour
{
    public static UIActivity Instance;
    public int playerID;

    void Awake()
    {
        Instance = this;
    }
}
