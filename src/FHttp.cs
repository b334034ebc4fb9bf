/*
 * Builds JSON request payloads and sends them to the game server with blocking HttpWebRequest
 * calls, returning the response body as text. One group of FHttp methods writes the JSON by
 * appending fields to the shared static json string through put and putRaw, so each of them clears
 * it first and writes its last field without a trailing comma. The other group fills a LitJson
 * JsonData with common identity fields from setInitMyJsonData or setInitMyJsonDataZBS and, in most
 * cases, resets Contant to a chosen server first. All of them hand the encoded JSON to a fresh
 * HttpTools, whose HttpGet, HttpPost, httpPush and getFile return an error JSON object with error
 * and error_description keys instead of throwing, so callers must check the returned text. Because
 * the string builder is one static field, two payloads of the first group cannot be built at the
 * same time.
 */
using UnityEngine;
using LitJson;
using System;
using System.IO;
using System.Net;
using System.Text;

public class FHttp : MonoBehaviour
{

    /// <summary>
    /// Accumulates the comma-separated body of the payload being built, without the outer braces;
    /// each caller wraps it in { } when sending.
    /// </summary>
    private static string json;

    /// <summary>
    /// 　register new machine
    ///  * ：request
    ///  *     device_info
    ///  *          iccid		//sim卡唯一码
    ///  *          imei		//设备唯一码
    ///  *          imsi		//手机卡唯一码
    ///  *          UPid		//运营商标识
    ///  *          os_version	//手机系统版本
    ///  *          device_model//手机型号
    ///  *          mac			//mac地址
    ///  *          ip			//ip地址
    ///  *          android_id	//androidid
    ///  *          brand		//手机厂商标识
    ///  *          gid			//游戏gid
    ///  *
    ///  *     game_account	//平台注册账号
    /// </summary>
    /// <returns></returns>
    public static string addMachine(string gameUid, string channelUid, string gameVer, string iccid, string imei, string imsi, 
        string carrier, string osVersion, string model, string mac, string ip, string androidid, string brand, string uid)
    {
        // Clearing first matters because put appends to the static field; without it the previous
        // request's fields would be prefixed to this one.
        json = string.Empty;

        put("gameUid", gameUid, true);
        put("channelUid", channelUid, true);
        put("gameVer", gameVer, true);

        put("iccid", iccid, true);
        put("imei", imei, true);
        put("imsi", imsi, true);
        put("carrier", carrier, true);
        put("osVersion", osVersion, true);
        put("model", model, true);
        put("mac", mac, true);
        put("ip", ip, true);
        put("androidid", androidid, true);
        put("brand", brand, true);
        // The last field passes false so no comma follows it; with two fields a="x" and b="y" the
        // text becomes "a":"x","b":"y" before the braces are added.
        put("uid", uid, false);

        HttpTools ht = new HttpTools();
        // The braced JSON is percent-escaped and appended as the json query parameter of a GET to
        // the registration URL, so the second argument begins with ?json=.
        string str = ht.HttpGet(Contant.URL_REG, "?json=" + Uri.EscapeDataString("{" + json + "}"));

        return str;
    }



    /// <summary>
    /// 同步用户积分等数据
    //uid
    //vip_level        vip等级
    //nickname         昵称
    //gold             豆数
    //gid 
    //channelId
    //tag  //{}：成就
    //diamond 		钻石
    //uid//uid 游戏账号uid

    /// </summary>
    public static string pushLocalBean(string gold, string lv, string diamond, string nickname, string gameUid, string uid, string channelId, string tag, string ram)
    {
        json = string.Empty;

        put("gold", gold, true);
        put("lv", lv, true);
        put("diamond", diamond, true);
        put("nickname", nickname, true);
        put("gameUid", gameUid, true);
        put("uid", uid, true);
        put("channel", channelId, true);
        // tag goes in as raw JSON text, not quoted, so the caller must pass a complete JSON value
        // such as an object; putRaw adds a trailing comma, which is why another field follows it.
        putRaw("tag", tag);
        put("ram", ram, false);

        HttpTools ht = new HttpTools();
        // Unlike the others, this request POSTs a form body without the leading ? to an address
        // built straight from Contant.serverUrl, so it does not depend on the current URL table.
        string str = ht.httpPush(Contant.serverUrl + "/" + Contant.gameName + "/user/syncUser.do", "json=" + Uri.EscapeDataString("{" + json + "}"));
        return str;
    }

    /// <summary>
    /// 获取邮件列表
    ///uid：游戏账号uid
    ///game_account：平台账号
    ///   last_mail_id：最新邮件id
    /// </summary>
    /// <param name="gameUid"></param>
    /// <param name="uid"></param>
    /// <param name="mails"></param>
    public static string mailList(string gameUid, string uid, string mails)
    {
        json = string.Empty;

        put("gameUid", gameUid, true);
        put("uid", uid, true);
        put("mails", mails, false);

        HttpTools ht = new HttpTools();
        // The log shows the JSON unescaped, while the request itself carries the escaped form.
        Debug.Log(Contant.URL_MAILLIST + "?json={" + json + "}");
        string str = ht.HttpGet(Contant.URL_MAILLIST, "?json=" + Uri.EscapeDataString("{" + json + "}"));

        return str;
    }



    /// <summary>
    /// 领取cd key
    ///     uid：游戏账号uid
    ///game_account：平台账号
    ///   key：cd key
    /// </summary>
    /// <param name="gameUid"></param>
    /// <param name="key"></param>
    /// <param name="uid"></param>
    public static string getCDKey(string gameUid, string key, string uid)
    {
        json = string.Empty;

        put("gameUid", gameUid, true);
        put("uid", uid, true);
        put("key", key, false);

        HttpTools ht = new HttpTools();
        string str = ht.HttpGet(Contant.URL_CDK, "?json=" + Uri.EscapeDataString("{" + json + "}"));

        return str;
    }
    /// <summary>
    /// 测试http
    /// </summary>
    /// <returns></returns>
    public static string HttpTest()
    {
        // Returns a fixed marker string without touching the network.
        string str = "XXX";
        return str;
    }
    /// <summary>
    /// 获取要更新的版本信息
    /// </summary>
    /// <param name="channel"></param>
    /// <param name="gameVer"></param>
    /// <param name="gameUid"></param>
    /// <param name="oldVer"></param>
    public static string httpGetVersionWithPost(string channel, string gameVer, string gameUid, string oldVer)
    {
        json = string.Empty;

        put("channel", channel, true);
        put("gameVer", gameVer, true);
        put("gameUid", gameUid, true);
        put("oldVer", oldVer, false);


        HttpTools ht = new HttpTools();
        Debug.Log(Contant.URL_getUpFiles + "?json={" + json + "}");
        // Reads URL_getUpFiles, which only Contant.Awake assigns, so it needs Awake to have run.
        string str = ht.HttpGet(Contant.URL_getUpFiles, "?json=" + Uri.EscapeDataString("{" + json + "}"));

        return str;
    }

    public static string GetOnOffValue(string channel, string gameVer, string gameUid, string merchant)
    {
        json = string.Empty;

        // The gameUid argument fills both the uid and the gameUid fields.
        put("uid", gameUid, true);
        put("channel", channel, true);
        put("gameVer", gameVer, true);
        put("gameUid", gameUid, true);
        put("merchant", merchant, false);

        HttpTools ht = new HttpTools();
        Debug.Log("GetCs" + json);

        string str = ht.HttpGet(Contant.URL_ONOFF, "?json=" + Uri.EscapeDataString("{" + json + "}"));

        return str;
    }

    /// <summary>
    /// 获取文件
    /// </summary>
    /// <param name="fileID"></param>
    /// <param name="fileName"></param>
    public static string httpGetFile(int fileID, string fileName)
    {
        json = string.Empty;

        HttpTools ht = new HttpTools();
        Contant.setURL(Contant.serverUrl);
        // The id is written into the query without escaping, so id 42 gives ?json={"id":42}; the
        // body is saved under fileName in the download folder, and the result is "ok" or the error
        // JSON.
        return ht.getFile(Contant.URL_getFile, "?json={\"id\":" + fileID + "}", fileName);
    }
    /// <summary>
    /// 获取公告
    /// </summary>
    /// <returns></returns>
    public static string http_getNotice()
    {
        JsonData json = new JsonData();
        // setInitMyJsonDataZBS clears json and fills the shared identity fields, so any
        // request-specific keys must be added after it, as http_getNewName does.
        setInitMyJsonDataZBS(json);

        HttpTools ht = new HttpTools();
        // Switching to serverUrlNew rebuilds the whole table, so later requests that read the
        // table without resetting it also go to that server.
        Contant.setURL(Contant.serverUrlNew);
        string backJson = ht.HttpGet(Contant.URL_getNotice, "?json=" + Uri.EscapeDataString(json.ToJson()));
        Debug.Log("http_getNotice=st=>>" + backJson);
        return backJson;
    }
    /// <summary>
    /// 获取 自己的 排名
    /// </summary>
    /// <returns></returns>
    public static string http_getMyTop()
    {
        JsonData json = new JsonData();
        setInitMyJsonDataZBS(json);

        HttpTools ht = new HttpTools();
        Contant.setURL(Contant.serverUrlNew);
        string backJson = ht.HttpGet(Contant.URL_getMyTop, "?json=" + Uri.EscapeDataString(json.ToJson()));
        Debug.Log("http_getMyTop=st=>>" + backJson);
        return backJson;
    }
    /// <summary>
    /// 非会排行榜 10位
    /// </summary>
    /// <returns></returns>
    public static string http_getWorldTop()
    {
        JsonData json = new JsonData();
        setInitMyJsonDataZBS(json);

        HttpTools ht = new HttpTools();
        Contant.setURL(Contant.serverUrlNew);
        string backJson = ht.HttpGet(Contant.URL_getWorldTop, "?json=" + Uri.EscapeDataString(json.ToJson()));
        Debug.Log("URL_getWorldTop=st=>>" + backJson);
        return backJson;
    }
    /// <summary>
    /// 修改昵称
    /// </summary>
    /// <param name="newName"></param>
    /// <returns></returns>
    public static string http_getNewName(string newName)
    {
        JsonData json = new JsonData();
        setInitMyJsonDataZBS(json);
        // newName is added after the identity fields, so it is not wiped by the Clear inside
        // setInitMyJsonDataZBS.
        json["newName"] = newName;

        HttpTools ht = new HttpTools();
        Contant.setURL(Contant.serverUrlNew);
        string backJson = ht.HttpGet(Contant.URL_getNewName, "?json=" + Uri.EscapeDataString(json.ToJson()));
        Debug.Log("http_getNewName=st=>>" + backJson);
        return backJson;
    }
    /// <summary>
    /// 上一排名   3位
    /// </summary>
    /// <returns></returns>
    public static string http_getWinner()
    {
        JsonData json = new JsonData();
        setInitMyJsonDataZBS(json);

        HttpTools ht = new HttpTools();
        Contant.setURL(Contant.serverUrlNew);
        string backJson = ht.HttpGet(Contant.URL_getWinner, "?json=" + Uri.EscapeDataString(json.ToJson()));
        Debug.Log("http_getWinner=st=>>" + backJson);
        return backJson;
    }
    /// <summary>
    /// 获取奖品
    /// </summary>
    /// <param name="phone"></param>
    /// <returns></returns>
    public static string http_getPhoneNum(string phone)
    {
        JsonData json = new JsonData();
        setInitMyJsonDataZBS(json);
        json["tel"] = phone;

        HttpTools ht = new HttpTools();
        Contant.setURL(Contant.serverUrlNew);
        string backJson = ht.HttpGet(Contant.URL_getPhoneNum, "?json=" + Uri.EscapeDataString(json.ToJson()));
        Debug.Log("http_getPhoneNum=st=>>" + backJson);
        return backJson;
    }
    /// <summary>
    /// 上报分数
    /// </summary>
    /// <param name="score"></param>
    /// <returns></returns>
    public static string http_getNewScore(string score, string cheat)
    {
        JsonData json = new JsonData();
        setInitMyJsonDataZBS(json);

        json["score"] = score;
        json["cheat"] = cheat;
        // Besides the identity fields, the score upload sends SDKControl.groupId a second time as
        // activityId, reads UIActivity.Instance.playerID, which throws NullReferenceException if
        // that instance is not set, and sends vipLv as the number 0.
        json["activityId"] = SDKControl.groupId;
        json["feijiID"] = UIActivity.Instance.playerID;
        json["vipLv"] = 0;
        json["nick"] = GameBean.nickName;

        HttpTools ht = new HttpTools();
        Contant.setURL(Contant.serverUrlNew);
        string backJson = ht.HttpGet(Contant.URL_getNewScore, "?json=" + Uri.EscapeDataString(json.ToJson()));
        Debug.Log("http_getNewScore=st=>>" + backJson);
        return backJson;
    }
    /// <summary>
    /// 获取 可获取的Q币次数
    /// </summary>
    /// <returns></returns>
    public static string http_getQB()
    {
        JsonData json = new JsonData();
        // Uses the variant whose game key is gid rather than gameUid, and targets the primary
        // server, where URL_getQB is built on the gameName segment.
        setInitMyJsonData(json);

        HttpTools ht = new HttpTools();
        Contant.setURL(Contant.serverUrl);
        string backJson = ht.HttpGet(Contant.URL_getQB, "?json=" + Uri.EscapeDataString(json.ToJson()));
        Debug.Log("http_getQB=st=>>" + backJson);
        return backJson;
    }
    /// <summary>
    /// 绑定 Q群号，返回Q币次数 
    /// </summary>
    /// <param name="qqNum"></param>
    /// <returns></returns>
    public static string getQQNum(string qqNum)
    {
        JsonData json = new JsonData();
        setInitMyJsonData(json);
        // qqNum is added after the identity fields; the request then goes to the primary server
        // like http_getQB.
        json["qqNum"] = qqNum;

        HttpTools ht = new HttpTools();
        Contant.setURL(Contant.serverUrl);
        string backJson = ht.HttpGet(Contant.URL_getQQNum, "?json=" + Uri.EscapeDataString(json.ToJson()));
        Debug.Log("getQQNum=st=>>" + backJson);

        return backJson;
    }
    /// <summary>
    ///【世界排行榜-全球排行榜】参数设置
    /// </summary>
    /// <param name="json"></param>
    public static void setInitMyJsonData(JsonData json)
    {
        // Clear removes keys already present, so the same JsonData can be reused; the six fields
        // come from SDKControl and GameSystemController.Instance, which must be set up before any
        // request that uses them.
        json.Clear();
        json["uid"] = SDKControl.uid;
        json["gid"] = GameSystemController.Instance.gameUid;
        json["cid"] = SDKControl.cid;
        json["apkVer"] = SDKControl.ver;
        json["merchant"]
            = GameSystemController.Instance.carrier;
        json["groupId"] = SDKControl.groupId;
    }
    /// <summary>
    ///【周榜-世界排行榜】参数设置
    /// </summary>
    /// <param name="json"></param>
    public static void setInitMyJsonDataZBS(JsonData json)
    {
        // Same six fields as setInitMyJsonData except that the game key is named gameUid; the
        // ranking and activity endpoints under URL_ZBS receive this shape.
        json.Clear();
        json["uid"] = SDKControl.uid;
        json["gameUid"] = GameSystemController.Instance.gameUid;
        json["cid"] = SDKControl.cid;
        json["apkVer"] = SDKControl.ver;
        json["merchant"]
            = GameSystemController.Instance.carrier;
        json["groupId"] = SDKControl.groupId;
    }
    /// <summary>
    /// json参数加入字符串
    /// </summary>
    /// <param name="type"></param>
    /// <param name="st"></param>
    /// <param name="isPoint"></param>
    /// <returns></returns>
    public static string put(string type, string st, bool isPoint)
    {
        // new JsonData(st).ToJson() writes the value as a quoted JSON string with quotes and
        // backslashes escaped; isPoint chooses whether a separating comma follows it.
        if (isPoint)
        {
            json += "\"" + type + "\":" + new JsonData(st).ToJson() + ",";
        }
        else
        {
            json += "\"" + type + "\":" + new JsonData(st).ToJson();
        }

        // Returns the whole accumulated text, not just the new field; the shown callers ignore it.
        return json;
    }

    public static string putRaw(string type, string st)
    {
        // st is inserted verbatim, so it must already be valid JSON, and a comma is always
        // appended.
        json += "\"" + type + "\":" + st + ",";
        return json;
    }
}

/// <summary>
/// http相关
/// </summary>
public class HttpTools
{
    /// <summary>
    /// Each HttpTools instance has its own cookie container; FHttp creates a new instance for every
    /// request, so cookies are not carried from one of those calls to the next.
    /// </summary>
    System.Net.CookieContainer cookie = new System.Net.CookieContainer();
    /// <summary>
    /// 向对端http服务器用POST方式发送书据并返回结果
    /// </summary>
    /// <param name="Url"></param>
    /// <param name="postDataStr"></param>
    /// <returns></returns>
    public string HttpPost(string Url, string postDataStr)
    {
        Debug.Log(Url);

        string retString = string.Empty;
        System.Net.HttpWebRequest myRequest = null;
        System.IO.Stream myStream = null;
        System.IO.StreamWriter myStreamWriter = null;
        System.Net.HttpWebResponse myResponse = null;
        System.IO.Stream instream = null;
        System.IO.StreamReader mySr = null;

        try
        {
            myRequest = (System.Net.HttpWebRequest)WebRequest.Create(Url);
            myRequest.KeepAlive = false;
            myRequest.Method = "POST";

            // This 100000 ms timeout is overwritten a few lines below by
            // GameSystemController.Instance.HttpTimeOut, so the configured value is the one used.
            myRequest.Timeout = 100000;
            myRequest.ContentType = "application/x-www-form-urlencoded";
            // ContentLength is the UTF-8 byte count, matching the writer below, whose
            // UTF8Encoding(false) writes no byte-order mark; with a mark the body would be three
            // bytes longer than declared.
            myRequest.ContentLength = System.Text.Encoding.UTF8.GetByteCount(postDataStr);
            myRequest.CookieContainer = cookie;
            myRequest.Timeout = GameSystemController.Instance.HttpTimeOut;

            myStream = myRequest.GetRequestStream();
            myStreamWriter = new System.IO.StreamWriter(myStream, new System.Text.UTF8Encoding(false));
            myStreamWriter.Write(postDataStr);

            // Closing the writer flushes the body into the request stream and closes it, which has
            // to happen before GetResponse sends the request.
            myStreamWriter.Close();

            myResponse = (System.Net.HttpWebResponse)myRequest.GetResponse();
            // The response's cookie collection is replaced with the cookies the container holds
            // for the response URI.
            myResponse.Cookies = cookie.GetCookies(myResponse.ResponseUri);

            instream = myResponse.GetResponseStream();

            mySr = new System.IO.StreamReader(instream, System.Text.Encoding.GetEncoding("utf-8"));
            retString = mySr.ReadToEnd();
        }
        catch (Exception ex)
        {
            Debug.Log(ex.Message);
            // Connection failures, timeouts and error status codes, which GetResponse reports as
            // WebException, come back as an error JSON carrying ex.Message instead of an
            // exception.
            return "{\"error\":\"connectToServer\",\"error_description\":\"" + ex.Message + "\"}";

        }
        finally
        {
            // The reader, response stream and response are closed in the reverse order of opening,
            // on success and on failure.
            if (mySr != null)
                mySr.Close();

            if (instream != null)
                instream.Close();

            if (myResponse != null)
                myResponse.Close();

            if (myResponse != null)
                myResponse = null;

            if (myRequest != null)
                myRequest = null;

            if (myStream != null)
                myStream = null;

            if (myStreamWriter != null)
                myStreamWriter = null;
        }
        return retString;
    }

    /// <summary>
    /// 向对端http服务器用Get方式发送书据并返回结果
    /// </summary>
    /// <param name="Url"></param>
    /// <param name="postDataStr"></param>
    /// <returns></returns>
    public string HttpGet(string Url, string postDataStr)
    {
        Debug.Log("Url =============================:  " + Url + postDataStr);

        string retString = string.Empty;
        System.Net.HttpWebRequest myRequest = null;
        System.Net.HttpWebResponse myResponse = null;
        System.IO.Stream instream = null;
        System.IO.StreamReader mySr = null;
        try
        {
            // The query text is appended to the URL as given, so callers must pass it already
            // escaped and starting with ?.
            string furl = Url + postDataStr;
            myRequest = (System.Net.HttpWebRequest)WebRequest.Create(furl);
            myRequest.KeepAlive = false;
            myRequest.Method = "GET";
            myRequest.ContentType = "textml;charset=UTF-8";
            myRequest.Timeout = GameSystemController.Instance.HttpTimeOut;
            retString = string.Empty;
            // GetResponse blocks the calling thread until the reply arrives or HttpTimeOut
            // milliseconds pass.
            myResponse = (System.Net.HttpWebResponse)myRequest.GetResponse();
            instream = myResponse.GetResponseStream();
            mySr = new System.IO.StreamReader(instream, System.Text.Encoding.GetEncoding("utf-8"));
            retString = mySr.ReadToEnd();
        }
        catch (Exception ex)
        {
            // Errors are returned as the error JSON without being logged, unlike HttpPost.
            return "{\"error\":\"connectToServer\",\"error_description\":\"" + ex.Message + "\"}";
        }
        finally
        {
            if (mySr != null)
                mySr.Close();

            if (instream != null)
                instream.Close();

            if (myResponse != null)
                myResponse.Close();
            myResponse = null;

            myRequest = null;
        }
        Debug.Log(" ====================== " + retString);
        return retString;
    }

    public string httpPush(string url, string pushStr)
    {
        System.Net.HttpWebRequest request = null;
        System.IO.Stream myRequestStream = null;
        System.Net.HttpWebResponse response = null;
        System.IO.StreamReader readStream = null;
        string respStr;

        try
        {
            // The forced garbage collection and the raised connection limit run on every push;
            // DefaultConnectionLimit is a process-wide ServicePointManager setting, so it affects
            // every later request.
            GC.Collect();
            System.Net.ServicePointManager.DefaultConnectionLimit = 200;
            DateTime dt = System.DateTime.Now;
            Debug.Log(dt.Second);
            Byte[] byteArray = Encoding.UTF8.GetBytes(pushStr);
            request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
            request.KeepAlive = false;
            Debug.Log("pushBeanRequest:　" + request);
            request.Method = "POST";
            request.ContentType = "textml;charset=UTF-8";
            request.Timeout = GameSystemController.Instance.HttpTimeOut;
            // ContentLength is the length of the byte array written below, so the declared and
            // written sizes match.
            request.ContentLength = byteArray.Length;
            // This second assignment replaces the earlier ContentType, so the body is sent as
            // form-urlencoded, matching the json= form text.
            request.ContentType = "application/x-www-form-urlencoded";
            request.Credentials = CredentialCache.DefaultCredentials;
            myRequestStream = request.GetRequestStream();
            myRequestStream.Write(byteArray, 0, byteArray.Length);
            myRequestStream.Close();

            response = (System.Net.HttpWebResponse)request.GetResponse();
            readStream = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
            respStr = readStream.ReadToEnd();
            readStream.Close();
        }
        catch (System.Exception ex)
        {
            DateTime dt = System.DateTime.Now;
            Debug.Log(dt.Second);
            Debug.Log(ex.Message);
            // Push failures are also appended to the main controller's loggerr text, which the
            // other helpers do not do.
            BearMainController.s_bearMainController.loggerr += "\n 链接服务器异常： " + ex.Message;
            return "{\"error\":\"connectToServer\",\"error_description\":\"" + ex.Message + "\"}";
        }
        finally
        {

            request = null;
            myRequestStream = null;
            if (response != null)
                response.Close();
            response = null;
            readStream = null;
        }

        return respStr;
    }

    public string getFile(string url, string postDataStr, string fileName)
    {
        Debug.Log(url);

        System.Net.HttpWebRequest request = null;
        System.Net.HttpWebResponse response = null;
        System.IO.Stream instream = null;
        System.IO.Stream output = null;
        try
        {
            request = (System.Net.HttpWebRequest)WebRequest.Create(url + postDataStr);
            request.KeepAlive = false;
            response = request.GetResponse() as System.Net.HttpWebResponse;
            request.Timeout = GameSystemController.Instance.HttpTimeOut;
            instream = response.GetResponseStream();


            string target = GameDataController.s_gameDataController.localDataController.downLoadDatapath;

            //保存的路径
            Debug.Log(target);
            // The file must land inside the download folder: its full path has to start with the
            // folder path plus separator and be longer than it, so a name like ../x or an empty
            // name throws IOException, which the catch turns into the error JSON.
            string baseDir = Path.GetFullPath(target + "/");
            string filePath = Path.GetFullPath(target + "/" + fileName);
            if (!filePath.StartsWith(baseDir, StringComparison.Ordinal) || filePath.Length <= baseDir.Length)
            {
                throw new IOException("invalid file name: " + fileName);
            }
            // FileMode.Create replaces any existing file with the same name.
            output = new System.IO.FileStream(filePath, System.IO.FileMode.Create);

            // Copies in 2048-byte chunks until Read returns 0 at the end of the stream; a
            // 5000-byte body takes three writes of 2048, 2048 and 904 bytes.
            byte[] b = new byte[2048];
            int n = instream.Read(b, 0, b.Length);
            while (n > 0)
            {
                output.Write(b, 0, n);
                n = instream.Read(b, 0, b.Length);
            }

            output.Close();
            instream.Close();
            response.Close();
            response = null;
            request = null;
        }
        catch (Exception ex)
        {
            return "{\"error\":\"connectToServer\",\"error_description\":\"" + ex.Message + "\"}";
        }
        // "ok" is returned only after the whole body has been written and the streams closed.
        return "ok";
    }

    public string HttpPostGb2312(string Url, string postDataStr)
    {
        // Start and end markers go to the Unity error log and to loggerr; the end marker is
        // written in finally, so it appears on success and on failure.
        UnityEngine.Debug.LogError("开始上传存档");
        BearMainController.s_bearMainController.loggerr += "开始上传存档";

        try
        {
            System.Net.HttpWebRequest myRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(Url);

            myRequest.Method = "POST";
            myRequest.ContentType = "application/x-www-form-urlencoded";
            // The body is sent in GB2312 and ContentLength uses the GB2312 byte count so the two
            // agree, while the reply is read as UTF-8.
            myRequest.ContentLength = System.Text.Encoding.GetEncoding("gb2312").GetByteCount(postDataStr);

            System.IO.Stream myStream = myRequest.GetRequestStream();
            System.IO.StreamWriter myStreamWriter = new System.IO.StreamWriter(myStream, System.Text.Encoding.GetEncoding("gb2312"));
            myStreamWriter.Write(postDataStr);

            myStreamWriter.Close();

            System.Net.HttpWebResponse myResponse = (System.Net.HttpWebResponse)myRequest.GetResponse();
            System.IO.Stream instream = myResponse.GetResponseStream();
            System.IO.StreamReader mySr = new System.IO.StreamReader(instream, System.Text.Encoding.GetEncoding("utf-8"));

            string retString = mySr.ReadToEnd();

            mySr.Close();
            instream.Close();
            return retString;
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.LogError(ex.Message);
            // On failure this returns the bare exception message, not the error JSON the other
            // helpers use, so callers cannot tell it apart from a server reply by the error key.
            return ex.Message;
        }
        finally
        {
            BearMainController.s_bearMainController.loggerr += "上传存档结束";
            UnityEngine.Debug.LogError("上传存档结束");

        }
    }
}
