/*
 * Asserts that, with the plugin loaded, a fired shot from the QBZ191 gun turns its burst toggle
 * off, whatever the letter case. The toggle stays on for a gun with another name or a gun that
 * cannot fire.
 */
using UnityEngine;
using Xunit;

public class PluginTests
{
    // 如 BepInEx 一样加载插件一次（Harmony 补丁全进程有效）
    static PluginTests() { new GameObject("BepInEx").AddComponent<QBZ191.Plugin>(); }

    static bool BurstAfterShot(string name, int ammo)
    {
        var go = new GameObject(name);
        go.AddComponent<ItemGun>().ammo = ammo;
        var toggle = go.AddComponent<ItemToggle>();
        toggle.toggleState = true;
        toggle.GetComponent<ItemGun>().Shoot();
        return toggle.toggleState;
    }

    [Fact]
    public void ShotOfOurGunInBurstSwitchesToSingle()
    {
        Assert.False(BurstAfterShot("Item Gun qbz191(Clone)", 3));
        Assert.True(BurstAfterShot("Handgun", 3));
        // With zero ammo Shoot returns false, so no shot fires and burst mode is expected to stay
        // on.
        Assert.True(BurstAfterShot("Item Gun QBZ191", 0));
    }
}
