/*
 * Keeps every JSON table in static fields. LoadTables reads each file through
 * JsonResourcesController, maps it onto the Data classes with LitJson, and then draws today's
 * missions. Every table stays null until LoadTables has run, and one failing file stops the tables
 * after it from loading.
 */
using System;
using System.Collections.Generic;
using BaseAsset;
using LitJson;

public class GameData
{
	public static List<DataPlayerBase> DATA_PlayerBase;

	public static List<DataPetBase> DATA_PetBase;

	public static List<DataShopItem> DATA_ShopItem;

	public static DataGamebase DATA_Gamebase;

	public static List<DataZhangBase> DATA_ZhangBase;

	public static List<DataChengjiu> DATA_Chengjiu;

	public static List<DataCollect> DATA_Collect;

	public static List<DataDayMission> DATA_DayMission;

	/// <summary>
	/// Created up front, so it reads as empty rather than null before the tables load.
	/// </summary>
	public static List<DataDayMission> ToDayMissions = new List<DataDayMission>();

	public static List<DataGGTuijian> Data_GuoguanTuijian;

	/// <summary>
	/// One shared generator, so repeated draws do not restart from the same seed.
	/// </summary>
	private static Random random = new Random();

	public static void LoadTables(JsonResourcesController jsonResources)
	{
		DATA_PlayerBase = Load<List<DataPlayerBase>>(jsonResources, "PlayerBase.txt");
		DATA_PetBase = Load<List<DataPetBase>>(jsonResources, "PetBase.txt");
		DATA_ShopItem = Load<List<DataShopItem>>(jsonResources, "ShopItem.txt");
		DATA_Gamebase = Load<DataGamebase>(jsonResources, "Gamebase.txt");
		DATA_ZhangBase = Load<List<DataZhangBase>>(jsonResources, "ZhangBase.txt");
		DATA_Chengjiu = Load<List<DataChengjiu>>(jsonResources, "Chengjiu.txt");
		DATA_Collect = Load<List<DataCollect>>(jsonResources, "Collect.txt");
		DATA_DayMission = Load<List<DataDayMission>>(jsonResources, "DayMission.txt");
		Data_GuoguanTuijian = Load<List<DataGGTuijian>>(jsonResources, "GuoguanTuijian.txt");
		getDayMission();
	}

	private static T Load<T>(JsonResourcesController jsonResources, string fileName)
	{
		return JsonMapper.ToObject<T>(jsonResources.GetJsonTextByName(fileName).text);
	}

	public static void getDayMission()
	{
		ToDayMissions.Clear();
		// Picks come from a copy, so DATA_DayMission stays whole and no mission is drawn twice;
		// with fewer than five rows, all of them are taken in random order.
		List<DataDayMission> pool = new List<DataDayMission>(DATA_DayMission);
		while (ToDayMissions.Count < 5 && pool.Count > 0)
		{
			int i = random.Next(pool.Count);
			ToDayMissions.Add(pool[i]);
			pool.RemoveAt(i);
		}
	}
}
