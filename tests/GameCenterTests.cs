/*
 * Tests for GameCenterPlugin, each run with one game center. Every test resets the Engine, builds
 * a plugin through Plugin and registers callbacks that append to the shared said list. It then
 * advances frames so that queued callbacks run before the asserts check that list. Device.Paid and
 * Device.FailLogins choose whether a purchase counts as paid and whether sign-in fails.
 */
using System.Collections.Generic;
using System.Linq;
using MaxGameCenterPlugin;
using MaxGameCenterPlugin.AlvaLor;
using MaxGameCenterPlugin.XiaoMi;
using UnityEngine;
using Xunit;

/// <summary>
/// GameCenterPlugin over each game center: sign-in, sign-out and purchases, which stay unpaid unless a test
/// pays them.
/// </summary>
public class GameCenterTests
{
    /// <summary>
    /// Holds every callback message in the order it arrived; asserts read its last entry, its count
    /// or all of it, so each expected string must match exactly.
    /// </summary>
    readonly List<string> said = new List<string>();

    public GameCenterTests()
    {
        // xUnit builds a new instance for every test, so this reset runs before each one.
        Engine.Reset();
    }

    static GameCenterPlugin Plugin(GameCenterBase center)
    {
        var plugin = new GameObject("GameCenterPlugin").AddComponent<GameCenterPlugin>();
        plugin.ListGameCenter.Add(center);
        // One frame runs before the plugin is handed back, so no test calls it before that frame.
        Engine.Frame();
        return plugin;
    }

    [Fact]
    public void BelvoNiaLogsInAndGrantsOnlyAPaidPurchase()
    {
        var belvoNia = new GameObject("BelvoNia").AddComponent<MaxGameCenterPlugin.AlvaLor.BelvoNia>();
        belvoNia.ListPurchaseItem.Add(new AlvaLorPurchaseItem { ProductId = "coins100", TotalPrice = "6" });
        var plugin = Plugin(belvoNia);
        plugin.SetLoginSuccessCallback(said.Add);
        plugin.SetPayFailedCallback(said.Add);

        plugin.Login();
        Engine.Frame();
        Assert.StartsWith("OnLoginSuccess Name:Player,UID:10001,Session:", said.Last());

        // Device.Paid is still unset here, so the test expects only the pay-failed callback with
        // "cancelled" and no grant.
        plugin.Pay("coins100", (productId, result) => said.Add("granted " + productId));
        Engine.Frame();
        Assert.Equal("OnPayFailed:cancelled", said.Last());

        Device.Paid = true;
        plugin.Pay("coins100");
        // "unknown" is not in ListPurchaseItem, so it must add nothing to said.
        plugin.Pay("unknown");
        plugin.Logout();
        Engine.Frame();
        Assert.Equal("granted coins100", said.Last());
        // Three entries: the login, the cancelled purchase and the single grant for coins100.
        Assert.Equal(3, said.Count);
    }

    [Fact]
    public void XiaoMiGrantsOnlyAPaidPurchaseAndSignsInBeforeBuying()
    {
        var plugin = Plugin(new GameObject("XiaoMiGameCenter").AddComponent<XiaoMiGameCenter>());
        plugin.SetPaySuccessCallback((productId, result) => said.Add(productId));
        plugin.Login();
        Engine.Frame();

        // No pay-failed callback is set, so an unpaid purchase leaves said empty.
        plugin.Pay("coins100");
        Engine.Frame();
        Assert.Empty(said);

        Device.Paid = true;
        plugin.Pay("coins100");
        Engine.Frame();
        Assert.Equal(new[] { "coins100" }, said);

        plugin.Logout();
        // After Logout the purchase has to sign in first, so its grant is expected after the first
        // second but before the second one ends.
        plugin.Pay("coins300");
        Engine.Run(1);
        Assert.Single(said);
        Engine.Run(1);
        Assert.Equal(new[] { "coins100", "coins300" }, said);
    }

    [Fact]
    public void XiaoMiReportsTheLoginAndDropsAPurchaseWhoseLoginFailed()
    {
        var plugin = Plugin(new GameObject("XiaoMiGameCenter").AddComponent<XiaoMiGameCenter>());
        plugin.SetLoginSuccessCallback(result => said.Add("logged in"));
        plugin.SetLoginErrorCallback(result => said.Add("login failed"));
        plugin.SetPayFailedCallback(result => said.Add("pay failed"));
        plugin.SetPaySuccessCallback((productId, result) => said.Add(productId));
        Device.Paid = true;
        Device.FailLogins = true;
        // Logins fail at this point, so this purchase's sign-in fails, and the test expects the
        // login error followed by the pay failure, not a grant.
        plugin.Pay("coins100");
        Engine.Frame();

        Device.FailLogins = false;
        // With logins working again, this sign-in reports success, and the dropped purchase is not
        // retried.
        plugin.Login();
        Engine.Run(2);
        Assert.Equal(new[] { "login failed", "pay failed", "logged in" }, said);
    }
}
