/*
 * Holds tuning values as public Inspector fields with no logic of its own; milesToSafetyModifier
 * defaults to 1 and three odds fields default to 10.
 */
using UnityEngine;

public class AIDirectorModifier : MonoBehaviour
{

    public int dayWhenStrongWindCanBlow;
    public int milesToSafetyModifier = 1;
    public MultipleRemaining[] bonusStartingGear;
    public MultipleRemaining additionalStartingInjury;
    public int oddsOfGreatLocation = 10;
    public int GreatLocationEveryMilesModifier;
    public int oddsOfAnimalsAppearingModifier = 10;
    public int oddsOfFindingGreatGearWhenArrivingToALocation = 10;

}
