/*
 * Checks the local save and the timers kept in GameBean's static fields. Tests boot without a
 * server, and passing fresh: false restarts while keeping PlayerPrefs, which is how a saved bean
 * is read back. The login and stamina tests set stored times relative to DateTime.Now and call the
 * init methods directly, so each expected count follows from the gap chosen.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class SaveTests
{
    /// <summary>
    /// Read on each use, because every Boot.Start can replace the controller behind
    /// GameDataController.
    /// </summary>
    private static LocalDataController LocalData { get { return GameDataController.s_gameDataController.localDataController; } }

    [Fact]
    public void SavedBeanComesBackOnTheNextStartAndClearEmptiesThePrefs()
    {
        Boot.Start(isConnect: false);
        GameBean.player_gold = 1234;
        GameBean.player_diamond = 56;
        GameBean.player_Lv[2] = 3;
        GameBean.player_petLv[1] = 2;
        GameBean.player_propNum[0] = 9;
        GameBean.beanZhang[1].guan[4].state = 2;
        GameBean.beanZhang[0].boxState[1] = 1;
        GameBean.beanCollect[0].process[2] = 1;
        GameBean.beanChengjiu[1].state = 1;
        GameBean.beanDayMission[3].state = 2;
        GameBean.alreadyRead.Add(7);
        GameBean.awardBoxState[5] = 1;
        // Quotes and a backslash make the nickname depend on the save's escaping on the way out
        // and back.
        GameBean.nickName = "bear \"fan\" \\";
        int missionId = GameBean.beanDayMission[3].id;
        LocalData.SaveLocalBean();

        Boot.Start(fresh: false, isConnect: false);

        Assert.Equal(1234, GameBean.player_gold);
        Assert.Equal(56, GameBean.player_diamond);
        Assert.Equal(3, GameBean.player_Lv[2]);
        Assert.Equal(2, GameBean.player_petLv[1]);
        Assert.Equal(9, GameBean.player_propNum[0]);
        Assert.Equal(2, GameBean.beanZhang[1].guan[4].state);
        Assert.Equal(1, GameBean.beanZhang[0].boxState[1]);
        Assert.Equal(1, GameBean.beanCollect[0].process[2]);
        Assert.Equal(1, GameBean.beanChengjiu[1].state);
        Assert.Equal(2, GameBean.beanDayMission[3].state);
        Assert.Equal(missionId, GameData.ToDayMissions[3].id);
        Assert.Contains(7, GameBean.alreadyRead);
        Assert.Equal(1, GameBean.awardBoxState[5]);
        Assert.Equal("bear \"fan\" \\", GameBean.nickName);

        // The saved awardBox list is cut to two entries before the restart; entry 0 comes from it,
        // and entry 5, set to 1 earlier, is expected to fall back to 0.
        Boot.Start(fresh: false, isConnect: false, beforeStart: s =>
            PlayerPrefs.SetString("localbean", Regex.Replace(PlayerPrefs.GetString("localbean"), "\"awardBox\":\"[^\"]*\"", "\"awardBox\":\"1,0\"")));
        Assert.Equal(1, GameBean.awardBoxState[0]);
        Assert.Equal(0, GameBean.awardBoxState[5]);

        LocalData.ClearLocalBean();
        Assert.False(PlayerPrefs.HasKey("localbean"));
        Assert.False(PlayerPrefs.HasKey("ram"));
    }

    [Fact]
    public void LoginGapsDecideTheStreakAndTheMissions()
    {
        Boot.Start(isConnect: false);
        GameBean bean = GameBean.s_gameBean;
        GameBean.beanDayMission[0].state = 2;

        GameBean.player_loginCount = 2;
        GameBean.player_lastLoginTime = DateTime.Now.ToString();
        // A last login of now counts as the same day: no reward, the streak stays at 2 and the
        // finished mission keeps its state.
        bean.initLoginData();
        Assert.Equal(0, GameBean.isReward);
        Assert.Equal(2, GameBean.player_loginCount);
        Assert.Equal(2, GameBean.beanDayMission[0].state);

        // A one-day gap gives the reward, adds one to the streak and deals a fresh set of five
        // missions with state 0.
        GameBean.player_lastLoginTime = DateTime.Now.AddDays(-1).ToString();
        bean.initLoginData();
        Assert.Equal(1, GameBean.isReward);
        Assert.Equal(3, GameBean.player_loginCount);
        Assert.Equal(5, GameBean.beanDayMission.Count);
        Assert.Equal(0, GameBean.beanDayMission[0].state);

        // At 6, a one-day gap leaves the streak at 6; the three-day gap below resets it to 0.
        GameBean.player_loginCount = 6;
        GameBean.player_lastLoginTime = DateTime.Now.AddDays(-1).ToString();
        bean.initLoginData();
        Assert.Equal(6, GameBean.player_loginCount);

        GameBean.player_lastLoginTime = DateTime.Now.AddDays(-3).ToString();
        bean.initLoginData();
        Assert.Equal(0, GameBean.player_loginCount);

        // getDays counts calendar days, not 24-hour spans: 23:00 to 01:00 the next day gives 1,
        // while 01:00 to 23:00 on the same day gives 0.
        DateTime night = new DateTime(2026, 12, 13, 23, 0, 0);
        Assert.Equal(1, GameBean.getDays(night.ToString(), night.AddHours(2).ToString()));
        Assert.Equal(0, GameBean.getDays(night.AddHours(-22).ToString(), night.ToString()));
    }

    private static long Deadline()
    {
        return long.Parse(Regex.Match(GameBean.s_gameBean.ToJson(), "\"powerDate\":\"(\\d+)\"").Groups[1].Value);
    }

    [Fact]
    public void StaminaCooldownRunsOnceAndCatchesUpToTheMaximum()
    {
        Boot.Start(isConnect: false);
        GameBean.player_power = 5;
        GameBean.setUsePowerTimer();
        long deadline = Deadline();
        // A fresh timer shows five minutes, or one second less if the clock ticks in between; the
        // second call at power 4 must not move the deadline.
        Assert.Contains(GameBean.getPowerTime(), new[] { "05:00", "04:59" });
        GameBean.player_power = 4;
        GameBean.setUsePowerTimer();
        Assert.Equal(deadline, Deadline());

        GameBean.player_power = 5;
        // The expected counts fit oldPowerDate being a deadline already passed, worth one point,
        // plus one point per further 300 s. So 1000 s gives 5 + 1 + 3 = 9, a day is held at the
        // maximum of 10 with the timer off, and 299 s gives 6 with the next point about 1 s away,
        // which the sleep and one frame turn into 7.
        GameBean.oldPowerDate = DateTime.Now.AddSeconds(-1000);
        GameBean.s_gameBean.initPowerTime();
        Assert.Equal(9, GameBean.player_power);

        GameBean.oldPowerDate = DateTime.Now.AddDays(-1);
        GameBean.s_gameBean.initPowerTime();
        Assert.Equal(10, GameBean.player_power);
        Assert.False(GameBean.isPowerDate);

        GameBean.player_power = 5;
        GameBean.oldPowerDate = DateTime.Now.AddSeconds(-299);
        GameBean.s_gameBean.initPowerTime();
        Assert.Equal(6, GameBean.player_power);
        System.Threading.Thread.Sleep(1200);
        EngineLoop.RunFrame(0.05f);
        Assert.Equal(7, GameBean.player_power);
    }

    [Fact]
    public void OpenAllLevelAndProgressCountFromEachChaptersStart()
    {
        Boot.Start(isConnect: false);
        GameBean.beanZhang[0].guan[0].state = 1;
        GameBean.beanZhang[0].guan[1].state = 3;
        GameBean.beanZhang[0].guan[2].state = 2;
        GameBean.beanZhang[0].guan[4].state = 1;
        GameBean.beanZhang[1].guan[1].state = 1;
        // Progress counts opened levels from each chapter's first level up to the first closed
        // one: chapter 0 gives 3 and stops before guan[4], and chapter 1 gives 0 because its
        // guan[0] is closed.
        Assert.Equal(3, GameBean.getGuanJindu());

        BearMainController.s_bearMainController.isOpenAllLevel = true;
        // With isOpenAllLevel set, OpenLevel opens up to chapter 3's guan[10] and leaves guan[11]
        // closed.
        GameBean.s_gameBean.OpenLevel();
        Assert.Equal(3, GameBean.beanZhang[3].guan[10].state);
        Assert.Equal(0, GameBean.beanZhang[3].guan[11].state);
        Assert.Equal(44, GameBean.getGuanJindu());
    }

    [Fact]
    public void DesGivesTheTextBackAndLeavesNonBase64Alone()
    {
        string secret = LocalDataController.EncryptDES("存档 save", LocalDataController.desKey);
        Assert.NotEqual("存档 save", secret);
        Assert.Equal("存档 save", LocalDataController.DecryptDES(secret, LocalDataController.desKey));
        // Input that is not Base64 comes back unchanged instead of throwing.
        Assert.Equal("not base64!", LocalDataController.DecryptDES("not base64!", LocalDataController.desKey));
    }
}
