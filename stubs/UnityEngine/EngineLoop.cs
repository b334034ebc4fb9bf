// Stand-in for the engine's player loop, driven by the host (example/ and tests/ only): each RunFrame runs pending
// Starts, Updates of active behaviours, due Invokes, coroutines and tweens. Its module initializer registers the
// code-page encodings (gb2312) that Unity's Mono runtime carries.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;

namespace UnityEngine
{
    public static class EngineLoop
    {
        private class Routine
        {
            public MonoBehaviour owner;
            public Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public float resumeAt;
            public int frame;
        }

        private class Pending
        {
            public MonoBehaviour owner;
            public string method;
            public float due;
        }

        internal static List<GameObject> s_objects = new List<GameObject>();
        internal static List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        private static List<Routine> s_routines = new List<Routine>();
        private static List<Pending> s_invokes = new List<Pending>();
        public static int frameCount;

        [ModuleInitializer]
        internal static void RegisterEncodings()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        public static void RunFrame(float step)
        {
            frameCount++;
            Time.deltaTime = step;
            Time.time += step;
            foreach (MonoBehaviour behaviour in s_behaviours.ToArray())
            {
                if (Runs(behaviour) && !behaviour.m_started)
                {
                    behaviour.m_started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in s_behaviours.ToArray())
            {
                if (Runs(behaviour) && behaviour.m_started)
                {
                    Call(behaviour, "Update");
                }
            }
            foreach (Pending pending in s_invokes.ToArray())
            {
                if (pending.due <= Time.time && s_invokes.Remove(pending))
                {
                    Call(pending.owner, pending.method);
                }
            }
            foreach (Routine routine in s_routines.ToArray())
            {
                if (routine.frame < frameCount && routine.resumeAt <= Time.time && s_routines.Contains(routine))
                {
                    Step(routine);
                }
            }
            DG.Tweening.Tween.Tick(step);
        }

        // Runs frames of the given step for the given seconds.
        public static void Run(float seconds, float step = 0.05f)
        {
            for (float t = 0; t < seconds - 0.0001f; t += step)
            {
                RunFrame(step);
            }
        }

        // Destroys every object (OnDisable and OnDestroy run) and drops pending invokes, coroutines and tweens.
        public static void DestroyAll()
        {
            foreach (GameObject go in s_objects.ToArray())
            {
                if (go.transform.parent == null)
                {
                    Object.Destroy(go);
                }
            }
            s_objects.Clear();
            s_behaviours.Clear();
            s_routines.Clear();
            s_invokes.Clear();
            DG.Tweening.Tween.KillAll();
        }

        private static bool Runs(MonoBehaviour behaviour)
        {
            return behaviour && behaviour.m_awake && behaviour.gameObject.activeInHierarchy;
        }

        internal static void Forget(MonoBehaviour behaviour)
        {
            s_behaviours.Remove(behaviour);
            StopCoroutines(behaviour);
            s_invokes.RemoveAll(p => p.owner == (object)behaviour);
        }

        internal static void Call(MonoBehaviour behaviour, string name)
        {
            MethodInfo method = null;
            for (Type type = behaviour.GetType(); method == null && type != null; type = type.BaseType)
            {
                method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            }
            // A missing parameterless method is skipped silently here, for Invoke too; Unity's
            // Invoke logs an error when the named method cannot be called.
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(behaviour.GetType().Name + "." + name + ": " + e.InnerException);
            }
        }

        /// <summary>
        /// The coroutine runs even on an inactive object here; Unity refuses to start a coroutine
        /// on an inactive game object and logs an error.
        /// </summary>
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Routine state = new Routine();
            state.owner = owner;
            state.stack.Push(routine);
            s_routines.Add(state);
            Step(state);
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            s_routines.RemoveAll(r => r.owner == (object)owner);
        }

        private static void Step(Routine routine)
        {
            routine.frame = frameCount;
            while (routine.stack.Count > 0)
            {
                IEnumerator top = routine.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogError("coroutine of " + routine.owner.GetType().Name + ": " + e);
                    break;
                }
                if (!more)
                {
                    routine.stack.Pop();
                    continue;
                }
                if (top.Current is IEnumerator nested)
                {
                    routine.stack.Push(nested);
                    continue;
                }
                WaitForSeconds wait = top.Current as WaitForSeconds;
                // Any other yield, WaitForEndOfFrame included, resumes on a later frame here;
                // Unity resumes WaitForEndOfFrame at the end of the same frame.
                routine.resumeAt = wait == null ? 0 : Time.time + wait.m_seconds;
                return;
            }
            s_routines.Remove(routine);
        }

        internal static void Invoke(MonoBehaviour owner, string method, float time)
        {
            Pending pending = new Pending();
            pending.owner = owner;
            pending.method = method;
            pending.due = Time.time + time;
            s_invokes.Add(pending);
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            s_invokes.RemoveAll(p => p.owner == (object)owner && p.method == method);
        }
    }
}
