/*
 * Turns one wood into one tinder whenever any wood remains, then picks the message and action time
 * by knife quality. A quality knife shows an instant notification, a plain knife gives a 15-unit
 * action, and no knife gives a 30-unit action.
 */
using UnityEngine;

public class ShaveWoodHandler : MonoBehaviour 
{
  public KnifeHandler knifeHandler;
  public GenericActionHandler actionHandler;
  public MultipleRemaining wood;
  public MultipleRemaining tinder;

  void Awake() 
  {
    // Only logs the problem; Awake does not disable the component.
    if(wood == null)
    {
      Debug.LogError("wood cannot be null");      
    }

    if(tinder == null)
    {
      Debug.LogError("tinder cannot be null");            
    }
  }

  public void ShaveWood() 
  {
    if(wood.HasNothingRemaining()) 
    {
      actionHandler.ShowFailScreen("I need WOOD to shave.", null);
      return;
    }

    // The counts change before the knife checks, so every path yields the same tinder and only the
    // message and time differ.
    wood.ReduceRemainingCountByOne();
    tinder.IncreaseRemainingCountByOne();

    if(knifeHandler.HasQualityKnife()) 
    {
      actionHandler.ShowNotification("This OUTDOOR KNIFE is useful. I shaved some wood and got TINDER right away.");
      return;
    }

    if(knifeHandler.HasKnife()) 
    {
      actionHandler.ShowActionUI("SHAVING WOOD", "I shaved some wood and got TINDER.", 15, null);
      return;
    }

    if(!knifeHandler.HasKnife())
    {
      actionHandler.ShowActionUI("SHAVING WOOD", "I used a rock to shave some wood. This takes ages without a knife.", 30, null);      
      return;
    }
  }
}
