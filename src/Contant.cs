/*
 * Holds the static endpoint strings and numeric codes used by the HTTP helpers, each endpoint
 * built by filling a "%s.do" template with an action name. Awake fills the table from the primary
 * server when the component wakes, and setURL rebuilds it for any base address, sending ranking
 * and activity actions to a second path segment. Many FHttp methods call setURL just before a
 * request, so whichever server was set last decides where later calls that read the table will go.
 */
using UnityEngine;
using DG.Tweening;
using LitJson;
using System;

public class Contant : MonoBehaviour
{
    public static string URL_ZBS;
    public static int C_ADDMACHINE;
    public static int C_SYNCDATA = 1;
    public static string URL_DOWNURL;

    public static string gameName = "JallenixGame";
    public static string gameZBS = "zbRank";
    public static string serverUrl = "http://203.0.113.10:8080";
    public static string serverUrlLocal = "http://192.168.1.111:8085";
    public static string serverUrlNew = "http://203.0.113.20:8080";

    public static int C_GETUPFILES = 2;
    public static int C_ONOFF = 3;
    public static string URL_BASE;
    public static string URL_REG;
    public static string URL_BASEDATA;
    public static string URL_ONOFF;
    public static string URL_MAILLIST;
    public static string URL_CDK;
    public static string URL_getUpFiles;
    public static string URL_getFile;
    public static string URL_getNotice;    //获取公告
    public static string URL_getMyTop;     //获取自己的排名
    public static string URL_getWorldTop;  //获取世界前10排名
    public static string URL_getNewName;  //修改昵称
    public static string URL_getWinner;    //获取上个周期前3排名
    public static string URL_getPhoneNum;  //获奖号码
    public static string URL_getNewScore;  //上报分数
    public static string URL_getQB;     //获取Q币次数
    public static string URL_getQQNum;     //绑定QQ

    void Awake()
    {
        // Here URL_DOWNURL is the user path with no action; setURL later replaces it with a
        // getFile path, so its value depends on which of the two ran last.
        URL_DOWNURL = serverUrl + "/" + gameName + "/user";
        // The literal "%s" is a marker replaced with String.Replace, not a format placeholder; for
        // the action addMachine the result is the server, the game name segment, then
        // /user/addMachine.do.
        URL_BASE = serverUrl + "/" + gameName + "/user/%s.do";

        URL_REG= URL_BASE.Replace("%s", "addMachine");
        URL_BASEDATA = URL_BASE.Replace("%s", "syncUser");
        URL_ONOFF = URL_BASE.Replace("%s", "getCs");
        URL_MAILLIST = URL_BASE.Replace("%s", "mailList");
        URL_CDK = URL_BASE.Replace("%s", "getCdKey");
        URL_getUpFiles = URL_BASE.Replace("%s", "getUpFiles");
        URL_getFile = URL_BASE.Replace("%s", "getFile"); 

        URL_BASEDATA = serverUrl + "/" + gameName + "/user/syncUser.do";
        URL_getNotice = URL_BASE.Replace("%s", "getNotice");
        URL_getMyTop = URL_BASE.Replace("%s", "myRank");
        URL_getWorldTop = URL_BASE.Replace("%s", "topRank");
        URL_getNewName = URL_BASE.Replace("%s", "getNewName");
        URL_getWinner = URL_BASE.Replace("%s", "getWinner");
        URL_getPhoneNum = URL_BASE.Replace("%s", "getPhoneNum");
        URL_getNewScore = URL_BASE.Replace("%s", "upSorce");
        URL_getQB = URL_BASE.Replace("%s", "getQB");
        URL_getQQNum = URL_BASE.Replace("%s", "getQQNum");


        // In the Windows editor, Awake also fetches the switch settings and the notice straight
        // away; GameSystemController.Instance must already exist, and http_getNotice switches the
        // table to the second server through setURL.
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            GameSystemController.Instance.getCs();
            FHttp.http_getNotice();
        }
    }

    /// <summary>
    /// Rebuilds every template-based endpoint from url except URL_getUpFiles and URL_getFile, which
    /// keep their Awake values; URL_ZBS uses the gameZBS segment instead of gameName, and several
    /// actions gain a u_ prefix there.
    /// </summary>
    public static void setURL(string url)
    {
        URL_BASE = url + "/" + gameName + "/user/%s.do";
        URL_ZBS = url + "/" + gameZBS + "/user/%s.do";
        URL_DOWNURL = url + "/user/getFile.do";
        URL_REG = URL_BASE.Replace("%s", "addMachine");
        URL_BASEDATA = URL_BASE.Replace("%s", "syncUser");
        URL_ONOFF = URL_BASE.Replace("%s", "getCs");
        URL_MAILLIST = URL_BASE.Replace("%s", "mailList");
        URL_CDK = URL_BASE.Replace("%s", "getCdKey");
        URL_getNotice = URL_ZBS.Replace("%s", "u_getActivity");
        URL_getMyTop = URL_ZBS.Replace("%s", "u_myRank");
        URL_getWorldTop = URL_ZBS.Replace("%s", "u_topRank");
        URL_getNewName = URL_ZBS.Replace("%s", "getNewName");
        URL_getWinner = URL_ZBS.Replace("%s", "u_checkMyJiang");
        URL_getPhoneNum = URL_ZBS.Replace("%s", "u_upTel");
        URL_getNewScore = URL_ZBS.Replace("%s", "u_upSorce");
        URL_getQB = URL_BASE.Replace("%s", "getQB");
        URL_getQQNum = URL_BASE.Replace("%s", "getQQNum");
    }
}
