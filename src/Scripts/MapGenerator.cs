/*
 * On Start, builds a chain of map tiles under maptilesParent: one mountain start tile, then
 * totalAmountOfMaptiles more. Each new tile is chosen by the previous tile's getNextTerrain, and
 * previousMapTile then moves on to the new instance. Running counts of mountains and frozen lakes
 * persist across calls, and reaching a cap flags the previous tile to exclude that terrain.
 */
using UnityEngine;

public class MapGenerator : MonoBehaviour {

	public GameObject[] terrainTypes;
	public GameObject mountainTerrain;
	public Transform maptilesParent;

	public GameObject currentLocation;
	public GameObject previousMapTile;

	public int currentAmountOfMountains;
	public int currentAmountOfFrozenLakes;

	public int totalAmountOfMaptiles = 40;

	// Use this for initialization
	void Start () {
		GenerateMapTiles ();
	}
	
	void GenerateMapTiles () {
		GameObject startTile = GameObject.Instantiate (mountainTerrain);
		startTile.transform.parent = maptilesParent;
		previousMapTile = startTile;
		for (int i = 0; i < totalAmountOfMaptiles; i++) {
			GameObject newMapTileObject = GameObject.Instantiate(GenerateNextTile());
			newMapTileObject.transform.parent = maptilesParent;
			previousMapTile = newMapTileObject;
		}
	}

	GameObject GenerateNextTile() {
		int maxAmountOfMountains = 2;
		int maxAmountOfFrozenLakes = 1;

		MapTile prevTileMapTileComponent = previousMapTile.GetComponent<MapTile> ();
		// For example, after two Mountains tiles the count equals 2, so the previous tile is told
		// to stop offering Mountains.
		if (currentAmountOfMountains == maxAmountOfMountains) {
			prevTileMapTileComponent.RemoveMountains();
		}
		
		if (currentAmountOfFrozenLakes == maxAmountOfFrozenLakes) {
			prevTileMapTileComponent.RemoveLakes();
		}
		
		GameObject nextTile = prevTileMapTileComponent.getNextTerrain();
		// Counts are read from the chosen prefab's terrainType before GenerateMapTiles
		// instantiates it.
		if (nextTile.GetComponent<MapTile> ().terrainType ==  "Mountains") {
			currentAmountOfMountains += 1;
		}
		if (nextTile.GetComponent<MapTile> ().terrainType == "Lake") {
			currentAmountOfFrozenLakes += 1;
		}
		return nextTile;
	}

	// Update is called once per frame
	void Update () {
	}
}
