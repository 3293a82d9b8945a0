/*
 * Resolves one campfire-building attempt for a chosen CraftingRecipe and reports the outcome
 * through the scene's GenericActionHandler. CraftRecipe checks in a fixed order: missing
 * components, then arm injury, then low energy, then a success roll, and on a failed roll a chance
 * to break required gear. Success consumes the recipe's gear and, 1.5 seconds later through a
 * coroutine, adds 20 to the campfire count instead of producing recipe output. Start must run
 * before any crafting call, and a recipe must be selected first.
 */
using UnityEngine;
using System.Collections;
using HutongGames.PlayMaker;

public class CampfireStarterHandler : MonoBehaviour 
{
  /// <summary>
  /// ShaveWood and CraftGivenRecipe overwrite this before crafting, while a direct CraftRecipe call
  /// uses whatever is already set.
  /// </summary>
  public CraftingRecipe selectedcraftingRecipe;
  public MultipleRemaining energy;
  public AudioClip breakRequiredGearAudio;
  public KnifeHandler knifeHandler;
  public GameDifficulty difficulty;
  GenericActionHandler genericActionHandler;
  public MultipleRemaining campfire;
  public MultipleRemaining armInjury;

  public void SelectCraftingRecipe(CraftingRecipe craftingRecipe)
  {
    selectedcraftingRecipe = craftingRecipe;
  }

	void Start () 
  {
    genericActionHandler = GameObject.FindWithTag("GenericActionHandler").GetComponent<GenericActionHandler>();
	}

  public void ShaveWood(CraftingRecipe recipe)
  {
    if(!knifeHandler.HasKnifeOrAxe()) 
    {
      genericActionHandler.ShowFailScreen ("I need a KNIFE or an AXE to shave wood.", null);
      return;
    }

    selectedcraftingRecipe = recipe;
    CraftRecipe();    
  }
  
  public void CraftGivenRecipe(CraftingRecipe recipe)
  {
    selectedcraftingRecipe = recipe;
    CraftRecipe();
  }

  /// <summary>
  /// Only Survivor returns 20. Otherwise it returns 0, and since a roll of 1 to 99 is never at most
  /// 0, low energy never causes a failure.
  /// </summary>
  int GetOddsOfFailingIfExhausted()
  {
    if(difficulty.IsSurvivorDifficulty())
    {
      return 20;
    }

    return 0;
  }

  bool ArmInjuryPreventsCrafting()
  {
    if(armInjury.HasNothingRemaining())
    {
      return false;
    }

    int odds = 0;

    if(selectedcraftingRecipe.GetArmInjuryPreventsCrafting())
    {
      odds = 10;
    }

    // Integer Random.Range excludes 100, so rolls run from 1 to 99. With odds of 10, an injured
    // arm blocks 10 of 99 rolls.
    if(Random.Range(1, 100) <= odds) 
    {
      return true;
    }

    return false;
  }

  bool HasItemsToCraft()
  {      
    return selectedcraftingRecipe.GetCanBeCrafted();
  }

  bool CheckIfKnifeBreaks()
  {
    return false;
  }

  public void CraftRecipe()
  {		
    int timeNeededToCraft = selectedcraftingRecipe.GetTimeNeededToCraft();

    if(!HasItemsToCraft())
    {
      string youHave = selectedcraftingRecipe.GetYouHaveComponentsText();
      string consumesItems = selectedcraftingRecipe.GetConsumesItemsText();
      genericActionHandler.ShowNotification("I need " + consumesItems +". I currently have " + youHave);
      return;
    }            

    if(ArmInjuryPreventsCrafting())
    {
      genericActionHandler.ShowActionUI(selectedcraftingRecipe.GetCraftActionTitle(), "Failed... My ARM INJURY makes this too difficult." + selectedcraftingRecipe.GetCraftActionFailedText(), timeNeededToCraft, selectedcraftingRecipe.GetCraftingAudioClip());
      return;
    }        

    int odds = selectedcraftingRecipe.GetOdds();

    // Camper adds 30, so a recipe at 50 succeeds on rolls 1 to 80.
    if(difficulty.IsCamperDifficulty())
    {
      odds += 30;
    }

    // An exhaustion failure consumes gear, but the arm-injury failure above does not.
    if(
      selectedcraftingRecipe.CanFailIfNoEnergy() &&     
      energy.IsLow() && 
      Random.Range(1, 100) <= GetOddsOfFailingIfExhausted())
    {
      genericActionHandler.ShowActionUI(selectedcraftingRecipe.GetCraftActionTitle(), "I have no ENERGY to get this done right. " + selectedcraftingRecipe.GetCraftActionFailedText(), timeNeededToCraft, selectedcraftingRecipe.GetCraftingAudioClip());
      selectedcraftingRecipe.ReduceConsumesGear();           
      return;
    }

    int randomOdd = Random.Range(1, 100);

    if(randomOdd <= odds)
    {

      // Success consumes the recipe's gear but produces no recipe output. The coroutine adds 20 to
      // the campfire after 1.5 seconds.
      genericActionHandler.ShowActionUI(selectedcraftingRecipe.GetCraftActionTitle(), selectedcraftingRecipe.GetCraftActionDoneSuccessfullyText(), timeNeededToCraft, selectedcraftingRecipe.GetCraftingAudioClip());      
      selectedcraftingRecipe.ReduceConsumesGear();      
      StartCoroutine(IncreaseCampfire());
      selectedcraftingRecipe.NotifyEventAfterSuccess();
      return;      
    }

    // Range(0, 100) gives 0 to 99, so this is a plain percentage, and at 0 it never fires.
    // Breaking costs one required gear and consumes no other gear.
    if(Random.Range(0, 100) < selectedcraftingRecipe.oddsOfBreakingRequiredGearOnFailure) 
    {
      genericActionHandler.ShowActionUI(selectedcraftingRecipe.GetCraftActionTitle(), "Failed... " + selectedcraftingRecipe.GetRequiredGearBreaks().gameObject.name.ToLower() + " got ruined and is useless now.", 0, breakRequiredGearAudio);      
      selectedcraftingRecipe.requiredGearThatMightBreak.ReduceRemainingCountByOne();  
      return;
    }

    genericActionHandler.ShowActionUI(selectedcraftingRecipe.GetCraftActionTitle(), selectedcraftingRecipe.GetCraftActionFailedText(), timeNeededToCraft, selectedcraftingRecipe.GetCraftingAudioClip());    
    selectedcraftingRecipe.ReduceConsumesGear();
  }

  IEnumerator IncreaseCampfire()
  {      
    yield return new WaitForSeconds(1.5f);
    campfire.IncreaseRemainingCount(20);
  }
}
