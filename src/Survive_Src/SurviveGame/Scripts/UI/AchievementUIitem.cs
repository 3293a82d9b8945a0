/*
 * Fills a title and a description Text from an Achievement's fields when Populate is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchievementUIitem : MonoBehaviour
{
    public Text title;
    public Text description;
    
    public void Populate(Achievement achievement)
    {
        title.text = achievement.achievementTitle;
        description.text = achievement.achievementDescription;
    }

}
