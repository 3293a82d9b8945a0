/*
 * Entry step before the main menu. If the EULA is already approved, it goes straight on; otherwise
 * it shows the disclaimer object and waits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GoToMainMenu : MonoBehaviour
{
    public DisclaimerHandler disclaimerHandler;
    public GameObject disclaimerGO;
    public SaveFileMerger saveFileMerger;
    public UnityAdsInitializer unityAdsInitializer;
    public AchievementHandler achievementHandler;
    public PlayerProfile playerProfile;
    public GamingServiceHandler gamingServiceHandler;

    void Start() {
        if (disclaimerHandler.HasApprovedEULA()) {
            GoToMain();
        } else {
            disclaimerGO.SetActive(true);
        }
    }

    /// <summary>
    /// Runs the service init calls in this fixed order, then hides the disclaimer and starts an
    /// async load of the "mainmenu" scene without waiting for it to finish.
    /// </summary>
    public void GoToMain() {
        playerProfile.Init();
        achievementHandler.Init();
        achievementHandler.LoadCurrentPlayerAchievements();
        unityAdsInitializer.InitializeAds();
        gamingServiceHandler.Init();
        saveFileMerger.StartMergingLegacyFilesIfNeeded();

        disclaimerGO.SetActive(false);
        SceneManager.LoadSceneAsync("mainmenu");
    }
}
