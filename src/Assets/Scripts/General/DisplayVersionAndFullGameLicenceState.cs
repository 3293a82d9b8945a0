/*
 * At Start, fills this object's Text with the version text from a Version component on the same
 * object, and appends the licence text when the purchase handler instance exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayVersionAndFullGameLicenceState : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        Debug.Log("checking version");
        Version version = this.gameObject.GetComponent<Version>();
        var text = version.GetVersionText();
        
        if (IAPhandler.Instance != null)
        {
            text += string.Empty + IAPhandler.Instance.GetGameLicenceText();
        }

        this.gameObject.GetComponent<Text>().text = text;
    }
}
