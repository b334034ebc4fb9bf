/*
 * Exercises single game parts after Boot.Start: the fatigue counter, ConnectController startup and
 * two pooled effects. The effect tests build a prefab, spawn it through the
 * SpawnPoolManagerController held by BearMainController and advance time with EngineLoop.Run. They
 * then check that the object deactivated itself and that the pool hands back the same instance on
 * the next spawn.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PartsTests
{
    [Fact]
    public void PlayerStartsWithTwentyFatigueThatCanBeCheckedAndSpent()
    {
        Boot.Start(isConnect: false);
        PlayerFTGInfoController ftg = new PlayerFTGInfoController();
        ftg.Initlization(BearMainController.s_bearMainController);
        Assert.True(ftg.getFtgIsEnough(20));
        Assert.False(ftg.getFtgIsEnough(21));
        // Spending 5 leaves 15 in the shared player struct, so afterwards 15 still passes and 16
        // is refused.
        Assert.True(ftg.minusFTG(5));
        Assert.Equal(15, BearMainController.s_bearMainController.PlayerInfoControllerMemory.PlayerInfoStructControllerMemory.PlayerInfoStructMemory.userPlayerFTGStruct.userFTG);
        Assert.False(ftg.getFtgIsEnough(16));
    }

    [Fact]
    public void StartedConnectControllerSetsInstanceAndTheUrls()
    {
        Scene scene = Boot.Start();
        Contant.setURL("http://elsewhere:1");
        // Instance is cleared and the URLs are pointed elsewhere, so the frame below can only pass
        // if the new component's own startup sets both.
        ConnectController.Instance = null;
        ConnectController started = GameObject.Find("BearMainController").AddComponent<ConnectController>();
        EngineLoop.RunFrame(0.05f);
        Assert.Same(started, ConnectController.Instance);
        Assert.Equal(scene.server.Url + "/JallenixGame/user/syncUser.do", Contant.URL_BASEDATA);
    }

    [Fact]
    public void DamageTextRisesFadesAndReturnsToThePool()
    {
        Boot.Start(isConnect: false);
        GameObject font = Scene.Prefab("damage");
        font.AddComponent<Text>();
        font.AddComponent<UnderAttackFont>();
        SpawnPoolManagerController pool = BearMainController.s_bearMainController.SpawnPoolManagerControllerMemory;

        GameObject first = pool.SpawnGameObjectByName("damage");
        UnderAttackFont attack = first.GetComponent<UnderAttackFont>();
        attack.showString = "-25";
        attack.IniFunc();
        // At 0.4 s the text must already have risen above 0.3 and faded below 0.7 alpha; by 0.9 s
        // in total it must be inactive.
        EngineLoop.Run(0.4f);
        Assert.Equal("-25", first.GetComponent<Text>().text);
        Assert.True(first.transform.position.y > 0.3f);
        Assert.True(first.GetComponent<Text>().color.a < 0.7f);
        EngineLoop.Run(0.5f);
        Assert.False(first.activeSelf);
        Assert.Same(first, pool.SpawnGameObjectByName("damage"));
    }

    [Fact]
    public void ShardEffectReturnsToThePoolWhenItsParticleStops()
    {
        Boot.Start(isConnect: false);
        GameObject shard = Scene.Prefab("shard");
        shard.AddComponent<ParticleSystem>().duration = 0.5f;
        shard.AddComponent<ShouJiSuiPian>();
        SpawnPoolManagerController pool = BearMainController.s_bearMainController.SpawnPoolManagerControllerMemory;

        GameObject first = pool.SpawnGameObjectByName("shard");
        // With a 0.5 s particle duration, the object is still playing at 0.3 s and is past the end
        // at 0.7 s.
        EngineLoop.Run(0.3f);
        Assert.True(first.activeSelf);
        EngineLoop.Run(0.4f);
        Assert.False(first.activeSelf);
        Assert.Same(first, pool.SpawnGameObjectByName("shard"));
        // The reused shard must still be active 0.3 s after respawn, so spawning restarts its
        // lifetime instead of keeping the stopped state.
        EngineLoop.Run(0.3f);
        Assert.True(first.activeSelf);
    }
}
