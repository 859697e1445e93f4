// 示例：代 BepInEx 加载插件，代游戏开一枪。
using UnityEngine;

// Adding the plugin runs its Awake, so it is loaded before the gun below is built and fired.
new GameObject("BepInEx").AddComponent<QBZ191.Plugin>();
var go = new GameObject(args.Length > 0 ? args[0] : "QBZ191");
var gun = go.AddComponent<ItemGun>();
if (args.Length > 1) gun.ammo = int.Parse(args[1]);
var toggle = go.AddComponent<ItemToggle>();
toggle.toggleState = true;
System.Console.WriteLine($"射出={gun.Shoot()} 点射态={toggle.toggleState}");
