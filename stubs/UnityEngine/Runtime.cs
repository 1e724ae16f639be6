// Stand-in for the Unity engine's runtime services: the frame loop, coroutines, time, random numbers,
// Resources and the console. Not Unity's code; `Frames` is this stand-in's own door for the host's part,
// which runs the frames that the game's player loop would.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Frames
    {
        // One frame a step: Start once and Update on each enabled behaviour of an active GameObject, then coroutines.
        public static void Run(float step, int count = 1)
        {
            for (var i = 0; i < count; i++)
            {
                Time.deltaTime = step;
                Time.time += step;
                Time.frameCount++;
                foreach (var behaviour in Object.Live<MonoBehaviour>()) behaviour.RunFrame();
                foreach (var behaviour in Object.Live<MonoBehaviour>()) behaviour.ResumeCoroutines();
            }
        }
    }

    public sealed class Coroutine
    {
        private readonly Stack<IEnumerator> routines = new Stack<IEnumerator>();
        private int frame;
        private float wakeTime;

        internal Coroutine(IEnumerator routine) => routines.Push(routine);

        internal bool Done => routines.Count == 0;

        internal bool Ready => Time.frameCount > frame && Time.time >= wakeTime;

        internal void Advance()
        {
            while (routines.Count > 0)
            {
                var routine = routines.Peek();
                if (!routine.MoveNext())
                {
                    routines.Pop();
                    continue;
                }
                if (routine.Current is IEnumerator inner)
                {
                    routines.Push(inner);
                    continue;
                }
                frame = Time.frameCount;
                wakeTime = Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0f);
                return;
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        public static float value => (float)random.NextDouble();

        public static float Range(float min, float max) => min + (max - min) * value;

        public static Vector3 insideUnitSphere
        {
            get
            {
                Vector3 point;
                do point = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                while (point.x * point.x + point.y * point.y + point.z * point.z > 1f);
                return point;
            }
        }
    }

    public static class Resources
    {
        // Every live object of T, active or not, as the editor and the pooled copies need.
        public static T[] FindObjectsOfTypeAll<T>() where T : Object => Object.Live<T>();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [Flags]
    public enum HideFlags
    {
        None = 0,
        HideInHierarchy = 1,
        HideInInspector = 2,
        DontSaveInEditor = 4,
        NotEditable = 8,
        DontSaveInBuild = 16,
        DontUnloadUnusedAsset = 32,
        DontSave = 52,
        HideAndDontSave = 61
    }

    public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }
}
