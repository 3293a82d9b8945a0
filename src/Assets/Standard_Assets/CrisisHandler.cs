/*
 * Holds a single inspector-set event name string and no behavior.
 */
using UnityEngine;

public class CrisisHandler : MonoBehaviour 
{
  public string eventToListed = "CollectedWoodActionHappened";

  void Start () 
  {
  
  }
  
  void Update () 
  {
  
  }
}
