/*
 * Counts hours spent at zero stamina, using the MultipleRemaining on the same object and driven by
 * "HourPassed" messages. Hours with stamina left lower the count by one. Alerts fire when the
 * count reaches alertHourFirstTime or alertHourLast. Once the count exceeds the hour limit,
 * stamina is refilled, the count resets and the rest handler is told the player fell asleep.
 */
using UnityEngine;

public class CheckIfStaminaZero : MonoBehaviour {

	MultipleRemaining currentHoursOnZeroStamina;
	public MultipleRemaining stamina;
	public int howManyHoursCanGoZeroWithoutFallingAsleep = 10;
	public int alertHourFirstTime;
	public int alertHourLast = 9;
	public RestHandler restHandler;

	public ToggleVibrateSettings VibrateHandler;

	public GenericActionHandler actionHandler;

	// Use this for initialization
	void Start () {
		currentHoursOnZeroStamina = gameObject.GetComponent<MultipleRemaining>();
	}

	void OnEnable()
	{
		Messenger.AddListener("HourPassed" , OnHourPassed );
	}
	void OnDisable()
	{
		Messenger.RemoveListener("HourPassed" , OnHourPassed );
	}
	 
	void OnHourPassed()
		{
				if( stamina.HasNothingRemaining() )
				{
						currentHoursOnZeroStamina.IncreaseRemainingCountByOne();
				
						if( currentHoursOnZeroStamina.GetRemainingCount()  == alertHourFirstTime )
						{ 
								VibrateHandler.DoVibrate();
					actionHandler.ShowNotification("I'm tired. I need some rest.");
				 
						}
						else if( currentHoursOnZeroStamina.GetRemainingCount()  == alertHourLast )
						{ 
								VibrateHandler.DoVibrate();
				 
						}
						else if( currentHoursOnZeroStamina.GetRemainingCount() > howManyHoursCanGoZeroWithoutFallingAsleep )
						{
								VibrateHandler.DoVibrate();

								// The upper bound is exclusive, so the refill ranges from 8 to one
								// below the stamina maximum.
								int randomAmount = Random.Range(  8 , stamina.GetRemainingMax() ) ; 

								stamina.IncreaseRemainingCount( randomAmount );
								currentHoursOnZeroStamina.SetRemainingCountTo(0);

								restHandler.FellAsleep();
						}
				}
		else
				{
						currentHoursOnZeroStamina.ReduceRemainingCountByOne();
				}
		}
}
