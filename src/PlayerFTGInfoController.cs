/*
 * Checks and spends the player's FTG balance, which lives in the player info struct reached
 * through BearMainController.s_bearMainController.
 */
using MiniJSON;

public class PlayerFTGInfoController
{
	internal MainController m_mainController;
	
	public void Initlization(MainController mainController)
	{
		m_mainController = mainController;
	}
	
	/// <summary>
	/// True when the balance covers the cost, including an exact match: 20 against 20 is enough.
	/// </summary>
	public bool getFtgIsEnough(int needFtg)
	{
		PlayerInfoStructController.PlayerInfoStruct tempPlayerInfo = BearMainController.s_bearMainController.PlayerInfoControllerMemory.PlayerInfoStructControllerMemory.PlayerInfoStructMemory;
		if(tempPlayerInfo.userPlayerFTGStruct.userFTG>=needFtg)
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Writes the reduced balance back into m_playerInfoStruct; there is no floor (20 minus 25
	/// stores -5) and the result is always true, so any balance check has to come from
	/// getFtgIsEnough.
	/// </summary>
	public bool minusFTG(int needFTG)
	{
		PlayerInfoStructController.UserPlayerFTGStruct _tempUserPlayerFTGStruct = 
			BearMainController.s_bearMainController.PlayerInfoControllerMemory.PlayerInfoStructControllerMemory.PlayerInfoStructMemory.userPlayerFTGStruct;
		_tempUserPlayerFTGStruct.userFTG = _tempUserPlayerFTGStruct.userFTG - needFTG;
		BearMainController.s_bearMainController.PlayerInfoControllerMemory.PlayerInfoStructControllerMemory.m_playerInfoStruct.userPlayerFTGStruct = _tempUserPlayerFTGStruct; 
		return true;
	}
}
