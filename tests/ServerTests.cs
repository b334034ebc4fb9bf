/*
 * Runs the game against the test server held by Boot's Scene, covering save syncing, update-file
 * downloads, switch and notice fetches, URL building and the HTTP helpers. beforeStart lets a test
 * start the server and load it with saves, files or switch values before the game boots, so the
 * startup requests see them. CallEach makes the helper calls in a fixed order, and two tests read
 * its answers by index, once with a running server and once with one that was started and then
 * disposed.
 */
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

public class ServerTests
{
    [Fact]
    public void NewerServerSaveReplacesTheLocalOneAndANewerLocalSaveIsKept()
    {
        Boot.Start(isConnect: false);
        GameBean.player_gold = 777;
        string serverSave = GameBean.s_gameBean.ToJson();

        // The server copy at counter 5 wins over the empty local state: its gold is loaded and the
        // local ram counter becomes one higher, 6.
        Scene scene = Boot.Start(beforeStart: s => { s.server.Start(); s.server.PutSave("0", serverSave, 5); });
        Assert.Equal(777, GameBean.player_gold);
        Assert.Equal(6, PlayerPrefs.GetInt("ram"));

        GameBean.player_gold = 800;
        GameBean.nickName = "Jo & \"Bo\"+1";
        GameDataController.s_gameDataController.localDataController.SaveLocalBean();
        // Now the local save is the newer one, so it is kept and sent up. The nickname with & and
        // quotes must reach the server JSON with its quotes escaped, and afterwards the server
        // counter reads 6 and the local one 7.
        Boot.Start(fresh: false, beforeStart: s => { s.server.Start(); s.server.PutSave("0", serverSave, 6); });
        Assert.Equal(800, GameBean.player_gold);
        Assert.Contains("\"player_gold\":\"800\"", Boot.scene.server.GetSave("0"));
        Assert.Contains("\"nickName\":\"Jo & \\\"Bo\\\"+1\"", Boot.scene.server.GetSave("0"));
        Assert.Equal(6, Boot.scene.server.GetRam("0"));
        Assert.Equal(7, PlayerPrefs.GetInt("ram"));
    }

    [Fact]
    public void ListedUpdateFilesAreWrittenIntoTheDownloadFolderOnly()
    {
        Scene scene = Boot.Start(beforeStart: s =>
        {
            s.server.Start();
            s.server.AddUpFile("level.txt", Encoding.UTF8.GetBytes("stage data"));
            // A name that climbs out of the download folder is requested like the other file but
            // must not be written outside it, hence two getFile.do calls for one stored file.
            s.server.AddUpFile("../outside.txt", Encoding.UTF8.GetBytes("escaped"));
        });
        string folder = GameDataController.s_gameDataController.localDataController.downLoadDatapath;
        try
        {
            Assert.Equal("stage data", File.ReadAllText(Path.Combine(folder, "level.txt")));
            Assert.False(File.Exists(Path.Combine(folder, "../outside.txt")));
            Assert.Equal(2, scene.server.paths.FindAll(p => p.EndsWith("getFile.do")).Count);
            Assert.Equal("", PlayerPrefs.GetString("upGroudVersion"));

            for (int i = 0; i < 2; i++)
            {
                File.Delete(Path.Combine(folder, "level.txt"));
                scene = Boot.Start(fresh: false, beforeStart: s => { s.server.Start(); s.server.AddUpFile("level.txt", Encoding.UTF8.GetBytes("stage data")); });
                Assert.Equal(i == 0, File.Exists(Path.Combine(folder, "level.txt")));
                Assert.Equal("1.0.0.1", PlayerPrefs.GetString("upGroudVersion"));
            }
            Assert.DoesNotContain(scene.server.paths, p => p.EndsWith("getFile.do"));
        }
        finally
        {
            // The downloaded file is removed even when an assertion fails, so later starts do not
            // find it in the shared folder.
            File.Delete(Path.Combine(folder, "level.txt"));
        }
    }

    [Fact]
    public void ContantAwakeFetchesTheSwitchesAndTheNoticeAndSetsItsUrls()
    {
        Scene scene = Boot.Start(beforeStart: s => { s.server.Start(); s.server.switches[6] = 1; s.server.switches[21] = 1; });

        // Switches 6 and 21, set on the server, come through; 18, left unset, stays 0.
        Assert.Equal(1, MarketingController.Instance.isOn[6]);
        Assert.Equal(1, MarketingController.Instance.isOn[21]);
        Assert.Equal(0, MarketingController.Instance.isOn[18]);
        Assert.Contains("/zbRank/user/u_getActivity.do", scene.server.paths);
        Assert.Equal(scene.server.Url + "/JallenixGame/user/getUpFiles.do", Contant.URL_getUpFiles);
        Assert.Equal(scene.server.Url + "/JallenixGame/user/getFile.do", Contant.URL_getFile);
        Assert.Equal(scene.server.Url + "/JallenixGame/user/addMachine.do", Contant.URL_REG);
    }

    [Fact]
    public void SetUrlPointsEachUrlAtTheGivenServer()
    {
        Contant.setURL("http://host:1");
        Assert.Equal("http://host:1/JallenixGame/user/syncUser.do", Contant.URL_BASEDATA);
        Assert.Equal("http://host:1/JallenixGame/user/getCs.do", Contant.URL_ONOFF);
        Assert.Equal("http://host:1/JallenixGame/user/mailList.do", Contant.URL_MAILLIST);
        Assert.Equal("http://host:1/JallenixGame/user/getCdKey.do", Contant.URL_CDK);
        Assert.Equal("http://host:1/JallenixGame/user/getQB.do", Contant.URL_getQB);
        Assert.Equal("http://host:1/JallenixGame/user/getQQNum.do", Contant.URL_getQQNum);
        // URL_DOWNURL is built on /user without the /JallenixGame part, and the ranking and notice
        // calls use /zbRank.
        Assert.Equal("http://host:1/user/getFile.do", Contant.URL_DOWNURL);
        Assert.Equal("http://host:1/zbRank/user/u_getActivity.do", Contant.URL_getNotice);
        Assert.Equal("http://host:1/zbRank/user/u_myRank.do", Contant.URL_getMyTop);
        Assert.Equal("http://host:1/zbRank/user/u_topRank.do", Contant.URL_getWorldTop);
        Assert.Equal("http://host:1/zbRank/user/getNewName.do", Contant.URL_getNewName);
        Assert.Equal("http://host:1/zbRank/user/u_checkMyJiang.do", Contant.URL_getWinner);
        Assert.Equal("http://host:1/zbRank/user/u_upTel.do", Contant.URL_getPhoneNum);
        Assert.Equal("http://host:1/zbRank/user/u_upSorce.do", Contant.URL_getNewScore);
    }

    // Each call with the answers it gets: the stand-in's echo of what it sent, or the connection error.
    private static string[] CallEach()
    {
        HttpTools ht = new HttpTools();
        // The URLs are pointed back at the current server in case an earlier test moved them.
        Contant.setURL(Contant.serverUrl);
        return new string[]
        {
            FHttp.addMachine("1001", "1", "1.0", "ICCID", "IMEI", "IMSI", "0", "10", "m", "MAC", "IP", "AID", "BRAND", "U"),
            FHttp.mailList("1001", "U", "3,4"),
            FHttp.getCDKey("1001", "KEY\"9", "U"),
            FHttp.httpGetVersionWithPost("1", "1.0", "1001", "0.0.0.7"),
            FHttp.GetOnOffValue("1", "1.0", "1001", "0"),
            FHttp.http_getMyTop(),
            FHttp.http_getWorldTop(),
            FHttp.http_getNewName("NEW & #1+"),
            FHttp.http_getWinner(),
            FHttp.http_getPhoneNum("13800000000"),
            FHttp.http_getNewScore("99", "0"),
            FHttp.http_getQB(),
            FHttp.getQQNum("555"),
            ht.HttpPost(Contant.serverUrl + "/post.do", "json={\"p\":\"POST1\"}"),
            ht.HttpPostGb2312(Contant.serverUrl + "/post.do", "json={\"p\":\"玩家\"}"),
        };
    }

    [Fact]
    public void EveryCallReachesTheServerWithItsParameters()
    {
        Scene scene = Boot.Start();
        // Switch 1 and a listed file give the on-off and version calls something to echo: the isOn
        // array and the file name.
        scene.server.switches[1] = 1;
        scene.server.AddUpFile("level.txt", new byte[0]);
        string[] answers = CallEach();
        string[] sent = { "\"iccid\":\"ICCID\"", "\"mails\":\"3,4\"", "\"key\":\"KEY\\\"9\"", "\"name\":\"level.txt\"", "\"isOn\":[0,1,0", "\"gameUid\":\"1001\"",
            "\"groupId\":\"1\"", "\"newName\":\"NEW & #1+\"", "\"cid\":\"1\"", "\"tel\":\"13800000000\"", "\"score\":\"99\"", "\"gid\":\"1001\"", "\"qqNum\":\"555\"",
            "\"p\":\"POST1\"", "\"p\":\"玩家\"" };
        for (int i = 0; i < sent.Length; i++)
        {
            // Each answer must be a success echo holding the parameter sent at the same index; the
            // message names the failing index and answer.
            Assert.True(answers[i].StartsWith("{\"code\":0"), i + answers[i]);
            Assert.Contains(sent[i], answers[i]);
        }
    }

    [Fact]
    public void WithNoServerTheLocalSaveIsUsedAndEachCallAnswersTheConnectionError()
    {
        Boot.Start(isConnect: false);
        GameBean.player_gold = 321;
        GameDataController.s_gameDataController.localDataController.SaveLocalBean();

        // Starting and then disposing the server leaves nothing answering at its address, so the
        // start falls back to the local save and logs the connection error text.
        Boot.Start(fresh: false, beforeStart: s => { s.server.Start(); s.server.Dispose(); });
        Assert.Equal(321, GameBean.player_gold);
        Assert.Contains("链接服务器异常", BearMainController.s_bearMainController.loggerr);

        string[] answers = CallEach();
        // Every call but the last answers the connectToServer error; the last, the GB2312 post, is
        // expected to return text without any JSON.
        for (int i = 0; i < answers.Length - 1; i++)
        {
            Assert.StartsWith("{\"error\":\"connectToServer\"", answers[i]);
        }
        Assert.DoesNotContain("{", answers[answers.Length - 1]);
    }
}
