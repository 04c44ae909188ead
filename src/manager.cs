/*
 * Drives a single level scene from setup to result. Start reads the shared Utilsss.ins choices to
 * spawn the level prefab and to move and paint the chosen car, then starts hideLoading, which
 * after its delay turns on the fuel drain in Update. startTimer is the one flag shared by Update,
 * both result coroutines and lvlCompleted: while it is set, Update lowers petrolBar, and whichever
 * of lvlFail or lvlComplete finishes loads build index 3 with isCurrLevelCleared set. The other
 * public methods are UI handlers for pausing with an interstitial, music, scene changes, the speed
 * boost and store pages.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;
using Heyzap;

/// <summary>
/// Runs one level scene. It builds the level picked in Utilsss.ins, places and paints the chosen
/// taxi, and drains the fuel slider until diamonds refill it or it runs out, which fails the level,
/// or until the taxi reaches the level's end, which clears it and opens the next level.
/// </summary>
public class manager : MonoBehaviour
{
    /// <summary>
    /// Four wheel objects per array; indexes 0 to 3 are toggled as a set, so each tyre array needs
    /// at least four entries.
    /// </summary>
    public GameObject [] new_simples_Tyres;
    public GameObject[] old_simples_Tyres;
    public GameObject[] new_Porshe_Tyres;
    public GameObject[] old_Porshe_Tyres;

    /// <summary>
    /// Body textures picked by textureNum; simpleTextures serves taxi 1, modified_Textures taxi 2,
    /// porshes_Textures taxi 3.
    /// </summary>
    public Texture[] simpleTextures;
    public Texture[] modified_Textures;
    public Texture[] porshes_Textures;

    /// <summary>
    /// Refreshed every frame from Utilsss.ins.total_Diamonds, so spending in fillPetrol shows on
    /// the next frame.
    /// </summary>
    public Text totalDiamnds;
    /// <summary>
    /// Fuel gauge. Update drains it in 0.02 steps and the level is lost at 0.3 or less; fillPetrol
    /// sets it to 10, which the Slider clamps to its own range.
    /// </summary>
    public Slider petrolBar;
    public GameObject PauseScr;
    public GameObject LoadingScr;
    /// <summary>
    /// Start positions, one per level, indexed by Current_Lvl minus one, so levels 1 to 15 need 15
    /// entries.
    /// </summary>
    public Transform[] taxi_Points;
    /// <summary>
    /// Taxi[0] is the car for taxiNum 1 and 2, Taxi[1] the car for taxiNum 3; TaxiParts paint
    /// Taxi[0] and porsheParts paint the taxi 3 car.
    /// </summary>
    public GameObject[] Taxi, TaxiParts,porsheParts;
    public Texture TaxiMat;
    /// <summary>
    /// Level prefabs, indexed like taxi_Points by Current_Lvl minus one.
    /// </summary>
    public GameObject[] Levels;
    public GameObject handPointer;
    /// <summary>
    /// Replaced in Start by this object's AudioSource components in component order; index 0 is the
    /// tap sound and index 1 the level music.
    /// </summary>
    public AudioSource[] music;
    /// <summary>
    /// Seconds between two drain steps, drawn once per scene load.
    /// </summary>
    float decreasingFactor;
    /// <summary>
    /// Gate for the fuel drain and the fail check in Update; false until hideLoading ends and again
    /// once a result coroutine is pending.
    /// </summary>
    bool startTimer;
    /// <summary>
    /// Set once the hand pointer has been shown, so it appears at most once per scene load even
    /// after a refill.
    /// </summary>
    bool hndGiven;
    /// <summary>
    /// Seconds since the last drain step.
    /// </summary>
    float timer;

    void Start()
    {
        // Pausing sets the time scale to 0 and it carries over scene loads; without this reset a
        // level opened from the pause screen would stay frozen and hideLoading's scaled wait would
        // never end.
        Time.timeScale = 1;
        
        music = GetComponents<AudioSource>();
        // The coroutine runs only to its first wait here, so the loading screen enabled below is
        // up before hideLoading hides it 2.1 scaled seconds later.
        StartCoroutine(hideLoading(2.1f));
        LoadingScr.SetActive(true);
        PauseScr.SetActive(false);
        // With steps of 0.02, draining from 10 to 0.3 takes 485 steps: about 73 seconds at 0.15
        // and 146 seconds at 0.3, a little more in practice since each step waits for the first
        // frame past the delay.
        decreasingFactor = Random.Range(0.15f, 0.3f);
      
        //-------------Levels------------
        if (Utilsss.ins.Current_Lvl == 1)
        {
            // Level n spawns Levels[n - 1] at the prefab's own position and rotation; a
            // Current_Lvl outside 1 to 15 spawns no level and leaves both cars where the scene
            // placed them.
            Instantiate(Levels[0], Levels[0].transform.position, Levels[0].transform.rotation);
            // Taxi 1 and taxi 2 share the Taxi[0] body and differ only in paint and top speed, so
            // both branches move Taxi[0] and hide Taxi[1]. A taxiNum other than 1 to 3 moves
            // neither car.
            if (Utilsss.ins.taxiNum == 1)
            {
                Taxi[0].transform.position = taxi_Points[0].position;
                Taxi[0].transform.rotation = taxi_Points[0].rotation;
                Taxi[1].SetActive(false);
            }
            else if (Utilsss.ins.taxiNum == 2)
            {
                Taxi[0].transform.position = taxi_Points[0].position;
                Taxi[0].transform.rotation = taxi_Points[0].rotation;
                Taxi[1].SetActive(false);
                
            }
            else if (Utilsss.ins.taxiNum == 3)
            {
                // Taxi 3 drives Taxi[1], so Taxi[0] is hidden and Taxi[1] takes the level's start
                // point.
                Taxi[0].SetActive(false);
                Taxi[1].transform.position = taxi_Points[0].position;
                Taxi[1].transform.rotation = taxi_Points[0].rotation;
            }

        }
        else if (Utilsss.ins.Current_Lvl == 2)
        {
            Instantiate(Levels[1], Levels[1].transform.position, Levels[1].transform.rotation);
            if (Utilsss.ins.taxiNum == 1)
            {
                Taxi[0].transform.position = taxi_Points[1].position;
                Taxi[0].transform.rotation = taxi_Points[1].rotation;
                Taxi[1].SetActive(false);
            }
            else if (Utilsss.ins.taxiNum == 2)
            {
                Taxi[0].transform.position = taxi_Points[1].position;
                Taxi[0].transform.rotation = taxi_Points[1].rotation;
                Taxi[1].SetActive(false);
                
            }
            else if (Utilsss.ins.taxiNum == 3)
            {
                Taxi[0].SetActive(false);
                Taxi[1].transform.position = taxi_Points[1].position;
                Taxi[1].transform.rotation = taxi_Points[1].rotation;
            }

            
        }
        else if (Utilsss.ins.Current_Lvl == 3)
        {
            if (Utilsss.ins.taxiNum == 1)
            {
                Taxi[0].transform.position = taxi_Points[2].position;
                Taxi[0].transform.rotation = taxi_Points[2].rotation;
                Taxi[1].SetActive(false);
            }
            else if (Utilsss.ins.taxiNum == 2)
            {
                Taxi[0].transform.position = taxi_Points[2].position;
                Taxi[0].transform.rotation = taxi_Points[2].rotation;
                Taxi[1].SetActive(false);
                
            }
            else if (Utilsss.ins.taxiNum == 3)
            {
                Taxi[0].SetActive(false);
                Taxi[1].transform.position = taxi_Points[2].position;
                Taxi[1].transform.rotation = taxi_Points[2].rotation;
            }
            Instantiate(Levels[2], Levels[2].transform.position, Levels[2].transform.rotation);
        }
        else if (Utilsss.ins.Current_Lvl == 4)
        {
            if (Utilsss.ins.taxiNum == 1)
            {
                Taxi[0].transform.position = taxi_Points[3].position;
                Taxi[0].transform.rotation = taxi_Points[3].rotation;
                Taxi[1].SetActive(false);
            }
            else if (Utilsss.ins.taxiNum == 2)
            {
                Taxi[0].transform.position = taxi_Points[3].position;
                Taxi[0].transform.rotation = taxi_Points[3].rotation;
                Taxi[1].SetActive(false);
               
            }
            else if (Utilsss.ins.taxiNum == 3)
            {
                Taxi[0].SetActive(false);
                Taxi[1].transform.position = taxi_Points[3].position;
                Taxi[1].transform.rotation = taxi_Points[3].rotation;
            }
            Instantiate(Levels[3], Levels[3].transform.position, Levels[3].transform.rotation);
        }
        else if (Utilsss.ins.Current_Lvl == 5)
        {
            if (Utilsss.ins.taxiNum == 1)
            {
                Taxi[0].transform.position = taxi_Points[4].position;
                Taxi[0].transform.rotation = taxi_Points[4].rotation;
                Taxi[1].SetActive(false);
            }
            else if (Utilsss.ins.taxiNum == 2)
            {
                Taxi[0].transform.position = taxi_Points[4].position;
                Taxi[0].transform.rotation = taxi_Points[4].rotation;
                Taxi[1].SetActive(false);
               
            }
            else if (Utilsss.ins.taxiNum == 3)
            {
                Taxi[0].SetActive(false);
                Taxi[1].transform.position = taxi_Points[4].position;
                Taxi[1].transform.rotation = taxi_Points[4].rotation;
            }
            Instantiate(Levels[4], Levels[4].transform.position, Levels[4].transform.rotation);
        }
        else if (Utilsss.ins.Current_Lvl == 6)
        {
            if (Utilsss.ins.taxiNum == 1)
            {
                Taxi[0].transform.position = taxi_Points[5].position;
                Taxi[0].transform.rotation = taxi_Points[5].rotation;
                Taxi[1].SetActive(false);
            }
            else if (Utilsss.ins.taxiNum == 2)
            {
                Taxi[0].transform.position = taxi_Points[5].position;
                Taxi[0].transform.rotation = taxi_Points[5].rotation;
                Taxi[1].SetActive(false);
                
            }
            else if (Utilsss.ins.taxiNum == 3)
            {
                Taxi[0].SetActive(false);
                Taxi[1].transform.position = taxi_Points[5].position;
                Taxi[1].transform.rotation = taxi_Points[5].rotation;
            }
            Instantiate(Levels[5], Levels[5].transform.position, Levels[5].transform.rotation);
        }
        else if (Utilsss.ins.Current_Lvl == 7)
        {
            if (Utilsss.ins.taxiNum == 1)
            {
                Taxi[0].transform.position = taxi_Points[6].position;
                Taxi[0].transform.rotation = taxi_Points[6].rotation;
                Taxi[1].SetActive(false);
            }
            else if (Utilsss.ins.taxiNum == 2)
            {
                Taxi[0].transform.position = taxi_Points[6].position;
                Taxi[0].transform.rotation = taxi_Points[6].rotation;
                Taxi[1].SetActive(false);
                
            }
            else if (Utilsss.ins.taxiNum == 3)
            {
                Taxi[0].SetActive(false);
                Taxi[1].transform.position = taxi_Points[6].position;
                Taxi[1].transform.rotation = taxi_Points[6].rotation;
            }
            Instantiate(Levels[6], Levels[6].transform.position, Levels[6].transform.rotation);
        }
        else if (Utilsss.ins.Current_Lvl == 8)
        {
            if (Utilsss.ins.taxiNum == 1)
            {
                Taxi[0].transform.position = taxi_Points[7].position;
                Taxi[0].transform.rotation = taxi_Points[7].rotation;
                Taxi[1].SetActive(false);
            }
            else if (Utilsss.ins.taxiNum == 2)
            {
                Taxi[0].transform.position = taxi_Points[7].position;
                Taxi[0].transform.rotation = taxi_Points[7].rotation;
                Taxi[1].SetActive(false);
                
            }
            else if (Utilsss.ins.taxiNum == 3)
            {
                Taxi[0].SetActive(false);
                Taxi[1].transform.position = taxi_Points[7].position;
                Taxi[1].transform.rotation = taxi_Points[7].rotation;
            }
            Instantiate(Levels[7], Levels[7].transform.position, Levels[7].transform.rotation);
        }
        else if (Utilsss.ins.Current_Lvl == 9)
        {
            if (Utilsss.ins.taxiNum == 1)
            {
                Taxi[0].transform.position = taxi_Points[8].position;
                Taxi[0].transform.rotation = taxi_Points[8].rotation;
                Taxi[1].SetActive(false);
            }
            else if (Utilsss.ins.taxiNum == 2)
            {
                Taxi[0].transform.position = taxi_Points[8].position;
                Taxi[0].transform.rotation = taxi_Points[8].rotation;
                Taxi[1].SetActive(false);
                
            }
            else if (Utilsss.ins.taxiNum == 3)
            {
                Taxi[0].SetActive(false);
                Taxi[1].transform.position = taxi_Points[8].position;
                Taxi[1].transform.rotation = taxi_Points[8].rotation;
            }
            Instantiate(Levels[8], Levels[8].transform.position, Levels[8].transform.rotation);
        }
        else if (Utilsss.ins.Current_Lvl == 10)
        {
            if (Utilsss.ins.taxiNum == 1)
            {
                Taxi[0].transform.position = taxi_Points[9].position;
                Taxi[0].transform.rotation = taxi_Points[9].rotation;
                Taxi[1].SetActive(false);
            }
            else if (Utilsss.ins.taxiNum == 2)
            {
                Taxi[0].transform.position = taxi_Points[9].position;
                Taxi[0].transform.rotation = taxi_Points[9].rotation;
                Taxi[1].SetActive(false);
                
            }
            else if (Utilsss.ins.taxiNum == 3)
            {
                Taxi[0].SetActive(false);
                Taxi[1].transform.position = taxi_Points[9].position;
                Taxi[1].transform.rotation = taxi_Points[9].rotation;
            }
            Instantiate(Levels[9], Levels[9].transform.position, Levels[9].transform.rotation);
        }

        else if (Utilsss.ins.Current_Lvl == 11)
        {
            if (Utilsss.ins.taxiNum == 1)
            {
                Taxi[0].transform.position = taxi_Points[10].position;
                Taxi[0].transform.rotation = taxi_Points[10].rotation;
                Taxi[1].SetActive(false);
            }
            else if (Utilsss.ins.taxiNum == 2)
            {
                Taxi[0].transform.position = taxi_Points[10].position;
                Taxi[0].transform.rotation = taxi_Points[10].rotation;
                Taxi[1].SetActive(false);
                
            }
            else if (Utilsss.ins.taxiNum == 3)
            {
                Taxi[0].SetActive(false);
                Taxi[1].transform.position = taxi_Points[10].position;
                Taxi[1].transform.rotation = taxi_Points[10].rotation;
            }
            Instantiate(Levels[10], Levels[10].transform.position, Levels[10].transform.rotation);
        }
        else if (Utilsss.ins.Current_Lvl == 12)
        {
            if (Utilsss.ins.taxiNum == 1)
            {
                Taxi[0].transform.position = taxi_Points[11].position;
                Taxi[0].transform.rotation = taxi_Points[11].rotation;
                Taxi[1].SetActive(false);
            }
            else if (Utilsss.ins.taxiNum == 2)
            {
                Taxi[0].transform.position = taxi_Points[11].position;
                Taxi[0].transform.rotation = taxi_Points[11].rotation;
                Taxi[1].SetActive(false);
                
            }
            else if (Utilsss.ins.taxiNum == 3)
            {
                Taxi[0].SetActive(false);
                Taxi[1].transform.position = taxi_Points[11].position;
                Taxi[1].transform.rotation = taxi_Points[11].rotation;
            }
            Instantiate(Levels[11], Levels[11].transform.position, Levels[11].transform.rotation);
        }
        else if (Utilsss.ins.Current_Lvl == 13)
        {
            if (Utilsss.ins.taxiNum == 1)
            {
                Taxi[0].transform.position = taxi_Points[12].position;
                Taxi[0].transform.rotation = taxi_Points[12].rotation;
                Taxi[1].SetActive(false);
            }
            else if (Utilsss.ins.taxiNum == 2)
            {
                Taxi[0].transform.position = taxi_Points[12].position;
                Taxi[0].transform.rotation = taxi_Points[12].rotation;
                Taxi[1].SetActive(false);
                
            }
            else if (Utilsss.ins.taxiNum == 3)
            {
                Taxi[0].SetActive(false);
                Taxi[1].transform.position = taxi_Points[12].position;
                Taxi[1].transform.rotation = taxi_Points[12].rotation;
            }
            Instantiate(Levels[12], Levels[12].transform.position, Levels[12].transform.rotation);
            
        }
        else if (Utilsss.ins.Current_Lvl == 14)
        {
            if (Utilsss.ins.taxiNum == 1)
            {
                Taxi[0].transform.position = taxi_Points[13].position;
                Taxi[0].transform.rotation = taxi_Points[13].rotation;
                Taxi[1].SetActive(false);
            }
            else if (Utilsss.ins.taxiNum == 2)
            {
                Taxi[0].transform.position = taxi_Points[13].position;
                Taxi[0].transform.rotation = taxi_Points[13].rotation;
                Taxi[1].SetActive(false);
               
            }
            else if (Utilsss.ins.taxiNum == 3)
            {
                Taxi[0].SetActive(false);
                Taxi[1].transform.position = taxi_Points[13].position;
                Taxi[1].transform.rotation = taxi_Points[13].rotation;
            }
            Instantiate(Levels[13], Levels[13].transform.position, Levels[13].transform.rotation);
        }
        else if (Utilsss.ins.Current_Lvl == 15)
        {

            if (Utilsss.ins.taxiNum == 1)
            {
                Taxi[0].transform.position = taxi_Points[14].position;
                Taxi[0].transform.rotation = taxi_Points[14].rotation;
                Taxi[1].SetActive(false);
            }
            else if (Utilsss.ins.taxiNum == 2)
            {
                Taxi[0].transform.position = taxi_Points[14].position;
                Taxi[0].transform.rotation = taxi_Points[14].rotation;
                Taxi[1].SetActive(false);
                
            }
            else if (Utilsss.ins.taxiNum == 3)
            {
                Taxi[0].SetActive(false);
                Taxi[1].transform.position = taxi_Points[14].position;
                Taxi[1].transform.rotation = taxi_Points[14].rotation;
            }
            Instantiate(Levels[14], Levels[14].transform.position, Levels[14].transform.rotation);
        }

        //--------set Taxi-----------

        if(Utilsss.ins.taxiNum == 1)
        {
            // TaxiParts[0] holds the body texture in material slot 1 and TaxiParts[1] in slot 0.
            // textureNum 1, or any value outside 2 to 4, keeps the textures the model already has.
            if (Utilsss.ins.textureNum == 2)
            {
                // Reading materials hands back this renderer's own material instances, so the swap
                // changes only this car and not the shared material assets.
                TaxiParts[0].GetComponent<MeshRenderer>().materials[1].mainTexture = simpleTextures[0];
                TaxiParts[1].GetComponent<MeshRenderer>().materials[0].mainTexture = simpleTextures[0];
            }
            else if (Utilsss.ins.textureNum == 3)
            {
                TaxiParts[0].GetComponent<MeshRenderer>().materials[1].mainTexture = simpleTextures[1];
                TaxiParts[1].GetComponent<MeshRenderer>().materials[0].mainTexture = simpleTextures[1];
            }
            else if (Utilsss.ins.textureNum == 4)
            {
                TaxiParts[0].GetComponent<MeshRenderer>().materials[1].mainTexture = simpleTextures[2];
                TaxiParts[1].GetComponent<MeshRenderer>().materials[0].mainTexture = simpleTextures[2];
            }

            //--------Tyre----set

            if(Utilsss.ins.tyreNum == 2)
            {
                new_simples_Tyres[0].SetActive(true);
                new_simples_Tyres[1].SetActive(true);
                new_simples_Tyres[2].SetActive(true);
                new_simples_Tyres[3].SetActive(true);

                old_simples_Tyres[0].SetActive(false);
                old_simples_Tyres[1].SetActive(false);
                old_simples_Tyres[2].SetActive(false);
                old_simples_Tyres[3].SetActive(false);
            }
        }
        else if (Utilsss.ins.taxiNum == 2)
        {
            // Taxi 2 is Taxi[0] with its top speed raised to 90 in the car controller; taxi 1
            // keeps the value set on the component.
            Taxi[0].GetComponent<RCCCarControllerV2>().maxspeed=90;

            // Unlike taxi 1, textureNum 1 here applies TaxiMat, and textures 2 to 4 map to
            // modified_Textures[1] to [3].
            if (Utilsss.ins.textureNum == 1)
            {
                TaxiParts[0].GetComponent<MeshRenderer>().materials[1].mainTexture = TaxiMat;
                TaxiParts[1].GetComponent<MeshRenderer>().materials[0].mainTexture = TaxiMat;
            }
            else if (Utilsss.ins.textureNum == 2)
            {
                TaxiParts[0].GetComponent<MeshRenderer>().materials[1].mainTexture = modified_Textures[1];
                TaxiParts[1].GetComponent<MeshRenderer>().materials[0].mainTexture = modified_Textures[1];
            }
            else if (Utilsss.ins.textureNum == 3)
            {
                TaxiParts[0].GetComponent<MeshRenderer>().materials[1].mainTexture = modified_Textures[2];
                TaxiParts[1].GetComponent<MeshRenderer>().materials[0].mainTexture = modified_Textures[2];
            }
            else if (Utilsss.ins.textureNum == 4)
            {
                TaxiParts[0].GetComponent<MeshRenderer>().materials[1].mainTexture = modified_Textures[3];
                TaxiParts[1].GetComponent<MeshRenderer>().materials[0].mainTexture = modified_Textures[3];
            }

            //--------Tyre----set

            if (Utilsss.ins.tyreNum == 2)
            {
                new_simples_Tyres[0].SetActive(true);
                new_simples_Tyres[1].SetActive(true);
                new_simples_Tyres[2].SetActive(true);
                new_simples_Tyres[3].SetActive(true);

                old_simples_Tyres[0].SetActive(false);
                old_simples_Tyres[1].SetActive(false);
                old_simples_Tyres[2].SetActive(false);
                old_simples_Tyres[3].SetActive(false);
            }
        }
        else if (Utilsss.ins.taxiNum == 3)
        {
          
            // The taxi 3 parts carry the texture on their first material; textureNum 2 to 4 map to
            // porshes_Textures[0] to [2], and 1 keeps the model's own.
            if (Utilsss.ins.textureNum == 2)
            {
                porsheParts[0].GetComponent<MeshRenderer>().material.mainTexture = porshes_Textures[0];
                porsheParts[1].GetComponent<MeshRenderer>().material.mainTexture = porshes_Textures[0];
            }
            else if (Utilsss.ins.textureNum == 3)
            {
                porsheParts[0].GetComponent<MeshRenderer>().material.mainTexture = porshes_Textures[1];
                porsheParts[1].GetComponent<MeshRenderer>().material.mainTexture = porshes_Textures[1];
            }
            else if (Utilsss.ins.textureNum == 4)
            {
                porsheParts[0].GetComponent<MeshRenderer>().material.mainTexture = porshes_Textures[2];
                porsheParts[1].GetComponent<MeshRenderer>().material.mainTexture = porshes_Textures[2];
            }

            //------------Porshes tyres------

            if(Utilsss.ins.tyreNum == 2)
            {
                new_Porshe_Tyres[0].SetActive(true);
                new_Porshe_Tyres[1].SetActive(true);
                new_Porshe_Tyres[2].SetActive(true);
                new_Porshe_Tyres[3].SetActive(true);


                old_Porshe_Tyres[0].SetActive(false);
                old_Porshe_Tyres[1].SetActive(false);
                old_Porshe_Tyres[2].SetActive(false);
                old_Porshe_Tyres[3].SetActive(false);
            }
        }

        // Removes the native banners named Native3 and Native2 through the admob singleton once
        // the level is set up.
        admob.Admob.Instance().removeNativeBanner("Native3");
        admob.Admob.Instance().removeNativeBanner("Native2");
    }

    // Update is called once per frame
    void Update()
    {
        totalDiamnds.text = Utilsss.ins.total_Diamonds.ToString();
       
       
        if (startTimer)
        {
            timer += Time.deltaTime;
            // Each step waits until the accumulated time passes decreasingFactor; resetting timer
            // only after a step keeps time from banking up, so each step needs a fresh full delay.
            if (timer > decreasingFactor)
            {
                // Draining stops once the bar is at 0.3 or below, so one step of 0.02 can take it
                // at most just past that mark.
                if (petrolBar.value > 0.3)
                {
                    petrolBar.value -= 0.02f;
                    timer = 0;
                }
            }

            // The hand pointer is shown once as soon as the bar drops under 2.4, hinting at the
            // refill; fillPetrol hides it again.
            if (petrolBar.value < 2.4f && !hndGiven)
            {
                handPointer.SetActive(true);
                hndGiven = true;
            }

            //--------Lose Level-------------
            if (petrolBar.value <= 0.3)
            {
                // startTimer is cleared in the same frame, so the fail coroutine starts only once
                // each time the bar runs out. A refill during the 1.5 s wait resumes the drain.
                StartCoroutine(lvlFail(1.5f));
                startTimer = false;
            }

        }

    }

    /// <summary>
    /// Sets the cleared flag, opens the next level and saves before loading build index 3, so the
    /// outcome is in place when that scene starts. The wait runs on scaled time.
    /// </summary>
    IEnumerator lvlComplete(float t)
    {

        // WaitForSeconds uses scaled time, so pausing during the wait holds the result back until
        // the game resumes.
        yield return new WaitForSeconds(t);
        Utilsss.ins.isCurrLevelCleared = true;
        // Clearing level n opens level n + 1; clearing an older level takes nothing back.
        if (Utilsss.ins.Current_Lvl > Utilsss.ins.Total_Lvl_Unlocked)
        {
            Utilsss.ins.Total_Lvl_Unlocked = Utilsss.ins.Current_Lvl;
        }
        // Saves the whole Utilsss.ins, so any diamonds spent during the level are written here
        // along with the unlock.
        Utilsss.SerializeObject(Utilsss.ins);
        // Build index 3 is the result scene for both outcomes; it tells them apart by
        // isCurrLevelCleared.
        Application.LoadLevel(3);


    }

    /// <summary>
    /// Loads build index 3 like lvlComplete, but with the flag cleared and nothing opened or saved.
    /// If fillPetrol refilled the bar during the wait, the level goes on and the drain resumes.
    /// </summary>
    IEnumerator lvlFail(float t)
    {
        yield return new WaitForSeconds(t);
        // Refill check: if fillPetrol raised the bar above 0.3 during the wait, the fail is
        // dropped and Update's drain restarts.
        if (petrolBar.value > 0.3)
        {
            startTimer = true;
            yield break;
        }
        // No save on failure, so Total_Lvl_Unlocked and the saved data stay as they were.
        Utilsss.ins.isCurrLevelCleared = false;
        Application.LoadLevel(3);
    }

    /// <summary>
    /// Ends the loading phase: after t scaled seconds it hides the loading screen, starts the level
    /// music and only then enables the fuel drain, so no fuel is lost while loading.
    /// </summary>
    IEnumerator hideLoading(float t)
    {

        yield return new WaitForSeconds(t);
        LoadingScr.SetActive(false);
        music[1].Play();
        startTimer = true;
    }

    /// <summary>
    /// Called by the level's end point when the taxi arrives. Stopping the drain keeps the fuel
    /// fail from starting as well.
    /// </summary>
    public void lvlCompleted()
    {
        // Must be cleared before the coroutine starts so Update stops draining and cannot start
        // lvlFail during the 1.5 second wait.
        startTimer = false;
        StartCoroutine(lvlComplete(1.5f));
    }

    //----change oil-------
    public void fillPetrol()
    {
        if (Utilsss.ins.total_Diamonds >= 50) {

            // The Slider clamps this to its maximum, so the refill always fills the bar to
            // whatever the slider allows up to 10.
            petrolBar.value = 10;
            handPointer.SetActive(false);
            Utilsss.ins.total_Diamonds -= 50;
        }
    }

    /// <summary>
    /// Stop rewinds the music, so a later playMusic starts it again from the beginning.
    /// </summary>
    public void pauseMusic()
    {
        music[1].Stop();
    }

    public void taxiBooster()
    {
        // Replaces the driven car's current velocity with 50 units/s along its facing. Taxi 3
        // drives Taxi[1], the others Taxi[0].
        int driven = Utilsss.ins.taxiNum == 3 ? 1 : 0;
        // Assigning velocity discards the car's current speed and direction instead of adding to
        // them, so a car moving sideways or backwards is snapped to 50 units/s along its facing.
        Taxi[driven].GetComponent<Rigidbody>().velocity=Taxi[driven].transform.forward*50;
    }

    public void playMusic()
    {
        music[1].Play();
    }

    /// <summary>
    /// Each goto_ handler opens a store page through Application.OpenURL with a market scheme link,
    /// which depends on the device having an app that handles that scheme.
    /// </summary>
    public void goto_army()
    {
        Application.OpenURL("market://details?id=com.example.army.truck.driver.free.apps");
    }

    public void goto_counter()
    {
        Application.OpenURL("market://details?id=com.example.sniper.assassin.killer.action.free.apps");
    }

    public void goto_Fire()
    {
        Application.OpenURL("market://details?id=com.example.fire.rescue.operation.apps");
    }

    public void goto_Bus()
    {
        Application.OpenURL("market://details?id=com.example.bus.city.sim.free.apps");
    }

    /// <summary>
    /// Plays the tap sound and loads build index 0. The time scale is not reset here, so if called
    /// from the pause screen it stays 0 until other code sets it again.
    /// </summary>
    public void reload()
    {
        ButnTap();
        Application.LoadLevel(0);
    }

    /// <summary>
    /// The tap sound comes from music[0] on this object, which the scene loads below destroy along
    /// with the rest of the level.
    /// </summary>
    public void ButnTap()
    {
        music[0].Play();
    }

    /// <summary>
    /// Loads build index 2 with Current_Lvl untouched, so the same level is built again by Start.
    /// </summary>
    public void replayCurrLvl()
    {
        ButnTap();
        Application.LoadLevel(2);
    }

    public void GotoMM()
    {
        ButnTap();
        Application.LoadLevel(0);
    }
    /// <summary>
    /// Tries at most one interstitial, in order: Heyzap, then Unity Ads' defaultZone, then AdMob.
    /// The pause screen opens whether or not any ad was ready.
    /// </summary>
    public void ShowPause()
    {
        ButnTap();

        if (HZInterstitialAd.IsAvailable())
        {
            HZInterstitialAd.Show();
        }
        else if (Advertisement.IsReady("defaultZone"))
        {
            Advertisement.Show("defaultZone");
        }
        else if (admob.Admob.Instance().isInterstitialReady())
        {
            admob.Admob.Instance().showInterstitial();
        }
        PauseScr.SetActive(true);
        // A time scale of 0 makes Time.deltaTime 0, so Update's drain stops and every scaled
        // WaitForSeconds in this class waits until ResumeGame.
        Time.timeScale = 0;
    }

    public void ResumeGame()
    {
        ButnTap();
        PauseScr.SetActive(false);
        // Restores normal time, letting the drain and any pending result coroutine carry on from
        // where they stopped.
        Time.timeScale = 1;
    }
}
