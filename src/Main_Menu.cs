/*
 * Runs the menu scene of a taxi game. It shows a short loading screen, lets the player step
 * through three taxis, buy and apply paint and tyre upgrades, and pick a level to load. All
 * choices live in the shared Utilsss.ins object: taxiNum decides which taxi's parts the apply
 * methods change, textureNum and tyreNum record the chosen look, and purchase flags and
 * total_Diamonds are written out with Utilsss.SerializeObject after each successful purchase. A
 * purchase takes two steps: an ask method stores purchaseType and opens the confirm panel, then
 * purchase_Yes charges and applies by that stored type. Level buttons check Total_Lvl_Unlocked,
 * set Current_Lvl, show an ad and load scene 2 after one second.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;


/// <summary>
/// Main menu controller. taxiIndex runs 1..3 and mirrors Utilsss.ins.taxiNum; purchaseType
/// remembers which purchase the confirm panel is asking about, so purchase_Yes acts on whatever the
/// last ask call set.
/// </summary>
public class Main_Menu : MonoBehaviour {
    /// <summary>
    /// Start shows entry 0. After that, Next_Taxi, Prev_Taxi and the car unlock branches of
    /// purchase_Yes switch these three entries on and off.
    /// </summary>
    public GameObject[] playButns;

    /// <summary>
    /// Indexed by taxiNum minus one. ApplyUPHill_to shows the new tyre object and hides the old one
    /// for the current taxi, and Apply_Simple_to does the reverse.
    /// </summary>
    public GameObject[] newTyres;
    public GameObject[] oldTyres;

    /// <summary>
    /// This object must carry an MMCarCam. GotoShop sets its distance to 310 and BackfrmShop sets
    /// it back to 531.
    /// </summary>
    public GameObject Camera;

    /// <summary>
    /// Shown by the escape handler in Update and hidden again by QuitGameNo.
    /// </summary>
    public GameObject QuitGameScr;
    public GameObject MainScreen;

    public GameObject Taxi_Selection;
    public GameObject Levels_Selection;
    public GameObject LoadingScreen;

    /// <summary>
    /// The three taxi models. Next_Taxi and Prev_Taxi keep only the one that matches taxiNum
    /// active.
    /// </summary>
    public GameObject Simple_Taxi;
    public GameObject Textured_Taxi;
    public GameObject Porshe;

    /// <summary>
    /// The value set in the inspector is replaced in Start by the AudioSources on this GameObject.
    /// ButnTap plays entry 0, so this object needs at least one AudioSource.
    /// </summary>
    public AudioSource[] music;

    /// <summary>
    /// Opened by the ask methods. purchase_No closes it, and so does a successful purchase_Yes.
    /// When the player is short of diamonds it stays open under NoMoney.
    /// </summary>
    public GameObject purchasingPannell;
    public GameObject NoMoney;
    public Text purchasingText;

    /// <summary>
    /// For the simple and textured taxis, part 0 has its texture set in material slot 0 and part 1
    /// in slot 1. Texture index 0 to 3 is used by ApplyYellow, ApplyRed, ApplyGreen and ApplyBlue,
    /// which set textureNum to that index plus one.
    /// </summary>
    public GameObject[] Simple_Taxi_Parts;
    public Texture[] simpleTextures;

    public GameObject[] Textured_Taxi_Parts;
    public Texture[] TexturedTextures;

    /// <summary>
    /// These parts are changed through .material, so only the first material of each part gets the
    /// new texture.
    /// </summary>
    public GameObject[] Porshe_Taxi_Parts;
    public Texture[] PorsheTextures;

    /// <summary>
    /// While Shop is active in the hierarchy, Update ignores escape.
    /// </summary>
    public GameObject Shop;
    public GameObject color_Shop;
    public GameObject tyre_Shop;

    /// <summary>
    /// Start sets this to 0, which matches no branch of purchase_Yes, so confirming does nothing
    /// until an ask method has set a type.
    /// </summary>
    int purchaseType;
    /// <summary>
    /// Update rewrites this text every frame, but only while it is active.
    /// </summary>
    public Text totalDmnds;
    bool isNextLevelLoaded;
    bool showStartapAd;

    // Use this for initialization
    void Start() {
        // Stops the screen from dimming while the menu is open.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Resets the time scale before any waiting happens. showmenu and showAdmobandLoadScene
        // wait with WaitForSeconds, which uses scaled time and would never finish at a time scale
        // of 0.
        Time.timeScale = 1;

        // Every panel is hidden behind the loading screen until showmenu reveals them.
        MainScreen.SetActive(false);
        Taxi_Selection.SetActive(false);
        Levels_Selection.SetActive(false);
        NoMoney.SetActive(false);
        LoadingScreen.SetActive(true);


        // taxiIndex and Utilsss.ins.taxiNum both start at 1, so the local index and the shared
        // value agree before any Next_Taxi or Prev_Taxi call.
        taxiIndex = 1;
        j = 1;
        purchaseType = 0;
        // Replaces the inspector array with this object's own AudioSource components.
        music = GetComponents<AudioSource>();

        playButns[0].SetActive(true);

        Shop.SetActive(false);
        // Current_Lvl 0 means no level is chosen. A Level_Selection method sets the real value.
        Utilsss.ins.taxiNum = 1;
        Utilsss.ins.Current_Lvl = 0;

        // The coroutine shows the menu after a 0.41 second wait.
        StartCoroutine(showmenu());

        // Resets the shared look to the values ApplyYellow and Apply_Simple_to would set. The
        // materials and tyre objects in the scene are not touched here.
        Utilsss.ins.textureNum = 1;
        Utilsss.ins.tyreNum    = 1;

        // Runs once now, then every second through InvokeRepeating, so the two named native
        // banners stay removed for as long as this component is enabled.
        removeAll_L_Ads();
        InvokeRepeating("removeAll_L_Ads", 1.0f, 1.0f);
    }

    /// <summary>
    /// Plays the click sound. Most button handlers call it first. The store-link methods,
    /// backtoNoMoney and the apply methods other than ApplyYellow do not.
    /// </summary>
    public void ButnTap() {
        music[0].Play();
    }

    /// <summary>
    /// Removes the native banner slots named Native3 and Native2. Update's escape handler does the
    /// same inline.
    /// </summary>
    void removeAll_L_Ads() {
        admob.Admob.Instance().removeNativeBanner("Native3");
        admob.Admob.Instance().removeNativeBanner("Native2");
    }

    // Update is called once per frame
    void Update() {
        // Keeps the diamond count on screen up to date after purchases without each purchase
        // branch having to set the text.
        if (totalDmnds.IsActive()) {
            totalDmnds.text = Utilsss.ins.total_Diamonds.ToString();
        }
        // GetKey stays true every frame while the key is held. The escaped flag makes the block
        // run once, and it stays off until QuitGameNo clears the flag.
        if (Input.GetKey("escape") && !escaped) {
            // Only acts on the taxi selection screen with the shop closed. Escape on the level
            // selection screen or in the shop does nothing here.
            if (Taxi_Selection.activeInHierarchy && !Shop.activeInHierarchy) {
                ButnTap();
                admob.Admob.Instance().removeNativeBanner("Native3");
                admob.Admob.Instance().removeNativeBanner("Native2");
                // Shows an interstitial if one is loaded and falls back to a StartApp ad
                // otherwise. showAdmobandLoadScene and back_Frm_LevelSelection use the same
                // pattern.
                if (admob.Admob.Instance().isInterstitialReady()) {
                    admob.Admob.Instance().showInterstitial();
                } else {
                    StartApp.StartAppWrapper.showAd();
                }
                // Hides the main screen and opens the quit panel. Taxi_Selection stays active, and
                // QuitGameNo later reactivates both panels.
                MainScreen.SetActive(false);
                QuitGameScr.SetActive(true);
                escaped = true;
            }
        }
    }

    IEnumerator showmenu() {
        // This is scaled time, so Start's reset of timeScale to 1 is what lets the wait finish.
        yield return new WaitForSeconds(0.41f);
        MainScreen.SetActive(true);
        Taxi_Selection.SetActive(true);
        LoadingScreen.SetActive(false);
    }

    int taxiIndex;
    int j;
    int diamondsQuantity;
    /// <summary>
    /// Steps forward with taxiIndex capped at 3; at 3 a further tap reapplies taxi 3. playButns[0] is
    /// the play button, [1] and [2] the locked buttons for taxi 2 and 3, and exactly one is shown.
    /// </summary>
    public void Next_Taxi() {
        ButnTap();
        // The index is capped at 3. For example, pressing Next at 3 leaves it at 3 and runs the
        // taxi 3 branch again, which only reapplies the same visibility.
        if (taxiIndex < 3) {
            taxiIndex++;
        }
        if (taxiIndex == 2) {
            // The textured taxi's lock flag decides whether the play button or the taxi 2 lock
            // button is shown.
            if (Utilsss.ins.isTexturedLocked) {

                playButns[0].SetActive(false);
                playButns[1].SetActive(true);
                playButns[2].SetActive(false);

            } else {
                playButns[0].SetActive(true);
                playButns[1].SetActive(false);
                playButns[2].SetActive(false);
            }
            // Updates the shared value so later apply and purchase calls act on taxi 2.
            Utilsss.ins.taxiNum = 2;
            Textured_Taxi.SetActive(true);
            Simple_Taxi.SetActive(false);
            Porshe.SetActive(false);

        } else if (taxiIndex == 3) {

            // The Porsche lock flag decides whether the play button or the taxi 3 lock button is
            // shown.
            if (Utilsss.ins.isPorsheLocked) {
                playButns[0].SetActive(false);
                playButns[1].SetActive(false);
                playButns[2].SetActive(true);
            } else {
                playButns[0].SetActive(true);
                playButns[1].SetActive(false);
                playButns[2].SetActive(false);
            }
            // Updates the shared value so later apply and purchase calls act on taxi 3.
            Utilsss.ins.taxiNum = 3;
            Textured_Taxi.SetActive(false);
            Simple_Taxi.SetActive(false);
            Porshe.SetActive(true);

        }
    }

    /// <summary>
    /// Steps back with taxiIndex floored at 1. Taxi 1 has no lock flag, so the play button is always
    /// shown for it; there is no taxiIndex == 3 branch because decrementing never lands on 3.
    /// </summary>
    public void Prev_Taxi() {
        ButnTap();
        // The index is floored at 1. For example, from 3 one press gives 2, and the taxi 2 branch
        // below runs.
        if (taxiIndex > 1) {
            taxiIndex--;
        }
        if (taxiIndex == 1) {
            playButns[0].SetActive(true);
            playButns[1].SetActive(false);
            playButns[2].SetActive(false);

            // Updates the shared value so later apply and purchase calls act on taxi 1.
            Utilsss.ins.taxiNum = 1;
            Simple_Taxi.SetActive(true);
            Textured_Taxi.SetActive(false);
            Porshe.SetActive(false);

        } else if (taxiIndex == 2) {
            if (Utilsss.ins.isTexturedLocked) {

                playButns[0].SetActive(false);
                playButns[1].SetActive(true);
                playButns[2].SetActive(false);

            } else {
                playButns[0].SetActive(true);
                playButns[1].SetActive(false);
                playButns[2].SetActive(false);
            }
            // Updates the shared value so later apply and purchase calls act on taxi 2.
            Utilsss.ins.taxiNum = 2;
            Textured_Taxi.SetActive(true);
            Simple_Taxi.SetActive(false);
            Porshe.SetActive(false);
        }
    }

    /// <summary>
    /// Swaps the main and taxi selection panels for the level list. back_Frm_LevelSelection
    /// reverses this.
    /// </summary>
    public void OnPlayGame() {
        ButnTap();
        MainScreen.SetActive(false);
        Taxi_Selection.SetActive(false);
        Levels_Selection.SetActive(true);
    }

    /// <summary>
    /// Leaves the shop. It hides Shop and color_Shop, shows the main screen, and moves the camera
    /// back out to distance 531, undoing GotoShop's 310.
    /// </summary>
    public void BackfrmShop() {
        ButnTap();
        Camera.GetComponent<MMCarCam>().distance = 531;
        MainScreen.SetActive(true);
        color_Shop.SetActive(false);
        Shop.SetActive(false);
    }
    /// <summary>
    /// Opens the shop. It pulls the camera in to distance 310 and hides the main screen, which also
    /// keeps Update's escape handler inactive while Shop is shown.
    /// </summary>
    public void GotoShop() {
        ButnTap();
        Camera.GetComponent<MMCarCam>().distance = 310;
        MainScreen.SetActive(false);
        Shop.SetActive(true);
    }

    /// <summary>
    /// colors_Shop and tyres_Shop each show one shop sub-panel and hide the other.
    /// </summary>
    public void colors_Shop() {
        ButnTap();
        color_Shop.SetActive(true);
        tyre_Shop.SetActive(false);
    }
    public void tyres_Shop() {
        ButnTap();
        color_Shop.SetActive(false);
        tyre_Shop.SetActive(true);
    }

    /// <summary>
    /// Yellow needs no purchase. It sets textureNum 1 and applies texture index 0 to whichever taxi
    /// taxiNum names.
    /// </summary>
    public void ApplyYellow() {
        ButnTap();
        Utilsss.ins.textureNum = 1;
        // If taxiNum is outside 1 to 3, only textureNum changes and no material is touched.
        if (Utilsss.ins.taxiNum == 1) {
            Simple_Taxi_Parts[0].GetComponent<MeshRenderer>().materials[0].mainTexture = simpleTextures[0];
            Simple_Taxi_Parts[1].GetComponent<MeshRenderer>().materials[1].mainTexture = simpleTextures[0];

        } else if (Utilsss.ins.taxiNum == 2) {
            Textured_Taxi_Parts[0].GetComponent<MeshRenderer>().materials[0].mainTexture = TexturedTextures[0];
            Textured_Taxi_Parts[1].GetComponent<MeshRenderer>().materials[1].mainTexture = TexturedTextures[0];

        } else if (Utilsss.ins.taxiNum == 3) {
            // The Porsche parts use the first material, unlike the slot-indexed materials of the
            // other two taxis.
            Porshe_Taxi_Parts[0].GetComponent<MeshRenderer>().material.mainTexture = PorsheTextures[0];
            Porshe_Taxi_Parts[1].GetComponent<MeshRenderer>().material.mainTexture = PorsheTextures[0];

        }
    }

    /// <summary>
    /// purchaseType 4 and 5 are flat prices, independent of taxiNum; the text must agree with the
    /// amounts checked in purchase_Yes.
    /// </summary>
    public void asktoPurchase_T_car() {
        // The type is set before the panel opens, so purchase_Yes will run the textured-car unlock
        // branch.
        purchaseType = 4;
        ButnTap();
        purchasingPannell.SetActive(true);
        purchasingText.text = "Are you sure you want to purcahse this Car for 1500 diamonds?";
    }

    public void asktoPurchase_Porshey() {
        purchaseType = 5;
        ButnTap();
        purchasingPannell.SetActive(true);
        purchasingText.text = "Are you sure you want to purcahse this Car for 2500 diamonds?";
    }

    /// <summary>
    /// purchaseType is set only when the confirm panel opens; if the tyres are already owned they
    /// are applied straight away and purchaseType keeps its previous value.
    /// </summary>
    public void asktoPurchase__Uphill() {

        // Prices are 500, 800 and 1000 diamonds for taxi 1, 2 and 3. They match the amounts
        // checked for types 6, 7 and 8 in purchase_Yes.
        ButnTap();
        if (Utilsss.ins.taxiNum == 1) {
            if (!Utilsss.ins.isSimple_uphill_Purchased) {
                purchasingPannell.SetActive(true);

                purchaseType = 6;
                purchasingText.text = "Are you sure you want to purcahse these tyres for 500 diamonds?";
            } else {
                // Tyres already owned are applied for free. This path does not charge or save.
                ApplyUPHill_to();
            }

        } else if (Utilsss.ins.taxiNum == 2) {
            if (!Utilsss.ins.istxtrd_uphill_Purchased) {
                purchasingPannell.SetActive(true);

                purchaseType = 7;
                purchasingText.text = "Are you sure you want to purcahse these tyres for 800 diamonds?";
            } else {
                ApplyUPHill_to();
            }

        } else if (Utilsss.ins.taxiNum == 3) {
            if (!Utilsss.ins.isporshy_uphill_Purchased) {
                purchasingPannell.SetActive(true);

                purchaseType = 8;
                purchasingText.text = "Are you sure you want to purcahse these tyres for 1000 diamonds?";
            } else {
                ApplyUPHill_to();
            }

        }
    }

    /// <summary>
    /// purchaseType is set before the owned check, so even an already owned colour leaves
    /// purchaseType at 1 for a later confirm.
    /// </summary>
    public void askToPrchs_Red() {
        // Prices are 10, 15 and 20 diamonds by taxi, the same amounts purchase_Yes checks for type
        // 1.
        ButnTap();
        purchaseType = 1;
        if (Utilsss.ins.taxiNum == 1) {
            if (!Utilsss.ins.SimpleTaxiRedClrPurchased) {
                purchasingPannell.SetActive(true);

                purchasingText.text = "Are you sure you want to purcahse this color for 10 diamonds?";
            } else {
                // A colour already owned is applied straight away, with no charge and no save.
                ApplyRed();
            }

        } else if (Utilsss.ins.taxiNum == 2) {
            if (!Utilsss.ins.TexturedTaxiRedClrPurchased) {
                purchasingPannell.SetActive(true);

                purchasingText.text = "Are you sure you want to purcahse this color for 15 diamonds?";
            } else {
                ApplyRed();
            }

        } else if (Utilsss.ins.taxiNum == 3) {
            if (!Utilsss.ins.PorshyTaxiRedClrPurchased) {
                purchasingPannell.SetActive(true);

                purchasingText.text = "Are you sure you want to purcahse this color for 20 diamonds?";
            } else {
                ApplyRed();
            }

        }
    }
    /// <summary>
    /// Closes the confirm panel without charging. purchaseType keeps its value.
    /// </summary>
    public void purchase_No() {
        ButnTap();
        purchasingPannell.SetActive(false);
    }

    /// <summary>
    /// Confirms the pending purchase chosen by purchaseType: 1-3 paint (red, green, blue), 4 and 5
    /// car unlocks, 6-8 uphill tyres for taxi 1-3. Paint price also depends on the current taxiNum, so
    /// switching taxi between ask and confirm charges the new taxi's price and sets that taxi's
    /// flag.
    /// </summary>
    public void purchase_Yes() {
        ButnTap();
        // Every branch follows the same steps: check the balance against the price, subtract it,
        // apply the item, set its owned flag, save, and close the panel. If the balance is short,
        // NoMoney opens over the still-open panel. For example, with 12 diamonds, taxi 1 and type
        // 1, 12 >= 10 holds and 2 diamonds remain.
        if (purchaseType == 1) {
            if (Utilsss.ins.taxiNum == 1) {
                if (Utilsss.ins.total_Diamonds >= 10) {
                    Utilsss.ins.total_Diamonds -= 10;
                    ApplyRed();
                    Utilsss.ins.SimpleTaxiRedClrPurchased = true;
                    Utilsss.SerializeObject(Utilsss.ins);
                    purchasingPannell.SetActive(false);
                } else {
                    NoMoney.SetActive(true);
                }
            } else if (Utilsss.ins.taxiNum == 2) {
                if (Utilsss.ins.total_Diamonds >= 15) {
                    Utilsss.ins.total_Diamonds -= 15;
                    ApplyRed();
                    Utilsss.ins.TexturedTaxiRedClrPurchased = true;
                    Utilsss.SerializeObject(Utilsss.ins);
                    purchasingPannell.SetActive(false);
                } else NoMoney.SetActive(true);
            } else if (Utilsss.ins.taxiNum == 3) {
                if (Utilsss.ins.total_Diamonds >= 20) {
                    Utilsss.ins.total_Diamonds -= 20;
                    ApplyRed();
                    Utilsss.ins.PorshyTaxiRedClrPurchased = true;
                    Utilsss.SerializeObject(Utilsss.ins);
                    purchasingPannell.SetActive(false);
                } else NoMoney.SetActive(true);
            }
        } else if (purchaseType == 2) {
            // Green costs 12, 17 or 22 by taxi.
            if (Utilsss.ins.taxiNum == 1) {
                if (Utilsss.ins.total_Diamonds >= 12) {
                    Utilsss.ins.total_Diamonds -= 12;
                    ApplyGreen();
                    Utilsss.ins.SimpleTaxi_GreenClrPurchased = true;
                    Utilsss.SerializeObject(Utilsss.ins);
                    purchasingPannell.SetActive(false);
                } else NoMoney.SetActive(true);

            } else if (Utilsss.ins.taxiNum == 2) {
                if (Utilsss.ins.total_Diamonds >= 17) {
                    Utilsss.ins.total_Diamonds -= 17;
                    ApplyGreen();
                    Utilsss.ins.TexturedTaxi_GreenClrPurchased = true;
                    Utilsss.SerializeObject(Utilsss.ins);
                    purchasingPannell.SetActive(false);
                } else NoMoney.SetActive(true);

            } else if (Utilsss.ins.taxiNum == 3) {
                if (Utilsss.ins.total_Diamonds >= 22) {
                    Utilsss.ins.total_Diamonds -= 22;
                    ApplyGreen();
                    Utilsss.ins.PorshyTaxi_GreenClrPurchased = true;
                    Utilsss.SerializeObject(Utilsss.ins);
                    purchasingPannell.SetActive(false);
                } else NoMoney.SetActive(true);

            }
        } else if (purchaseType == 3) {
            // Blue costs 15, 20 or 25 by taxi.
            if (Utilsss.ins.taxiNum == 1) {
                if (Utilsss.ins.total_Diamonds >= 15) {
                    Utilsss.ins.total_Diamonds -= 15;
                    ApplyBlue();
                    Utilsss.ins.SimpleTaxi_BlueClrPurchased = true;
                    Utilsss.SerializeObject(Utilsss.ins);
                    purchasingPannell.SetActive(false);
                } else NoMoney.SetActive(true);

            } else if (Utilsss.ins.taxiNum == 2) {
                if (Utilsss.ins.total_Diamonds >= 20) {
                    Utilsss.ins.total_Diamonds -= 20;
                    ApplyBlue();
                    Utilsss.ins.TexturedTaxi_BlueClrPurchased = true;
                    Utilsss.SerializeObject(Utilsss.ins);
                    purchasingPannell.SetActive(false);
                } else NoMoney.SetActive(true);

            } else if (Utilsss.ins.taxiNum == 3) {
                if (Utilsss.ins.total_Diamonds >= 25) {
                    Utilsss.ins.total_Diamonds -= 25;
                    ApplyBlue();
                    Utilsss.ins.PorshyTaxi_BlueClrPurchased = true;
                    Utilsss.SerializeObject(Utilsss.ins);
                    purchasingPannell.SetActive(false);
                } else NoMoney.SetActive(true);

            }
        } else if (purchaseType == 4) {
            // Unlocks the textured taxi for 1500. For example, a balance of 1600 leaves 100.
            if (Utilsss.ins.total_Diamonds >= 1500) {

                // Switches the current buttons to play. Clearing isTexturedLocked makes later
                // Next_Taxi or Prev_Taxi calls show the play button for taxi 2.
                playButns[0].SetActive(true);
                playButns[1].SetActive(false);
                Utilsss.ins.isTexturedLocked = false;
                Utilsss.ins.total_Diamonds -= 1500;
                Utilsss.SerializeObject(Utilsss.ins);
                purchasingPannell.SetActive(false);
            } else NoMoney.SetActive(true);
        } else if (purchaseType == 5) {
            // Unlocks the Porsche for 2500. Clearing isPorsheLocked makes Next_Taxi show the play
            // button for taxi 3.
            if (Utilsss.ins.total_Diamonds >= 2500) {

                playButns[0].SetActive(true);
                playButns[2].SetActive(false);
                Utilsss.ins.isPorsheLocked = false;
                Utilsss.ins.total_Diamonds -= 2500;
                Utilsss.SerializeObject(Utilsss.ins);
                purchasingPannell.SetActive(false);
            } else NoMoney.SetActive(true);
        } else if (purchaseType == 6) {
            // The tyre branches apply first, then set the owned flag, then charge. For example,
            // type 7 with exactly 800 diamonds leaves 0.
            if (Utilsss.ins.total_Diamonds >= 500) {
                ApplyUPHill_to();
                Utilsss.ins.isSimple_uphill_Purchased = true;
                Utilsss.ins.total_Diamonds -= 500;
                Utilsss.SerializeObject(Utilsss.ins);
                purchasingPannell.SetActive(false);
            } else NoMoney.SetActive(true);
        } else if (purchaseType == 7) {
            if (Utilsss.ins.total_Diamonds >= 800) {
                ApplyUPHill_to();
                Utilsss.ins.istxtrd_uphill_Purchased = true;
                Utilsss.ins.total_Diamonds -= 800;
                Utilsss.SerializeObject(Utilsss.ins);
                purchasingPannell.SetActive(false);
            } else NoMoney.SetActive(true);
        } else if (purchaseType == 8) {
            if (Utilsss.ins.total_Diamonds >= 1000) {
                ApplyUPHill_to();
                Utilsss.ins.isporshy_uphill_Purchased = true;
                Utilsss.ins.total_Diamonds -= 1000;
                Utilsss.SerializeObject(Utilsss.ins);
                purchasingPannell.SetActive(false);
            } else NoMoney.SetActive(true);
        }
    }

    /// <summary>
    /// Hides only the NoMoney notice. The confirm panel behind it stays open, so the player can
    /// still confirm or cancel.
    /// </summary>
    public void backtoNoMoney() {
        NoMoney.SetActive(false);
    }

    /// <summary>
    /// Sets tyreNum to 2 and swaps to the new tyre object for the current taxi. It does no
    /// ownership check, which the callers do.
    /// </summary>
    public void ApplyUPHill_to() {
        Utilsss.ins.tyreNum = 2;
        if (Utilsss.ins.taxiNum == 1) {
            newTyres[0].SetActive(true);
            oldTyres[0].SetActive(false);

        } else if (Utilsss.ins.taxiNum == 2) {
            newTyres[1].SetActive(true);
            oldTyres[1].SetActive(false);

        } else if (Utilsss.ins.taxiNum == 3) {
            newTyres[2].SetActive(true);
            oldTyres[2].SetActive(false);

        }
    }

    /// <summary>
    /// Goes back to the default tyres by setting tyreNum to 1. No purchase is needed.
    /// </summary>
    public void Apply_Simple_to() {
        Utilsss.ins.tyreNum = 1;
        if (Utilsss.ins.taxiNum == 1) {
            newTyres[0].SetActive(false);
            oldTyres[0].SetActive(true);

        } else if (Utilsss.ins.taxiNum == 2) {
            newTyres[1].SetActive(false);
            oldTyres[1].SetActive(true);

        } else if (Utilsss.ins.taxiNum == 3) {
            newTyres[2].SetActive(false);
            oldTyres[2].SetActive(true);

        }
    }

    /// <summary>
    /// Opens a store page for another app through the platform URL handler. Unlike most handlers it
    /// plays no click sound. The next three methods work the same way.
    /// </summary>
    public void goto_army() {
        Application.OpenURL("market://details?id=com.example.army.truck.driver.free.apps");
    }

    public void goto_counter() {
        Application.OpenURL("market://details?id=com.example.sniper.assassin.killer.action.free.apps");
    }

    public void goto_Fire() {
        Application.OpenURL("market://details?id=com.example.fire.rescue.operation.apps");
    }

    public void goto_Bus() {
        Application.OpenURL("market://details?id=com.example.bus.city.sim.free.apps");
    }

    /// <summary>
    /// Sets textureNum 2 and applies texture index 1. It does not charge, so it is called only
    /// after payment in purchase_Yes or when askToPrchs_Red finds the colour owned.
    /// </summary>
    public void ApplyRed() {
        Utilsss.ins.textureNum = 2;
        if (Utilsss.ins.taxiNum == 1) {
            Simple_Taxi_Parts[0].GetComponent<MeshRenderer>().materials[0].mainTexture = simpleTextures[1];
            Simple_Taxi_Parts[1].GetComponent<MeshRenderer>().materials[1].mainTexture = simpleTextures[1];

        } else if (Utilsss.ins.taxiNum == 2) {
            Textured_Taxi_Parts[0].GetComponent<MeshRenderer>().materials[0].mainTexture = TexturedTextures[1];
            Textured_Taxi_Parts[1].GetComponent<MeshRenderer>().materials[1].mainTexture = TexturedTextures[1];

        } else if (Utilsss.ins.taxiNum == 3) {
            Porshe_Taxi_Parts[0].GetComponent<MeshRenderer>().material.mainTexture = PorsheTextures[1];
            Porshe_Taxi_Parts[1].GetComponent<MeshRenderer>().material.mainTexture = PorsheTextures[1];

        }
    }

    /// <summary>
    /// Follows askToPrchs_Red with type 2. The prices 12, 17 and 22 must match the type 2 branch of
    /// purchase_Yes.
    /// </summary>
    public void askToPrchs_Green() {
        ButnTap();
        purchaseType = 2;
        if (Utilsss.ins.taxiNum == 1) {
            if (!Utilsss.ins.SimpleTaxi_GreenClrPurchased) {
                purchasingPannell.SetActive(true);

                purchasingText.text = "Are you sure you want to purcahse this color for 12 diamonds?";
            } else {
                ApplyGreen();
            }

        } else if (Utilsss.ins.taxiNum == 2) {
            if (!Utilsss.ins.TexturedTaxi_GreenClrPurchased) {
                purchasingPannell.SetActive(true);

                purchasingText.text = "Are you sure you want to purcahse this color for 17 diamonds?";
            } else {
                ApplyGreen();
            }

        } else if (Utilsss.ins.taxiNum == 3) {
            if (!Utilsss.ins.PorshyTaxi_GreenClrPurchased) {
                purchasingPannell.SetActive(true);

                purchasingText.text = "Are you sure you want to purcahse this color for 22 diamonds?";
            } else {
                ApplyGreen();
            }

        }
    }

    /// <summary>
    /// Sets textureNum 3 and applies texture index 2 to the current taxi.
    /// </summary>
    public void ApplyGreen() {
        Utilsss.ins.textureNum = 3;
        if (Utilsss.ins.taxiNum == 1) {
            Simple_Taxi_Parts[0].GetComponent<MeshRenderer>().materials[0].mainTexture = simpleTextures[2];
            Simple_Taxi_Parts[1].GetComponent<MeshRenderer>().materials[1].mainTexture = simpleTextures[2];

        } else if (Utilsss.ins.taxiNum == 2) {
            Textured_Taxi_Parts[0].GetComponent<MeshRenderer>().materials[0].mainTexture = TexturedTextures[2];
            Textured_Taxi_Parts[1].GetComponent<MeshRenderer>().materials[1].mainTexture = TexturedTextures[2];

        } else if (Utilsss.ins.taxiNum == 3) {
            Porshe_Taxi_Parts[0].GetComponent<MeshRenderer>().material.mainTexture = PorsheTextures[2];
            Porshe_Taxi_Parts[1].GetComponent<MeshRenderer>().material.mainTexture = PorsheTextures[2];

        }
    }

    /// <summary>
    /// Follows askToPrchs_Red with type 3. The prices 15, 20 and 25 must match the type 3 branch of
    /// purchase_Yes.
    /// </summary>
    public void askToPrchs_Blue() {
        ButnTap();
        purchaseType = 3;
        if (Utilsss.ins.taxiNum == 1) {
            if (!Utilsss.ins.SimpleTaxi_BlueClrPurchased) {
                purchasingPannell.SetActive(true);

                purchasingText.text = "Are you sure you want to purcahse this color for 15 diamonds?";
            } else {
                ApplyBlue();
            }
        } else if (Utilsss.ins.taxiNum == 2) {
            if (!Utilsss.ins.TexturedTaxi_BlueClrPurchased) {
                purchasingPannell.SetActive(true);

                purchasingText.text = "Are you sure you want to purcahse this color for 20 diamonds?";
            } else {
                ApplyBlue();
            }
        } else if (Utilsss.ins.taxiNum == 3) {
            if (!Utilsss.ins.PorshyTaxi_BlueClrPurchased) {
                purchasingPannell.SetActive(true);

                purchasingText.text = "Are you sure you want to purcahse this color for 25 diamonds?";
            } else {
                ApplyBlue();
            }
        }
    }
    /// <summary>
    /// Sets textureNum 4 and applies texture index 3 to the current taxi.
    /// </summary>
    public void ApplyBlue() {
        Utilsss.ins.textureNum = 4;
        if (Utilsss.ins.taxiNum == 1) {
            Simple_Taxi_Parts[0].GetComponent<MeshRenderer>().materials[0].mainTexture = simpleTextures[3];
            Simple_Taxi_Parts[1].GetComponent<MeshRenderer>().materials[1].mainTexture = simpleTextures[3];

        } else if (Utilsss.ins.taxiNum == 2) {
            Textured_Taxi_Parts[0].GetComponent<MeshRenderer>().materials[0].mainTexture = TexturedTextures[3];
            Textured_Taxi_Parts[1].GetComponent<MeshRenderer>().materials[1].mainTexture = TexturedTextures[3];

        } else if (Utilsss.ins.taxiNum == 3) {
            Porshe_Taxi_Parts[0].GetComponent<MeshRenderer>().material.mainTexture = PorsheTextures[3];
            Porshe_Taxi_Parts[1].GetComponent<MeshRenderer>().material.mainTexture = PorsheTextures[3];

        }
    }


    /// <summary>
    /// Shows the loading screen and an ad, waits one scaled second, then loads build index 2 with
    /// the older Application.LoadLevel call.
    /// </summary>
    IEnumerator showAdmobandLoadScene() {
        LoadingScreen.SetActive(true);

        if (admob.Admob.Instance().isInterstitialReady()) {
            admob.Admob.Instance().showInterstitial();
        } else {
            StartApp.StartAppWrapper.showAd();
        }

        yield return new WaitForSeconds(1f);


        // The caller sets Current_Lvl right after StartCoroutine returns, so the value is in place
        // well before this load runs.
        Application.LoadLevel(2);
    }
    /// <summary>
    /// Level 1 has no unlock check.
    /// </summary>
    public void Level_Selection_J1() {
        ButnTap();
        StartCoroutine(showAdmobandLoadScene());
        Utilsss.ins.Current_Lvl = 1;

    }

    public void Level_Selection_J2() {
        ButnTap();
        // Level n needs Total_Lvl_Unlocked greater than n minus 2. For example, a value of 3 opens
        // levels 1 to 4, because level 5 needs more than 3. A locked level only plays the click
        // sound.
        if (Utilsss.ins.Total_Lvl_Unlocked > 0) {
            StartCoroutine(showAdmobandLoadScene());
            Utilsss.ins.Current_Lvl = 2;

        }
    }

    public void Level_Selection_J3() {
        ButnTap();
        if (Utilsss.ins.Total_Lvl_Unlocked > 1) {
            StartCoroutine(showAdmobandLoadScene());
            Utilsss.ins.Current_Lvl = 3;

        }
    }
    public void Level_Selection_J4() {
        ButnTap();
        if (Utilsss.ins.Total_Lvl_Unlocked > 2) {

            StartCoroutine(showAdmobandLoadScene());
            Utilsss.ins.Current_Lvl = 4;

        }
    }

    public void Level_Selection_J5() {
        ButnTap();
        if (Utilsss.ins.Total_Lvl_Unlocked > 3) {
            StartCoroutine(showAdmobandLoadScene());
            Utilsss.ins.Current_Lvl = 5;

        }
    }
    public void Level_Selection_J6() {
        ButnTap();
        if (Utilsss.ins.Total_Lvl_Unlocked > 4) {
            StartCoroutine(showAdmobandLoadScene());
            Utilsss.ins.Current_Lvl = 6;

        }
    }

    public void Level_Selection_J7() {
        ButnTap();
        if (Utilsss.ins.Total_Lvl_Unlocked > 5) {
            StartCoroutine(showAdmobandLoadScene());
            Utilsss.ins.Current_Lvl = 7;

        }
    }
    public void Level_Selection_J8() {
        ButnTap();
        if (Utilsss.ins.Total_Lvl_Unlocked > 6) {
            StartCoroutine(showAdmobandLoadScene());
            Utilsss.ins.Current_Lvl = 8;

        }
    }

    public void Level_Selection_J9() {
        ButnTap();
        if (Utilsss.ins.Total_Lvl_Unlocked > 7) {
            StartCoroutine(showAdmobandLoadScene());
            Utilsss.ins.Current_Lvl = 9;

        }
    }
    public void Level_Selection_J10() {
        ButnTap();
        if (Utilsss.ins.Total_Lvl_Unlocked > 8) {
            StartCoroutine(showAdmobandLoadScene());
            Utilsss.ins.Current_Lvl = 10;

        }
    }

    public void Level_Selection_J11() {
        ButnTap();
        if (Utilsss.ins.Total_Lvl_Unlocked > 9) {
            StartCoroutine(showAdmobandLoadScene());
            Utilsss.ins.Current_Lvl = 11;

        }
    }
    public void Level_Selection_J12() {
        ButnTap();
        if (Utilsss.ins.Total_Lvl_Unlocked > 10) {
            StartCoroutine(showAdmobandLoadScene());
            Utilsss.ins.Current_Lvl = 12;

        }
    }

    public void Level_Selection_J13() {
        ButnTap();
        if (Utilsss.ins.Total_Lvl_Unlocked > 11) {
            StartCoroutine(showAdmobandLoadScene());
            Utilsss.ins.Current_Lvl = 13;

        }
    }
    public void Level_Selection_J14() {
        ButnTap();
        if (Utilsss.ins.Total_Lvl_Unlocked > 12) {
            StartCoroutine(showAdmobandLoadScene());
            Utilsss.ins.Current_Lvl = 14;

        }
    }

    public void Level_Selection_J15() {
        ButnTap();
        if (Utilsss.ins.Total_Lvl_Unlocked > 13) {
            StartCoroutine(showAdmobandLoadScene());
            Utilsss.ins.Current_Lvl = 15;

        }
    }

    /// <summary>
    /// Returns to the main and taxi selection panels, then shows an interstitial, or the StartApp
    /// ad if none is ready.
    /// </summary>
    public void back_Frm_LevelSelection() {
        ButnTap();
        Levels_Selection.SetActive(false);
        MainScreen.SetActive(true);
        Taxi_Selection.SetActive(true);

        if (admob.Admob.Instance().isInterstitialReady()) {

            admob.Admob.Instance().showInterstitial();
        } else {
            StartApp.StartAppWrapper.showAd();

        }
    }

    /// <summary>
    /// Opens the developer's store listing in the browser or store app.
    /// </summary>
    public void MoreGames() {
        ButnTap();
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
    /// <summary>
    /// Opens this game's own store page so the player can leave a rating.
    /// </summary>
    public void Rate_US() {
        ButnTap();
        Application.OpenURL("market://details?id=com.example.yellow.taxi.driving.modern.free.apps");
    }

    public void QuitGame() {
        ButnTap();
        // Saves the shared object before quitting. This also stores textureNum and tyreNum, which
        // the apply paths change without saving.
        Utilsss.SerializeObject(Utilsss.ins);
        Application.Quit();
    }

    /// <summary>
    /// Set by the escape handler in Update and cleared by QuitGameNo. While it is true, escape is
    /// ignored.
    /// </summary>
    bool escaped;
    public void QuitGameNo() {

        ButnTap();
        // Restores both menu panels and closes the quit panel. Clearing escaped lets the next
        // escape press open it again.
        MainScreen.SetActive(true);
        Taxi_Selection.SetActive(true);
        QuitGameScr.SetActive(false);
        escaped = false;
    }
}
