using UnityEngine;

public class SaveDataArray : MonoBehaviour {

    public MultipleRemaining[] saveDataArray;

}
