/*
 * Exercises the lobby end to end. Each test boots a new game with Boot.Start, which restores the
 * game's statics and runs until the lobby shows. It then sends command lines through scene.Type
 * and checks scene.State(), the static controllers and GameBean fields. Several tests write
 * GameBean or GameData fields directly before a command, so the outcome is fixed, and ItemStates
 * and Shown turn the visible list items and figures into comma-joined strings for one-line
 * asserts. All of this is shared static state, so the tests depend on Boot disabling parallel
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LobbyTests
{
    /// <summary>
    /// Read from the static each time, so after every Boot.Start it points at the controller of the
    /// new scene, not an earlier one.
    /// </summary>
    private static LobbyUIController Lobby { get { return LobbyUIController.s_lobbyUIController; } }

    /// <summary>
    /// Sends the lines one by one in order; if a line throws, the later ones are not sent.
    /// </summary>
    private static void Type(Scene scene, params string[] lines)
    {
        foreach (string line in lines)
        {
            scene.Type(line);
        }
    }

    // The states of the mission items shown in the list, top to bottom.
    private static string ItemStates(GameObject grid)
    {
        // Children are read by position, so the string follows the list's display order, and
        // inactive children are left out.
        List<string> states = new List<string>();
        for (int i = 0; i < grid.transform.childCount; i++)
        {
            if (grid.transform.GetChild(i).gameObject.activeSelf)
            {
                states.Add(grid.transform.GetChild(i).GetComponent<ItemRenwuControl>().stateText.text);
            }
        }
        return string.Join(",", states);
    }

    // The names of the figures shown on a stage.
    private static string Shown(SkeletonAnimation[] figures)
    {
        // Uses activeSelf, so a figure counts as shown even when one of its parents is inactive.
        return string.Join(",", Array.FindAll(figures, figure => figure.gameObject.activeSelf).Select(figure => figure.name));
    }

    [Fact]
    public void CoverGoesToTheMenuAndBack()
    {
        Scene scene = Boot.Start();
        Type(scene, "gotoMenu", "wait 2");
        Assert.Contains("shown=[guide0, menu", scene.State());
        Assert.Equal("action_2", Lobby.logo_skAnim.AnimationName);
        // The menu moves the camera to z 10 and the cover moves it back to 0, as the two checks
        // assert.
        Assert.Equal(10, menuMapController.s_menuMapContrl.cam.localPosition.z);

        Type(scene, "gotoCover", "wait 2");
        Assert.Contains("cover", scene.State());
        Assert.DoesNotContain("menu", scene.State());
        Assert.Equal(0, menuMapController.s_menuMapContrl.cam.localPosition.z);
        Type(scene, "ClickEmailBtn");
        Assert.Equal("action_4", Lobby.email_skAnim.AnimationName);
        Type(scene, "ClickExchangeBtn");
        Assert.Equal("action_3", Lobby.email_skAnim.AnimationName);
    }

    [Fact]
    public void MissionsListByStateAndAClaimMovesToTheEnd()
    {
        Scene scene = Boot.Start();
        GameObject red = Lobby.b_renwu.transform.Find("red").gameObject;
        // Prop 1 set to 7 is expected as the text of item/item2/num, so prop index 1 shows in
        // item2.
        GameBean.player_propNum[1] = 7;
        GameData.ToDayMissions[1] = GameData.DATA_DayMission[4];
        GameData.ToDayMissions[3] = GameData.DATA_DayMission[7];
        // Missions 0, 1 and 3 get states 2, 1 and 1, and the other two stay 0 after the fresh
        // save, so the list reads 1,1,0,0,2: state 1 first, then 0, then 2 last.
        GameBean.beanDayMission[0].state = 2;
        GameBean.beanDayMission[1].state = 1;
        GameBean.beanDayMission[3].state = 1;
        // Read before any claim, so the gains asserted below cover both claims, mission 3 and then
        // mission 1.
        int gold = GameBean.player_gold, diamond = GameBean.player_diamond, huoyue = GameBean.player_huoyue;
        Type(scene, "gotoMenu", "wait 2", "gotoChengjiu", "wait 1", "backChengjiu", "wait 1");
        // red is checked only after the missions panel has been opened and closed once.
        Assert.True(red.activeSelf);
        Type(scene, "gotoChengjiu", "wait 1");
        Assert.Contains("missions", scene.State());
        Assert.Equal("1,1,0,0,2", ItemStates(Lobby.renwuGrid));
        Assert.Equal("7", Lobby.chengjiuUI.transform.Find("item/item2/num").GetComponent<Text>().text);

        // Claiming mission 3 sets its state to 2 and moves it to the end, so 1,1,0,0,2 becomes
        // 1,0,0,2,2.
        Type(scene, "awardRenwu 3");
        Assert.Equal(2, GameBean.beanDayMission[3].state);
        Assert.Equal("1,0,0,2,2", ItemStates(Lobby.renwuGrid));
        Type(scene, "awardRenwu 1");
        Assert.Equal(gold + 180, GameBean.player_gold);
        Assert.Equal(diamond + 12, GameBean.player_diamond);
        Assert.Equal(huoyue + 18 + 24, GameBean.player_huoyue);
        // The bar shows huoyue over 100, so 42 would show as 0.42.
        Assert.Equal(GameBean.player_huoyue / 100f, Lobby.huoyueJindu.value);
        Type(scene, "chooseRenwuChengjiuPlane 1");
        Assert.Contains("achievements", scene.State());

        // Leaving with the pet label chosen resets the label index to 0, and with both state-1
        // missions claimed, red is expected hidden.
        Type(scene, "selectLabelPet true", "backChengjiu", "wait 1");
        Assert.Contains("menu", scene.State());
        Assert.Equal(0, Lobby.getLabelIndex());
        Assert.False(red.activeSelf);
    }

    [Fact]
    public void SavedChoiceShowsAndTheChoiceWrapsAtBothEndsAndTheInfoFollows()
    {
        Boot.Start();
        // Set after one boot and saved before the game restarts with the save kept; Boot.Stop
        // resets the statics, so these choices can only come back through the save.
        GameBean.player_selectPlayerID = 2;
        GameBean.player_selectPetID = 1;
        GameDataController.s_gameDataController.localDataController.SaveLocalBean();
        Scene scene = Boot.Start(fresh: false);
        Assert.True(Lobby.labelPlayer.GetChild(2).GetComponent<Toggle>().isOn);
        Assert.False(Lobby.labelPlayer.GetChild(0).GetComponent<Toggle>().isOn);
        Assert.True(Lobby.labelPet.GetChild(1).GetComponent<Toggle>().isOn);
        Assert.Equal("bear2", Shown(menuMapController.s_menuMapContrl.bears));
        Assert.Equal("pet1", Shown(menuMapController.s_menuMapContrl.pets));

        Type(scene, "gotoMenu", "wait 2", "togglePlayer 0");
        Assert.Equal(0, GameBean.player_selectPlayerID);
        Type(scene, "togglePlayer 2");
        Assert.Equal(2, GameBean.player_selectPlayerID);
        Assert.True(Lobby.m_playerZhuazi[2].gameObject.activeSelf);
        Assert.False(Lobby.m_playerZhuazi[0].gameObject.activeSelf);
        Assert.Equal(GameData.DATA_PlayerBase[2].name, DataBeanMenuUI.Instance.nameText.text);
        Assert.Equal("未解锁", DataBeanMenuUI.Instance.levelText.text);

        // The arrow wraps: -1 from player 0 gives 3, and +1 from 3 gives 0.
        Type(scene, "togglePlayer 0", "clickleftArrow -1");
        Assert.Equal(3, GameBean.player_selectPlayerID);
        Assert.True(Lobby.labelPlayer.GetChild(3).GetComponent<Toggle>().isOn);
        Type(scene, "clickleftArrow 1");
        Assert.Equal(0, GameBean.player_selectPlayerID);
        Assert.Equal("Lv.1", DataBeanMenuUI.Instance.levelText.text);

        // Pets wrap the same way: -1 from pet 0 gives 3.
        Type(scene, "selectLabelPet true", "togglePet 0", "clickleftArrow -1");
        Assert.Equal(1, Lobby.getLabelIndex());
        Assert.True(Lobby.petNameList.gameObject.activeSelf);
        Assert.Equal(3, GameBean.player_selectPetID);
        Assert.True(Lobby.m_petZhuazi[3].gameObject.activeSelf);
        Assert.Equal(GameData.DATA_PetBase[3].name, DataBeanMenuUI.Instance.nameText.text);
        // Switching back to the player label keeps the pet choice of 1.
        Type(scene, "togglePet 1", "selectLabelPlayer true");
        Assert.Equal(1, GameBean.player_selectPetID);
        Assert.Equal(0, Lobby.getLabelIndex());
        Assert.True(Lobby.playerNameList.gameObject.activeSelf);
    }

    [Fact]
    public void LevelMapOpensForOwnedChoicesAndCloses()
    {
        Scene scene = Boot.Start();
        // The first level of chapter 0 gets state 1 and guanIndex is 1, which opening the map is
        // expected to save as "1" under localbean.
        GameBean.beanZhang[0].guan[0].state = 1;
        GameBean.guanIndex = 1;
        Type(scene, "gotoMenu", "wait 2", "OpenSelectLevelPanel", "wait 3");
        Assert.Contains("\"player_guanIndex\":\"1\"", PlayerPrefs.GetString("localbean"));
        Assert.Equal(ProcessController.UiState.LevelMap, ProcessController.curUiState);
        Assert.Contains("levelUI", scene.State());
        Assert.DoesNotContain("menu", scene.State());
        Assert.Equal(GameData.DATA_ZhangBase[0].name, SelectLevelController.instince.zhangName.text);
        Assert.Equal("1", DataBeanSelectUI.s_dataBeanSelectUI.map[0].GetChild(0).GetComponent<Text>().text);
        // bagEff is expected under the second child of the first map entry.
        Assert.Equal(DataBeanSelectUI.s_dataBeanSelectUI.map[0].GetChild(1), DataBeanSelectUI.s_dataBeanSelectUI.bagEff.transform.parent);
        Assert.Equal("1/12 0_0_0", DataBeanSelectUI.s_dataBeanSelectUI.chestText.text);

        Type(scene, "closeSelectLevel", "wait 3");
        Assert.Contains("menu", scene.State());
        Assert.DoesNotContain("levelUI", scene.State());
    }

    [Fact]
    public void LockedChoicesPromptShowAPanelOrAskBilling()
    {
        Scene scene = Boot.Start();
        // Player 1 is locked after a fresh start; its player_Lv is still -1 below.
        Type(scene, "gotoMenu", "wait 2", "togglePlayer 1");
        // With isOn[6] at 1, the prompt and bearPanel0 show; with it at 0, the same command goes
        // to billing instead.
        MarketingController.Instance.isOn[6] = 1;
        Type(scene, "OpenSelectLevelPanel");
        Assert.Equal("所选熊未解锁，请先解锁", scene.prompt.text);
        Assert.Contains("bearPanel0", scene.State());

        // scene.Type is expected to throw ArgumentException on this line, and no purchase is
        // recorded.
        Assert.Throws<ArgumentException>(() => scene.Type("togglePlayerWithVip 2"));
        Assert.Equal(0, GameBean.player_isBuyBear3);
        MarketingController.Instance.isOn[6] = 0;
        // Boot.Stop calls SetPaidForTest(false), so this payment fails and player 1 stays at -1.
        Type(scene, "OpenSelectLevelPanel");
        Assert.Equal("支付失败", scene.prompt.text);
        Assert.Equal(-1, GameBean.player_Lv[1]);

        // Once paid, opening the panel moves player 1 from -1 to 0; choosing player 2 and opening
        // again sets player 2 to 0 and player_isBuyBear3 to 1.
        Billing.BillingStandIn.SetPaidForTest(true);
        Type(scene, "OpenSelectLevelPanel", "togglePlayer 2", "OpenSelectLevelPanel");
        Assert.Equal(0, GameBean.player_Lv[1]);
        Assert.Equal(0, GameBean.player_Lv[2]);
        Assert.Equal(1, GameBean.player_isBuyBear3);

        // Pet 2 is locked: the prompt and petPanel2 show, the label toggle at index 1 is on, and
        // the level map never opens.
        Type(scene, "togglePet 2", "OpenSelectLevelPanel");
        Assert.Equal("所选宠物未解锁，请先解锁！", scene.prompt.text);
        Assert.Contains("petPanel2", scene.State());
        Assert.True(Lobby.labelChoose.transform.GetChild(1).GetComponent<Toggle>().isOn);
        Assert.DoesNotContain("levelUI", scene.State());
    }

    [Fact]
    public void ReturnFromAWonLevelRecommendsABearOnlyOnAMatchingRow()
    {
        Scene scene = Boot.Start();
        // Each gameBackSelectMap call clears isShowTuijian, so it is set again before every call.
        LobbyUIController.isShowTuijian = true;
        GameBean.guanIndex = 3;
        // With guanIndex 3, the map opens with no bearPanel; with the guan of the first
        // Data_GuoguanTuijian row, bearPanel1 shows and tuijiePlayerId is 2.
        Lobby.gameBackSelectMap();
        Assert.True(SelectLevelController.instince.mapCamera.activeSelf);
        Assert.Contains("levelUI", scene.State());
        Assert.DoesNotContain("menu", scene.State());
        Assert.DoesNotContain("bearPanel", scene.State());
        Assert.False(LobbyUIController.isShowTuijian);

        LobbyUIController.isShowTuijian = true;
        GameBean.guanIndex = GameData.Data_GuoguanTuijian[0].guan;
        Lobby.gameBackSelectMap();
        Assert.Contains("bearPanel1", scene.State());
        Assert.Equal(2, GameBean.tuijiePlayerId);

        // With player_Lv[2] at 0, the same row shows bearPanel2 and sets willunlockPlayerId to 3
        // instead.
        GameBean.player_Lv[2] = 0;
        LobbyUIController.isShowTuijian = true;
        Lobby.gameBackSelectMap();
        Assert.Contains("bearPanel2", scene.State());
        Assert.Equal(3, GameBean.willunlockPlayerId);
    }

    [Fact]
    public void ShopButtonsShowTheirPanelsAndTheShopsClose()
    {
        Scene scene = Boot.Start();
        Type(scene, "gotoMenu", "wait 2", "OpenGoldShop", "OpenDiamondShop", "OpenPowerShop", "OpenBear3Panel", "OpenPropPanel");
        // State lists panels in its own order, not the order they were opened; closing the three
        // shops leaves the others in that order, with menu after them.
        Assert.Contains("bearPanel1, goldShop, diamondShop, propPanel, guide0, powerShop", scene.State());
        Type(scene, "CloseGoldShop", "CloseDiamondShop", "ClosePowerShop");
        Assert.Contains("bearPanel1, propPanel, guide0, menu", scene.State());
    }

    [Fact]
    public void EndCurretnProcessDestroysTheLobbyProcess()
    {
        Scene scene = Boot.Start();
        Assert.NotNull(LobbyProcess.m_lobby);
        Type(scene, "EndCurretnProcess");
        // m_lobby still holds a reference, but a destroyed Object converts to false; Find gives
        // null too, since a destroyed object leaves the object list.
        Assert.False(LobbyProcess.m_lobby);
        Assert.False(GameObject.Find("menuUI"));
    }
}
