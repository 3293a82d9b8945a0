/*
 * Picks a successor prefab for the tile at random, retrying when the pick is a terrain that the
 * removal flags exclude.
 */
using UnityEngine;

public class MapTile : MonoBehaviour {

	const int MAX_TERRAIN_GENERATIONS = 3;

	public string terrainType;
	public GameObject[] possibleNextTerrain;

	public GameObject defaultNextTerrain;

	public bool removeMountains;
	public bool removeLakes;

	// Use this for initialization
	void Start () {
		
	}
	
	public void RemoveMountains() {
		removeMountains = true;
	}

	public void RemoveLakes() {
		removeLakes = true;
	}
	
	public GameObject getNextTerrain() {
		int totalIterations = MAX_TERRAIN_GENERATIONS;
		// At most three draws are made; if every draw hits an excluded type, defaultNextTerrain is
		// returned unchecked.
		while(totalIterations > 0) {
			GameObject nextTerrain = possibleNextTerrain[Random.Range(0, possibleNextTerrain.Length)];
			MapTile nextTerrainMapTileComponent = nextTerrain.GetComponent<MapTile>();
			if (removeMountains && nextTerrainMapTileComponent.terrainType == "Mountains") {
				nextTerrain = null;
			}
			if (removeLakes && nextTerrainMapTileComponent.terrainType == "Lake") {
				nextTerrain = null;
			}
			totalIterations--;

			if(nextTerrain != null) {
				return nextTerrain;
			}
		}
		return defaultNextTerrain;
	}
}
