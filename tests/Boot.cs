using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The game keeps static state: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game the way example/ does, from BearMainController, after resetting what the tests touch.
public static class Boot
{
    public static Scene scene;
    private static Dictionary<FieldInfo, object> s_statics = new Dictionary<FieldInfo, object>();

    static Boot()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);
        foreach (Type type in new Type[] { typeof(GameBean), typeof(BearMainController), typeof(LobbyUIController), typeof(SelectLevelController), typeof(ProcessController) })
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!field.IsLiteral && !field.IsInitOnly)
                {
                    s_statics[field] = field.GetValue(null);
                }
            }
        }
    }

    // Destroys the scene (LocalDataController saves), stops the server and puts the game's statics back as they started.
    public static void Stop()
    {
        EngineLoop.DestroyAll();
        if (scene != null)
        {
            scene.server.Dispose();
        }
        foreach (KeyValuePair<FieldInfo, object> start in s_statics)
        {
            object value = start.Value;
            if (value is Array array)
            {
                value = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
            }
            else if (value is IList)
            {
                value = Activator.CreateInstance(value.GetType());
            }
            start.Key.SetValue(null, value);
        }
        Billing.BillingStandIn.SetPaidForTest(false);
    }

    // A fresh save (or the kept one), the game started on a new scene and run until the lobby shows.
    public static Scene Start(bool fresh = true, bool isConnect = true, Action<Scene> beforeStart = null)
    {
        Stop();
        if (fresh)
        {
            PlayerPrefs.DeleteAll();
        }
        scene = new Scene();
        if (beforeStart != null)
        {
            beforeStart(scene);
        }
        scene.Build(isConnect);
        Assert.True(scene.RunUntilLobby());
        return scene;
    }
}
