// Stand-in for the maker's shared framework (can't be had): helpers for JSON, loads, singletons and sessions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Common.Utils.CoreUnityIntegration;
using UnityEngine;

namespace Common.Utils
{
    public static class JSONHelper
    {
        public static string ToJSON(object value) => JsonSerializer.Serialize(value);
        public static T Deserialize<T>(string json) => JsonSerializer.Deserialize<T>(json);
    }

    /// <summary>Calls done once, in the frame after the operation is done.</summary>
    public class LoadAsync : MonoBehaviourSingleton<LoadAsync>
    {
        readonly List<(AsyncOperation operation, Action done)> loads = new List<(AsyncOperation, Action)>();

        public void Load(AsyncOperation operation, Action done) => loads.Add((operation, done));

        void Update()
        {
            foreach (var load in loads.Where(l => l.operation.isDone).ToList())
            {
                loads.Remove(load);
                load.done();
            }
        }
    }

    public class Singleton<T> where T : new()
    {
        public static readonly T get = new T();
    }

    /// <summary>Counts the game's starts, one a run, in PlayerPrefs.</summary>
    public static class PlayerSession
    {
        static int session;

        public static int GetSessionNo()
        {
            if (session == 0)
                PlayerPrefs.SetInt("session.no", session = PlayerPrefs.GetInt("session.no") + 1);
            return session;
        }
    }

    public static class TimeScaleHelper
    {
        public static float value = 1;
    }
}

namespace Common.Utils.CoreUnityIntegration
{
    public class MonoBehaviourSingleton<T> : MonoBehaviour where T : MonoBehaviour, new()
    {
        public static T get => FindObjectOfType<T>() ?? new GameObject(typeof(T).Name).AddComponent<T>();
    }
}
