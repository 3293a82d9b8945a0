/*
 * Keeps the time of day as minutes after midnight in a MultipleRemaining, wrapped at one day, and
 * advances it in increaseMinutes. Update calls increaseMinutes with one minute per real interval,
 * and other code may call it with any amount. Each hour boundary crossed broadcasts HourPassed and
 * any dawn, dusk, noon or midnight message. Pausing stops only the real-time ticking.
 */
using UnityEngine;

// the game clock: time of day passes with each action's minutes and, while not paused, in real time;
// it tells day from night and broadcasts each minute, hour, dawn, dusk, noon and midnight it passes
public class GameTimeTicks : MonoBehaviour
{
	public const int MINUTES_PER_HOUR = 60;
	public const int MINUTES_PER_DAY = 1440;

	[Header ("-- time of day, in minutes after midnight: saved with the game --")]
	public MultipleRemaining minuteOfDay;
	public MultipleRemaining daysSurvived;

	[Header ("-- hours --")]
	public int dayBeginsHour = 6;
	public int nightBeginsHour = 18;
	public int totalDarknessBeginsHour = 22;
	public int totalDarknessEndsHour = 4;

	[Header ("-- real time --")]
	public float realSecondsPerGameMinute = 1f;
	private float nextTick;
	private bool isPaused;

	int GetHour ()
	{
		return minuteOfDay.GetRemainingCount () / MINUTES_PER_HOUR;
	}

	public bool IsDay ()
	{
		// The range is half-open: with the defaults, 6:00 through 17:59 is day and 18:00 onward is
		// night.
		return GetHour () >= dayBeginsHour && GetHour () < nightBeginsHour;
	}

	public bool IsNight ()
	{
		return !IsDay ();
	}

	public bool IsTotalDarkness ()
	{
		// Darkness spans midnight, so its two bounds are joined with or; with the defaults it runs
		// from 22:00 through 3:59.
		return GetHour () >= totalDarknessBeginsHour || GetHour () < totalDarknessEndsHour;
	}

	public bool IsPaused ()
	{
		return isPaused;
	}

	public void PauseGame ()
	{
		isPaused = true;
		Messenger.Broadcast ("GamePaused");
	}

	public void ResumeGame ()
	{
		isPaused = false;
		// Counting from now keeps Update from catching up the minutes that passed while paused.
		nextTick = Time.time + realSecondsPerGameMinute;
		Messenger.Broadcast ("GameWasPausedNowResumes");
	}

	public void increaseMinutes (int minutes)
	{
		if (minutes <= 0) return;

		int begin = minuteOfDay.GetRemainingCount ();
		int end = begin + minutes;
		// Only the stored value wraps; end stays unwrapped so the loop below still counts the
		// hours past midnight.
		minuteOfDay.SetRemainingCountTo (end % MINUTES_PER_DAY);

		Messenger<int>.Broadcast ("GameTimeMinutesPassed", minutes);

		// Visits each whole hour after begin, up to and including end. From 1430 (23:50) plus 20
		// minutes, end is 1450 and only 1440 is visited, which gives hour 0 and the midnight
		// message.
		for (int hourBegins = (begin / MINUTES_PER_HOUR + 1) * MINUTES_PER_HOUR; hourBegins <= end; hourBegins += MINUTES_PER_HOUR)
		{
			Messenger.Broadcast ("HourPassed");
			BroadcastTimeOfDay (hourBegins / MINUTES_PER_HOUR % 24);
		}
	}

	void BroadcastTimeOfDay (int hour)
	{
		if (hour == dayBeginsHour)
		{
			daysSurvived.IncreaseRemainingCountByOne ();
			Messenger.Broadcast ("DayBegins");
			Messenger.Broadcast ("SurvivedAnotherDay");
		}
		if (hour == nightBeginsHour) Messenger.Broadcast ("NightBegins");
		if (hour == 12) Messenger.Broadcast ("AboutMidDayBegins");
		if (hour == 0) Messenger.Broadcast ("AboutMidNightBegins");
	}

	void Start ()
	{
		nextTick = Time.time + realSecondsPerGameMinute;
	}

	void Update ()
	{
		if (isPaused) return;

		if (Time.time >= nextTick)
		{
			// Stepping from the last tick rather than from now keeps a steady pace. At most one
			// minute is added per frame, so a long frame is caught up over later frames.
			nextTick = nextTick + realSecondsPerGameMinute;
			increaseMinutes (1);
		}
	}
}
