/*
 * Fills the two next-location paths with locations from the current scenario. When no miles from
 * safety remain, path A gets the final location. Otherwise, if the director allows it and the
 * scenario still has great locations, path A gets a great location and the director's distance is
 * reset; if not, both paths get normal locations. Path B always starts as a random normal
 * location.
 */
using UnityEngine;

public class NextLocationGenerator : MonoBehaviour 
{
	public NextLocationPath pathA;
	public NextLocationPath pathB;
	/// <summary>
	/// Must be set, by SetCurrentScenario or in the inspector, before any path is generated.
	/// </summary>
	public Scenario currentScenario;
	public MultipleRemaining milesFromSafety;
	public AIDirector aiDirector;

	public void SetCurrentScenario(Scenario scenario)
	{
		currentScenario = scenario;
	}

	/// <summary>
	/// Regenerates both paths even when only one of them is missing.
	/// </summary>
	public void GenerateNewPathsIfNeeded()
	{
		if ( pathA.IsGenerated() == false ||
		    pathB.IsGenerated() == false )
		{
			Debug.Log("No next location paths available, generating new locations");

			GenerateNextPaths();
		}
	}

	public void GenerateNextPaths()
	{
		if ( milesFromSafety.HasNothingRemaining())
		{
			GeneratePathToSafety();
		}
		else
		{
			// AIMS TO GENERATE GREAT LOCATION PATHS ONLY WHEN MILES TO LOCATION HAS NOTHING LEFT
			if ( aiDirector.CanFindGreatLocation() && currentScenario.GreatLocationsStillExist() )
			{
				GenerateGreatLocations();
				aiDirector.ResetMilesToGreatLocation();
			}
			else
			{
				GenerateNormalLocations();
			}
		}
	}

	void GeneratePathToSafety()
	{
		Debug.Log("generating path to safety!");
		ScenarioLocation locationA = currentScenario.GetFinalLocation();
		pathA.InitPath(locationA);

		ScenarioLocation locationB = currentScenario.GetRandomNormalLocation();
		pathB.InitPath(locationB);
	}

	void GenerateNormalLocations()
	{
		ScenarioLocation locationA= currentScenario.GetRandomNormalLocation();
		pathA.InitPath(locationA);

		ScenarioLocation locationB = currentScenario.GetRandomNormalLocation();
		// Duplicates are detected by game object name, and only one replacement is drawn.
		if ( locationB.gameObject.name == locationA.gameObject.name )
		{
			locationB = currentScenario.GetRandomAlternativeLocation();
		}

		pathB.InitPath(locationB);
	}

	void GenerateGreatLocations()
	{
		ScenarioLocation locationA= currentScenario.GetRandomGreatLocation();
		pathA.InitPath(locationA);
		
		ScenarioLocation locationB = currentScenario.GetRandomNormalLocation();

		pathB.InitPath(locationB);	
	}
}
