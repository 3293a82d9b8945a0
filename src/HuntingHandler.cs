/*
 * Resolves the survivor's hunting, fishing and spearfishing attempts against a HuntAnimal using
 * random rolls and shared MultipleRemaining counters. Each action first refuses with a
 * notification if the animal's required weapon is missing. It then rolls outcomes in a fixed order
 * and stops at the first roll that hits. Results are applied by calling back into the animal
 * (ProduceAfterKill, ReduceTracks, ProduceWound) and by adjusting counters such as bait, rod, wood
 * and rope. Weapon helpers pick the best carried melee or ranged weapon for text and damage
 * queries.
 */
using UnityEngine;
			
public class HuntingHandler : MonoBehaviour 
{
	/// <summary>
	/// Refusals go through ShowNotification before any roll is made, while every rolled outcome is
	/// reported through ShowActionUI.
	/// </summary>
	public GenericActionHandler genericActionHandler;
	public MultipleRemaining bait;
	public MultipleRemaining fishingRod;
	public MultipleRemaining wood;
	public MultipleRemaining rope;
	public MultipleRemaining fishingHook;
	public MultipleRemaining armInjury;
	public MultipleRemaining legInjury;
	public MultipleRemaining energy;
	/// <summary>
	/// Success messages start with one of these picked at random, so the array must hold at least
	/// one entry or the index is out of range.
	/// </summary>
	public string[] cheering;
	/// <summary>
	/// Percent chance, checked against a roll of 1 to 99, that a failed catch of a bait-requiring
	/// animal uses up one bait.
	/// </summary>
	public int oddsOfLosingBait=80;
	/// <summary>
	/// Percent chance, rolled only when the bait roll didn't end the attempt, that the rod breaks.
	/// </summary>
	public int oddsOfBreakingRod=10;
	/// <summary>
	/// Pool scanned by GetBestWeapon; entries that are not carried are skipped.
	/// </summary>
	public Weapon[] weapons;
	
	// the carried weapon of the kind that does the most damage, the more accurate of equals
	Weapon GetBestWeapon(bool ranged)
	{
		Weapon best = null;
		foreach(Weapon weapon in weapons)
		{
			if(weapon.isRanged != ranged || !weapon.IsCarried())
			{
				continue;
			}
			// Damage class decides first and accuracy only breaks ties: a class-2 weapon with
			// accuracy 5 beats a class-2 with 3, but any class-3 wins. On a full tie the strict
			// comparisons keep the earlier entry.
			if(best == null || weapon.GetDamageClass() > best.GetDamageClass() || (weapon.GetDamageClass() == best.GetDamageClass() && weapon.GetAccuracy() > best.GetAccuracy()))
			{
				best = weapon;
			}
		}
		// Null when no carried weapon of that kind exists; the Has and text helpers below test for
		// this before using it.
		return best;
	}
	
	public Weapon GetBestMeleeWeapon()
	{
		return GetBestWeapon(false);
	}
	
	public Weapon GetBestRangedWeapon()
	{
		return GetBestWeapon(true);
	}
	
	public bool HasMeleeWeapon()
	{
		return GetBestMeleeWeapon() != null;
	}
	
	public bool HasRangedWeapon()
	{
		return GetBestRangedWeapon() != null;
	}
	
	public int GetRangedWeaponDamageClass()
	{
		if(!HasRangedWeapon())
		{
			// Zero stands for having no ranged weapon, so callers can compare the class without a
			// null check.
			return 0;
		}
		return GetBestRangedWeapon().GetDamageClass();
	}
	
	string GetWeaponNameOrNone(Weapon weapon)
	{
		if(weapon == null)
		{
			return "NONE";
		}
		return weapon.GetWeaponName().ToUpper();
	}
	
	public string GetWeaponsInUseText()
	{
		return GetWeaponNameOrNone(GetBestMeleeWeapon())+" / "+GetWeaponNameOrNone(GetBestRangedWeapon());
	}
	
	public string GetBestMeleeAndRangedWeaponsText()
	{
		return "I have "+GetWeaponNameOrNone(GetBestMeleeWeapon())+" to strike and "+GetWeaponNameOrNone(GetBestRangedWeapon())+" to shoot.";
	}
	
	string GetRandomCheeringText()
	{
		// Integer Random.Range excludes the upper bound, so every index from 0 to Length-1 can be
		// picked.
		return cheering[Random.Range(0, cheering.Length)];
	}
	
	public void SpearFish(HuntAnimal animalToSpearfish)
	{
		Debug.Log("spearfishing");
		if(!animalToSpearfish.HasRequiredHuntingWeapon())
		{
			genericActionHandler.ShowNotification("I need "+animalToSpearfish.GetRequiredWeaponName()+" to spearfish.");
			return;
		}
		Debug.Log("...kill?");
		// The roll runs from 1 to 99; with kill odds of 30, rolls 1 to 30 catch the animal, which
		// is 30 of the 99 outcomes.
		if(Random.Range(1, 100) <= animalToSpearfish.GetOddsOfKillingAnimal() )
		{
			genericActionHandler.ShowActionUI("SPEARFISHING...", GetRandomCheeringText()+" I caught a "+animalToSpearfish.gameObject.name.ToUpper()+"!", 60);
			animalToSpearfish.ProduceAfterKill();
			Messenger.Broadcast("CaughtFish");
			return;
		}
		Debug.Log("...no luck?");
		// Reached only after a failed catch; the tracks are reduced only in this branch, so a
		// plain miss leaves them unchanged.
		if(Random.Range(1, 100) <= animalToSpearfish.GetOddsOfLosingTrackAnimal() )
		{
			genericActionHandler.ShowActionUI("SPEARFISHING...", "No luck this time and it looks like all the fish is gone.", 60);
			animalToSpearfish.ReduceTracks();
			return;
		}
		Debug.Log("...end");
		
		genericActionHandler.ShowActionUI("SPEARFISHING...", "No luck this time. ", 60);
	}
	
	public void FishAnimal(HuntAnimal animalToFish)
	{
		if(!animalToFish.HasRequiredHuntingWeapon())
		{
			genericActionHandler.ShowNotification("I need "+animalToFish.GetRequiredWeaponName()+" to fish.");
			return;
		}
		
		// Bait is demanded only when the animal requires it, so an empty bait count does not block
		// fishing for other animals.
		if(bait.HasNothingRemaining() && animalToFish.GetRequiresBait())
		{
			genericActionHandler.ShowNotification("I need a BAIT to fish.");
			return;
		}
		
		if(Random.Range(1, 100) <= animalToFish.GetOddsOfKillingAnimal() )
		{
			// Bait is spent before the message is built, so GetBaitRemainingText already shows the
			// new count.
			if(animalToFish.GetRequiresBait())
			{
				bait.ReduceRemainingCountByOne();
			}
			genericActionHandler.ShowActionUI("FISHING...", GetRandomCheeringText()+" I caught a "+animalToFish.gameObject.name.ToUpper()+"! "+GetBaitRemainingText(), 60);
			animalToFish.ProduceAfterKill();
			Messenger.Broadcast("CaughtFish");
			return;
		}
		
		// With oddsOfLosingBait at 80, rolls 1 to 80 out of 1 to 99 lose the bait and end the
		// attempt. The rod roll below runs only when the bait survives or wasn't needed.
		if(animalToFish.GetRequiresBait() && Random.Range(1, 100) <= oddsOfLosingBait)
		{
			bait.ReduceRemainingCountByOne();
			genericActionHandler.ShowActionUI("FISHING...", "No luck... and I lost my BAIT. "+GetBaitRemainingText(), 60);	
			return;
		}
		
		if(Random.Range(1, 100) <= oddsOfBreakingRod)
		{
			// A broken rod costs one bait and one rod and gives back one wood and one rope.
			bait.ReduceRemainingCountByOne();
			fishingRod.ReduceRemainingCountByOne();
			wood.IncreaseRemainingCountByOne();
			rope.IncreaseRemainingCountByOne();
			genericActionHandler.ShowActionUI("FISHING...", "Sheesh... the FISHING ROD broke. I lost the BAIT and the HOOK. ", 60);	
			return;
		}
		
		genericActionHandler.ShowActionUI("FISHING...", "No luck this time. "+GetBaitRemainingText(), 60);	
	}
	
	string GetBaitRemainingText()
	{
		if(bait.HasNothingRemaining())
		{
			return "I don't have any BAIT remaining.";
		}
		
		return "I have "+bait.GetRemainingCount()+" BAIT remaining.";
	}
	
	string GetIsExhausted()
	{
		if(energy.IsLow())
		{
			return string.Empty;
		}
		
		return string.Empty;
	}

	public void HuntAnimal(HuntAnimal animalToHunt)
	{
		if(!animalToHunt.HasRequiredHuntingWeapon())
		{
			genericActionHandler.ShowNotification("I need "+animalToHunt.GetRequiredWeaponName()+" to hunt.");
			return;
		}
		
		// The same odds apply to whichever condition matches first in the else-if chain, so only
		// one condition is ever rolled. Because of the strict less-than, rolls 1 to 19 out of 1 to
		// 99 end the hunt.
		int oddsOfMissingDueToHealthIssue = 20;
		if(legInjury.HasOneOrMoreRemaining()) //Injured leg? Less odds of finding anything.
		{			
			if(Random.Range(1, 100) < oddsOfMissingDueToHealthIssue)
			{
				genericActionHandler.ShowActionUI("HUNTING"+GetIsExhausted(), "Failed to find anything. My LEG INJURY is not making this easy. I wasted an hour.", 60);
				return;
			}
		}
		else
		if(armInjury.HasOneOrMoreRemaining()) //Injured arms? Less odds of succeeding.
		{		
			if(Random.Range(1, 100) < oddsOfMissingDueToHealthIssue)
			{
				genericActionHandler.ShowActionUI("HUNTING"+GetIsExhausted(), "Failed. My ARM INJURY is not making this easy. I wasted an hour.", 60);
				return;
			}
		}
		else
		if(energy.IsLow()) //Tired? Less odds of succeeding.
		{
			if(Random.Range(1, 100) < oddsOfMissingDueToHealthIssue)
			{
				genericActionHandler.ShowActionUI("HUNTING"+GetIsExhausted(), "Failed... I just don't have the ENERGY.", 60);
				return;
			}	
		}
		
		// Sent only after the health checks pass, so a failure from injury or low energy is not
		// counted as a hunting action.
		Messenger.Broadcast("HuntingActionHappened");
		
		//Lost trail.
		if(Random.Range(0, 100) <= animalToHunt.GetOddsOfLosingTrackAnimal() )
		{
			genericActionHandler.ShowActionUI("HUNTING"+GetIsExhausted(), "Failed... I lost the tracks", 60);
			// This roll starts at 0, so it covers 0 to 99. Every hunt that gets this far ends in
			// ReduceTracks, whichever of the four branches is taken.
			animalToHunt.ReduceTracks();
		}
		else //Didn't lost trail?
		{
			//Kill?
			if(Random.Range(1, 100) <= animalToHunt.GetOddsOfKillingAnimal() )
			{
				// The message names the produce from GetProduceAfterKillAnimalName and is built
				// before ProduceAfterKill runs.
				genericActionHandler.ShowActionUI("HUNTING"+GetIsExhausted(), GetRandomCheeringText()+" I got it! "+animalToHunt.GetProduceAfterKillAnimalName().ToUpper()+" is in my INVENTORY.", 60);
				animalToHunt.ProduceAfterKill();
				animalToHunt.ReduceTracks();
			}
			else //Don't kill?
			{
				//Injury you?
				if(Random.Range(0, 100) <= animalToHunt.GetOddsOfAnimalWoundingYou())
				{
					genericActionHandler.ShowActionUI("HUNTING"+GetIsExhausted(), "Argh!", 60);
					animalToHunt.ProduceWound();
					animalToHunt.ReduceTracks();
				}
				else //No injury? Escape!
				{				
					genericActionHandler.ShowActionUI("HUNTING"+GetIsExhausted(), animalToHunt.GetAnimalEscapesText(), 60);	
					animalToHunt.ReduceTracks();
				}
			}
		}
	}
}
