using UnityEngine;

public class PlayerSelectedStartingGear : MonoBehaviour {
	
		
	public Transform startingGearTransform;
	public int currentlySelectedStartingGearIndex;
	public string startingGearName = "";
	
	// PlayerPrefs
	public string PLAYERPREFS_PLAYER_SELECTED_STARTING_GEAR = "player_startgear_one";
	
	public void SetStartingGearName (string name) {
		
		startingGearName = name;
	
	}
	
	public string GetStartingGearName () {
		
		return startingGearName;
	}
	
	public void SetPlayerSelectedStartingGearNone() {
	
		// Stores the literal "None" rather than deleting the key, so HasKey stays true afterwards.
		PlayerPrefs.SetString(PLAYERPREFS_PLAYER_SELECTED_STARTING_GEAR, "None");
		
	}
	
	
	/**** RANDOM GEAR ****/
	
	private bool IsRandomGear() {
		
		// Exact, case-sensitive match on the stored name.
		if( startingGearName == "Random") {
		
			return true;
			
		}
		
		return false;
	
	}
	
	public void CheckIfUsingRandomGear () {
	
		if (IsRandomGear() ) {
			
			// The integer Random.Range excludes its max. With 5 children this picks index 1 to 3,
			// so the first and last children are never chosen.
			currentlySelectedStartingGearIndex = Random.Range(1, startingGearTransform.childCount-1);
			
			UpdateStartingGearName();
			
			Debug.Log( "selecting random gear:"+GetStartingGearName() );
			
		}

	}
	
	// Update the selected starting gear to the new underlying index of the transform
	public void UpdateStartingGearName () {
	
		// The index must be within 0..childCount-1, or GetChild throws.
		SetStartingGearName( startingGearTransform.GetChild(currentlySelectedStartingGearIndex).gameObject.name );
		
	}
	
	// Selecting page to the left
	public void PreviousStartingGear () {
	
		// Checking if the leftmost page is hit
		if ( currentlySelectedStartingGearIndex == 0) {
		
			// jump to the rightmost page
			currentlySelectedStartingGearIndex = startingGearTransform.childCount - 1;
			
		} else {
		
			// or go to the page to the left
			currentlySelectedStartingGearIndex--;
		
		} // end else
		
		UpdateStartingGearName();
				
	} // end search previous page
	
	// Calculating page to the right
	public void NextStartingGear () {
	
		// Checking if the rightmost page is hit
		if ( currentlySelectedStartingGearIndex == startingGearTransform.childCount - 1) {
		
			// jump to the leftmost page
			currentlySelectedStartingGearIndex = 0;
			
		} else {
		
			// or go to the page to the right
			currentlySelectedStartingGearIndex++;
		
		} // end else
		
		UpdateStartingGearName();
		
	} // search next page
	
	// save gear to player prefs
	public void SaveStartingGearToPlayerPrefs() {
	
		PlayerPrefs.SetString( PLAYERPREFS_PLAYER_SELECTED_STARTING_GEAR, GetStartingGearName() );
		
	}
	
	// load gear from player prefs
	public void LoadStartingGearFromPlayerPrefs() {
	
		// Sets only the name. The index is not updated, so Next and Previous still move from the
		// old index.
		SetStartingGearName(GetStartingGearFromPlayerPrefs());
		
	}
	
	// read gear from player prefs
	public string GetStartingGearFromPlayerPrefs() {
	
		if(PlayerPrefs.HasKey(PLAYERPREFS_PLAYER_SELECTED_STARTING_GEAR)) {
			return PlayerPrefs.GetString( PLAYERPREFS_PLAYER_SELECTED_STARTING_GEAR );
		}
		
		// Empty when nothing has been saved yet.
		return string.Empty;
	}
	
}
