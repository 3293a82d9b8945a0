/*
 * Builds the achievements list from AchievementHandler, using one completed or not-completed
 * prefab per achievement, and fills in the survival rating text. Populate rebuilds only while
 * isPopulated is false, and the ChangedPlayer message clears that flag so the next Populate call
 * shows the new player's data.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchievementUIpopulator : MonoBehaviour
{
    public GameObject completedAchievementPrefab;
    public GameObject notCompletedAchievementPrefab;
    public Transform achievementsTransform;

    public Text currentRatingText;

    public bool isPopulated;
    public void Populate()
    {
        if (!isPopulated)
        {
            PopulateAchievementUI();
            UpdateSurvivalRatingUI();
        }
    }

    void OnEnable()
    {
        Messenger.AddListener("ChangedPlayer", OnChangedPlayer);
    }

    void OnDisable()
    {
        Messenger.RemoveListener("ChangedPlayer", OnChangedPlayer);
    }

    void OnChangedPlayer()
    {
        isPopulated = false;
    }

    void PopulateAchievementUI()
    {
        // Only children that have AchievementUIitem are removed, so other children under
        // achievementsTransform stay; Unity destroys them at the end of the frame.
        foreach (Transform old in achievementsTransform) {
            if (old.GetComponent<AchievementUIitem>() != null) {
                Destroy(old.gameObject);
            }
        }
        var allAchievements = AchievementHandler.Instance.GetAllAchievements();
        foreach (var achievement in allAchievements) {
            GameObject item = null;
            if (achievement.IsCompleted()) {
                item = Instantiate(completedAchievementPrefab);
            } else {
                item = Instantiate(notCompletedAchievementPrefab);
            }
            // Passing false keeps the prefab's local layout values instead of preserving its world
            // position.
            item.transform.SetParent(achievementsTransform, false);
            var itemUI = item.GetComponent<AchievementUIitem>();
            itemUI.Populate(achievement);
        }
        isPopulated = true;
    }

    void UpdateSurvivalRatingUI()
    {
        
        // Shows the current rating and the maximum rating, both read from AchievementHandler.
        currentRatingText.text = "当前生存评级 " + AchievementHandler.Instance.GetSurvivalRating()
        + " (最高评级为 " + AchievementHandler.Instance.GetMaxSurvivalRating() + ")";
    }
}
