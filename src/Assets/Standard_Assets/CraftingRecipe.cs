/*
 * An inspector-configured recipe that answers checks and applies gear changes for the crafting
 * handlers. GetCanBeCrafted allows a craft only when every consumed and required gear entry passes
 * and the produced gear is not at its maximum. ReduceConsumesGear subtracts the consumed gear, and
 * ProduceCraftableItem subtracts it and then adds output. These two share amountOfConsumed, so in
 * consume-all mode the amount produced comes from the reduction just done.
 */
using UnityEngine;

public class CraftingRecipe : MonoBehaviour 
{
  public string RecipeTitle;  

  [Header ("[craftaction]")]
  public AudioClip craftingAudioClip;
  public string craftActionTitle;
  public string craftActionDoneSuccessfullyText;
  public string craftActionFailedText;
  /// <summary>
  /// Percent chance, rolled from 0 to 99, that a failed craft ruins one requiredGearThatMightBreak
  /// instead of consuming ConsumesGear.
  /// </summary>
  public int oddsOfBreakingRequiredGearOnFailure = 0;
  public MultipleRemaining requiredGearThatMightBreak;
  public MultipleRemaining reducesSuccessOdds;
  public int reduceSuccessOddsBy;


	[Header ("[requires]")]
  public RequiredGear[] RequiresGear; // need at least this amount of gear

	[Header ("[consumes]")]
  public bool consumesAllAvailableGear = false;  
  public RequiredGear[] ConsumesGear; // these gear is reduced by their required amount
  /// <summary>
  /// ReduceConsumesGear writes this for each entry and ProduceCraftableItem reads it, so it holds
  /// the amount of the last ConsumesGear entry. With an empty array it keeps its earlier value,
  /// which starts at 0.
  /// </summary>
  int amountOfConsumed;

	[Header ("[produces gear]")]
  public MultipleRemaining producesGear;

	[Header ("[success]")]
  public int oddsOfSuccess = 50;
  public int CraftingTime = 30;

  public string notifyAfterSuccessEventName = string.Empty;
  public string notifyOnBeginEventName = string.Empty;

	[Header ("[failure]")]
  public bool canFailIfNoEnergy = true;
  public bool armInjuryPreventsCrafting = true;
  public bool noKnifePreventsCrafting = true;

  public int amountToProduce = 1;

  void NotifyOnBegin()
  {
    if(notifyOnBeginEventName != string.Empty)
    {
      Messenger.Broadcast(notifyOnBeginEventName, MessengerMode.DONT_REQUIRE_LISTENER);
    }
  }

  /// <summary>
  /// Skips the broadcast when no event name is set. The handlers call this after a successful
  /// craft.
  /// </summary>
  public void NotifyEventAfterSuccess()
  {
    if(notifyAfterSuccessEventName != string.Empty)
    {
      Messenger.Broadcast(notifyAfterSuccessEventName, MessengerMode.DONT_REQUIRE_LISTENER);      
    }
  }

  public string GetCraftActionDoneSuccessfullyText()
  {
    return craftActionDoneSuccessfullyText;
  }

  public string GetCraftActionFailedText()
  {
    return craftActionFailedText;
  }

  public string GetCraftActionTitle() 
  {
    return craftActionTitle;
  }

  public AudioClip GetCraftingAudioClip()
  {
    return craftingAudioClip;
  }

  public bool CanFailIfNoEnergy()
  {
    return canFailIfNoEnergy;
  }

  public MultipleRemaining GetProducesGear()
  {
    return producesGear;
  }

  public MultipleRemaining GetRequiredGearBreaks()
  {
    return requiredGearThatMightBreak;
  }

  public int GetOdds()
  {
    return oddsOfSuccess;
  }

  public bool GetNoKnifePreventsCrafting()
  {
    return noKnifePreventsCrafting;
  }

  public bool GetArmInjuryPreventsCrafting()
  {
    return armInjuryPreventsCrafting;
  }

  public int GetTimeNeededToCraft()
  {
    return CraftingTime;
  }

  public string GetYouHaveComponentsText()
  {
    string components = string.Empty;

    foreach(RequiredGear required in RequiresGear)
    {
      components += required.GetYouHaveText() + ", ";      
    }

    foreach(RequiredGear required in ConsumesGear)
    {
      components += required.GetYouHaveText() + ", ";      
    }
    
    // Both arrays are joined with ", " and the last two characters are trimmed off. Empty arrays
    // give an empty string.
    if(components.Length > 2)
    {
      components = components.Remove(components.Length - 2);
    }

    return components;
  }

  public string GetConsumesItemsText()
  {
    string components = string.Empty;

    foreach(RequiredGear required in RequiresGear)
    {
      components += required.GetConsumesText() + ", ";      
    }

    foreach(RequiredGear required in ConsumesGear)
    {
      components += required.GetConsumesText() + ", ";      
    }
    
    if(components.Length > 2)
    {
      components = components.Remove(components.Length - 2);
    }

    return components;
  }

  /// <summary>
  /// Returns false at the first failing entry, checking consumed gear before required gear.
  /// producesGear must be set, because the maximum check reads it.
  /// </summary>
  public bool GetCanBeCrafted()
  {      
    // requiredWillBeReduced
    foreach(RequiredGear required in ConsumesGear)
    {      
      if(!required.GetCanBeCrafted())      
      {        
        return false;
      }
    }

    // requiredthatremain
    foreach(RequiredGear required in RequiresGear)
    {      
      if(!required.GetCanBeCrafted())
      {        
        return false; 
      }
    }

    if(HasProducedMaxAmountOfGear())
    {
      return false;
    }

    return true;
  }

  public void ReduceConsumesGear()
  {
    foreach(RequiredGear required in ConsumesGear)
    {      
      MultipleRemaining gear = required.GetRemaining();

      // In consume-all mode the whole count is taken, so an entry holding 4 is reduced by 4.
      if(consumesAllAvailableGear)
      {
        amountOfConsumed = gear.GetRemainingCount();  
      }
      else
      {
        amountOfConsumed = required.GetRequiredAmount();
      }      

      gear.ReduceRemainingCountBy(amountOfConsumed);
    }
  }

  public void ProduceCraftableItem()
  {
    ReduceConsumesGear();

    MultipleRemaining produces = producesGear;

    // With consume-all, a single consumed entry holding 4 drops to 0 and adds 4 to producesGear.
    // Otherwise amountToProduce is added, whatever was consumed.
    if(consumesAllAvailableGear)
    {
      produces.IncreaseRemainingCount(amountOfConsumed);
    }    
    else
    {
      produces.IncreaseRemainingCount(amountToProduce);
    }
  }

  public bool HasProducedMaxAmountOfGear()
  {
    return producesGear.ReachedMaxRemaining();
  }

}
