using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Heyzap;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a new player's game with its own progress folder and no ad ready, and plays
/// the scenes that the host builds, with frames run as the host runs them.
/// </summary>
public abstract class Play
{
    protected Play()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        Utilsss.ins = new Utilsss();
        Time.timeScale = 1;
        Engine.Log.Clear();
        Engine.QuitRequested = false;
        Engine.SceneBuilder = Scenes.Build;
        admob.Admob.Instance().interstitialReady = false;
        HZInterstitialAd.available = false;
        Advertisement.readyZones.Clear();
    }

    protected static void Wait(float seconds) => Program.Run("wait", seconds.ToString(System.Globalization.CultureInfo.InvariantCulture));

    /// <summary>The menu, once its loading screen is gone.</summary>
    protected static Main_Menu Menu()
    {
        Program.Run("scene", "0");
        Wait(0.5f);
        return (Main_Menu)Scenes.Controller;
    }

    /// <summary>That level with that taxi, its first frame run.</summary>
    protected static manager Level(int level, int taxi = 1)
    {
        Utilsss.ins.Current_Lvl = level;
        Utilsss.ins.taxiNum = taxi;
        Program.Run("scene", "2");
        Wait(0.04f);
        return (manager)Scenes.Controller;
    }

    protected static string[] Logged(string kind) => Engine.Log.Where(entry => entry.StartsWith(kind)).ToArray();

    protected static string Texture(GameObject part, int slot) => part.GetComponent<MeshRenderer>().materials[slot].mainTexture?.name;

    protected static bool Saved => File.Exists(Path.Combine(Application.persistentDataPath, "progress.xml"));
}
