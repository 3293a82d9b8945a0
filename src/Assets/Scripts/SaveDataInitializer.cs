/*
 * Collects every MultipleRemaining under saveGear into the SaveDataArray when runtimeInitSaveData
 * is switched on. The next Update clears the flag and replaces the array with maxSaveDataArraySize
 * empty slots. It then walks the saveGear tree depth first, adding each component at index, and
 * finally logs duplicate GameObject names and any empty slots.
 */
using UnityEngine;

public class SaveDataInitializer : MonoBehaviour {

    public Transform saveGear;
    public bool runtimeInitSaveData;
    public SaveDataArray saveDataHandler;

    public int index = 0; // index where to add the next savedata component
    public int maxSaveDataArraySize = 300;


	// Use this for initialization
	void Start () {
		
	}

    private void InitSaveData() {
        LoopChildren(saveGear);
    }

    void Update () {
        if (runtimeInitSaveData) {

            // Clearing the flag first makes each switch-on run the rebuild exactly once.
            runtimeInitSaveData = false;

            ResetSaveData();
            InitSaveData();

            // check for unique savedata array's ids... 
            CheckUniqueIds();
            
        }
	}

    private void ResetSaveData() {
        index = 0;
        saveDataHandler.saveDataArray = new MultipleRemaining[maxSaveDataArraySize];
    }

    private void CheckUniqueIds() {

        int nullCounter = 0;

        // Each entry is compared with every entry including itself, so a unique name counts 1. Two
        // objects with the same name each log an error.
        foreach(MultipleRemaining mySavableObject in saveDataHandler.saveDataArray) {

            if(mySavableObject != null) {

                // gameobjects' names should be equal, you know what I mean. 
                int counter = 0;
                foreach(MultipleRemaining mySavableObjectInside in saveDataHandler.saveDataArray) {
                    if (mySavableObjectInside != null && mySavableObject.gameObject.name.Equals(mySavableObjectInside.gameObject.name)) {
                        counter++;
                    }
                }
                if (counter != 1) {
                    Debug.LogError("It looks like there's duplicate gameobject! GO name is: " +mySavableObject.gameObject.name+" --- you might need to empty 'saveGear' variable, play mode, copy values, stop and paste values ");
                }
                
            } else {
                nullCounter += 1;
            }

        }

        // Slots past the last filled index stay null, so collecting fewer components than the
        // array length produces this warning.
        if(nullCounter > 0) {
            Debug.LogWarning("nullcounter is '"+nullCounter+"', that might not be good. Is there null item in savedataarray?");
        }

        Debug.LogWarning("--- completed checking unique ids ---");
    }

    private void LoopChildren(Transform transform) {
        
        GameObject myGameobject = transform.gameObject;
        MultipleRemaining myMultipleRemaining = myGameobject.GetComponent<MultipleRemaining>();

        if(myMultipleRemaining != null) {
            // we have to add it to the savedatahandler savedataarray, made larger when it is full
            if (index == saveDataHandler.saveDataArray.Length) {
                System.Array.Resize(ref saveDataHandler.saveDataArray, index + maxSaveDataArraySize);
            }
            saveDataHandler.saveDataArray.SetValue(myMultipleRemaining, index);
            index++;
        }

        // then loop the whole childtree
        foreach (Transform t in transform) {
            LoopChildren(t);
        }

    }

}
