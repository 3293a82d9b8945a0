/*
 * Holds the MultipleRemaining components gathered for saving and hands out a list without the
 * empty slots, in array order.
 */
using System.Collections.Generic;
using UnityEngine;

public class SaveDataArray : MonoBehaviour {

    public MultipleRemaining[] saveDataArray;

    public List<MultipleRemaining> GetMultipleRemainingList() {
        List<MultipleRemaining> list = new List<MultipleRemaining>();
        foreach (MultipleRemaining remaining in saveDataArray) {
            if (remaining != null) list.Add(remaining);
        }
        return list;
    }

}
