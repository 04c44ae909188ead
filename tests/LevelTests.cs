/*
 * xUnit checks of the level scene: each test sets Utilsss.ins or ad readiness, gets the manager
 * from Level, calls its taps directly or through Program.Run and lets time pass with Wait. It then
 * reads the built objects, Engine.Log and Engine.LoadedLevel. Timed events are bracketed by one
 * wait that ends before the moment and one that ends after it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Heyzap;
using Xunit;

public class LevelTests : Play
{
    [Fact]
    public void LevelPlacesAndDressesThePorscheThenEndsTheLoading()
    {
        // Set before the build, these choose porshes_Textures[1] for porsheParts[1] and the new
        // tyres over the old.
        Utilsss.ins.textureNum = 3;
        Utilsss.ins.tyreNum = 2;
        var level = Level(4, 3);

        // Scenes.Build removes the Levels prefabs from Engine.Objects, so this name proves a copy
        // was instantiated.
        Assert.Contains(Engine.Objects, item => item.name == "Levels[3](Clone)");
        Assert.False(level.Taxi[0].activeSelf);
        Assert.Equal(level.taxi_Points[3].position, level.Taxi[1].transform.position);
        Assert.Equal(level.taxi_Points[3].rotation, level.Taxi[1].transform.rotation);
        Assert.Equal("porshes_Textures[1]", Texture(level.porsheParts[1], 0));
        Assert.True(level.new_Porshe_Tyres[3].activeSelf);
        Assert.False(level.old_Porshe_Tyres[3].activeSelf);
        Assert.Equal(new[] { "native banner removed: Native3", "native banner removed: Native2" }, Logged("native banner"));
        // The loading screen must still show at 2 s, and must be gone with the music on by 2.2 s.
        Wait(2f);
        Assert.True(level.LoadingScr.activeSelf);
        Assert.False(level.music[1].isPlaying);
        Wait(0.2f);
        Assert.False(level.LoadingScr.activeSelf);
        Assert.True(level.music[1].isPlaying);
    }

    [Fact]
    public void TexturedTaxiDrivesTheFirstCarFasterInItsOwnPaint()
    {
        var level = Level(2, 2);

        Assert.False(level.Taxi[1].activeSelf);
        Assert.Equal(level.taxi_Points[1].position, level.Taxi[0].transform.position);
        Assert.Equal(90, level.Taxi[0].GetComponent<RCCCarControllerV2>().maxspeed);
        Assert.Equal("TaxiMat", Texture(level.TaxiParts[0], 1));
        Assert.Equal("TaxiMat", Texture(level.TaxiParts[1], 0));
    }

    [Fact]
    public void FuelDrainsShowsTheHintAndFailsTheLevelWhenOut()
    {
        Utilsss.ins.isCurrLevelCleared = true;
        var level = Level(1);
        // No fuel is used for 2 s; by 5.2 s the bar, filled to 10 by Scenes.Build, is down to
        // 9.63–9.83.
        Wait(2f);
        Assert.Equal(10, level.petrolBar.value);
        Wait(3.2f);
        Assert.InRange(level.petrolBar.value, 9.63f, 9.83f);
        Assert.False(level.handPointer.activeSelf);
        level.petrolBar.value = 0.32f;
        Wait(0.4f);
        Assert.True(level.handPointer.activeSelf);
        Assert.InRange(level.petrolBar.value, 0.29f, 0.31f);
        // After running dry, the level stays at index 2 for 1.1 s; then the empty end scene, index
        // 3, loads and the cleared flag resets.
        Wait(1.1f);
        Assert.Equal(2, Engine.LoadedLevel);
        Wait(0.5f);

        Assert.Equal(3, Engine.LoadedLevel);
        Assert.False(Utilsss.ins.isCurrLevelCleared);
    }

    [Fact]
    public void RefuelCostsFiftyDiamondsAndNeedsThem()
    {
        Utilsss.ins.total_Diamonds = 99;
        var level = Level(1);
        level.petrolBar.value = 3;
        level.handPointer.SetActive(true);
        // 99 diamonds pay for one refuel but 49 don't, so a refuel costs 50 and a failed one
        // leaves the bar at 3.
        level.fillPetrol();
        Assert.Equal(10, level.petrolBar.value);
        Assert.False(level.handPointer.activeSelf);
        level.petrolBar.value = 3;
        level.fillPetrol();

        Assert.Equal(3, level.petrolBar.value);
        Assert.Equal(49, Utilsss.ins.total_Diamonds);
        // Exactly 50 is enough, and refuelling at 0.3 keeps the level from failing.
        Utilsss.ins.total_Diamonds = 50;
        Wait(2.1f);
        level.petrolBar.value = 0.3f;
        Wait(0.5f);
        level.fillPetrol();
        Wait(2);

        Assert.Equal(2, Engine.LoadedLevel);
        Assert.InRange(level.petrolBar.value, 9.5f, 9.99f);
    }

    [Fact]
    public void PauseFreezesTheFuelAndTheFailWait()
    {
        var level = Level(1);
        Wait(2.2f);
        level.ShowPause();
        Assert.True(level.PauseScr.activeSelf);
        // Engine.Frame scales deltaTime by timeScale, so at 0 no coroutine or invoke wait counts
        // down, freezing the fuel and the fail countdown alike.
        Assert.Equal(0, Time.timeScale);
        var fuel = level.petrolBar.value;
        Wait(3);
        Assert.Equal(fuel, level.petrolBar.value);
        level.ResumeGame();
        Assert.False(level.PauseScr.activeSelf);
        level.petrolBar.value = 0.32f;
        Wait(0.4f);
        level.ShowPause();
        Wait(5);
        Assert.Equal(2, Engine.LoadedLevel);
        level.ResumeGame();
        Wait(1.5f);

        Assert.Equal(3, Engine.LoadedLevel);
    }

    [Fact]
    public void PauseShowsTheFirstReadyAdOnly()
    {
        var level = Level(1);
        HZInterstitialAd.available = true;
        Advertisement.readyZones.Add("defaultZone");
        admob.Admob.Instance().interstitialReady = true;
        var order = new[] { "ad shown: Heyzap interstitial", "ad shown: Unity Ads defaultZone", "ad shown: AdMob interstitial" };
        for (int i = 0; i < 4; i++)
        {
            level.ShowPause();
            level.ResumeGame();
            // Each pause shows only the first ready ad and uses it up; Take(4) still yields three,
            // so the fourth pause must log none.
            Assert.Equal(order.Take(i + 1), Logged("ad"));
        }
    }

    [Fact]
    public void BoosterThrowsTheTaxiForward()
    {
        var level = Level(3);
        level.taxiBooster();
        // Either taxi, when in use, is expected to get a velocity of 50 along its spawn point's
        // forward.
        Assert.Equal(level.taxi_Points[2].rotation * new Vector3(0, 0, 50), level.Taxi[0].GetComponent<Rigidbody>().velocity);
        level = Level(3, 3);
        level.taxiBooster();

        Assert.Equal(level.taxi_Points[2].rotation * new Vector3(0, 0, 50), level.Taxi[1].GetComponent<Rigidbody>().velocity);
    }

    [Fact]
    public void MusicStopsAndPlays()
    {
        var level = Level(1);
        Wait(2.2f);
        level.pauseMusic();
        Assert.False(level.music[1].isPlaying);
        level.playMusic();
        Assert.True(level.music[1].isPlaying);
    }

    [Fact]
    public void NavigationLoadsTheMenuOrTheLevelAgain()
    {
        Level(1);
        // A requested load only runs at a frame's end, hence the short wait after each tap.
        Program.Run("replayCurrLvl");
        Wait(0.04f);
        Assert.Equal(2, Engine.LoadedLevel);
        Assert.Equal(2, Logged("scene loaded").Length);
        Program.Run("reload");
        Wait(0.04f);
        Assert.Equal(0, Engine.LoadedLevel);
        Level(1);
        Program.Run("GotoMM");
        Wait(0.04f);
        Assert.Equal(0, Engine.LoadedLevel);
    }

    [Fact]
    public void ArrivalClearsTheLevelOpensTheNextAndSaves()
    {
        var level = Level(1);
        Wait(2.5f);
        // The end scene loads between 1.4 and 1.6 s later; the unlock count rises to 1, and a
        // fresh read of the file shows it was saved.
        level.lvlCompleted();
        Wait(1.4f);
        Assert.Equal(2, Engine.LoadedLevel);
        Wait(0.2f);

        Assert.Equal(3, Engine.LoadedLevel);
        Assert.True(Utilsss.ins.isCurrLevelCleared);
        Assert.Equal(1, Utilsss.ins.Total_Lvl_Unlocked);
        Assert.Equal(1, Utilsss.DeserializeObject().Total_Lvl_Unlocked);
    }

    [Fact]
    public void ClearingAnOlderLevelKeepsTheLevelsOpen()
    {
        // Clearing an older level must not lower the count.
        Utilsss.ins.Total_Lvl_Unlocked = 5;
        Level(1).lvlCompleted();
        Wait(1.6f);

        Assert.Equal(3, Engine.LoadedLevel);
        Assert.Equal(5, Utilsss.ins.Total_Lvl_Unlocked);
    }

    [Fact]
    public void LinksOpenTheirPagesAndTheDiamondsLabelFollows()
    {
        var level = Level(1);
        level.goto_army();
        level.goto_counter();
        level.goto_Fire();
        level.goto_Bus();
        Assert.Equal(4, Logged("URL opened: ").Length);
        Utilsss.ins.total_Diamonds = 77;
        // The diamonds label follows the total after a short wait.
        Wait(0.04f);
        Assert.Equal("77", level.totalDiamnds.text);
    }
}
