/*
 * Rolls an animal's age, movement, condition and aggression whenever it is come upon, unless it
 * lies killed with blood on its tracks. Hunting steps then change that state through
 * ReduceDistanceToPlayer, PlayerAttackProducesFatalWound and Kill. The CanBe checks combine
 * distance with whether the animal is alive to decide which actions are open. Harvest pays out to
 * another count, resets the condition and removes one track from the MultipleRemaining on the same
 * object. TrackAnimal and ProduceWound are optional companions on that object.
 */
using UnityEngine;

// an animal of a location: its tracks are the count of the MultipleRemaining it sits on. Found, it gets a
// behaviour (age, health, distance, motive); hunting and harvesting it go by its odds and its produce
[RequireComponent(typeof(MultipleRemaining))]
public class HuntAnimal : MonoBehaviour
{
	/// <summary>
	/// Condition codes: 0 and 1 are alive, and 2 and 3 can be harvested.
	/// </summary>
	const int CONDITION_HEALTHY = 0;
	const int CONDITION_WOUNDED = 1;
	const int CONDITION_DEAD = 2;
	const int CONDITION_ROTTEN = 3;

	[Header("--- the animal ---")]
	public string animalName = "DEER";
	public int animalSizeClass = 2;
	public bool isBaby;
	public bool isMoving;
	public int oddsOfBeingBaby = 20;
	public int oddsOfMoving = 50;
	public int oddsOfAttackingHuman = 0;
	public int oddsOfBeingWounded = 10;
	public int oddsOfBeingDead = 5;
	public int oddsOfBeingRotten = 5;
	public string escapesText = "It got away.";

	[Header("--- hunting it ---")]
	public MultipleRemaining requiredWeapon;
	public bool requiresBait;
	public int oddsOfKillingAnimal = 30;
	public int oddsOfLosingTrack = 30;
	public int oddsOfWoundingYou = 10;
	public int oddsToHitAtCloseDistance = 40;
	public int oddsToHitAtRangedDistance = 30;

	[Header("--- what it gives ---")]
	public MultipleRemaining produceAfterKill;
	public MultipleRemaining produceWhenHarvestingRottenAnimal;
	public int produceAmount = 2;

	[Header("--- tracking ---")]
	public bool broadcastTrackingEvent;
	public string foundTracksEventName = string.Empty;

	int condition = CONDITION_HEALTHY;
	bool isFarAway = true;
	bool willAttack;
	bool hasBloodTrace;

	public void IncreaseRemainingBy(int value)
	{
		GetComponent<MultipleRemaining>().IncreaseRemainingCountBy(value);
	}

	public void ReduceTracks()
	{
		GetComponent<MultipleRemaining>().ReduceRemainingCountByOne();
	}

	// the animal as the survivor comes upon it: far away, with its age, health and motive rolled; one the
	// survivor killed lies where it fell, and its blood shows the way
	public void GenerateBehavior()
	{
		isFarAway = true;
		// Dead with a blood trace only comes from the survivor's attack, because a rolled death
		// clears the blood trace. Such an animal keeps its state, and only its distance resets.
		if (condition == CONDITION_DEAD && hasBloodTrace)
		{
			return;
		}
		// Random.Range(0, 100) gives 0 to 99, so "less than odds" is true in that many percent of
		// rolls.
		isBaby = Random.Range(0, 100) < oddsOfBeingBaby;
		isMoving = Random.Range(0, 100) < oddsOfMoving;
		// One roll is split into bands. With the defaults of 5, 5 and 10, a roll of 0 to 4 is
		// rotten, 5 to 9 dead, 10 to 19 wounded, and 20 to 99 healthy.
		int roll = Random.Range(0, 100);
		if (roll < oddsOfBeingRotten)
		{
			condition = CONDITION_ROTTEN;
		}
		else if (roll < oddsOfBeingRotten + oddsOfBeingDead)
		{
			condition = CONDITION_DEAD;
		}
		else if (roll < oddsOfBeingRotten + oddsOfBeingDead + oddsOfBeingWounded)
		{
			condition = CONDITION_WOUNDED;
		}
		else
		{
			condition = CONDITION_HEALTHY;
		}
		hasBloodTrace = condition == CONDITION_WOUNDED;
		// Only a living adult can roll to attack, so a baby or a dead animal never does.
		willAttack = !isBaby && IsAlive() && Random.Range(0, 100) < oddsOfAttackingHuman;
	}

	bool IsAlive()
	{
		return condition == CONDITION_HEALTHY || condition == CONDITION_WOUNDED;
	}

	public bool IsHealthy()
	{
		return condition == CONDITION_HEALTHY;
	}

	public bool IsRotten()
	{
		return condition == CONDITION_ROTTEN;
	}

	public bool IsFarAway()
	{
		return isFarAway;
	}

	public bool WillAttackHuman()
	{
		return willAttack;
	}

	public void ReduceDistanceToPlayer()
	{
		isFarAway = false;
	}

	public void PlayerAttackProducesFatalWound()
	{
		hasBloodTrace = true;
	}

	public void Kill()
	{
		condition = CONDITION_DEAD;
		isMoving = false;
		willAttack = false;
	}

	// the produce of a dead animal, or what is left of a rotten one; then its tracks are gone
	public void Harvest()
	{
		// Clearing the blood trace and resetting to healthy lets the next GenerateBehavior roll
		// this animal fresh.
		hasBloodTrace = false;
		if (IsRotten())
		{
			produceWhenHarvestingRottenAnimal.IncreaseRemainingCountByOne();
		}
		else
		{
			ProduceAfterKill();
		}
		condition = CONDITION_HEALTHY;
		ReduceTracks();
	}

	public void ProduceAfterKill()
	{
		// A baby gives 1, and an adult gives produceAmount, which is 2 by default.
		produceAfterKill.IncreaseRemainingCountBy(isBaby ? 1 : produceAmount);
	}

	public void ProduceWound()
	{
		ProduceWound wound = GetComponent<ProduceWound>();
		// This needs a ProduceWound on the object. The Wounds setup adds one to each HuntAnimal,
		// pointing at the deep cut.
		wound.GetWoundToProduce().IncreaseRemainingCountBy(wound.GetIncreaseSeverityBy());
	}

	public bool CanBeGetCloser()
	{
		return isFarAway;
	}

	public bool CanBeHarvested()
	{
		// Harvesting needs the animal close and dead or rotten. A strike needs it close and alive,
		// while a ranged attack ignores distance.
		return !isFarAway && !IsAlive();
	}

	public bool CanBeStrikeAttacked()
	{
		return !isFarAway && IsAlive();
	}

	public bool CanBeRangedAttacked()
	{
		return IsAlive();
	}

	public bool HasRequiredHuntingWeapon()
	{
		// With no weapon set, the hunt needs none.
		return requiredWeapon == null || requiredWeapon.HasOneOrMoreRemaining();
	}

	public string GetRequiredWeaponName()
	{
		return requiredWeapon.GetItemName().ToUpper();
	}

	public bool GetRequiresBait()
	{
		return requiresBait;
	}

	public bool LeavesTrack()
	{
		TrackAnimal track = GetComponent<TrackAnimal>();
		// Without a TrackAnimal component, the animal counts as leaving a track.
		return track == null || track.GetHasTrack();
	}

	public void HideTrack()
	{
		TrackAnimal track = GetComponent<TrackAnimal>();
		if (track != null && track.GetHasTrack())
		{
			track.HideAnimalTrackImage();
		}
	}

	public void UpdateTrack()
	{
		TrackAnimal track = GetComponent<TrackAnimal>();
		if (track != null && track.GetHasTrack())
		{
			track.ShowAnimalTrackImage();
		}
	}

	public bool GetHasBloodTrace()
	{
		return hasBloodTrace;
	}

	public string GetBloodTraceString()
	{
		return " There's BLOOD on the tracks: the animal is wounded.";
	}

	public string GetAnimalName()
	{
		return animalName;
	}

	public string GetAgeString()
	{
		return isBaby ? "young" : "adult";
	}

	public string GetAnimalEscapesText()
	{
		return escapesText;
	}

	public string GetProduceAfterKillAnimalName()
	{
		return produceAfterKill.GetItemName();
	}

	public string GetDistanceToPlayer()
	{
		return isFarAway ? "far away. " : "close to me. ";
	}

	public string GetConditionString()
	{
		switch (condition)
		{
			case CONDITION_WOUNDED: return "It is WOUNDED. ";
			case CONDITION_DEAD: return "It is DEAD. ";
			case CONDITION_ROTTEN: return "It has been dead for days, it's ROTTEN. ";
		}
		return "It looks healthy. ";
	}

	public string GetMotiveString()
	{
		// A dead or rotten animal has no motive. Aggression is checked before movement, so an
		// aggressive animal never reads as grazing.
		if (!IsAlive())
		{
			return string.Empty;
		}
		if (willAttack)
		{
			return "It looks AGGRESSIVE. ";
		}
		return isMoving ? "It is on the move. " : "It is grazing. ";
	}

	public int GetOddsOfKillingAnimal()
	{
		return oddsOfKillingAnimal;
	}

	public int GetOddsOfLosingTrackAnimal()
	{
		return oddsOfLosingTrack;
	}

	public int GetOddsOfAnimalWoundingYou()
	{
		return oddsOfWoundingYou;
	}

	public int GetOddsToHitAtCloseDistance()
	{
		return oddsToHitAtCloseDistance;
	}

	public int GetOddsToHitAtRangedDistance()
	{
		return oddsToHitAtRangedDistance;
	}
}
