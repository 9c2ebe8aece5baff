/*
 * Moves the game between the world map, a running level and the start menu, and times each move
 * with a shared fade object. Its internal entry points only raise flags. Update then asks the fade
 * script to go black and waits until its animState_ToBlack is true before doing the work, so level
 * objects are started or torn down behind a black screen. That work picks the level number and its
 * music, starts the game, destroys level objects by name and, after a finished level, updates the
 * map markers through CheckAndSetWorldMapLevelStatus. A short delay after the fade object is first
 * found triggers the opening fade to white.
 */
using UnityEngine;
using System.Xml.Serialization;
using MKGlowSystem;

public class WorldMapStartLevel : MonoBehaviour {
    /// <summary>
    /// Prefab that CheckAndSetWorldMapLevelStatus clones as the perfect-play coin above a cleared
    /// level's map marker.
    /// </summary>
    public GameObject perfectPlayWorldMapCoinReference;

    public GameObject inGameHUD_Ref;
    /// <summary>
    /// Found by the name "FadeInOutAnimation" in Update; until it is found, Update does nothing
    /// beyond the sound start, the XML copy and the prefab lookup.
    /// </summary>
    GameObject fadeInOutLevelAnimationReference;
    /// <summary>
    /// Taken from DemoTitleScreen on this object; it is shown on return to the map and hidden on
    /// return to the start menu.
    /// </summary>
    GameObject WorldMapProjectPrefabReference;

    /// <summary>
    /// One-shot requests: Update passes each one to the fade script once and then clears it.
    /// </summary>
    internal bool fadeInOutTo_White_Requiered;
    internal bool fadeInOutTo_Black_Requiered;
	/// <summary>
	/// When true, a return to the world map skips the level status update; both return paths reset
	/// it to false.
	/// </summary>
	internal bool playerQuitLevel;

    /// <summary>
    /// Pending transitions; each one waits in Update until the fade script reports
    /// animState_ToBlack.
    /// </summary>
    bool startGameRequiered;
    bool returnToWorldMapRequiered;
    bool returnToStartMenuRequiered;
    bool tryAgainLevelRequiered;

    /// <summary>
    /// Set once the opening fade to white has been requested, after mileStone1Contor runs out.
    /// </summary>
    bool mileStone1FirstFade;
    /// <summary>
    /// Makes the XML copy in Update run only on the first frame.
    /// </summary>
    bool tempMileStone1CopyXMLData;

    internal bool soundStartedOnce;

    /// <summary>
    /// Seconds left before the opening fade, counted down from 0.3 by Time.deltaTime.
    /// </summary>
    float mileStone1Contor;

    /// <summary>
    /// Each index equals a level number: "Level_12" is index 2 and gives currentLevel 2. Index 0 is
    /// not a level, and the level after currentLevel n is found at index n + 1.
    /// </summary>
    string[] currentLocationToEnterNamesArray = new string[] { "N/A", "Level_11", "Level_12", "Level_13", "Level_21", "Level_22", "Level_23" };
    /// <summary>
    /// Name of the map marker to enter; Start defaults it to "Level_11".
    /// </summary>
    internal string currentLocationToEnter;

    public Texture2D levelLockedTextureReference;
    public Texture2D levelUNLockedTextureReference;
    public Texture2D currentLevelTextureReference;

    public Texture2D perfectPlayLevelTextureReference;

    // Use this for initialization
    void Start() {
        fadeInOutTo_White_Requiered = false;
        fadeInOutTo_Black_Requiered = false;
        startGameRequiered = false;
        returnToWorldMapRequiered = false;
        returnToStartMenuRequiered = false;
        tryAgainLevelRequiered = false;

        mileStone1FirstFade = false;
        mileStone1Contor = .3f;

        currentLocationToEnter = currentLocationToEnterNamesArray[1];
    }

    // Update is called once per frame
    void Update() {

       
        if (!soundStartedOnce)
        {
            // On the first Update, starts the main theme loop once.
            ProjectReferenceClass.SoundManagerRef.AddLoopSound("Main Theme", true, 1f, true);
            soundStartedOnce = true;
        }

        if (!tempMileStone1CopyXMLData)
        {
            // Requires an active object named ScriptsHolder that carries
            // CustomizationInterfaceManager.
            GameObject.Find("ScriptsHolder").GetComponent<CustomizationInterfaceManager>().CopyXMLInAPPData();
            tempMileStone1CopyXMLData = true;
        }


        if (WorldMapProjectPrefabReference == null) {
            // Retried each frame until it returns a non-null prefab.
            WorldMapProjectPrefabReference = GetComponent<DemoTitleScreen>().WorldMapProjectPrefab16x9_Ref;
        }

        if (fadeInOutLevelAnimationReference == null) {
            fadeInOutLevelAnimationReference = GameObject.Find("FadeInOutAnimation");
        } else {

            if (!mileStone1FirstFade) {
                // Sets timeScale to 1 every frame until the opening fade is requested, so the
                // deltaTime countdown below can advance.
                Time.timeScale = 1f;

                mileStone1Contor -= Time.deltaTime;
                // At 60 fps, the 0.3 s runs out after about 18 frames.
                if (mileStone1Contor < 0) {
                    fadeInOutTo_White_Requiered = true;
                    mileStone1FirstFade = true;
                }
            }

            // Fade requests are handled before the transitions below. Startlevel therefore has its
            // fade to black started in the next Update, and the level start then waits on
            // animState_ToBlack.
            if (fadeInOutTo_White_Requiered) {
                fadeInOutLevelAnimationReference.GetComponent<FadeInOutLevelAnimationScript>().NeedToFadeToWhite();
                fadeInOutTo_White_Requiered = false;
            }

            if (fadeInOutTo_Black_Requiered) {
                fadeInOutLevelAnimationReference.GetComponent<FadeInOutLevelAnimationScript>().NeedToFadeToBlack();
                fadeInOutTo_Black_Requiered = false;
            }

            if (startGameRequiered) {
                if (fadeInOutLevelAnimationReference.GetComponent<FadeInOutLevelAnimationScript>().animState_ToBlack) {


                    // Maps the chosen name to a level number; a name not in the array leaves
                    // currentLevel at its previous value.
                    if (currentLocationToEnter == currentLocationToEnterNamesArray[1]) {
                        ProjectReferenceClass.currentLevel = 1;
                    }
                    if (currentLocationToEnter == currentLocationToEnterNamesArray[2]) {
                        ProjectReferenceClass.currentLevel = 2;
                    }
                    if (currentLocationToEnter == currentLocationToEnterNamesArray[3]) {
                        ProjectReferenceClass.currentLevel = 3;
                    }
                    if (currentLocationToEnter == currentLocationToEnterNamesArray[4]) {
                        ProjectReferenceClass.currentLevel = 4;
                    }
                    if (currentLocationToEnter == currentLocationToEnterNamesArray[5]) {
                        ProjectReferenceClass.currentLevel = 5;
                    }
                    if (currentLocationToEnter == currentLocationToEnterNamesArray[6]) {
                        ProjectReferenceClass.currentLevel = 6;
                    }

                    // Picks the music: levels 1–2 play Song 2, 4–5 play Song 3 and 3 plays Bad
                    // Rock. For example, entering "Level_21" gives currentLevel 4 and Song 3.
                    if (ProjectReferenceClass.currentLevel != 3)
                    {
                        if (ProjectReferenceClass.currentLevel == 1 || ProjectReferenceClass.currentLevel == 2)
                        {
                            ProjectReferenceClass.SoundManagerRef.AddLoopSound("Song 2", true, 1f, true);
                        }
                        
                        if (ProjectReferenceClass.currentLevel == 4 || ProjectReferenceClass.currentLevel == 5)
                        {
                            ProjectReferenceClass.SoundManagerRef.AddLoopSound("Song 3", true, 1f, true);
                        }
                    }else
                    {
                        ProjectReferenceClass.SoundManagerRef.AddLoopSound("Bad Rock", true, 1f, true);
                    }

                    // The customization XML is read before StartGame runs.
                    GameObject.Find("ScriptsHolder").GetComponent<CustomizationInterfaceManager>().ReadCustomizationXML();
                    ProjectReferenceClass.GameManagerReference.StartGame();
                    // Cleared only after the start, so the check repeats each frame until the
                    // screen is black.
                    startGameRequiered = false;

                }
            }

            if (returnToWorldMapRequiered) {
                if (fadeInOutLevelAnimationReference.GetComponent<FadeInOutLevelAnimationScript>().animState_ToBlack) {
                    returnToWorldMapRequiered = false;
                    // Shows the map again and queues a fade to white, which the fade block handles
                    // in the next Update.
                    WorldMapProjectPrefabReference.SetActive(true);
                    fadeInOutTo_White_Requiered = true;


                    // The start-menu path uses the same teardown: scripts off, HUD hidden and
                    // level objects destroyed by name.
                    ProjectReferenceClass.GameManagerReference.DeactivateScripts();
                    inGameHUD_Ref.SetActive(false);
                    Destroy(GameObject.Find("MainGameHolder"));
                    Destroy(GameObject.Find("GameOver"));
                    Destroy(GameObject.Find("GameOverAnimation(Clone)"));
                    Destroy(GameObject.Find("Boinky"));
                    ProjectReferenceClass.SoundManagerRef.AddLoopSound("Main Theme", true, 1f, true);
					// A quit level leaves the map markers unchanged; only a finished level updates
					// them.
					if(!playerQuitLevel){
                    CheckAndSetWorldMapLevelStatus((GetComponent<WorldMapStartLevel>()).currentLocationToEnter);
					}

					playerQuitLevel = false;
                }
            }

            if (returnToStartMenuRequiered) {
                if (fadeInOutLevelAnimationReference.GetComponent<FadeInOutLevelAnimationScript>().animState_ToBlack) {
                    returnToStartMenuRequiered = false;
                    // Hides the map, because the title screen takes over below.
                    WorldMapProjectPrefabReference.SetActive(false);
                    fadeInOutTo_White_Requiered = true;


                    ProjectReferenceClass.GameManagerReference.DeactivateScripts();

                    inGameHUD_Ref.SetActive(false);
                    Destroy(GameObject.Find("MainGameHolder"));
                    Destroy(GameObject.Find("GameOver"));
                    Destroy(GameObject.Find("GameOverAnimation(Clone)"));
                    Destroy(GameObject.Find("Boinky"));
                    ProjectReferenceClass.SoundManagerRef.AddLoopSound("Main Theme", true, 1f, true);

                    playerQuitLevel = false;

                    // Re-enables the title screen on this object and restarts it.
                    GetComponent<DemoTitleScreen>().enabled = true;
                    GetComponent<DemoTitleScreen>().DemoTitleScreenStart();
                }
            }

            if (tryAgainLevelRequiered) {
                if (fadeInOutLevelAnimationReference.GetComponent<FadeInOutLevelAnimationScript>().animState_ToBlack) {
                    tryAgainLevelRequiered = false;

                    inGameHUD_Ref.SetActive(false);
                    Destroy(GameObject.Find("MainGameHolder"));
                    Destroy(GameObject.Find("GameOver"));
                    Destroy(GameObject.Find("GameOverAnimation(Clone)"));
                    Destroy(GameObject.Find("Boinky"));

                    // A retry keeps currentLocationToEnter. Setting startGameRequiered hands off
                    // to the start block, which still waits on animState_ToBlack before starting
                    // the same level.
                    startGameRequiered = true;
                }
            }

        }
    }

    internal void Startlevel(string currentLocationName) {
        // Resets the shield to 10 before each start; CheckAndSetWorldMapLevelStatus later needs it
        // above zero to count the level as cleared.
        ProjectReferenceClass.shieldEquiped = 10;

        currentLocationToEnter = currentLocationName;
        fadeInOutTo_Black_Requiered = true;
        startGameRequiered = true;
    }

    /// <summary>
    /// Unlike Startlevel and LevelTryAgain, this does not reset shieldEquiped.
    /// </summary>
    internal void ReturnToWorldMap() {
        fadeInOutTo_Black_Requiered = true;
        returnToWorldMapRequiered = true;
    }
    internal void ReturnToStartMenu() {
        fadeInOutTo_Black_Requiered = true;
        returnToStartMenuRequiered = true;
    }
    internal void LevelTryAgain() {
        ProjectReferenceClass.shieldEquiped = 10;

        fadeInOutTo_Black_Requiered = true;
        tryAgainLevelRequiered = true;
    }

    /// <summary>
    /// Updates the map marker named by the argument after a level: it places or clears the
    /// perfect-play state, then unlocks the level and moves the current marker on when the clear
    /// conditions hold. Every lookup is by GameObject.Find, so the named markers must be active.
    /// </summary>
    private void CheckAndSetWorldMapLevelStatus(string arg0_WorldMapLevelNameCleared) {
        //PerfectPlayLevel
        if (GetComponent<PerfectPlayManager>().perfectPlayAchieved) {

            // The name check keeps one coin per level; for example, "Level_12" gets
            // "Level_12_PerfectPlayCoint".
            if (GameObject.Find(arg0_WorldMapLevelNameCleared + "_PerfectPlayCoint") == null) {
                GameObject coin;
                coin = GameObject.Instantiate(perfectPlayWorldMapCoinReference) as GameObject;
                // The coin shares the marker's parent and is placed 0.47 units above the marker.
                coin.transform.parent = GameObject.Find(arg0_WorldMapLevelNameCleared).transform.parent;
                coin.name = arg0_WorldMapLevelNameCleared + "_PerfectPlayCoint";

                coin.transform.position = new Vector3(GameObject.Find(arg0_WorldMapLevelNameCleared).transform.position.x,
                                                               GameObject.Find(arg0_WorldMapLevelNameCleared).transform.position.y + 0.47f,
                                                               GameObject.Find(arg0_WorldMapLevelNameCleared).transform.position.z);

            }
        } else {
            // Without perfect play, the marker's perfectPlayLevel flag is cleared.
            GameObject.Find(arg0_WorldMapLevelNameCleared).GetComponent<WorldMapLocationInfo>().perfectPlayLevel = false;
        }

        if (ProjectReferenceClass.shieldEquiped > 0) {
            // A levelGeneratorLife of -1 counts as a clear, the same as any positive value.
            if (ProjectReferenceClass.levelGeneratorLife > 0 || ProjectReferenceClass.levelGeneratorLife == -1) {

                // Unlocks the cleared level and removes its current-level mark.
                GameObject.Find(arg0_WorldMapLevelNameCleared).GetComponent<WorldMapLocationInfo>().levelLocked = false;
                GameObject.Find(arg0_WorldMapLevelNameCleared).GetComponent<WorldMapLocationInfo>().currentLevel = false;

                // Bounds check: currentLevel 6 gives 7, which equals the array length, so the last
                // level marks nothing. currentLevel 2 marks "Level_13".
                if (ProjectReferenceClass.currentLevel + 1 < currentLocationToEnterNamesArray.Length) {
                    // Only a next level that is still locked becomes the current one.
                    if (GameObject.Find(currentLocationToEnterNamesArray[ProjectReferenceClass.currentLevel + 1]).GetComponent<WorldMapLocationInfo>().levelLocked) {
                        GameObject.Find(currentLocationToEnterNamesArray[ProjectReferenceClass.currentLevel + 1]).GetComponent<WorldMapLocationInfo>().currentLevel = true;
                    }
                }
            }
        }
    }
}
