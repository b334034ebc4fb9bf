/*
 * Holds the identity values sent with server requests, and getCs copies the server's switch list
 * into MarketingController.isOn; Awake stores the latest instance in Instance.
 */
using UnityEngine;
using System.Collections;
using MiniJSON;

public class GameSystemController : MonoBehaviour
{
    public static GameSystemController Instance;
    public int HttpTimeOut = 5000;
    public string gameUid = "1001";
    public string channelUid = "1";
    public string gameVer = "1.0.0";
    public string carrier = "0";
    public string mac = "00-00-00-00-00-00";
    public string uid = "0";

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Asks the server for its switches ({"code":0,"object":{"isOn":[...]}}) into MarketingController.isOn.
    /// </summary>
    public void getCs()
    {
        // The request carries the channel, game version, game id and carrier fields set above.
        string back = FHttp.GetOnOffValue(channelUid, gameVer, gameUid, carrier);
        IDictionary backIDic = Json.Deserialize(back) as IDictionary;
        // A reply that is not a JSON object with an "object" key is logged and dropped, and isOn
        // keeps its old values.
        if (backIDic == null || !backIDic.Contains("object"))
        {
            Debug.Log("getCs: " + back);
            return;
        }
        IList isOn = (IList)((IDictionary)backIDic["object"])["isOn"];
        // Only as many entries as both lists hold are copied; each one is parsed from its text, so
        // 1 and "1" both work, while a non-numeric entry throws FormatException.
        for (int i = 0; i < isOn.Count && i < MarketingController.Instance.isOn.Length; i++)
        {
            MarketingController.Instance.isOn[i] = int.Parse(isOn[i].ToString());
        }
    }
}
