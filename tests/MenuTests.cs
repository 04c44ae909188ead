/*
 * Drives the main menu through the test host and checks what each player action does to screens,
 * the shared `Utilsss.ins` progress, the save file and the engine log. Each test builds its state
 * through `Play`: it starts the menu scene, advances frames with `Wait`, then reads `GameObject`
 * visibility, progress fields and log entries. Time matters throughout, because the menu reaches
 * its main screen only after its loading screen, and level loads and ads follow in timed steps.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Every test gets a fresh progress folder, a new `Utilsss` and no ad ready from the `Play`
/// constructor, so values set in one test never reach the next.
/// </summary>
public class MenuTests : Play
{
    [Fact]
    public void OpeningShowsTheMenuAfterTheLoadingScreenAndResetsTheChoice()
    {
        // The opening has to reset these non-default choices to (1, 0, 1, 1), checked below.
        Utilsss.ins.taxiNum = 3;
        Utilsss.ins.Current_Lvl = 4;
        Utilsss.ins.textureNum = 3;
        Utilsss.ins.tyreNum = 2;
        Program.Run("scene", "0");
        Wait(0.04f);
        var menu = (Main_Menu)Scenes.Controller;
        // Two banner removals are logged within the first 0.04 s, before anything else about
        // banners.
        Assert.Equal(new[] { "native banner removed: Native3", "native banner removed: Native2" }, Logged("native banner"));
        // At 0.39 s in, the loading screen still covers the menu; by 0.49 s it is gone, which is
        // why `Menu()` waits 0.5 s.
        Wait(0.35f);
        Assert.True(menu.LoadingScreen.activeSelf);
        Assert.False(menu.MainScreen.activeSelf);
        Wait(0.1f);

        Assert.False(menu.LoadingScreen.activeSelf);
        Assert.True(menu.MainScreen.activeSelf && menu.Taxi_Selection.activeSelf);
        Assert.Equal((1, 0, 1, 1), (Utilsss.ins.taxiNum, Utilsss.ins.Current_Lvl, Utilsss.ins.textureNum, Utilsss.ins.tyreNum));
        Wait(1.6f);
        // By about 2.1 s there are six banner entries in all, the two removals plus four more.
        Assert.Equal(6, Logged("native banner").Length);
    }

    [Fact]
    public void BrowsingShowsEachTaxiWithItsPlayOrLockedButton()
    {
        // With the Porsche unlocked, `playButns[0]` is visible for taxis 1 and 3, while the locked
        // textured taxi shows `playButns[1]`.
        Utilsss.ins.isPorsheLocked = false;
        var menu = Menu();
        menu.Next_Taxi();
        Assert.True(menu.Textured_Taxi.activeSelf && menu.playButns[1].activeSelf);
        Assert.False(menu.Simple_Taxi.activeSelf || menu.playButns[0].activeSelf);
        menu.Next_Taxi();
        // Taxi choice stops at the ends: three Next calls from taxi 1 go 2, 3, 3, and three Prev
        // calls from 3 go 2, 1, 1.
        menu.Next_Taxi();
        Assert.Equal(3, Utilsss.ins.taxiNum);
        Assert.True(menu.Porshe.activeSelf && menu.playButns[0].activeSelf);
        Assert.False(menu.Textured_Taxi.activeSelf || menu.playButns[2].activeSelf);
        menu.Prev_Taxi();
        menu.Prev_Taxi();
        menu.Prev_Taxi();

        Assert.Equal(1, Utilsss.ins.taxiNum);
        Assert.True(menu.Simple_Taxi.activeSelf && menu.playButns[0].activeSelf);
        Assert.False(menu.Porshe.activeSelf || menu.playButns[1].activeSelf);
    }

    [Fact]
    public void DiamondsLabelFollowsTheTotal()
    {
        var menu = Menu();
        // The total is changed after the menu is open, so the label must pick it up within a frame
        // or two.
        Utilsss.ins.total_Diamonds = 40;
        Wait(0.04f);
        Assert.Equal("40", menu.totalDmnds.text);
    }

    [Fact]
    public void TurntableTurnsSpeedTimesAngleDegreesASecond()
    {
        var taxi = Menu().Simple_Taxi.transform;
        var before = taxi.forward;
        // The taxi's facing is sampled 1.8 s apart and must have turned 90 degrees, that is 50
        // degrees a second.
        Wait(1.8f);
        var after = taxi.forward;
        // Yaw is read from the forward vector with Atan2(x, z); adding 360 and taking the
        // remainder keeps a wrapped difference such as -270 equal to 90.
        var turned = (Math.Atan2(after.x, after.z) - Math.Atan2(before.x, before.z)) * 180 / Math.PI;
        Assert.Equal(90, (turned + 360) % 360, 1);
    }

    [Fact]
    public void LevelOneLoadsAfterAnAdAndTheWayBackShowsOneToo()
    {
        var menu = Menu();
        menu.OnPlayGame();
        Assert.True(menu.Levels_Selection.activeSelf);
        Assert.False(menu.MainScreen.activeSelf || menu.Taxi_Selection.activeSelf);
        menu.back_Frm_LevelSelection();
        Assert.True(menu.MainScreen.activeSelf && menu.Taxi_Selection.activeSelf);
        // Going back from level selection logs one StartApp ad and no other ad entry.
        Assert.Equal(new[] { "ad shown: StartApp" }, Logged("ad"));
        admob.Admob.Instance().interstitialReady = true;
        // With 14 levels unlocked, level 15 can still be played, while `LockedLevelOnlyClicks`
        // shows that with 1 unlocked, level 3 cannot.
        Utilsss.ins.Total_Lvl_Unlocked = 14;
        menu.Level_Selection_J15();

        Assert.Equal(15, Utilsss.ins.Current_Lvl);
        Assert.True(menu.LoadingScreen.activeSelf);
        Assert.Equal("ad shown: AdMob interstitial", Logged("ad")[1]);
        // The scene index is still 0 at 0.9 s and becomes 2 by 1.1 s, so the load is delayed, not
        // immediate.
        Wait(0.9f);
        Assert.Equal(0, Engine.LoadedLevel);
        Wait(0.2f);
        Assert.Equal(2, Engine.LoadedLevel);
    }

    [Fact]
    public void LockedLevelOnlyClicks()
    {
        var menu = Menu();
        Utilsss.ins.Total_Lvl_Unlocked = 1;
        menu.Level_Selection_J3();
        // A 1.5 s wait leaves time for any delayed load to show up; none may come, and only the
        // tap sound is logged.
        Wait(1.5f);

        Assert.Equal(0, Utilsss.ins.Current_Lvl);
        Assert.Equal(0, Engine.LoadedLevel);
        Assert.Equal(new[] { "sound started: tap" }, Logged("sound"));
    }

    [Fact]
    public void ShopMovesTheCameraAndSwitchesTabs()
    {
        var menu = Menu();
        menu.GotoShop();
        Wait(0.04f);
        // Opening the shop moves the camera to z = -310, and leaving it sets the orbit camera's
        // distance to 531.
        Assert.Equal(-310, menu.Camera.transform.position.z, 3);
        Assert.True(menu.Shop.activeSelf);
        Assert.False(menu.MainScreen.activeSelf);
        menu.tyres_Shop();
        Assert.True(menu.tyre_Shop.activeSelf);
        Assert.False(menu.color_Shop.activeSelf);
        menu.colors_Shop();
        Assert.True(menu.color_Shop.activeSelf);
        Assert.False(menu.tyre_Shop.activeSelf);
        menu.BackfrmShop();

        Assert.Equal(531, menu.Camera.GetComponent<MMCarCam>().distance);
        Assert.True(menu.MainScreen.activeSelf);
        Assert.False(menu.Shop.activeSelf);
    }

    [Fact]
    public void PaintIsBoughtOnceThenAppliedAtOnceAndYellowIsFree()
    {
        Utilsss.ins.total_Diamonds = 30;
        var menu = Menu();
        // Taxi 1's blue costs 15, so a total of 30 leaves 15; buying also sets texture number 4
        // and writes the save file.
        menu.askToPrchs_Blue();
        Assert.Equal("Are you sure you want to purcahse this color for 15 diamonds?", menu.purchasingText.text);
        menu.purchase_Yes();
        Assert.Equal(15, Utilsss.ins.total_Diamonds);
        Assert.Equal(4, Utilsss.ins.textureNum);
        Assert.True(Utilsss.ins.SimpleTaxi_BlueClrPurchased && Saved);
        Assert.False(menu.purchasingPannell.activeSelf);
        menu.ApplyYellow();
        Assert.Equal("simpleTextures[0]", Texture(menu.Simple_Taxi_Parts[1], 1));
        // A colour already bought skips the dialog and is applied at once, so the total stays at
        // 15.
        menu.askToPrchs_Blue();

        Assert.False(menu.purchasingPannell.activeSelf);
        Assert.Equal(15, Utilsss.ins.total_Diamonds);
        Assert.Equal("simpleTextures[3]", Texture(menu.Simple_Taxi_Parts[0], 0));
    }

    [Fact]
    public void TooFewDiamondsShowNoMoneyAndChargeNothing()
    {
        // 12 diamonds are fewer than the 15 that red costs on taxi 2, so confirming shows
        // `NoMoney` over the still-open panel.
        Utilsss.ins.total_Diamonds = 12;
        var menu = Menu();
        menu.Next_Taxi();
        menu.askToPrchs_Red();
        menu.purchase_Yes();

        Assert.True(menu.NoMoney.activeSelf && menu.purchasingPannell.activeSelf);
        Assert.Equal(12, Utilsss.ins.total_Diamonds);
        Assert.False(Utilsss.ins.TexturedTaxiRedClrPurchased || Saved);
        // Both dialogs must be closed in turn, the `NoMoney` one first and then the purchase
        // panel.
        menu.backtoNoMoney();
        menu.purchase_No();
        Assert.False(menu.NoMoney.activeSelf || menu.purchasingPannell.activeSelf);
    }

    [Fact]
    public void PaintPriceIsTheTaxiCurrentAtConfirm()
    {
        Utilsss.ins.total_Diamonds = 20;
        var menu = Menu();
        menu.askToPrchs_Red();
        // The taxi is switched between asking and confirming; 20 going to 5 shows the textured
        // taxi's red price of 15 was charged.
        menu.Next_Taxi();
        menu.purchase_Yes();

        Assert.Equal(5, Utilsss.ins.total_Diamonds);
        Assert.True(Utilsss.ins.TexturedTaxiRedClrPurchased);
        Assert.False(Utilsss.ins.SimpleTaxiRedClrPurchased);
    }

    [Fact]
    public void PaintBoughtIsSavedAndLoadedAtTheNextStart()
    {
        Utilsss.ins.total_Diamonds = 12;
        var menu = Menu();
        menu.GotoShop();
        menu.askToPrchs_Red();
        // Taxi 1's red costs 10, so 12 becomes the 2 that is read back from disk.
        menu.purchase_Yes();

        var saved = Utilsss.DeserializeObject();
        Assert.Equal(2, saved.total_Diamonds);
        Assert.True(saved.SimpleTaxiRedClrPurchased);
        Assert.Equal("simpleTextures[1]", Texture(menu.Simple_Taxi_Parts[0], 0));
    }

    [Fact]
    public void UnlockingACarShowsItsPlayButton()
    {
        // Both cars together cost 4000 and leave 100; unlocking a car hides its locked button
        // (`playButns[1]`, `playButns[2]`).
        Utilsss.ins.total_Diamonds = 4100;
        var menu = Menu();
        menu.Next_Taxi();
        menu.asktoPurchase_T_car();
        menu.purchase_Yes();
        Assert.False(Utilsss.ins.isTexturedLocked || menu.playButns[1].activeSelf);
        menu.Next_Taxi();
        menu.asktoPurchase_Porshey();
        menu.purchase_Yes();

        Assert.Equal(100, Utilsss.ins.total_Diamonds);
        Assert.False(Utilsss.ins.isPorsheLocked || menu.playButns[2].activeSelf);
        Assert.True(menu.playButns[0].activeSelf && Saved);
    }

    [Fact]
    public void UphillTyresAreBoughtOnceAndSwapBack()
    {
        Utilsss.ins.total_Diamonds = 800;
        var menu = Menu();
        menu.Next_Taxi();
        // The uphill tyres on taxi 2 cost all 800 diamonds and set tyre number 2, which swaps
        // `oldTyres[1]` for `newTyres[1]`.
        menu.asktoPurchase__Uphill();
        menu.purchase_Yes();
        Assert.Equal(0, Utilsss.ins.total_Diamonds);
        Assert.True(Utilsss.ins.istxtrd_uphill_Purchased && Saved);
        Assert.Equal(2, Utilsss.ins.tyreNum);
        Assert.True(menu.newTyres[1].activeSelf);
        Assert.False(menu.oldTyres[1].activeSelf);
        menu.Apply_Simple_to();
        Assert.Equal(1, Utilsss.ins.tyreNum);
        Assert.True(menu.oldTyres[1].activeSelf);
        // Once bought, asking again refits the tyres without opening the panel.
        menu.asktoPurchase__Uphill();

        Assert.True(menu.newTyres[1].activeSelf);
        Assert.False(menu.purchasingPannell.activeSelf);
    }

    [Fact]
    public void EscapeOpensTheQuitScreenOnceAndQuitSaves()
    {
        var menu = Menu();
        menu.GotoShop();
        // Escape is ignored while the shop is open.
        Program.Run("key", "escape");
        Assert.False(menu.QuitGameScr.activeSelf);
        menu.BackfrmShop();
        // Holding escape across several frames must still log a single ad, so the quit screen
        // opens only once.
        Engine.HeldKeys.Add("escape");
        Wait(0.3f);
        Engine.HeldKeys.Remove("escape");
        Assert.True(menu.QuitGameScr.activeSelf);
        Assert.False(menu.MainScreen.activeSelf);
        Assert.Single(Logged("ad"));
        menu.QuitGameNo();
        Assert.True(menu.MainScreen.activeSelf);
        Assert.False(menu.QuitGameScr.activeSelf);
        menu.QuitGame();

        Assert.True(Saved && Engine.QuitRequested);
    }

    [Fact]
    public void LinksOpenTheirPages()
    {
        var menu = Menu();
        menu.MoreGames();
        menu.Rate_US();
        menu.goto_army();
        menu.goto_counter();
        menu.goto_Fire();
        menu.goto_Bus();
        // Each of the six link actions logs a different URL.
        Assert.Equal(6, Logged("URL opened: ").Distinct().Count());
    }
}
