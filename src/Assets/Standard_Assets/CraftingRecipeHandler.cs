/*
 * Resolves a general crafting attempt for a selected CraftingRecipe and reports the outcome
 * through the scene's GenericActionHandler. CraftRecipe checks in order: missing components, a
 * missing knife, arm injury, low energy, the success roll, and then the chance of breaking
 * required gear. Success calls ProduceCraftableItem and fires the recipe's success event. Every
 * outcome after the knife check broadcasts CompletedCraftingNewItem. Start must have run and a
 * recipe must be selected first.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using UnityEngine.UI;

public class CraftingRecipeHandler : MonoBehaviour 
{
  public CraftingRecipe selectedcraftingRecipe;
  public MultipleRemaining energy;
  public AudioClip breakRequiredGearAudio;
  public KnifeHandler knifeHandler;
  public GameDifficulty difficulty;
  public Text recipeTitle;
  GenericActionHandler genericActionHandler;
  public MultipleRemaining armInjury;
  /// <summary>
  /// Percent chance, rolled from 0 to 99, that a recipe needing a knife fails when none is held. A
  /// value of 20 fails 20 of 100 rolls.
  /// </summary>
  public int oddsOfFailingIfNoKnife = 20;

  public void SelectCraftingRecipe(CraftingRecipe craftingRecipe)
  {
    selectedcraftingRecipe = craftingRecipe;
  }

  void OnEnable()
  {
    Messenger.AddListener("CompletedCraftingNewItem", OnCompletedCraftingNewItem);
  }

  void OnDisable()
  {
    Messenger.RemoveListener("CompletedCraftingNewItem", OnCompletedCraftingNewItem);
  }

  void OnCompletedCraftingNewItem()
  {
  }

  void Start() 
  {
    // Found once by tag. It stays null if crafting is called before Start or if the scene has no
    // object with that tag.
    genericActionHandler = GameObject.FindWithTag("GenericActionHandler").GetComponent<GenericActionHandler>();    
  }

  public void NotifyStartedCrafting()
  {
    Messenger.Broadcast("StartedCraftingItem"); 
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
  /// Survivor gives 10, which the strict less-than in CraftRecipe turns into rolls 1 to 9, or 9 of
  /// 99. Any other difficulty gives 0 and never fails.
  /// </summary>
  int GetOddsOfFailingIfNoEnergy()
  {
    if(difficulty.IsSurvivorDifficulty())
    {
      return 10;
    }

    return 0;
  }

  bool NoKnifePreventsCrafting()
  {
    if(knifeHandler.HasKnife())
    {
      return false;
    }

    int odds = 0;

    if(selectedcraftingRecipe.GetNoKnifePreventsCrafting())
    {
      odds = 20;
    }

    if(Random.Range(1, 100) <= odds) 
    {
      return true;
    }

    return false;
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

    // Missing components end the attempt with no cost and no completion broadcast.
    if(!HasItemsToCraft())
    {
      string youHave = selectedcraftingRecipe.GetYouHaveComponentsText();
      string consumesItems = selectedcraftingRecipe.GetConsumesItemsText();
      genericActionHandler.ShowNotification("I need " + consumesItems +". I currently have " + youHave);
      return;
    }        

    // The knife failure costs no gear and, unlike the later failures, skips the completion
    // broadcast.
    if(
      selectedcraftingRecipe.noKnifePreventsCrafting &&
      !knifeHandler.HasKnife() && 
      Random.Range(0, 100) < oddsOfFailingIfNoKnife)
    {
      genericActionHandler.ShowActionUI(selectedcraftingRecipe.GetCraftActionTitle(), "Failed... I tried to use a sharp rock to craft but no luck. Without a KNIFE this is not so easy. I could try again.", timeNeededToCraft, selectedcraftingRecipe.GetCraftingAudioClip());
      return;
    }

    // The arm-injury failure costs no gear but still broadcasts completion.
    if(ArmInjuryPreventsCrafting())
    {
      genericActionHandler.ShowActionUI(selectedcraftingRecipe.GetCraftActionTitle(), "Failed... My ARM INJURY makes this too difficult." + selectedcraftingRecipe.GetCraftActionFailedText(), timeNeededToCraft, selectedcraftingRecipe.GetCraftingAudioClip());
      Messenger.Broadcast("CompletedCraftingNewItem");
      return;
    }        

    int odds = selectedcraftingRecipe.GetOdds();

    // Unlike the campfire handler, this adds no Camper bonus. An exhaustion failure here consumes
    // gear.
    if(
      selectedcraftingRecipe.CanFailIfNoEnergy() && 
      energy.IsLow() && 
      Random.Range(1, 100) < GetOddsOfFailingIfNoEnergy())
    {
      genericActionHandler.ShowActionUI(selectedcraftingRecipe.GetCraftActionTitle(), "I have no CALORIES to get this done right. " + selectedcraftingRecipe.GetCraftActionFailedText(), timeNeededToCraft, selectedcraftingRecipe.GetCraftingAudioClip());
      selectedcraftingRecipe.ReduceConsumesGear();     
      Messenger.Broadcast("CompletedCraftingNewItem");
      return;
    }

    int randomOdd = Random.Range(1, 100);

    // With oddsOfSuccess at 50, rolls 1 to 50 out of 1 to 99 succeed, consuming gear and adding
    // output through ProduceCraftableItem.
    if(randomOdd <= odds)
    {
      genericActionHandler.ShowActionUI(selectedcraftingRecipe.GetCraftActionTitle(), selectedcraftingRecipe.GetCraftActionDoneSuccessfullyText(), timeNeededToCraft, selectedcraftingRecipe.GetCraftingAudioClip());      
      selectedcraftingRecipe.ProduceCraftableItem();
      selectedcraftingRecipe.NotifyEventAfterSuccess();
    }    
    else if(Random.Range(0, 100) < selectedcraftingRecipe.oddsOfBreakingRequiredGearOnFailure) 
    {
      genericActionHandler.ShowActionUI(selectedcraftingRecipe.GetCraftActionTitle(), "Failed... " + selectedcraftingRecipe.GetRequiredGearBreaks().gameObject.name.ToLower() + " got ruined and is useless now.", 0, breakRequiredGearAudio);      
      selectedcraftingRecipe.requiredGearThatMightBreak.ReduceRemainingCountByOne();  
    }
    else
    {
      genericActionHandler.ShowActionUI(selectedcraftingRecipe.GetCraftActionTitle(), selectedcraftingRecipe.GetCraftActionFailedText(), timeNeededToCraft, selectedcraftingRecipe.GetCraftingAudioClip());    
      selectedcraftingRecipe.ReduceConsumesGear();
    }

    // Success, gear breaking and plain failure all reach this broadcast.
    Messenger.Broadcast("CompletedCraftingNewItem");
  }

}
