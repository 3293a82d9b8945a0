using UnityEngine;

// the travel screen: warns when carrying too much, and only then hides the buttons to travel
public class IsCarryingTooMuch : MonoBehaviour
{
    public GameObject carryingTooMuchWarningGO;
    public GameObject travelButtonsGO;

    public void TravelScreenIsCarryingTooMuch()
    {
        carryingTooMuchWarningGO.SetActive(true);
        travelButtonsGO.SetActive(false);
    }

    public void TravelScreenIsOkayToTravel()
    {
        carryingTooMuchWarningGO.SetActive(false);
        travelButtonsGO.SetActive(true);
    }
}
