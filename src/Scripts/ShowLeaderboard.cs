using UnityEngine;

/// <summary>
/// Start is empty, so this component has no runtime effect.
/// </summary>
public class ShowLeaderboard : MonoBehaviour {
    
    // Use this for initialization
    void Start () {

    }
}
