/*
 * On each enable, writes the processor count and the graphics and system memory sizes from
 * SystemInfo, which Unity reports in megabytes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowGenericInformation : MonoBehaviour {
	public Text info;	

	void OnEnable () {
		this.info.text = "CPUs: " + SystemInfo.processorCount + " / gfx mem: " + SystemInfo.graphicsMemorySize + " / sys mem: " + SystemInfo.systemMemorySize;
	}
}
