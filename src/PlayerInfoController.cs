/*
 * Builds the player's starting profile and the list of playable bears. Initlialization creates a
 * PlayerInfoStructController bound to this instance and stores a default profile in it. It then
 * parses the JSON text asset Character.txt into BearInfoStruct entries, each holding its skills
 * and each skill its level rows. The asset is fetched by a field initializer, so it is looked up
 * when the object is constructed, before Initlialization runs.
 */
using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using UnityEngine;
using BaseAsset;

public class PlayerInfoController
{
	
	protected BearMainController m_BearMainController;
	protected PlayerInfoStructController m_playerInfoStructController;
	
	// 在表单上选择的要玩的关卡
	protected string userSelectLevelNumber = string.Empty;
	// 在表单上选择的要玩的章节
	protected string userSelectChapterNumber = string.Empty;
	
	
	/// <summary>
	/// Runs at construction, so BearMainController.s_bearMainController and its JSON resource
	/// controller must already exist when this class is created.
	/// </summary>
	TextAsset bearInfoJson = BearMainController.s_bearMainController.JsonResourcesControllerMemory.GetJsonTextByName("Character.txt");
	

	List<PlayerInfoStructController.BearInfoStruct> bearList = new List<PlayerInfoStructController.BearInfoStruct>();
	/// <summary>
	/// bear, skill and skillLevel are scratch fields reassigned to a fresh instance before each
	/// entry is filled, so list entries never share one object.
	/// </summary>
	PlayerInfoStructController.BearInfoStruct bear = new PlayerInfoStructController.BearInfoStruct();
	PlayerInfoStructController.BearSkillStruct skill = new PlayerInfoStructController.BearSkillStruct();
	PlayerInfoStructController.BearSkillLevelStruct skillLevel = new PlayerInfoStructController.BearSkillLevelStruct();
	
	internal BearMainController BearMainControllerMemory
	{
		set{m_BearMainController = value;}
		get{return m_BearMainController;}
	}
	internal PlayerInfoStructController PlayerInfoStructControllerMemory
	{
		set{m_playerInfoStructController = value;}
		get{return m_playerInfoStructController;}
	}

	public void Initlialization(BearMainController bearMainController)
	{
		// The struct controller is created and bound before IniFunc because IniFunc stores the
		// default profile into it and IniBearInfo reaches bearList through it.
		BearMainControllerMemory = bearMainController;
		m_playerInfoStructController = new PlayerInfoStructController();
		m_playerInfoStructController.Initialization(this);
		
		IniFunc();
	}
	
	private void IniFunc()
	{
		// Default profile: a nickname, sex 0, a fixed device string and an FTG balance of 20; the
		// whole struct is assigned to the controller once filled.
		PlayerInfoStructController.PlayerInfoStruct _PlayerInfoStruct = new PlayerInfoStructController.PlayerInfoStruct();
			
			_PlayerInfoStruct.userPlayerInfoStruct.userNickName = "Lalala";
			_PlayerInfoStruct.userPlayerInfoStruct.userRoleSex = 0;
			_PlayerInfoStruct.userPlayerInfoStruct.userDeviceMacCoded = "fdjsklajfklds";
			_PlayerInfoStruct.userPlayerFTGStruct.userFTG = 20;
			m_playerInfoStructController.PlayerInfoStructMemory = _PlayerInfoStruct;

		IniBearInfo();
	}
	
	private void IniBearInfo()
	{
		// Character.txt must be a JSON array, since anything else makes the as-cast yield null and
		// Count throw. Each bear needs id, name, attack, openCost, characterDescription,
		// animationID and a skills array; each skill needs nameEN, nameCN and a level array whose
		// rows hold levelNum, coefficient (parsed as float) and upgradeCost.
		IList _tempIL = Json.Deserialize(bearInfoJson.text) as IList;
		for(int i=0;i<_tempIL.Count;i++)
		{
			bear = new PlayerInfoStructController.BearInfoStruct();
				IDictionary _tempIDic = _tempIL[i] as IDictionary;
				
				bear.id = int.Parse(_tempIDic["id"].ToString());
				bear.name = _tempIDic["name"].ToString();
				bear.attack = int.Parse(_tempIDic["attack"].ToString());
				bear.openCost = int.Parse(_tempIDic["openCost"].ToString());
				bear.characterDescription = _tempIDic["characterDescription"].ToString();
				bear.animationID = int.Parse(_tempIDic["animationID"].ToString());
				
				bear.bearSkillStrctList = new List<PlayerInfoStructController.BearSkillStruct>();
				IList _skillIL = _tempIDic["skills"] as IList;
				for(int k=0;k<_skillIL.Count;k++)
				{
					skill = new PlayerInfoStructController.BearSkillStruct();
					IDictionary _skillIDic = _skillIL[k] as IDictionary;
					
					skill.nameEN = _skillIDic["nameEN"].ToString();
					skill.nameCN = _skillIDic["nameCN"].ToString();
					
					skill.bearSkillLevelStructList = new List<PlayerInfoStructController.BearSkillLevelStruct>();
					IList _skillLevelIL = _skillIDic["level"] as IList;
					for(int l=0;l<_skillLevelIL.Count;l++)
					{
						skillLevel  = new PlayerInfoStructController.BearSkillLevelStruct();
						IDictionary _skillLevelIDic = _skillLevelIL[l] as IDictionary;
						skillLevel.levelNum = int.Parse(_skillLevelIDic["levelNum"].ToString());
						skillLevel.coefficient = float.Parse(_skillLevelIDic["coefficient"].ToString());
						skillLevel.upgradeCost = int.Parse(_skillLevelIDic["upgradeCost"].ToString());
						skill.bearSkillLevelStructList.Add(skillLevel);
					}
					
					bear.bearSkillStrctList.Add(skill);
				}
				
				
				// Added to the bearList reached through the struct controller's
				// m_playerInfoController, the same path ShowBearsInfo reads back.
				m_playerInfoStructController.m_playerInfoController.bearList.Add(bear);
		}
		
		ShowBearsInfo();
	}
	
	private void ShowBearsInfo()
	{
		// Walks the same bear, skill and level nesting and appends one labelled line per value,
		// each ending in a newline.
		string _showText = string.Empty;
		
		for(int i=0;i<m_playerInfoStructController.m_playerInfoController.bearList.Count;i++)
		{
			_showText = _showText+ "熊名字 "+m_playerInfoStructController.m_playerInfoController.bearList[i].name +"\n";
			_showText = _showText+ "熊id "+m_playerInfoStructController.m_playerInfoController.bearList[i].id +"\n";
			_showText = _showText+ "熊攻击 "+m_playerInfoStructController.m_playerInfoController.bearList[i].openCost +"\n";
			
			for(int j=0;j<m_playerInfoStructController.m_playerInfoController.bearList[i].bearSkillStrctList.Count;j++)
			{
				_showText = _showText+"技能中文名称 "+m_playerInfoStructController.m_playerInfoController.bearList[i].bearSkillStrctList[j].nameCN +"\n";
				_showText = _showText+"技能英文名称 "+m_playerInfoStructController.m_playerInfoController.bearList[i].bearSkillStrctList[j].nameEN +"\n";
				_showText = _showText+"技能等级数量 "+m_playerInfoStructController.m_playerInfoController.bearList[i].bearSkillStrctList[j].bearSkillLevelStructList.Count +"\n";
				
				for(int k=0;k<m_playerInfoStructController.m_playerInfoController.bearList[i].bearSkillStrctList[j].bearSkillLevelStructList.Count;k++)
				{
					_showText = _showText+"熊的技能等级 "+m_playerInfoStructController.m_playerInfoController.bearList[i].bearSkillStrctList[j].bearSkillLevelStructList[k].levelNum +"\n";
					_showText = _showText+"伤害加成系数 "+m_playerInfoStructController.m_playerInfoController.bearList[i].bearSkillStrctList[j].bearSkillLevelStructList[k].coefficient +"\n";
					_showText = _showText+"升级花销 "+m_playerInfoStructController.m_playerInfoController.bearList[i].bearSkillStrctList[j].bearSkillLevelStructList[k].upgradeCost +"\n";
				
				}
				
				
			}
		}
		
	}
	

	
	

}
