// Stands in for Unity's Time, Screen, Input, KeyCode, Debug and the script attributes: a fixed time
// step, a fixed 1370 x 599 screen and the input that the player program pressed this frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>A fixed step of game time.</summary>
        public static float deltaTime => 0.02f;
    }

    public static class Screen
    {
        public static int width => 1370;
        public static int height => 599;
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static bool mouseDown;

        public static Vector3 mousePosition { get; internal set; }
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;

        internal static void Clear()
        {
            keys.Clear();
            mouseDown = false;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TextAreaAttribute : Attribute { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Replaces the scene at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);

        /// <summary>The scene being replaced goes with the load; nothing more is done.</summary>
        public static AsyncOperation UnloadSceneAsync(string sceneName) => new AsyncOperation();
    }
}

namespace UnityEngine
{
    public class AsyncOperation { }
}

namespace UnityEngine.ResourceManagement
{
    public interface IAsyncOperation<T>
    {
        T Result { get; }
        event Action<IAsyncOperation<T>> Completed;
    }
}

namespace UnityEngine.AddressableAssets
{
    using UnityEngine.ResourceManagement;

    public static class Addressables
    {
        /// <summary>Completes on the next frame with the asset registered under the key, or a blank placeholder.</summary>
        public static IAsyncOperation<T> LoadAsset<T>(object key) where T : Object
        {
            var op = new Operation<T>();
            Engine.Load<T>(key.ToString(), op.Complete);
            return op;
        }

        sealed class Operation<T> : IAsyncOperation<T>
        {
            public T Result { get; private set; }
            public event Action<IAsyncOperation<T>> Completed;

            internal void Complete(T result)
            {
                Result = result;
                Completed?.Invoke(this);
            }
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class AssetReferenceLabelRestriction : Attribute
    {
        public AssetReferenceLabelRestriction(params string[] labels) { }
    }
}
