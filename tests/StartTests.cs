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
    }
}
