/*
 * Chooses the camper or survivor modifier by difficulty. On a new game it adds that modifier's
 * bonus gear and extra injury, scales the miles from safety and starts the countdown to the next
 * great location. It also answers percent dice rolls.
 */
using UnityEngine;

// sets up a new game by the current difficulty's AIDirectorModifier and rolls the game's dice
public class AIDirector : MonoBehaviour
{
    public GameDifficulty gameDifficulty;
    public AIDirectorModifier camperModifier;
    public AIDirectorModifier survivorModifier;

    public MultipleRemaining milesFromSafety;
    public MultipleRemaining milesToGreatLocation;
    public int greatLocationEveryMiles = 20;
    public int oddsOfPassingOutDueBodyheat = 50;

    AIDirectorModifier GetCurrentModifier()
    {
        if (gameDifficulty.IsCamperDifficulty())
        {
            return camperModifier;
        }
        return survivorModifier;
    }

    public void InitNewGame()
    {
        AIDirectorModifier modifier = GetCurrentModifier();
        // Each listed item gains one; an item listed twice gains two.
        foreach (MultipleRemaining gear in modifier.bonusStartingGear)
        {
            gear.IncreaseRemainingCountByOne();
        }
        if (modifier.additionalStartingInjury != null)
        {
            modifier.additionalStartingInjury.IncreaseRemainingCountByOne();
        }
        // Scales whatever count is already there, so with 10 miles and a modifier of 2 the count
        // becomes 20; a second InitNewGame would scale it again.
        milesFromSafety.SetRemainingCountTo(milesFromSafety.GetRemainingCount() * modifier.milesToSafetyModifier);
        ResetMilesToGreatLocation();
    }

    // true with the given odds, in percent
    public bool RollHuntingDice(int odds)
    {
        // The integer Range leaves out its max, so the roll is 1 to 100: odds of 0 are never met,
        // and 100 or more are always met.
        return Random.Range(1, 101) <= odds;
    }

    public bool RollPassingOutDueBodyheatDice()
    {
        return Random.Range(1, 101) <= oddsOfPassingOutDueBodyheat;
    }

    // great location paths only when miles to location has nothing left
    public bool CanFindGreatLocation()
    {
        return milesToGreatLocation.HasNothingRemaining();
    }

    public void ResetMilesToGreatLocation()
    {
        // With the base of 20 and a modifier of 5, the countdown starts at 25 miles.
        milesToGreatLocation.SetRemainingCountTo(greatLocationEveryMiles + GetCurrentModifier().GreatLocationEveryMilesModifier);
    }
}
