/*
 * Links two counters: how many of a catch remain at this location, and the item stock a successful
 * catch adds to. Catch moves one unit from the first counter to the second.
 */
using System;

[Serializable]
public class CatchMultipleRemaining {
    public MultipleRemaining availableInThisLocation;
    public MultipleRemaining catchingProduces;

    /// <summary>
    /// The catch counts as available while the location counter has at least one left.
    /// </summary>
    public bool GetIsAvailable() {
        return availableInThisLocation.HasOneOrMoreRemaining();
    }

    public void ReduceAvailabilityByOne() {
        availableInThisLocation.ReduceRemainingCountByOne();
    }

    public void Catch() {
        availableInThisLocation.ReduceRemainingCountByOne();
        catchingProduces.IncreaseRemainingCountByOne();
    }

}
