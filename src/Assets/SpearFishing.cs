/*
 * Handles rod fishing and spear fishing at a location. Each attempt first checks its preconditions
 * and shows a notification on failure. It then rolls against an inspector-set percentage. On
 * success it catches the best available fish, in the order big fish, eel, small fish. It then
 * plays a delayed splash, shows the result with a duration in minutes and broadcasts "CaughtFish".
 * Failed attempts may cost bait (rod) or scare away fish (spear).
 */
using UnityEngine;

public class SpearFishing : MonoBehaviour {
    public GenericActionHandler genericActionHandler;
    public MultipleRemaining woodenSpear;
    public MultipleRemaining huntingSpear;
    public MultipleRemaining fishingRod;
    public MultipleRemaining bait;
    public MultipleRemaining energy;
    public CatchMultipleRemaining catchSmallFish;
    public CatchMultipleRemaining catchBigFish;
    public CatchMultipleRemaining catchEel;
    public GameTimeTicks gametime;
    public string[] cheering;
    public AudioClip splashClip;
    public AudioClip subtleSplashClip;
    /// <summary>
    /// Odds are compared against Random.Range(1, 100). With integers the upper bound is excluded,
    /// so rolls run from 1 to 99. The default 40 therefore succeeds on 40 of 99 outcomes.
    /// </summary>
    public int oddsOfSuccessWithFishingRod = 40;
    public int oddsOfSuccessWithSpearFish = 20;
    public int oddsOfFishDisappearingOnFailure = 30;
    public int oddsOfLosingBaitOnFailure = 30;
    public int oddsOfBreakingSpear = 5;

    /// <summary>
    /// The cheering array needs at least one entry, because the index is drawn from 0 to Length-1.
    /// </summary>
    string GetRandomCheeringText() {
        return cheering[Random.Range(0, cheering.Length)];
    }

    /// <summary>
    /// Returns an empty hint at night. Eels are ignored here, so a location with only eels reports
    /// no fish.
    /// </summary>
    public string GetInfoAboutFishInTheArea() {
        if (gametime.IsNight()) {
            return string.Empty;
        }
        if (!catchSmallFish.GetIsAvailable() && !catchBigFish.GetIsAvailable()) {
            return "我在这里没有看到任何鱼。";
        }
        if (catchBigFish.GetIsAvailable()) {
            return "那里有一条很大的鱼在游泳.";
        }
        return "附近有几条小鱼在游泳。";
    }

    private bool FishAvailable() {
        return catchSmallFish.GetIsAvailable() || catchBigFish.GetIsAvailable() || catchEel.GetIsAvailable();
    }

    /// <summary>
    /// The rod is checked first, then bait, then fish availability, and the first missing item
    /// decides the message. Unlike SpearFish, night is not checked here.
    /// </summary>
    public void TryFishingRod() {
        int actionDurationMinutes = 60;

        if (fishingRod.HasNothingRemaining()) {
            string msg = "我需要钓竿。 " + GetInfoAboutFishInTheArea();
            genericActionHandler.ShowNotification(msg);
            return;
        }
        if (bait.HasNothingRemaining()) {
            string msg = "我需要鱼饵。 " + GetInfoAboutFishInTheArea();
            genericActionHandler.ShowNotification(msg);
            return;
        }
        if (!FishAvailable()) {
            string msg = "看起来所有的鱼都不见了。";
            genericActionHandler.ShowNotification(msg);
            return;
        }

        int currentOddsCalculation = Random.Range(1, 100);
        Debug.Log(currentOddsCalculation);
        if (currentOddsCalculation <= oddsOfSuccessWithFishingRod) {
            string foundText = string.Empty;

            if (catchBigFish.GetIsAvailable()) {
                catchBigFish.Catch();
                foundText = "大鱼";
            } else if (catchEel.GetIsAvailable()) {
                catchEel.Catch();
                foundText = "鳗鱼";
            } else if (catchSmallFish.GetIsAvailable()) {
                catchSmallFish.Catch();
                foundText = "小鱼";
            }

            // Bait is used up only after a successful catch here. On failure it is lost only when
            // a separate roll succeeds.
            bait.ReduceRemainingCountByOne();
            if (bait.HasNothingRemaining()) {
                genericActionHandler.ShowActionUI("钓鱼...", GetRandomCheeringText() + " 我抓到了 " + foundText.ToUpper() + "!我没有饵了。.", actionDurationMinutes, null);
            } else {
                genericActionHandler.ShowActionUI("钓鱼...", GetRandomCheeringText() + " 我抓到了" + foundText.ToUpper() + "! 我还有 " + bait.GetRemainingCount().ToString() + " 诱饵离开了.", actionDurationMinutes, null);
            }
            genericActionHandler.PlayClipAfterSeconds(subtleSplashClip, Random.Range(0.5f, 2f));
            Messenger.Broadcast("CaughtFish");
            return;
        } else {
            genericActionHandler.PlayClipAfterSeconds(subtleSplashClip, Random.Range(0.5f, 2f));
            if (Random.Range(1, 100) <= oddsOfLosingBaitOnFailure) {
                bait.ReduceRemainingCountByOne();
                genericActionHandler.ShowActionUI("钓鱼...", "运气不好，我失去了诱饵。我现在有了 " + bait.GetRemainingCount().ToString() + " 饵", actionDurationMinutes, null);
            } else {
                genericActionHandler.ShowActionUI("钓鱼...", "这次运气不好。我还有" + bait.GetRemainingCount() + " 诱饵离开了", actionDurationMinutes, null);
            }
        }
    }

    /// <summary>
    /// SpearFish checks fish availability first, then night (shown as a fail screen rather than a
    /// notification), then for a wooden spear. No spear or bait is used up.
    /// </summary>
    public void SpearFish() {
        int actionDuration = 30;
        if (!FishAvailable()) {
            string msg = "这附近没有鱼。 ";
            genericActionHandler.ShowNotification(msg);
            return;
        }
        if (gametime.IsNight()) {
            genericActionHandler.ShowFailScreen("在黑暗中看不到任何鱼。", null);
            return;
        }
        if (woodenSpear.HasNothingRemaining()) {
            string msg = "我需要木矛来捕鱼。" + GetInfoAboutFishInTheArea();
            genericActionHandler.ShowNotification(msg);
            return;
        }
        int currentOddsCalculation = Random.Range(1, 100);
        Debug.Log(currentOddsCalculation);
        string tooBigToFit = string.Empty;

        if (currentOddsCalculation <= oddsOfSuccessWithSpearFish) {
            string foundText = string.Empty;

            if (catchBigFish.GetIsAvailable()) {
                catchBigFish.Catch();
                foundText = "大鱼";
            } else if (catchEel.GetIsAvailable()) {
                catchEel.Catch();
                foundText = "鳗鱼";
                tooBigToFit = "哇，那是一个大的。";
            } else if (catchSmallFish.GetIsAvailable()) {
                catchSmallFish.Catch();
                foundText = "小鱼";
            }
            genericActionHandler.PlayClipAfterSeconds(splashClip, Random.Range(0.5f, 2f));
            genericActionHandler.ShowActionUI("SPEARFISHING...", GetRandomCheeringText() + " 我抓到了 " + foundText.ToUpper() + "! " + tooBigToFit, actionDuration, null);
            Messenger.Broadcast("CaughtFish");
            return;
        } else {
            genericActionHandler.PlayClipAfterSeconds(splashClip, Random.Range(0.5f, 2f));
            // On this roll, each of the three fish counters loses one, and the message depends on
            // whether any fish remain afterwards.
            if (Random.Range(1, 100) <= oddsOfFishDisappearingOnFailure) {
                catchSmallFish.ReduceAvailabilityByOne();
                catchBigFish.ReduceAvailabilityByOne();
                catchEel.ReduceAvailabilityByOne();
                if (catchSmallFish.GetIsAvailable() || catchBigFish.GetIsAvailable() || catchEel.GetIsAvailable()) {
                    genericActionHandler.ShowActionUI("鱼叉捕鱼...", "这次运气不好，我似乎把一些鱼吓跑了.", actionDuration, null);
                } else {
                    genericActionHandler.ShowActionUI("鱼叉捕鱼...", "不太好。看来我把所有的鱼都吓跑了。", actionDuration, null);
                }
            } else {
                genericActionHandler.ShowActionUI("鱼叉捕鱼...", "这次运气不好。", actionDuration, null);
            }
        }
    }

    private string GetIsExhausted() {
        if (!energy.IsLow()) {
            return string.Empty;
        }
        return string.Empty;
    }
}
