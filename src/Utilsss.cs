using UnityEngine;
using System.IO;
using System.Xml.Serialization;

/// <summary>
/// The player's progress, shared by the menu and the level scenes through ins. SerializeObject
/// saves it to a file in Application.persistentDataPath, and ins is loaded from that file at the
/// next start, or begins as a new player's game when there is none.
/// </summary>
public class Utilsss {
    public static Utilsss ins = DeserializeObject();

    public int taxiNum = 1;
    public int textureNum = 1;
    public int tyreNum = 1;
    public int Current_Lvl;
    public int Total_Lvl_Unlocked;
    public int total_Diamonds;
    public bool isCurrLevelCleared;

    public bool isTexturedLocked = true;
    public bool isPorsheLocked = true;

    public bool SimpleTaxiRedClrPurchased;
    public bool TexturedTaxiRedClrPurchased;
    public bool PorshyTaxiRedClrPurchased;
    public bool SimpleTaxi_GreenClrPurchased;
    public bool TexturedTaxi_GreenClrPurchased;
    public bool PorshyTaxi_GreenClrPurchased;
    public bool SimpleTaxi_BlueClrPurchased;
    public bool TexturedTaxi_BlueClrPurchased;
    public bool PorshyTaxi_BlueClrPurchased;

    public bool isSimple_uphill_Purchased;
    public bool istxtrd_uphill_Purchased;
    public bool isporshy_uphill_Purchased;

    static string filePath {
        get { return Path.Combine(Application.persistentDataPath, "progress.xml"); }
    }

    public static void SerializeObject(Utilsss progress) {
        using (var stream = File.Create(filePath)) {
            new XmlSerializer(typeof(Utilsss)).Serialize(stream, progress);
        }
    }

    /// <summary>
    /// The saved progress, or a new game when nothing has been saved yet.
    /// </summary>
    public static Utilsss DeserializeObject() {
        if (!File.Exists(filePath)) {
            return new Utilsss();
        }
        using (var stream = File.OpenRead(filePath)) {
            return (Utilsss)new XmlSerializer(typeof(Utilsss)).Deserialize(stream);
        }
    }
}
