// Stand-in for UnityEngine.Time, advanced by EngineLoop.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
        public static float time;
    }
}
