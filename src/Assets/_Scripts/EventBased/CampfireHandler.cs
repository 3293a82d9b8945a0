/*
 * Drives the campfire panel. It keeps a selected fire-starting tool among the children of
 * fireStartingTools, shows that tool's name, description and remaining count, and switches between
 * the firecraft and no-tools views. The CampfireStartedBurning and CampfireStoppedBurning messages
 * toggle the start action, recolor the background and rebuild the options. StartFire broadcasts a
 * timed generic action for the selected tool and uses up one of it. Selection goes by child index
 * and wraps around in both directions.
 */
using UnityEngine;
using UnityEngine.UI;

/*
 * this controls the are that has all the campfire info
 */

public class CampfireHandler : MonoBehaviour {
    [HeaderAttribute("[Object Pools]")]
    public Transform ObjectPool;

    public Transform CraftingRecipesPool;
    [HeaderAttribute("[background image UI]")]
    public Image backgroundImage;
    public Color campfireBurningColor;
    public Color campfireNotstartedColor;
    [HeaderAttribute("[selected fire start]")]
    public Transform fireStartingTools;
    public GameObject selectedFireStartingTool;
    /// <summary>
    /// SelectFirstFireStartingTool reselects whatever index is stored here, so this is not
    /// necessarily 0.
    /// </summary>
    public int selectedFireStartingToolIndex;

    public GameObject startFireAction;
    public MultipleRemaining tinder;
    [HeaderAttribute("[UI containers]")]
    public GameObject firecraftContainer;

    public GameObject notoolsContainer;
    [HeaderAttribute("[UI firecraft, prevnext container]")]
    public GameObject prevNextContainer;
    [HeaderAttribute("[UI selected firecraft tool]")]
    public Text titleOfFireStartingTool;

    public Text descriptionOfFireStartingTool;
    public Text remainingFireStartingTool;

    private GenericActionHandler genericActionHandler;
    private Campfire campfire;

    private void OnEnable() {
        Messenger.AddListener("CampfireStartedBurning", OnCampfireStartedBurning);
        Messenger.AddListener("CampfireStoppedBurning", OnCampfireStoppedBurning);
    }

    private void OnDisable() {
        Messenger.RemoveListener("CampfireStartedBurning", OnCampfireStartedBurning);
        Messenger.RemoveListener("CampfireStoppedBurning", OnCampfireStoppedBurning);
    }

    private void OnCampfireStartedBurning() {
        startFireAction.SetActive(false);
        ShowFirecraftOptions();
        backgroundImage.color = campfireBurningColor;
    }

    private void OnCampfireStoppedBurning() {
        startFireAction.SetActive(true);
        ShowFirecraftOptions();
        backgroundImage.color = campfireNotstartedColor;
    }

    private void Start() {
        SelectFirstFireStartingTool();
        campfire = GameObject.FindWithTag("Survivor").GetComponent<Campfire>();
        genericActionHandler = GameObject.FindWithTag("GenericActionHandler").GetComponent<GenericActionHandler>();
    }

    public void StartFire() {
        CanBeUsedToStartFire usedToStartFire = selectedFireStartingTool.GetComponent<CanBeUsedToStartFire>();
        // The same minute count goes to DoingGenericAction listeners and to the action UI, along
        // with the tool's start sound.
        Messenger<int>.Broadcast("DoingGenericAction", usedToStartFire.GetMinutesToCreateFire());
        genericActionHandler.ShowActionUI("STARTING FIRE", "IT'S BURNING...", usedToStartFire.GetMinutesToCreateFire(), usedToStartFire.GetStartFireClip());

        MultipleRemaining multipleRemaining = selectedFireStartingTool.GetComponent<MultipleRemaining>();
        multipleRemaining.ReduceRemainingCountByOne();

        // Reselection uses the stored index, so it picks whatever child now sits at that index, or
        // keeps the current tool if the index is past the end.
        if (multipleRemaining.HasNothingRemaining()) {
            SelectFirstFireStartingTool();
            UpdateFireStartingToolUI();
        }
        ShowFirecraftOptions();
    }

    // Update is called once per frame
    private void Update() {
    }

    private void UpdateFireStartingToolUI() {
        if (selectedFireStartingTool == null) {
            Debug.LogWarning("for some reason we are calling updatefireSTartingtoolUI when we have no tools... let's just return");
            return;
        }

        NameAndInformation nameAndInformation = selectedFireStartingTool.GetComponent<NameAndInformation>();
        MultipleRemaining multipleRemaining = selectedFireStartingTool.GetComponent<MultipleRemaining>();

        titleOfFireStartingTool.text = nameAndInformation.GetItemName();
        descriptionOfFireStartingTool.text = nameAndInformation.GetDescription();
        remainingFireStartingTool.text = multipleRemaining.GetRemainingCount().ToString() + " REMAINING";
    }

    private void SelectFirstFireStartingTool() {
        SelectFirstFireStartingToolByIndex(selectedFireStartingToolIndex);
    }

    private void SelectFirstFireStartingToolByIndex(int index) {
        // An index at or past childCount leaves both the selection and the stored index unchanged,
        // and with no children nothing is ever selected.
        if (index >= fireStartingTools.childCount) {
            return;
        }
        Transform tool = fireStartingTools.GetChild(index);

        selectedFireStartingTool = tool.gameObject;
        selectedFireStartingToolIndex = index;
    }

    public void NextFirecraftTool() {
        UpdateFireStartingToolUI();

        // Wraps forward: with 3 tools, index 2 becomes 3, equals childCount, and resets to 0.
        selectedFireStartingToolIndex++;
        if (selectedFireStartingToolIndex == fireStartingTools.childCount) {
            selectedFireStartingToolIndex = 0;
        }

        SelectFirstFireStartingToolByIndex(selectedFireStartingToolIndex);
        UpdateFireStartingToolUI();
    }

    public void PreviousFirecraftTool() {
        UpdateFireStartingToolUI();
        selectedFireStartingToolIndex--;

        // Wraps backward: index 0 becomes -1 and is set to childCount - 1, which is 2 with 3
        // tools.
        if (selectedFireStartingToolIndex < 0) {
            selectedFireStartingToolIndex = fireStartingTools.childCount - 1;
        }

        SelectFirstFireStartingToolByIndex(selectedFireStartingToolIndex);
        UpdateFireStartingToolUI();
    }

    public void ShowFirecraftOptions() {
        // Broadcast on every call, including the calls from the burning-state handlers and from
        // StartFire.
        Messenger.Broadcast("EnteredCampfirePage");

        if (HasToolsToMakeFire()) {
            if (selectedFireStartingTool == null) {
                SelectFirstFireStartingTool();
            }

            firecraftContainer.SetActive(true);
            notoolsContainer.SetActive(false);

            UpdateFireStartingToolUI();

            if (HasMultipleToolsToMakeFire()) {
                prevNextContainer.SetActive(true);
            }else{
                prevNextContainer.SetActive(false);
            }
        } else {
            // there are no tools
            firecraftContainer.SetActive(false);
            // With no tools, the no-tools message appears only while the fire is out; while it
            // burns, notoolsContainer keeps its previous state.
            if (!campfire.IsBurning()) {
                notoolsContainer.SetActive(true);
            }
        }
    }

    private bool HasMultipleToolsToMakeFire() {
        if (fireStartingTools.childCount > 1) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Tools count as usable only if at least one child exists and the shared tinder still has some
    /// remaining; if either check fails, the no-tools branch is taken.
    /// </summary>
    private bool HasToolsToMakeFire() {
        if (fireStartingTools.childCount == 0) {
            return false;
        }

        if (tinder.HasNothingRemaining()) {
            return false;
        }
        return true;
    }
}
