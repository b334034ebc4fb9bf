/*
 * Plain data shapes for the player's profile and for bears. The profile holds a nickname, sex,
 * device code and FTG count. Each bear has stats, skills and per-level upgrade costs. The
 * controller itself only keeps one PlayerInfoStruct and a link to its PlayerInfoController.
 */
using System.Collections.Generic;

public class PlayerInfoStructController
{
	public struct PlayerInfoStruct
	{
		public UserPlayerInfoStruct userPlayerInfoStruct;

		public UserPlayerFTGStruct userPlayerFTGStruct;
	}

	public struct UserPlayerInfoStruct
	{
		public string userNickName;

		public int userRoleSex;

		public string userDeviceMacCoded;
	}

	public struct UserPlayerFTGStruct
	{
		public int userFTG;
	}

	public struct BearInfoStruct
	{
		public int id;

		public string name;

		public int attack;

		public int openCost;

		public string characterDescription;

		public int animationID;

		/// <summary>
		/// The list is a reference, so copies of a BearInfoStruct share the same skill list.
		/// </summary>
		public List<BearSkillStruct> bearSkillStrctList;
	}

	public struct BearSkillStruct
	{
		public string nameEN;

		public string nameCN;

		public List<BearSkillLevelStruct> bearSkillLevelStructList;
	}

	public struct BearSkillLevelStruct
	{
		public int levelNum;

		public float coefficient;

		public int upgradeCost;
	}

	internal PlayerInfoController m_playerInfoController;

	internal PlayerInfoStruct m_playerInfoStruct;

	/// <summary>
	/// PlayerInfoStruct is a struct, so this getter returns a copy. Changing a field of the result
	/// leaves m_playerInfoStruct as it was; assign the whole struct through the setter instead.
	/// </summary>
	internal PlayerInfoStruct PlayerInfoStructMemory
	{
		get
		{
			return m_playerInfoStruct;
		}
		set
		{
			m_playerInfoStruct = value;
		}
	}

	public void Initialization(PlayerInfoController playerInfoController)
	{
		m_playerInfoController = playerInfoController;
	}
}
