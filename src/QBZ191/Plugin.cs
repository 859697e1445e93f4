/*
 * Makes guns whose GameObject name contains "QBZ191" switch their ItemToggle back off after every
 * successful ItemGun.Shoot call, via a Harmony postfix. Awake resolves the reflected methods once
 * and patches only when both Shoot and ToggleItem are found. The postfix then reads that shared
 * static state on each shot.
 */
using System;
using System.Reflection;
using BepInEx;
using HarmonyLib;
using UnityEngine;

namespace QBZ191
{
    [BepInPlugin("brametia.QBZ191", "QBZ-191", "0.1.0")]
    public class Plugin : BaseUnityPlugin
    {
        private Harmony _harmony;
        /// <summary>
        /// Set in Awake; the patch is applied only when this is non-null, so ShootPostfix invokes
        /// it without checking.
        /// </summary>
        private static MethodInfo _toggleItem;
        /// <summary>
        /// May stay null; ShootPostfix then sends 0 as the view id.
        /// </summary>
        private static MethodInfo _localViewId;

        private void Awake()
        {
            try
            {
                _toggleItem = AccessTools.Method(typeof(ItemToggle), "ToggleItem", new[] { typeof(bool), typeof(int) });
                // Own try so a failed lookup here does not abort patching.
                try { _localViewId = AccessTools.Method(typeof(SemiFunc), "PhotonViewIDPlayerAvatarLocal"); } catch { }
                var target = AccessTools.Method(typeof(ItemGun), "Shoot", new Type[0]);
                _harmony = new Harmony("brametia.QBZ191");
                if (target != null && _toggleItem != null)
                {
                    _harmony.Patch(target, postfix: new HarmonyMethod(typeof(Plugin).GetMethod(nameof(ShootPostfix), BindingFlags.Static | BindingFlags.NonPublic)));
                    Logger.LogInfo("QBZ-191 半自动已加载（Shoot 后置复位）。");
                }
                else Logger.LogWarning("QBZ-191 半自动：找不到 ItemGun.Shoot 或 ItemToggle.ToggleItem。");
            }
            catch (Exception e) { Logger.LogError("QBZ-191 补丁加载失败: " + e); }
        }

        internal static bool IsOurGun(ItemGun gun)
        {
            try
            {
                if (gun == null) return false;
                string n = gun.gameObject.name;
                // Case-insensitive substring match, so an instantiated "QBZ191(Clone)" still
                // counts.
                return !string.IsNullOrEmpty(n) && n.IndexOf("QBZ191", StringComparison.OrdinalIgnoreCase) >= 0;
            }
            catch { return false; }
        }

        internal static void ShootPostfix(ItemGun __instance, bool __result)
        {
            try
            {
                if (!__result) return;          // Shoot 失败（没射出去）就不复位，保持点射态
                if (!IsOurGun(__instance)) return;
                var toggle = __instance.GetComponent<ItemToggle>();
                if (toggle == null || !toggle.toggleState) return;   // 已经是单发态 → 不用做
                int localId = 0;
                // Any lookup or invoke failure leaves localId at 0 rather than skipping the reset.
                try { if (_localViewId != null) localId = (int)_localViewId.Invoke(null, null); } catch { }
                _toggleItem.Invoke(toggle, new object[] { false, localId });   // 切回单发 (RPC)
            }
            catch { }
        }
    }
}
