/*
 * Holds the player's save state in static fields that the rest of the game reads and writes
 * directly. init sizes the progress arrays and Bean lists from the GameData tables, so it must run
 * before ToJson, which builds a single JSON object by hand from all of this state. initLoginData
 * compares the saved last-login date with today to set the daily reward flag, the login streak and
 * the daily missions. The power fields work as a timer: powerDate holds the moment the next point
 * is granted. initPowerTime catches up on elapsed time, updataPowerTimer is polled, and both save
 * through localDataController.SaveLocalBean.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class GameBean
{
	/// <summary>
	/// Set by init, so it refers to whichever instance called init last.
	/// </summary>
	public static GameBean s_gameBean;

	public static string nickName = "玩家";

	public static string zbsState = string.Empty;

	public static int zhangIndex;

	public static int guanIndex;

	public static int player_gold = 0;

	public static int player_diamond = 0;

	public static int player_power = 10;

	public static int player_powerMax = 10;

	public static int player_selectPlayerID = 0;

	public static int player_selectPetID = 0;

	public static int player_vipLv = 0;

	public static int player_loginCount = 0;

	public static int player_isCurrentGameFirstlogin = 0;

	public static int player_isFirstLogin = 0;

	public static int willunlockPlayerId = 0;

	public static int player_huoyue = 0;

	/// <summary>
	/// player_Lv, player_petLv and player_propNum stay null until init sizes them from the GameData
	/// tables.
	/// </summary>
	public static int[] player_Lv;

	public static int[] player_petLv;

	public static int[] player_propNum;

	public static int[] player_huoyueState = new int[5];

	public static long player_powerTime = 0L;

	public static string player_lastLoginTime;

	public static int player_isBuyBear3 = 0;

	public static List<BeanZhang> beanZhang = new List<BeanZhang>();

	public static List<BeanChengjiu> beanChengjiu = new List<BeanChengjiu>();

	public static List<BeanDayMission> beanDayMission = new List<BeanDayMission>();

	public static List<BeanCollect> beanCollect = new List<BeanCollect>();

	public static int tuijiePlayerId = 0;

	public static int isEnterBossLv2 = 0;

	public static int isReward = 0;

	public static int curGuideId = 0;

	public static List<Email> player_emailList = new List<Email>();

	public static int talkingDataYinDaoStep = 0;

	public static int player_buyPowerCount = 0;

	public static int player_buyGoldCount = 0;

	public static bool isPowerDate = false;

	/// <summary>
	/// Starting deadline that initPowerTime copies into powerDate before it catches up on elapsed
	/// time.
	/// </summary>
	public static DateTime oldPowerDate;

	/// <summary>
	/// Absolute time at which the next power point is granted; ToJson stores it as its Ticks count.
	/// </summary>
	private static DateTime powerDate;

	public static List<int> alreadyRewardEmailList = new List<int>();

	public static List<int> alreadyRead = new List<int>();

	public static int payMoni_res = 0;

	public static int payMoni_player = 0;

	public static int payMoni_item = 0;

	public static int payXinshoulibao = 0;

	/// <summary>
	/// Serialized as a 48-value comma-separated string by awardBoxlistToJson.
	/// </summary>
	public static int[] awardBoxState = new int[48];

	public void init()
	{
		Debug.Log("初始化bean 信息");
		s_gameBean = this;
		player_Lv = new int[GameData.DATA_PlayerBase.Count];
		// Entry 0 keeps its default 0 and every other entry becomes -1; three rows give [0,-1,-1].
		for (int i = 0; i < player_Lv.Length; i++)
		{
			if (i != 0)
			{
				player_Lv[i] = -1;
			}
		}
		player_petLv = new int[GameData.DATA_PetBase.Count];
		for (int j = 0; j < player_petLv.Length; j++)
		{
			if (j != 0)
			{
				player_petLv[j] = -1;
			}
		}
		player_propNum = new int[GameData.DATA_ShopItem.Count];
		for (int k = 0; k < player_propNum.Length; k++)
		{
			// Each shop item starts with a count of 2.
			player_propNum[k] = 2;
		}
		player_powerMax = GameData.DATA_Gamebase.powerMax;
		beanZhang.Clear();
		for (int l = 0; l < GameData.DATA_ZhangBase.Count; l++)
		{
			BeanZhang beanZhang = new BeanZhang();
			beanZhang.init(GameData.DATA_ZhangBase[l]);
			GameBean.beanZhang.Add(beanZhang);
		}
		beanChengjiu.Clear();
		for (int m = 0; m < GameData.DATA_Chengjiu.Count; m++)
		{
			BeanChengjiu beanChengjiu = new BeanChengjiu();
			beanChengjiu.id = GameData.DATA_Chengjiu[m].id;
			GameBean.beanChengjiu.Add(beanChengjiu);
		}
		beanCollect.Clear();
		for (int n = 0; n < GameData.DATA_Collect.Count; n++)
		{
			DataCollect dataCollect = GameData.DATA_Collect[n];
			BeanCollect beanCollect = new BeanCollect();
			beanCollect.id = dataCollect.id;
			// One zero progress slot for each entry in that collect row's getGuanID.
			for (int j = 0; j < dataCollect.getGuanID.Length; j++)
			{
				beanCollect.process.Add(0);
			}
			GameBean.beanCollect.Add(beanCollect);
		}
		beanDayMission.Clear();
		for (int i = 0; i < GameData.ToDayMissions.Count; i++)
		{
			BeanDayMission beanDayMission = new BeanDayMission();
			beanDayMission.id = GameData.ToDayMissions[i].id;
			GameBean.beanDayMission.Add(beanDayMission);
		}
	}

	/// <summary>
	/// Joins the values with '_' and drops the trailing separator, so [0,-1,-1] becomes "0_-1_-1".
	/// It needs a non-empty array.
	/// </summary>
	private string player_LvToJson()
	{
		string text = string.Empty;
		for (int i = 0; i < player_Lv.Length; i++)
		{
			text = text + player_Lv[i] + "_";
		}
		text = text.Substring(0, text.Length - 1);
		return text;
	}

	private string player_petLvToJson()
	{
		string text = string.Empty;
		for (int i = 0; i < player_petLv.Length; i++)
		{
			text = text + player_petLv[i] + "_";
		}
		text = text.Substring(0, text.Length - 1);
		return text;
	}

	private string player_propNumToJson()
	{
		string text = string.Empty;
		for (int i = 0; i < player_propNum.Length; i++)
		{
			text = text + player_propNum[i] + "_";
		}
		text = text.Substring(0, text.Length - 1);
		return text;
	}

	private string player_huoyueStateToJson()
	{
		string text = string.Empty;
		for (int i = 0; i < player_huoyueState.Length; i++)
		{
			text = text + player_huoyueState[i] + "_";
		}
		text = text.Substring(0, text.Length - 1);
		return text;
	}

	/// <summary>
	/// Concatenates each mission's ToJson output followed by a comma, then swaps the trailing comma
	/// for ']', so two items give "[a,b]".
	/// </summary>
	private string renwuToJson()
	{
		string text = string.Empty;
		text += "[";
		for (int i = 0; i < beanDayMission.Count; i++)
		{
			text = text + beanDayMission[i].ToJson() + ",";
		}
		text = text.Substring(0, text.Length - 1);
		return text + "]";
	}

	private string chengjiuToJson()
	{
		string text = string.Empty;
		text += "[";
		for (int i = 0; i < beanChengjiu.Count; i++)
		{
			text = text + beanChengjiu[i].ToJson() + ",";
		}
		text = text.Substring(0, text.Length - 1);
		return text + "]";
	}

	private string BeanCollectToJson()
	{
		string text = string.Empty;
		text += "[";
		for (int i = 0; i < beanCollect.Count; i++)
		{
			text = text + beanCollect[i].ToJson() + ",";
		}
		text = text.Substring(0, text.Length - 1);
		return text + "]";
	}

	private string BeanZhangToJson()
	{
		string text = string.Empty;
		text += "[";
		for (int i = 0; i < beanZhang.Count; i++)
		{
			text = text + beanZhang[i].ToJson() + ",";
		}
		text = text.Substring(0, text.Length - 1);
		return text + "]";
	}

	/// <summary>
	/// Comma-joins the ids, so [3,7] becomes "3,7". The length check makes an empty list return an
	/// empty string.
	/// </summary>
	public string alreadyRewardEmailListToJson()
	{
		string text = string.Empty;
		for (int i = 0; i < alreadyRewardEmailList.Count; i++)
		{
			text = text + alreadyRewardEmailList[i] + ",";
		}
		if (text.Length > 0)
		{
			text = text.Substring(0, text.Length - 1);
		}
		return text;
	}

	public string alreadyEmailistToJson()
	{
		string text = string.Empty;
		for (int i = 0; i < alreadyRead.Count; i++)
		{
			text = text + alreadyRead[i] + ",";
		}
		if (text.Length > 0)
		{
			text = text.Substring(0, text.Length - 1);
		}
		return text;
	}

	public string awardBoxlistToJson()
	{
		string text = string.Empty;
		for (int i = 0; i < awardBoxState.Length; i++)
		{
			text = text + awardBoxState[i] + ",";
		}
		if (text.Length > 0)
		{
			text = text.Substring(0, text.Length - 1);
		}
		return text;
	}

	/// <summary>
	/// Every scalar is written inside quotes, so readers must parse numbers from strings. The four
	/// Bean lists go in unquoted as raw JSON arrays. nickName is written as an escaped JSON string.
	/// </summary>
	public string ToJson()
	{
		// Placeholders 0 to 35 must stay in step with the argument order. Level arrays are
		// underscore-joined, the email and award-box lists are comma-joined, and powerDate is
		// written as Ticks.
		string text = string.Format("\"player_Lv\":\"{0}\",\"player_petLv\":\"{1}\",\"player_propNum\":\"{2}\",\"player_gold\":\"{3}\",\"player_diamond\":\"{4}\",\"player_power\":\"{5}\",\"player_powerMax\":\"{6}\",\"player_powerTime\":\"{7}\",\"player_vipLv\":\"{8}\",\"player_lastLoginTime\":\"{9}\",\"player_loginCount\":\"{10}\",\"player_huoyue\":\"{11}\",\"player_huoyueState\":\"{12}\",\"beanZhang\":{13},\"beanChengjiu\":{14},\"beanCollect\":{15},\"player_selectPlayerID\":\"{16}\",\"player_selectPetID\":\"{17}\",\"isBuyBear3\":\"{18}\",\"player_buyGoldCount\":\"{19}\",\"player_buyPowerCount\":\"{20}\",\"beanRenwu\":{21},\"alreadyRewardEmailList\":\"{22}\",\"player_isFirstLogin\":\"{23}\",\"curGuideId\":\"{24}\",\"powerDate\":\"{25}\",\"talkingDataYinDaoStep\":\"{26}\",\"player_zhangIndex\":\"{27}\",\"player_guanIndex\":\"{28}\",\"player_alreadyEmails\":\"{29}\",\"payMoni_res\":\"{30}\",\"payMoni_player\":\"{31}\",\"payMoni_item\":\"{32}\",\"awardBox\":\"{33}\",\"payXinshoulibao\":\"{34}\",\"nickName\":{35}", player_LvToJson(), player_petLvToJson(), player_propNumToJson(), player_gold, player_diamond, player_power, player_powerMax, player_powerTime, player_vipLv, player_lastLoginTime, player_loginCount, player_huoyue, player_huoyueStateToJson(), BeanZhangToJson(), chengjiuToJson(), BeanCollectToJson(), player_selectPlayerID, player_selectPetID, player_isBuyBear3, player_buyGoldCount, player_buyPowerCount, renwuToJson(), alreadyRewardEmailListToJson(), player_isFirstLogin, curGuideId, powerDate.Ticks, talkingDataYinDaoStep, zhangIndex, guanIndex, alreadyEmailistToJson(), payMoni_res, payMoni_player, payMoni_item, awardBoxlistToJson(), payXinshoulibao, new JsonData(nickName).ToJson());
		return "{" + text + "}";
	}

	public static string getStringDate()
	{
		// Formats with the current culture; getDays parses the value back through
		// Convert.ToDateTime, which also uses the current culture.
		return DateTime.Now.ToString();
	}

	/// <summary>
	/// Returns -1 for a missing first date, which initLoginData treats like a gap of two or more
	/// days. Counts calendar days, so 23:00 to 01:00 the next day gives 1.
	/// </summary>
	public static int getDays(string date1, string date2)
	{
		if (date1 == null || date1 == string.Empty)
		{
			return -1;
		}
		DateTime d = Convert.ToDateTime(date1);
		DateTime d2 = Convert.ToDateTime(date2);
		return d2.Date.Subtract(d.Date).Days;
	}

	public void initLoginData()
	{
		Debug.Log(player_lastLoginTime);
		int days = getDays(player_lastLoginTime, getStringDate());
		// A gap of 0 days means no reward. A gap of 1 extends the streak, capped at 6, so 5
		// becomes 6 and 6 stays 6. Any other value, including -1 for no saved date or a negative
		// gap, grants the reward and resets the streak to 0.
		if (days == 0)
		{
			isReward = 0;
		}
		else if (days == 1)
		{
			isReward = 1;
			if (player_loginCount >= 6)
			{
				player_loginCount = 6;
			}
			else
			{
				player_loginCount++;
			}
		}
		else
		{
			isReward = 1;
			player_loginCount = 0;
		}
		Debug.Log(days);
		if (isReward == 1)
		{
			// On a new day, GameData.getDayMission regenerates the missions and the bean list is
			// rebuilt with fresh progress.
			GameData.getDayMission();
			beanDayMission.Clear();
			for (int i = 0; i < GameData.ToDayMissions.Count; i++)
			{
				BeanDayMission beanDayMission = new BeanDayMission();
				beanDayMission.id = GameData.ToDayMissions[i].id;
				GameBean.beanDayMission.Add(beanDayMission);
			}
			return;
		}
		Debug.Log("读取存档中的随机生成的每日任务");
		// On the same day, today's mission list is rebuilt from the first five saved mission ids,
		// each used as an index into DATA_DayMission, so at least five saved missions are
		// required.
		GameData.ToDayMissions.Clear();
		for (int j = 0; j < 5; j++)
		{
			GameData.ToDayMissions.Add(GameData.DATA_DayMission[beanDayMission[j].id]);
		}
	}

	public void OpenLevel()
	{
		if (BearMainController.s_bearMainController.isOpenAllLevel)
		{
			// Applies only when the controller's isOpenAllLevel flag is set. Levels 0 to 10 of the
			// first four chapters are set to state 3 and level 11 to 0, which requires at least
			// four chapters of twelve levels each.
			for (int i = 0; i < 4; i++)
			{
				for (int j = 0; j < 12; j++)
				{
					beanZhang[i].guan[j].state = 3;
					if (j == 11)
					{
						beanZhang[i].guan[j].state = 0;
					}
				}
			}
		}
	}

	/// <summary>
	/// Restarts the countdown from now after a point is granted, or stops it once power is full.
	/// </summary>
	private static void setPowerTimer()
	{
		if (player_power < player_powerMax)
		{
			powerDate = DateTime.Now.AddSeconds(GameData.DATA_Gamebase.powerCDTIme);
			isPowerDate = true;
		}
		else
		{
			isPowerDate = false;
		}
	}

	public static void setUsePowerTimer()
	{
		// Starts a countdown only if none is running, so spending power mid-countdown does not
		// push back the next grant.
		if (!isPowerDate && player_power < player_powerMax)
		{
			powerDate = DateTime.Now.AddSeconds(GameData.DATA_Gamebase.powerCDTIme);
			isPowerDate = true;
		}
	}

	public static void updataPowerTimer()
	{
		// Polled; each call grants at most one point and saves immediately.
		if (isPowerDate)
		{
			if (powerDate < DateTime.Now)
			{
				player_power++;
				GameDataController.s_gameDataController.localDataController.SaveLocalBean();
				setPowerTimer();
			}
			if (player_power >= player_powerMax)
			{
				isPowerDate = false;
			}
		}
	}

	public static string getPowerTime()
	{
		// Uses only the Minutes and Seconds parts of the remaining time, so 1h05m10s shows
		// "05:10".
		return $"{(powerDate - DateTime.Now).Minutes:D2}:{(powerDate - DateTime.Now).Seconds:D2}";
	}

	public void initPowerTime()
	{
		powerDate = oldPowerDate;
		// Grants one point per cooldown that elapsed, advancing the deadline from the previous
		// deadline rather than from now so leftover time carries over. Worked example: cooldown
		// 300s, oldPowerDate 12:00, now 12:12, power 5 of 10. Points are granted at 12:00, 12:05
		// and 12:10, leaving power 8 with the next point due at 12:15.
		while (true)
		{
			isPowerDate = true;
			if (player_power < player_powerMax)
			{
				if (powerDate < DateTime.Now)
				{
					player_power++;
					GameDataController.s_gameDataController.localDataController.SaveLocalBean();
				}
				else
				{
					break;
				}
			}
			else
			{
				isPowerDate = false;
				break;
			}
			// Once power reaches max the deadline is no longer advanced; the next pass clears
			// isPowerDate and exits.
			if (player_power < player_powerMax)
			{
				powerDate = powerDate.AddSeconds(GameData.DATA_Gamebase.powerCDTIme);
			}
		}
	}

	/// <summary>
	/// For each chapter, counts levels from the start while their state is above 0 and stops at the
	/// first one that is not, so states [3,3,0,3] contribute 2.
	/// </summary>
	public static int getGuanJindu()
	{
		int count = 0;
		for (int i = 0; i < beanZhang.Count; i++)
		{
			for (int j = 0; j < beanZhang[i].guan.Count; j++)
			{
				if (beanZhang[i].guan[j].state > 0)
				{
					count++;
				}
				else
				{
					break;
				}
			}
		}
		return count;
	}
}
