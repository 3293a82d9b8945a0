/*
 * Slides a content RectTransform horizontally toward a target x that the left and right buttons
 * shift by a fixed step. The content moves a fixed distance each frame and snaps to the target
 * once it is close.
 */
using UnityEngine;

public class CraftingContentScroller : MonoBehaviour 
{
	public RectTransform contentToScroll;
	public float targetX;
	public int scrollAmount = 1250; // target x change amount when next/previous button is pressed
	public bool reachedTarget = true;
	public int scrollSpeed = 100;
	public int	scrollTreshold = 90;


	void Awake()
	{
		// Tying the snap window to the speed keeps the window wider than one step for speeds above
		// 20, so a step cannot jump past it.
		scrollTreshold = scrollSpeed - 10;
	}

	public void ScrollLeft()
	{
		Debug.Log("scrolling left!");
		targetX += scrollAmount;

		if ( targetX > 0)
		{
			targetX = 0;
		}
		else if ( targetX <= -contentToScroll.rect.width )
		{
			// The lowest allowed target is one step above minus the content width; with width 5000
			// and step 1250, a target of -5000 becomes -3750.
			targetX = -contentToScroll.rect.width + scrollAmount;
		}

		reachedTarget = false;
	}

	public void ScrollRight()
	{
		Debug.Log("scrolling right!");
		targetX -= scrollAmount;

		if ( targetX > 0)
		{
			targetX = 0;
		}
		else if ( targetX <= -contentToScroll.rect.width )
		{
			targetX = -contentToScroll.rect.width + scrollAmount;
		}
	
		reachedTarget = false;
	}

	// Update is called once per frame
	void Update () 
	{
		if (!reachedTarget)
		{
			float xAmount = contentToScroll.localPosition.x;

			// Steps are per frame: from 0 toward -1250 at speed 100, the content reaches -1200,
			// which is inside the 90 window, and then snaps.
			if (xAmount < targetX - scrollTreshold)
			{
				xAmount += scrollSpeed;
			}
			else if ( xAmount > targetX + scrollTreshold)
			{
				xAmount -= scrollSpeed;
			}
			else
			{
				xAmount = targetX;
				reachedTarget = true;
			}
		
			contentToScroll.localPosition = new Vector3( xAmount , 0, 0);
		}
	}
}
