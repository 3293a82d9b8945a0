/*
 * Fish only shows a fixed notification and changes no fishing state.
 */
using UnityEngine;

public class FishingHandler : MonoBehaviour 
{
	public GenericActionHandler genericActionHandler;

	public void Fish()
	{
		genericActionHandler.ShowNotification("这个测试版没有启用太糟糕的钓鱼功能...我得等下一个...");
	}
}
