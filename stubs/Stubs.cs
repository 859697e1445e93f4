// 替身：BepInEx、Unity 与游戏 R.E.P.O. 在此无法获得，只含插件所用成员。
using System;
using System.Collections.Generic;
using System.Reflection;

namespace BepInEx
{
    public class BepInPlugin : Attribute
    {
        /// <summary>
        /// This stub drops all three arguments, whereas the BepInEx attribute keeps them as its
        /// GUID, Name and Version.
        /// </summary>
        public BepInPlugin(string GUID, string Name, string Version) { }
    }

    public class BaseUnityPlugin : UnityEngine.MonoBehaviour
    {
        protected Logging.ManualLogSource Logger = new Logging.ManualLogSource();
    }
}

namespace BepInEx.Logging
{
    public class ManualLogSource
    {
        public void LogInfo(object data) => Console.WriteLine("[Info] " + data);
        public void LogWarning(object data) => Console.WriteLine("[Warning] " + data);
        public void LogError(object data) => Console.WriteLine("[Error] " + data);
    }
}

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name) { this.name = name; }

        // 如引擎：挂上组件并调其 Awake（BepInEx 即如此启动插件）
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            typeof(T).GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, null);
            return c;
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>() where T : Component => (T)gameObject.components.Find(c => c is T);
    }

    public class MonoBehaviour : Component { }
}

public class ItemGun : UnityEngine.MonoBehaviour
{
    public int ammo = 10;

    public bool Shoot()
    {
        if (ammo <= 0) return false;   // 没弹药则射不出
        ammo--;
        return true;
    }
}

public class ItemToggle : UnityEngine.MonoBehaviour
{
    public bool toggleState;

    public void ToggleItem(bool toggle, int player) { toggleState = toggle; }
}

public static class SemiFunc
{
    public static int PhotonViewIDPlayerAvatarLocal() => 1;
}
