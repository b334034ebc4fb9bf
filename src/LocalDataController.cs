/*
 * Loads, syncs and saves the player's save data, a JSON string kept under the PlayerPrefs key
 * "localbean" and unpacked into the static fields of GameBean. InitLocalBean first reads the
 * stored string, or serializes the current GameBean when none exists, and when connected asks the
 * server for an update file list that DownLoadFile fetches one entry at a time. It then starts a
 * worker thread that pushes the local save and its version counter "ram" to the server. Callers
 * can poll getIsLoadFinish and then call setDataInGame_serviceDownLoadFinish, which keeps either
 * the local or the server copy, advances the stored "ram" and rebuilds GameBean.
 */
using UnityEngine;
using System.Collections;
using System.Threading;
using MiniJSON;
using System.IO;
using System.Collections.Generic;
using System;
using System.Security.Cryptography;
using System.Text;
using LitJson;
using BaseAsset;

public class LocalDataController : MonoBehaviour
{
	
	internal GameDataController m_gameDataController;
	private string upGroudVersion="0.0.0.0";
	private string upGroudDownLoadLsitStr=string.Empty;
	
	const string beanName = "localbean.txt";
	/// <summary>
	/// Load stage shared with the worker thread, hence volatile: -1 after InitLocalBean starts, 1
	/// once LoadLocalBean_service has finished its exchange or skipped it offline, 2 once
	/// setDataInGame_serviceDownLoadFinish has rebuilt GameBean.
	/// </summary>
	private volatile int isLoadFinish = -1;
	/// <summary>
	/// Raw JSON reply from FHttp.pushLocalBean, written on the worker thread and parsed later by
	/// setDataInGame_serviceDownLoadFinish; it is only parsed when connected.
	/// </summary>
	public string serverbeanStr = string.Empty;
	/// <summary>
	/// Save JSON that the next DeserializeLocalBean call applies; it starts as the stored copy and
	/// is swapped for the server's user.tag when the server copy wins.
	/// </summary>
	public string localBeanStr = string.Empty;
	/// <summary>
	/// Save version counter read from PlayerPrefs "ram" (0 for a new save) and sent to the server
	/// as text; setDataInGame_serviceDownLoadFinish advances only the stored value, not this field.
	/// </summary>
	public int ram = 1;
	
	
	/// <summary>
	/// Assigned in LoadLocalBean and read by the file-list request and by the worker thread, so
	/// LoadLocalBean has to run before either.
	/// </summary>
	private GameSystemController gameSystem;
	
	// 下载保存数据的文件夹
	public string downLoadDatapath;
	private IDictionary upGroudDic;
	private int code;
	private IDictionary upGroudInfo;
	/// <summary>
	/// Entries still to download; DownLoadFile removes each one from this same list after a
	/// successful fetch.
	/// </summary>
	public IList fileVos;
	public bool m_isConnect;
	// 下载进度
	internal int downLoadCount = 0;
	/// <summary>
	/// Set once to the file-list size, while downLoadCount rises by one per file attempted, so
	/// three files give progress 1/3, 2/3, 3/3.
	/// </summary>
	internal int downLoadMaxCount = 0;
	
	/// <summary>
	/// The download folder is Assets/Resources/DownLoad in the Windows editor and the persistent
	/// data path on Android; on any other platform downLoadDatapath is left as it was.
	/// </summary>
	internal void Initlization(GameDataController gameDataController)
	{
		m_gameDataController=gameDataController;
		
		if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			downLoadDatapath = Application.dataPath + "/Resources/DownLoad/";
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			downLoadDatapath = Application.persistentDataPath + "/";
		}

	}

	public void ClearLocalBean()
	{
		// DeleteAll clears every PlayerPrefs key, so the stored "ram" and "upGroudVersion" go
		// along with the save.
		PlayerPrefs.DeleteAll();
	}
	
	void OnDestroy()
	{
		// Writes GameBean back to PlayerPrefs whenever this component is destroyed.
		SaveLocalBean();
	}
	
	public void SaveLocalBean()
	{
		Debug.Log("保存到本地");
		
		string _localBeanStr = GameBean.s_gameBean.ToJson();
		
		PlayerPrefs.DeleteKey("localbean");
		PlayerPrefs.SetString("localbean",_localBeanStr);
		// Save forces the write to disk instead of leaving it to Unity's own later write.
		PlayerPrefs.Save();
	}
	
	private void ResponseLoadFileList()
	{
		// Posts channel, game version, game id and the current update version. A reply with an
		// "error" key or a nonzero "code" ends here with nothing downloaded; otherwise
		// object.fileVOs is downloaded, or, when it is empty, object.newVer is stored as the new
		// update version.
		Debug.Log("请求下载文件的列表："+upGroudVersion);
		upGroudDownLoadLsitStr = FHttp.httpGetVersionWithPost(gameSystem.channelUid,gameSystem.gameVer,gameSystem.gameUid,upGroudVersion);
		IDictionary _upGroudDicError = (IDictionary)Json.Deserialize(upGroudDownLoadLsitStr);
		if(_upGroudDicError.Contains("error"))
		{
			switch(_upGroudDicError["error"].ToString())
			{
				case "connectToServer":
					Debug.Log("由于目标计算机积极拒绝，无法连接。");
					break;
				default:
					Debug.LogError("其他错误");
					break;
			}
			Debug.Log("链接服务器出错，跳出下载文件");
			return;
		}
		
		Debug.Log("从服务器取回来的data列表： "+upGroudDownLoadLsitStr);
		
		// 搜寻到更新版本
		upGroudDic = (IDictionary)Json.Deserialize(upGroudDownLoadLsitStr);
		
		code = int.Parse(upGroudDic["code"].ToString());
		if(code!=0)
		{
			Debug.LogError("链接服务器出错");
			return;
		}
		upGroudInfo =(IDictionary)upGroudDic["object"];
		
		// 取得要下载的文件列表
		fileVos =(IList)upGroudInfo["fileVOs"];
		
		// With no files to fetch the new version is recorded at once; otherwise it is recorded
		// only after DownLoadFile has emptied the list.
		downLoadMaxCount = fileVos.Count;
		if(downLoadMaxCount>0)
		{
			StartCoroutine(DownLoadFile(fileVos));
		}
		else
		{
			PlayerPrefs.SetString("upGroudVersion",upGroudInfo["newVer"].ToString());
			PlayerPrefs.Save();
		}

	}
	IEnumerable IeResponseLoadFileList()
	{
		yield return new WaitForSeconds(1);
	}
	/// <summary>
	/// Fetches list[0], and on an "ok" result removes it and starts a fresh coroutine for the rest,
	/// so files go strictly one at a time and newVer is saved only after the last removal. Any
	/// other result ends the chain with the remaining entries still listed and the stored version
	/// unchanged, so the next file-list request goes out with the old version.
	/// </summary>
	IEnumerator DownLoadFile(IList list)
	{
		IDictionary loadFile = (IDictionary)list[0];
		int id = int.Parse(loadFile["id"].ToString());
		string fileName = loadFile["name"].ToString();
		string loadResult=FHttp.httpGetFile(id,fileName);
		
		// list.Count still includes this file, so with three files the log shows 3/3, 2/3, then
		// 1/3.
		Debug.Log("开始下载数据： "+fileName+" == "+list.Count+"/"+downLoadMaxCount);
		downLoadCount++;
		// httpGetFile has already returned its result by here; yielding a plain string only
		// resumes the coroutine on a later frame.
		yield return loadResult;
		
		
		Debug.Log(loadResult);
		if(loadResult=="ok")
		{
			// 下载完成从列表中删除
			list.Remove(loadFile);
			if(list.Count>0)
			{
				StartCoroutine(DownLoadFile(list));
			}
			else
			{
				PlayerPrefs.SetString("upGroudVersion",upGroudInfo["newVer"].ToString());
				PlayerPrefs.Save();
			}
		}
	}
	
	// 加载本地存档
	public void InitLocalBean()
	{

		// LoadLocalBean runs on this thread first because it sets gameSystem and localBeanStr,
		// which LoadLocalBean_service reads once the thread starts.
		isLoadFinish = -1;
		LoadLocalBean();
		
		Thread _thread = new Thread(LoadLocalBean_service);
		_thread.Start();
		
	}
	
	public int getIsLoadFinish()
	{
		return isLoadFinish;
	}
	
	public void LoadLocalBean()
	{
		Debug.Log("新线程中运行 LoadLocalBean  ");
		
		gameSystem = GameSystemController.Instance;
		
		if(PlayerPrefs.HasKey("localbean"))
		{
			
			localBeanStr = PlayerPrefs.GetString("localbean");
			//解析游戏本地数据
			DeserializeLocalBean(localBeanStr);

			// 当前ram相当于版本号，
			ram = PlayerPrefs.GetInt("ram");

			Debug.Log("如果有网络，去服务器取版本信息");
			upGroudVersion = PlayerPrefs.GetString("upGroudVersion");
			if(upGroudVersion.Length<2)
			{
				upGroudVersion = "0.0.0.0";
			}
		}
		else//没有存档就创建存档
		{
			// 为了登录的初始化，必须先赋值一个
			localBeanStr = GameBean.s_gameBean.ToJson();
			Debug.Log(localBeanStr);
			upGroudVersion = "0.0.0.0";
			ram = 0;
		}
		
		
		if(BearMainController.s_bearMainController.isConnect)
		{
			ResponseLoadFileList();
		}
		
	}
	
	// 开始同服务器交换数据，
	// 发送本地数据到服务器上，
	// 如果服务器上已经有该账号记录
	// 判断版本号、如果版本号判断后相同、则不下载、
	// 版本不一致，传回数据给本地
	private void LoadLocalBean_service()
	{
		
		// Runs on the worker thread: sends gold, player_Lv[0], diamonds, device and account ids,
		// the local save string and ram as text, and keeps the raw reply. isLoadFinish becomes 1
		// on both branches so the caller can move on to parsing.
		if(BearMainController.s_bearMainController.isConnect)
		{
			Contant.setURL(Contant.serverUrl);
			
			DateTime _now = System.DateTime.Now;
			serverbeanStr = FHttp.pushLocalBean(GameBean.player_gold.ToString(),
				GameBean.player_Lv[0].ToString(),
				GameBean.player_diamond.ToString(),
				gameSystem.mac,
				gameSystem.gameUid,
				gameSystem.uid,
				gameSystem.channelUid,
				localBeanStr,
				string.Empty+ram);
			
			Debug.Log("服务器数据交换时间为  ="+ (System.DateTime.Now - _now));
		}
		else
		{
			Debug.Log("本地网络开关关闭，使用本地数据");
		}

		isLoadFinish = 1;
	}

	public void setDataInGame_serviceDownLoadFinish()
	{
		// Meant for after isLoadFinish reaches 1, since it parses serverbeanStr. With top-level
		// code 0, object.code 0 keeps the local copy and bumps the stored ram by one; any other
		// object.code adopts user.tag as the save and stores the server's ram plus one (server ram
		// 7 stores 8). A missing or nonzero code, or an error key, keeps the local copy. Either
		// way GameBean is rebuilt from localBeanStr and isLoadFinish becomes 2.
		if(BearMainController.s_bearMainController.isConnect)
		{
			Debug.Log("服务器给返回的存档信息： "+serverbeanStr);
			Debug.Log("开始解析存档信息，判断存档是否要替换本地存档");
			IDictionary _tempIDic = (IDictionary)Json.Deserialize(serverbeanStr);

			Debug.LogError(string.Format("向服务器获取存档1, 服务器返回来的存档：{0}", serverbeanStr));
			BearMainController.s_bearMainController.loggerr += string.Format("向服务器获取存档1, 服务器返回来的存档：{0}", serverbeanStr);
			if(_tempIDic.Contains("code"))
			{
				Debug.LogError("向服务器获取存档2");
				BearMainController.s_bearMainController.loggerr += string.Format("向服务器获取存档2：");
				if(int.Parse(_tempIDic["code"].ToString())==0)
				{
					Debug.LogError("向服务器获取存档3");
					BearMainController.s_bearMainController.loggerr += string.Format("向服务器获取存档3：");
					Debug.Log("与服务器交互成功，解析存档");
					IDictionary objectIDic = (IDictionary)_tempIDic["object"];
					IDictionary userIDic = (IDictionary)objectIDic["user"];
					int _versionSaveOrModiry = int.Parse(objectIDic["code"].ToString());
					if(_versionSaveOrModiry==0)
					{
						Debug.Log("提交的数据版本高于服务器版本，使用本地数据");
						PlayerPrefs.SetInt("ram",PlayerPrefs.GetInt("ram")+1);
						PlayerPrefs.Save();
					}
					else
					{
						Debug.Log("提交的数据版本号低于服务器版本，使用服务器数据");
						userIDic = (IDictionary)objectIDic["user"];
						localBeanStr = (string)userIDic["tag"];
						PlayerPrefs.SetInt("ram",int.Parse(userIDic["ram"].ToString())+1);
						PlayerPrefs.Save();
					}
				}
				else
				{
					Debug.Log("链接服务器出错，使用本地数据");
				}
			}
			else if (_tempIDic.Contains("error"))
			{
				switch(_tempIDic["error"].ToString())
				{
				case "connectToServer":
					Debug.LogError("由于目标计算机积极拒绝，无法连接。");
					break;
				default:
					Debug.LogError("其他错误");
					break;
				}
				Debug.Log("链接服务器出错，使用本地数据");
			}
			
		}
		
		
		DeserializeLocalBean(localBeanStr);
		// A save that has gold but guide step 0 gets its guide moved to step 2.
		if (GameBean.player_gold != 0
			&& GameBean.curGuideId == 0)
		{
			Debug.LogError("引导异常、特殊处理");
			GameBean.curGuideId = 2;
		}
		isLoadFinish = 2;
	}
	
	/// <summary>
	/// Copies a save JSON string into GameBean field by field. Underscore-joined strings fill
	/// arrays by index, e.g. player_Lv "3_1_0" gives player_Lv[0]=3, [1]=1, [2]=0, so each target
	/// array has to be at least as long as the stored list. beanZhang, beanCollect and beanChengjiu
	/// are written into existing entries by position, while beanDayMission is rebuilt. Keys read
	/// without a null check must be present, because a missing one makes ToString throw.
	/// </summary>
	private void DeserializeLocalBean(string _localBean)
	{
		// A string without "player_Lv" is replaced by the copy stored in PlayerPrefs, which is
		// parsed instead.
		if (!_localBean.Contains("player_Lv"))
			{ 
				Debug.Log("存档不对！");
				_localBean = PlayerPrefs.GetString("localbean");
			}
		
		// Today's mission table takes the first N entries of GameData.DATA_DayMission, where N is
		// the number of beanRenwu entries in the save.
		if(PlayerPrefs.HasKey("localbean"))
		{
			// 解析任务表
			GameData.ToDayMissions.Clear();
			IDictionary _tempIDic = (IDictionary)Json.Deserialize(_localBean);
			IList _beanRenwuLocal =(IList)_tempIDic["beanRenwu"];
			for (int i = 0; i < _beanRenwuLocal.Count; i++) 
			{
				GameData.ToDayMissions.Add(GameData.DATA_DayMission[i]);
			}
		}
		
		IDictionary _dicAll = (IDictionary)Json.Deserialize(_localBean);
		Debug.Log(_localBean.Length);
		_localBean = string.Empty;
		
		string[] _tempLevel = _dicAll["player_Lv"].ToString().Split('_');
		for(int i=0;i<_tempLevel.Length;i++)
		{
			GameBean.player_Lv[i] = int.Parse(_tempLevel[i]);
		}
		
		string[] _tempPetLevel = _dicAll["player_petLv"].ToString().Split('_');
		for(int i=0;i<_tempPetLevel.Length;i++)
		{
			GameBean.player_petLv[i] = int.Parse(_tempPetLevel[i]);
		}
		
		string[] _tempPropNum = _dicAll["player_propNum"].ToString().Split('_');
		for(int i=0;i<_tempPropNum.Length;i++)
		{
			GameBean.player_propNum[i] = int.Parse(_tempPropNum[i]);
		}
		
		
		
		GameBean.player_gold = int.Parse(_dicAll["player_gold"].ToString());
		GameBean.player_diamond = int.Parse(_dicAll["player_diamond"].ToString());
		GameBean.player_power = int.Parse(_dicAll["player_power"].ToString());
		GameBean.player_powerMax = int.Parse(_dicAll["player_powerMax"].ToString());
		GameBean.player_powerTime = int.Parse(_dicAll["player_powerTime"].ToString());
		
		GameBean.player_selectPlayerID = int.Parse(_dicAll["player_selectPlayerID"].ToString());
		
		GameBean.player_selectPetID = int.Parse(_dicAll["player_selectPetID"].ToString());
		
		GameBean.player_vipLv = int.Parse(_dicAll["player_vipLv"].ToString());
		
		
		GameBean.player_loginCount = int.Parse(_dicAll["player_loginCount"].ToString());
		GameBean.player_lastLoginTime = _dicAll["player_lastLoginTime"].ToString();
		GameBean.player_huoyue = int.Parse(_dicAll["player_huoyue"].ToString());

		string[] _tempHuoyueStateArray = _dicAll["player_huoyueState"].ToString().Split('_');
		for (int i = 0; i < _tempHuoyueStateArray.Length; i++)
		{
				GameBean.player_huoyueState[i] = int.Parse(_tempHuoyueStateArray[i]);
		}
		
		IList _beanZhang =(IList)_dicAll["beanZhang"];
		IDictionary _beanZhangItem =null;
		IList _beanGuan = null;
		IDictionary _beanGuanItem =null;
		for (int i = 0; i < _beanZhang.Count; i++) 
		{
			_beanZhangItem = (IDictionary)_beanZhang[i];
			GameBean.beanZhang[i].id = int.Parse(_beanZhangItem["id"].ToString());
			GameBean.beanZhang[i].state = int.Parse(_beanZhangItem["state"].ToString());
			GameBean.beanZhang[i].collectAwardState = int.Parse(_beanZhangItem["collectAwardState"].ToString());
			
			string[] _boxState = _beanZhangItem["boxState"].ToString().Split('_');
			for(int j=0;j<_boxState.Length;j++)
			{
				GameBean.beanZhang[i].boxState[j] = int.Parse(_boxState[j]);
			}
			
			
			_beanGuan = (IList)_beanZhangItem["guan"];
			for (int j = 0; j < _beanGuan.Count; j++) 
			{
				_beanGuanItem = (IDictionary)_beanGuan[j];
				GameBean.beanZhang[i].guan[j].id = int.Parse(_beanGuanItem["id"].ToString());
				GameBean.beanZhang[i].guan[j].state = int.Parse(_beanGuanItem["state"].ToString());
				
				string[] _tiaozhanState = _beanGuanItem["tiaozhanState"].ToString().Split('_');
				for(int z=0;z<_tiaozhanState.Length;z++)
				{
					GameBean.beanZhang[i].guan[j].tiaozhanState[z] = int.Parse(_tiaozhanState[z]);
				}
				
				string[] _tiaozhanProgress = _beanGuanItem["tiaozhanProgress"].ToString().Split('_');
				for(int z=0;z<_tiaozhanProgress.Length;z++)
				{
					GameBean.beanZhang[i].guan[j].tiaozhanProgress[z] = int.Parse(_tiaozhanProgress[z]);
				}
			}
		}

		IList _beanCollect =(IList)_dicAll["beanCollect"];
		IDictionary _beanCollectItem =null;
		for (int i = 0; i < _beanCollect.Count; i++)
		{
			_beanCollectItem = (IDictionary)_beanCollect[i];
			GameBean.beanCollect[i].id = int.Parse(_beanCollectItem["id"].ToString());

			string[] _progress = _beanCollectItem["progress"].ToString().Split('_');
			// process is cleared first, so the stored progress list replaces it rather than
			// extending it.
			GameBean.beanCollect[i].process.Clear();
			for(int j=0;j<_progress.Length;j++)
			{
				GameBean.beanCollect[i].process.Add(int.Parse(_progress[j]));
			}
		}
		
		IList _beanChengjiu =(IList)_dicAll["beanChengjiu"];
		IDictionary _beanChengjiuItem =null;
		for (int i = 0; i < _beanChengjiu.Count; i++)
		{
			_beanChengjiuItem = (IDictionary)_beanChengjiu[i];
			GameBean.beanChengjiu[i].id = int.Parse(_beanChengjiuItem["id"].ToString());
			GameBean.beanChengjiu[i].progress = int.Parse(_beanChengjiuItem["progress"].ToString());
			GameBean.beanChengjiu[i].state = int.Parse(_beanChengjiuItem["state"].ToString());
		}
		

		IList _beanRenwu =(IList)_dicAll["beanRenwu"];
		IDictionary _beanRenwuItem =null;
		GameBean.beanDayMission.Clear();
		for (int i = 0; i < _beanRenwu.Count; i++)
		{
			_beanRenwuItem = (IDictionary)_beanRenwu[i];
			BeanDayMission _beanDayMission = new BeanDayMission();
			_beanDayMission.id = int.Parse(_beanRenwuItem["id"].ToString());
			_beanDayMission.progress = int.Parse(_beanRenwuItem["progress"].ToString());
			_beanDayMission.state = int.Parse(_beanRenwuItem["state"].ToString());
			GameBean.beanDayMission.Add(_beanDayMission);
		}

		string _tempRead = _dicAll["player_alreadyEmails"].ToString();
		// An empty player_alreadyEmails leaves alreadyRead as it was; otherwise the
		// comma-separated ids replace it.
		if(_tempRead.Length>=1)
		{
			string[] _read = _tempRead.Split(',');
			GameBean.alreadyRead.Clear();
			for(int i=0;i<_read.Length;i++)
			{
				GameBean.alreadyRead.Add(int.Parse(_read[i]));
			}
		}
		    
		GameBean.player_isBuyBear3 = int.Parse (_dicAll ["isBuyBear3"].ToString ());
		GameBean.player_buyGoldCount = int.Parse(_dicAll["player_buyGoldCount"].ToString());
		GameBean.player_buyPowerCount = int.Parse(_dicAll["player_buyPowerCount"].ToString());
		GameBean.player_isFirstLogin = int.Parse(_dicAll["player_isFirstLogin"].ToString());
		GameBean.zhangIndex = int.Parse(_dicAll["player_zhangIndex"].ToString());
		GameBean.guanIndex = int.Parse(_dicAll["player_guanIndex"].ToString());
		// powerDate holds DateTime ticks; initPowerTime runs only after oldPowerDate has been set.
		GameBean.oldPowerDate = new DateTime(long.Parse(_dicAll["powerDate"].ToString()));
		GameBean.s_gameBean.initPowerTime();
		GameBean.curGuideId = int.Parse(_dicAll["curGuideId"].ToString());
		GameBean.talkingDataYinDaoStep = int.Parse(_dicAll["talkingDataYinDaoStep"].ToString());
		string _rewardEmailStr = _dicAll["alreadyRewardEmailList"].ToString();
		// alreadyRewardEmailList is cleared before parsing, so a bad id ends the loop keeping only
		// the ids before it, and the error is swallowed.
		try {
			if(_rewardEmailStr.Length>0)
			{
				string[] _rewardEmails = _rewardEmailStr.Split(',');
				GameBean.alreadyRewardEmailList.Clear();
				for(int i=0;i<_rewardEmails.Length;i++)
				{
					GameBean.alreadyRewardEmailList.Add(int.Parse(_rewardEmails[i]));
				}
				
			}
		} catch (Exception) {
		}

		// Through the non-generic IDictionary indexer a missing key reads as null, so these last
		// keys are optional; payMoni_player and payMoni_item are read only when payMoni_res
		// exists.
		if(_dicAll["payMoni_res"]!=null)
		{
			GameBean.payMoni_res = int.Parse(_dicAll["payMoni_res"].ToString());
			GameBean.payMoni_player = int.Parse(_dicAll["payMoni_player"].ToString());
			GameBean.payMoni_item = int.Parse(_dicAll["payMoni_item"].ToString());
		}
		if(_dicAll["payXinshoulibao"]!=null)
		{
			GameBean.payXinshoulibao = int.Parse(_dicAll["payXinshoulibao"].ToString());
		}
		if( _dicAll["nickName"] != null){

			GameBean.nickName = _dicAll["nickName"].ToString();
		}
	
		
		if( _dicAll["awardBox"] != null){
			Debug.Log("awardBox=" + _dicAll["awardBox"].ToString());
			string[] tempStr = _dicAll["awardBox"].ToString().Split(',');
			// Bounded by both lengths, so extra stored values are dropped and missing ones leave
			// the rest of awardBoxState unchanged.
			for (int i = 0; i < GameBean.awardBoxState.Length && i < tempStr.Length; i++) {
				GameBean.awardBoxState[i] = int.Parse(tempStr[i]);
			}
		}


		
		// Runs last, after every field above has been set.
		GameBean.s_gameBean.initLoginData();
		GameBean.s_gameBean.OpenLevel();

	}
	
	/// <summary>
	/// IV shared by EncryptDES and DecryptDES; decryption succeeds only with the same IV and key
	/// used to encrypt.
	/// </summary>
	private static byte[] desIV = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
	public static string desKey = "CHANGEME";
	/// <summary>
	/// DES加密字符串
	/// </summary>
	/// <param name="encryptString">待加密的字符串</param>
	/// <param name="encryptKey">加密密钥,要求为8位</param>
	/// <returns>加密成功返回加密后的字符串，失败返回源串</returns>
	public static string EncryptDES(string encryptString, string encryptKey)
	{
		try
		{
			// Only the first 8 characters of the key are used; a shorter key makes Substring
			// throw, and the catch then returns the input unencrypted. Success returns the
			// ciphertext as Base64.
			byte[] rgbKey = Encoding.UTF8.GetBytes(encryptKey.Substring(0, 8));
			byte[] rgbIV = desIV;
			byte[] inputByteArray = Encoding.UTF8.GetBytes(encryptString);
			DESCryptoServiceProvider dCSP = new DESCryptoServiceProvider();
			MemoryStream mStream = new MemoryStream();
			CryptoStream cStream = new CryptoStream(mStream, dCSP.CreateEncryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
			cStream.Write(inputByteArray, 0, inputByteArray.Length);
			cStream.FlushFinalBlock();
			return Convert.ToBase64String(mStream.ToArray());
		}
		catch
		{
			return encryptString;
		}
	}
	
	/// <summary>
	/// DES解密字符串
	/// </summary>
	/// <param name="decryptString">待解密的字符串</param>
	/// <param name="decryptKey">解密密钥,要求为8位,和加密密钥相同</param>
	/// <returns>解密成功返回解密后的字符串，失败返源串</returns>
	public static string DecryptDES(string decryptString, string decryptKey)
	{
		try
		{
			// Uses the full key's UTF-8 bytes; input that is not Base64, or a key DES rejects,
			// ends in the catch and the input comes back unchanged.
			byte[] rgbKey = Encoding.UTF8.GetBytes(decryptKey);
			byte[] rgbIV = desIV;
			byte[] inputByteArray = Convert.FromBase64String(decryptString);
			DESCryptoServiceProvider DCSP = new DESCryptoServiceProvider();
			MemoryStream mStream = new MemoryStream();
			CryptoStream cStream = new CryptoStream(mStream, DCSP.CreateDecryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
			cStream.Write(inputByteArray, 0, inputByteArray.Length);
			cStream.FlushFinalBlock();
			return Encoding.UTF8.GetString(mStream.ToArray());
		}
		catch
		{
			return decryptString;
		}
	}
	
	/// <summary>
	/// 创建文件
	/// </summary>
	private void CreateFile(string path, string name, string info)
	{
		StreamWriter sw;
		// path and name are joined with "//"; an existing file is deleted and recreated, so info
		// replaces the old contents and is written followed by a line break.
		FileInfo t = new System.IO.FileInfo(path + "//" + name);
		if (!t.Exists)
		{
			sw = t.CreateText();
		}
		else
		{
			DeleteFile(path, name);
			sw = t.CreateText();
		}
		sw.WriteLine(info);
		sw.Close();
		sw.Dispose();
	}
	
	/// <summary>
	/// 读取文件
	/// </summary>
	ArrayList LoadFile(string path,string name)
	{
		// Returns null when the file cannot be opened, otherwise its lines without line
		// terminators.
		StreamReader sr = null;
		try
		{
			sr = File.OpenText(path + "//" + name);
		}
		catch (Exception e)
		{
			//路径与名称未找到文件则直接返回空  
			return null;
		}
		string line;
		ArrayList arrlist = new ArrayList();
		while ((line = sr.ReadLine()) != null)
		{
			arrlist.Add(line);
		}
		sr.Close();
		sr.Dispose();
		return arrlist;
	}
	
	/// <summary>
	/// Joins the lines with no separator, so a file holding "a" and "b" on two lines gives "ab"; an
	/// empty file gives an empty string and one that cannot be opened gives null.
	/// </summary>
	string LoadFileStr(string path,string name)
	{
		StreamReader sr = null;
		string str = string.Empty;
		try
		{
			sr = File.OpenText(path + "//" + name);
		}
		catch (Exception e)
		{
			//路径与名称未找到文件则直接返回空  
			return null;
		}
		string line;
		ArrayList arrlist = new ArrayList();
		while ((line = sr.ReadLine()) != null)
		{
			arrlist.Add(line);
		}
		for(int i=0;i<arrlist.Count;i++)
		{
			str+=arrlist[i].ToString();
		}
		sr.Close();
		sr.Dispose();
		return str;
		
	}
	
	/// <summary>
	/// 删除文件
	/// </summary>
	void DeleteFile(string path, string name)
	{
		File.Delete(path + "//" + name);
	}


	public void GetVersionList()
	{
		
	}
	
		
}
