/*
 * Every frame, shows at most one of three objects by priority: hot coals if any remain, else the
 * outdoor knife, else the hand drill. All three are hidden when none remain. Start is empty, so
 * visibility depends only on the three counters checked in Update.
 */
using UnityEngine;

public class ShowHanddrillHotCoalsOrKnife : MonoBehaviour 
{
	public MultipleRemaining handdrillRemaining;
	public GameObject handdrillGo;
	public MultipleRemaining outdoorknifeRemaining;
	public GameObject outdoorknifeGo;
	public MultipleRemaining hotcoalsRemaining;
	public GameObject hotcoalsGo;

	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if ( hotcoalsRemaining.HasOneOrMoreRemaining())
		{
			hotcoalsGo.SetActive(true);
			outdoorknifeGo.SetActive(false);
			handdrillGo.SetActive(false);
		}
		else if ( outdoorknifeRemaining.HasOneOrMoreRemaining())
		{
			hotcoalsGo.SetActive(false);
			outdoorknifeGo.SetActive(true);
			handdrillGo.SetActive(false);
		}
		else if ( handdrillRemaining.HasOneOrMoreRemaining())
		{
			hotcoalsGo.SetActive(false);
			outdoorknifeGo.SetActive(false);
			handdrillGo.SetActive(true);
		}
		else
		{
			hotcoalsGo.SetActive(false);
			outdoorknifeGo.SetActive(false);
			handdrillGo.SetActive(false);
		}
	}
}
