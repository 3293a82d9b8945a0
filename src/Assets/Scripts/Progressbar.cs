/*
 * Animates a UI bar whose width grows from 1 to 400 pixels at 100 per second, so a full run takes
 * about four seconds. Each enable resets the bar and picks three random checkpoints. Crossing each
 * checkpoint in order broadcasts "DoingAction", and reaching the end broadcasts "CompletedAction"
 * once and stops growth until the next enable.
 */
using UnityEngine;

public class Progressbar : MonoBehaviour {
    private RectTransform rect;
	private float currentProgress = 1;
	private int maxProgress = 400;
	private int progressBarHeight = 60;
	private float progressbarspeed = 100.0f;

    private int firstCheck;
    private int secondCheck;
    private int thirdCheck;

    private bool firstCheckDone;
    private bool secondCheckDone;
    private bool thirdCheckDone;

    public bool completed;

    // Use this for initialization
    void Start () {
        rect = gameObject.GetComponent<RectTransform>();
		rect.sizeDelta = new Vector2(Mathf.FloorToInt(currentProgress), progressBarHeight);
	}

    void OnEnable()
    {
        currentProgress = 1;
        completed = false;

        // Range with int arguments excludes the max, so the checkpoints fall in 70–89, 180–199 and
        // 325–329, and they always come in that order.
        firstCheck = UnityEngine.Random.Range(70, 90);
        secondCheck = UnityEngine.Random.Range(180, 200);
        thirdCheck = UnityEngine.Random.Range(325, 330);

        firstCheckDone = false;
        secondCheckDone = false;
        thirdCheckDone = false;
    }

    void Completed()
    {
        completed = true;
        Messenger.Broadcast("CompletedAction");
    }


    // Update is called once per frame
    void Update () {
        if (!completed)
        {
            // The width is set from the previous frame's value before this frame's growth is
            // added, so the drawn bar trails the value by one step.
            rect.sizeDelta = new Vector2(Mathf.FloorToInt(currentProgress), progressBarHeight);
            currentProgress += (Time.deltaTime * progressbarspeed);

            // The else-if chain tests only one checkpoint per frame, so a long frame that passes
            // two checkpoints fires one DoingAction now and the other on the next frame.
            if (!firstCheckDone)
            {
                if (currentProgress > firstCheck)
                {
                    firstCheckDone = true;
                    Messenger.Broadcast("DoingAction");
                }
            }
            else if (!secondCheckDone)
            {
                if (currentProgress > secondCheck)
                {
                    secondCheckDone = true;
                    Messenger.Broadcast("DoingAction");
                }
            }
            else if (!thirdCheckDone)
            {
                if (currentProgress > thirdCheck)
                {
                    thirdCheckDone = true;
                    Messenger.Broadcast("DoingAction");
                }
            }

            // Clamping and setting completed ends all further Update work; e.g. at 398 with a 0.05
            // s frame the value reaches 403 and is cut to 400.
            if (currentProgress > maxProgress)
            {
                currentProgress = maxProgress;
                this.Completed();
            }
        }    
    }
}
