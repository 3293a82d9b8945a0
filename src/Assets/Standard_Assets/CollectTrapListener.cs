/*
 * On the CollectTrap message, moves this object's MultipleRemaining count into every target in
 * collectingTrapGetsYou and then empties it. On TrapBreaks it only empties it. Both listeners are
 * active only while the component is enabled.
 */
using UnityEngine;

public class CollectTrapListener : MonoBehaviour 
{	
	[Header ("Tip: check Recipe!")]
  public MultipleRemaining[] collectingTrapGetsYou;
  MultipleRemaining remaining;

  void Start () 
	{
		remaining = GetComponent<MultipleRemaining>();
	}

  void OnEnable()
  {
    Messenger.AddListener("CollectTrap", OnCollectTrap);
    Messenger.AddListener("TrapBreaks", OnTrapBreaks);    
  }

  void OnDisable()
  {
    Messenger.RemoveListener("CollectTrap", OnCollectTrap);
    Messenger.RemoveListener("TrapBreaks", OnTrapBreaks);    
  }

  void OnTrapBreaks()
  {
    if(remaining.HasNothingRemaining())
    {
      return;
    }
    remaining.ReduceRemainingCountToZero();
  }

  void OnCollectTrap()
  {
    if(remaining.HasNothingRemaining())
    {
      return;
    }

    // Each target gets the full count, not a share: with 3 remaining and two targets, 3 is added
    // to each.
    foreach (MultipleRemaining trap in collectingTrapGetsYou)
    {
      trap.IncreaseRemainingCount(remaining.GetRemainingCount());      
    }

    remaining.ReduceRemainingCountToZero();	  
  }
}
