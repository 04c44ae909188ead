using UnityEngine;
using Xunit;

public class LevelTests : Play
{
    [Fact]
    public void ArrivalClearsTheLevelOpensTheNextAndSaves()
    {
        var level = Level(1);
        Wait(2.5f);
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
        Utilsss.ins.Total_Lvl_Unlocked = 5;
        Level(1).lvlCompleted();
        Wait(1.6f);

        Assert.Equal(3, Engine.LoadedLevel);
        Assert.Equal(5, Utilsss.ins.Total_Lvl_Unlocked);
    }
}
