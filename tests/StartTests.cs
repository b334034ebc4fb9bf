/*
 * Checks a fresh start with a server: the save is sent up, the ram counter starts at 1, and the
 * lobby shows the cover and login panel with the loading object gone. It also checks that bear
 * data has been loaded.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void FreshStartSyncsTheSaveAndShowsTheCover()
    {
        Scene scene = Boot.Start();

        Assert.Contains("\"player_Lv\"", scene.server.GetSave("0"));
        Assert.Equal(1, PlayerPrefs.GetInt("ram"));
        Assert.Equal(ProcessController.UiState.Lobby, ProcessController.curUiState);
        Assert.Contains("shown=[cover, loginPanel]", scene.State());
        Assert.False(GameObject.Find("loading"));
        // bearList is private, so it is read by reflection to check one loaded skill upgrade cost.
        var bears = (System.Collections.Generic.List<PlayerInfoStructController.BearInfoStruct>)typeof(PlayerInfoController)
            .GetField("bearList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .GetValue(BearMainController.s_bearMainController.PlayerInfoControllerMemory);
        Assert.Equal(200, bears[0].bearSkillStrctList[0].bearSkillLevelStructList[1].upgradeCost);
    }
}
