/*
 * Handles a hunting encounter, from searching for tracks to the result of an action. LookForTracks
 * checks the current location, the time of day and the remaining tracking attempts. It then picks
 * a random animal from the location, regenerates that animal's behavior and track, uses up an
 * attempt, and has a 20% chance of showing tracks or the animal itself. The player's action
 * methods (approach, harvest, strike, ranged attack, leave) all read the animal stored in
 * animalWhoLeftTracks, so LookForTracks must run first. Most of them broadcast "ReactedOnTime" and
 * end with EndEncounter, which hides all three screens. Reaction windows start when the cutscene
 * handler broadcasts a delayed event. If the "AnimalEncounterReactionTimeOver" message arrives
 * first, the animal escapes or the player leaves.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AnimalEncounterHandler : MonoBehaviour { 

	/// <summary>
	/// Subscribing in OnEnable and unsubscribing in OnDisable means a disabled handler never
	/// receives the timeout.
	/// </summary>
	void OnEnable(){
		Messenger.AddListener ("AnimalEncounterReactionTimeOver", OnAnimalEncounterReactionTimeOver);
	}

	void OnDisable(){
		Messenger.RemoveListener ("AnimalEncounterReactionTimeOver", OnAnimalEncounterReactionTimeOver);
	}

	void OnAnimalEncounterReactionTimeOver(){
		bool willAttack=animalWhoLeftTracks.WillAttackHuman ();
		// A healthy animal escapes with its own text; any other animal leads to the player
		// leaving. Both paths close the encounter.
		if (animalWhoLeftTracks.IsHealthy ()){
			genericActionHandler.ShowActionUIbutHideTime(animalWhoLeftTracks.GetAnimalEscapesText(),"它消失了。我得回营地了",15);
			EndEncounter ();
		}else {
			genericActionHandler.ShowActionUIandAutoClose("我就离开这个地区", 15);
			EndEncounter ();
		}
	}

    [Header("--- Handlers ---")]
	public MoveToLocationHandler locationHandler;
    public CutSceneHandler cutsceneHandler;
	public GameTimeTicks gametime;
    public GenericActionHandler genericActionHandler;
	public AIDirector aiDirector;

	[Header("--- Tracking attemps ---")]
	public MultipleRemaining trackingAttemptsRemaining;

	[Header("--- available actions---")]
	public Transform animalsNearTheCampsiteContainer;

	[Header("--- Weather ---")]
	public MultipleRemaining rain;

	[Header("--- survivor items etc ---")]
	public ScentMaskHandler scentMaskHandler;
	public LightsourceHandler lightSourceHandler;

	public HuntingHandler huntingHandler;

	
	[Header("--- available actions---")]
	public GameObject GetCloserGO;
	public GameObject HarvestGO;
	public GameObject StrikeAttackGO;
	public GameObject RangedAttackGO;

	[Header("--- Screens---")]
	public GameObject mainContainerGO;
	public GameObject tracksOnGroundScreenGO;
	public GameObject animalCloseScreenGO;

	/// <summary>
	/// The animal in the current encounter. It is set by GenerateHuntingAnimal and read by every
	/// action method.
	/// </summary>
	private HuntAnimal animalWhoLeftTracks;

	/// <summary>
	/// Animals under animalsNearTheCampsiteContainer that leave a track. The list is built once in
	/// Start and used only to hide all tracks before a new one is shown.
	/// </summary>
	private List<HuntAnimal> huntAnimals;

	/// <summary>
	/// Must have at least one entry, because GetRandomCheeringText indexes into it.
	/// </summary>
	public string[] cheering;

	void Start(){
		if (cutsceneHandler==null){
			Debug.LogError("cutscenehandler should not be null: " + gameObject.name);
		}
		if (gametime==null){
			Debug.LogError("gametime should not be null: " + gameObject.name);
		}
		if (rain==null){
			Debug.LogError("rain should not be null: " + gameObject.name);
		}
		if (locationHandler==null){
			Debug.LogError("locationHandler should not be null: " + gameObject.name);
		}
		if (scentMaskHandler==null){
			Debug.LogError("scentMaskHandler should not be null: " + gameObject.name);
		}

		if (lightSourceHandler==null){
			Debug.LogError("lightSourceHandler should not be null: " + gameObject.name);
		}

		if (gametime==null){
			Debug.LogError("gametime should not be null: " + gameObject.name);
		}

		InitAnimalTracksOfAllAnimals();
	}

	void InitAnimalTracksOfAllAnimals(){
		huntAnimals =new List<HuntAnimal>();
		foreach (Transform child in animalsNearTheCampsiteContainer) {
			HuntAnimal animal = child.GetComponent<HuntAnimal> ();
			if (animal==null){
				Debug.LogError("for some reason child does not contain huntAnimal component but it should, child name: " + child.gameObject.name);
			}
			if (animal.LeavesTrack()){
				huntAnimals.Add(animal);
			}
		}
	}

	void HideAnimalTracks(){
		foreach (HuntAnimal animal in huntAnimals) {
			animal.HideTrack();
		}

	}

	public void Harvest(){
		
		Messenger.Broadcast ("ReactedOnTime");

		Debug.Log ("trying to harvest...");

		// Harvesting takes 60, or 30 for a baby animal.
		int harvestTime = 60;

		if (animalWhoLeftTracks.isBaby) {
			harvestTime = 30;
		}

		// A rotten animal is reported as yielding produceWhenHarvestingRottenAnimal; otherwise the
		// report uses produceAfterKill.
		if (animalWhoLeftTracks.IsRotten()){
			genericActionHandler.ShowActionUI("收获腐烂的动物","收集" + animalWhoLeftTracks.produceWhenHarvestingRottenAnimal.GetItemName() ,harvestTime);

			animalWhoLeftTracks.Harvest();

		}else {
			genericActionHandler.ShowActionUI("收获"+ animalWhoLeftTracks.GetAnimalName().ToUpper(), "获得" + animalWhoLeftTracks.produceAfterKill.GetItemName(),harvestTime);

			animalWhoLeftTracks.Harvest();
		}

		EndEncounter ();
	}

	public void LeaveAreaWhenCloseToAnimal(){

		Debug.Log ("trying to leave the area...");
		LeaveArea ();
	}

	public void LeaveAreaWithoutTracking(){

		
		
		EndEncounter ();
	}

	public void WaitCloseToAnimal(){

		Debug.Log ("wait...");
	}

	public void GetCloserToAnimal(){

		Debug.Log ("get closer...");


		
		
		Messenger.Broadcast ("ReactedOnTime");

		int runtime = 3;
		// An approach takes 3, or 30 when the animal is far away.
		if (animalWhoLeftTracks.IsFarAway ()) {
			runtime = 30;
		}

		bool succeeded = true;

		// Chance out of 100 that a healthy animal notices the player. With a scent mask modifier
		// of 30, rolls 0 to 59 fail, so the approach succeeds 40% of the time. An animal that is
		// not healthy is always reached.
		int scentModifier = 90;
		scentModifier -= scentMaskHandler.GetScentMaskModifier();

		if (animalWhoLeftTracks.IsHealthy ()) {
			if (Random.Range(0,100)<scentModifier) {
				succeeded = false;
			}
		}



		if (succeeded) {
		
			genericActionHandler.ShowActionUIandAutoClose("离动物越来越近", runtime);
			animalWhoLeftTracks.ReduceDistanceToPlayer ();
			ShowAnimalCloseInformationText ();

			// Starts the reaction window 2.4 seconds after the animal is reached.
			cutsceneHandler.SendEventAfterSeconds ("NeedsToReact", 2.40f);
			
		} else {
		
			string scentMaskFailMsg=string.Empty;
			if (scentMaskHandler.GetHasScentMask()){
				scentMaskFailMsg=TextHighlighter.GetHighlighted("气味面具") + " 没有用. ";
			}
			
			genericActionHandler.ShowActionUIbutHideTime("离动物越来越近",  "失败... " + animalWhoLeftTracks.GetAnimalName() + " 注意到我就走了。 " +  scentMaskFailMsg , runtime);
			// A failed approach gives back a tracking attempt.
			trackingAttemptsRemaining.IncreaseRemainingCountByOne();
			EndEncounter();

		}

	 

	}

	void EndEncounter (){

		mainContainerGO.SetActive (false);
		tracksOnGroundScreenGO.SetActive (false);
		animalCloseScreenGO.SetActive (false);
	}

	string GetRandomCheeringText(){
		// Random.Range with integers excludes the upper bound, so the index runs from 0 to
		// Length-1.
		return cheering[Random.Range(0,cheering.Length)];
	}

	public void StrikeCloseAnimal(){

		Debug.Log ("strike the...");

	
		Messenger.Broadcast ("ReactedOnTime");

		Weapon bestMeleeWeapon=huntingHandler.GetBestMeleeWeapon();
		// With no melee weapon, the strike fails outright and no dice are rolled.
		if (bestMeleeWeapon==null){
			genericActionHandler.ShowFailScreen("不，我错过了！动物走了.",null);
			EndEncounter();
			return;
		}

		int animalModifier = animalWhoLeftTracks.GetOddsToHitAtCloseDistance();
		int weaponModifier =bestMeleeWeapon.GetAccuracy();
		int playertraitModifier=GetPlayerModifier ();
		// Hit chance passed to the dice roll. For example, odds of 40 plus accuracy 25 plus the
		// player modifier of 0 gives 65.
		int sum=animalModifier+weaponModifier+playertraitModifier;
		
		if (aiDirector.RollHuntingDice(sum)) {

			bool kills = false;
			// A hit kills only if the weapon's damage class is at least the animal's size class. A
			// class 2 weapon against a size 3 animal hits, but the animal runs off.
			if (bestMeleeWeapon.GetDamageClass() >= animalWhoLeftTracks.animalSizeClass) {
				kills=true;
			}


			if (kills==true){

				string displayname = animalWhoLeftTracks.GetAgeString().ToUpper() + " " + animalWhoLeftTracks.GetAnimalName();

				string sentence = GetRandomCheeringText() + " 我抓住了 " + displayname + ". 现在它死了。";

				genericActionHandler.ShowActionUIbutHideTime("准备罢工",  sentence , 1);

				// The fatal wound is recorded before Kill is called.
				animalWhoLeftTracks.PlayerAttackProducesFatalWound();
				animalWhoLeftTracks.Kill();

			}else {

				string displayname = animalWhoLeftTracks.GetAgeString().ToUpper() + " " + animalWhoLeftTracks.GetAnimalName();

				string sentence = "我想我成功了，但是 " + displayname + " 逃跑了。我不认为我能赶上 " + bestMeleeWeapon.GetWeaponName().ToUpper();

				genericActionHandler.ShowActionUIbutHideTime("准备罢工",  sentence , 1);

			}
		
			EndEncounter();

		}else {

			string displayname = animalWhoLeftTracks.GetAgeString().ToUpper() + " " + animalWhoLeftTracks.GetAnimalName();

			string sentence = "失败... " + displayname + " 逃脱."; 

			genericActionHandler.ShowActionUIbutHideTime("准备罢工",  sentence , 1);
			EndEncounter();

		}

	}

	/// <summary>
	/// Always returns 0, so it adds nothing to either attack sum.
	/// </summary>
	int GetPlayerModifier(){

		int foodModifier=0;



		return foodModifier;

	}

	public void RangedAttackOnCloseAnimal(){

		Debug.Log ("ranged attack...");

		
		Messenger.Broadcast ("ReactedOnTime");

		Weapon bestRangedWeapon=huntingHandler.GetBestRangedWeapon();
		if (bestRangedWeapon==null){
			genericActionHandler.ShowFailScreen("不，我错过了！动物走了。",null);
			EndEncounter();
			return;
		}

		int animalModifier = animalWhoLeftTracks.GetOddsToHitAtRangedDistance();
		int weaponModifier =bestRangedWeapon.GetAccuracy();
		int playertraitModifier=GetPlayerModifier ();
		int sum=animalModifier+weaponModifier+playertraitModifier;
		
		if (aiDirector.RollHuntingDice(sum)) {

			// Here the damage class comes from huntingHandler, not from bestRangedWeapon.
			int weaponDamageClass = huntingHandler.GetRangedWeaponDamageClass ();
		
			bool kills = false;
			if (weaponDamageClass >= animalWhoLeftTracks.animalSizeClass) {
				kills=true;
			}
			


			if (kills==true){

				string displayname = animalWhoLeftTracks.GetAgeString().ToUpper() + " " + animalWhoLeftTracks.GetAnimalName();

				genericActionHandler.ShowNotification(GetRandomCheeringText() + " " + displayname + " IS DEAD.");

				animalWhoLeftTracks.PlayerAttackProducesFatalWound();
				animalWhoLeftTracks.Kill();
			}else {

				string displayname = animalWhoLeftTracks.GetAgeString().ToUpper() + " " + animalWhoLeftTracks.GetAnimalName();

				genericActionHandler.ShowFailScreen("失败的尝试...我想我找不到" + displayname + " 随着" + bestRangedWeapon.GetWeaponName().ToUpper(),null);

			}
			
			EndEncounter();

		}else {

			genericActionHandler.ShowFailScreen("不，我错过了！动物走了。",null);
			EndEncounter();

		}


	}

	public void LeaveArea(){

		
		
		// Counts as an on-time reaction, which is why the close-range leave option goes through
		// this method.
		Messenger.Broadcast ("ReactedOnTime");

		genericActionHandler.ShowActionUIandAutoClose ("离开这个地区", 30);

		EndEncounter ();
	}

	public void LookForTracks(){



		// The checks run in this order, and each one shows its own fail screen and uses no
		// attempt.
		if (!locationHandler.currentLocation.HasAnimalsToHunt()){
			genericActionHandler.ShowFailScreen("这个地区没有动物可以捕猎。",null);
			
			return;
		}

		if (gametime.IsNight()){
			genericActionHandler.ShowFailScreen("无法在完全黑暗中追踪动物。我可以在早上再检查一遍。",null);
			return;
		}

		if (trackingAttemptsRemaining.HasNothingRemaining()){
			genericActionHandler.ShowFailScreen("这里没有动物足迹。也许明天我可以再检查一遍。",null);
			return;
		}

		GenerateHuntingAnimal ();

		mainContainerGO.SetActive (true);

		tracksOnGroundScreenGO.SetActive (false);
		animalCloseScreenGO.SetActive (false);

		// The attempt is used up before the roll, so a miss still costs one.
		trackingAttemptsRemaining.ReduceRemainingCountByOne();

		int trackingChance = 20;
		if (!locationHandler.currentLocation.HasAnimalsToHunt()){
			trackingChance=0;
		}

		// Random.Range(0,100) gives 0 to 99, so 20 of the 100 values succeed.
		if (Random.Range(0,100)<trackingChance) {

			// An animal that leaves tracks opens the tracks screen; any other animal is met
			// directly at close range.
			if (animalWhoLeftTracks.LeavesTrack()){
				FoundTracks();
			}else {
				EncounteredAnimalWithoutTracks();
			}
		
		} else {
			NoTracksFound();
		}
	}

	void EncounteredAnimalWithoutTracks(){
		tracksOnGroundScreenGO.SetActive(false);
		animalCloseScreenGO.SetActive(true);
		
		genericActionHandler.ShowActionUIandAutoClose("LOOKING FOR TRACKS", 30);
		
		ShowAnimalCloseInformationText();
		
		// Starts the reaction window 2.4 seconds after the close screen appears.
		cutsceneHandler.SendEventAfterSeconds("EncounteredAnimal",2.4f);
	}

	void NoTracksFound(){
		genericActionHandler.ShowActionUIbutHideTime("寻找足迹","失败...我找不到任何动物足迹.",30);
		EndEncounter();
	}

	void FoundTracks ()
	{
		

		ShowTracksInformationText ();
		
		tracksOnGroundScreenGO.SetActive (true);
		
		genericActionHandler.ShowActionUIandAutoClose ("LOOKING FOR TRACKS", 30);

		// Animals can be set to trigger their own named event 2.5 seconds after their tracks are
		// found.
		if (animalWhoLeftTracks.broadcastTrackingEvent){

			cutsceneHandler.SendEventAfterSeconds(animalWhoLeftTracks.foundTracksEventName,2.5f);
		}
	}



	void ShowTracksInformationText(){

		string trackingText = string.Empty;
		trackingText += "地上有动物足迹。";
		if (animalWhoLeftTracks.GetHasBloodTrace()) {
			trackingText+=animalWhoLeftTracks.GetBloodTraceString();
		}

		tracksInformation.text=trackingText;
	}

	/// <summary>
	/// Each action button is shown only if the animal allows that action. The two attack buttons
	/// also need the matching weapon type.
	/// </summary>
	void UpdateAvailableHuntingOptions(){


		GetCloserGO.SetActive (animalWhoLeftTracks.CanBeGetCloser());
		HarvestGO.SetActive (animalWhoLeftTracks.CanBeHarvested());

		if (huntingHandler.HasMeleeWeapon()){
			StrikeAttackGO.SetActive (animalWhoLeftTracks.CanBeStrikeAttacked());
		}else {
			StrikeAttackGO.SetActive (false);
		}

		if (huntingHandler.HasRangedWeapon()){
			RangedAttackGO.SetActive (animalWhoLeftTracks.CanBeRangedAttacked());
		}else {
			RangedAttackGO.SetActive (false);
		}


		
	}

	void GenerateHuntingAnimal(){

		// Runs in this order: pick the location's animal, generate its behavior, then hide every
		// listed track and update only this animal's track.
		animalWhoLeftTracks=locationHandler.currentLocation.GetRandomAnimalToHunt ();

		Debug.Log ("animal in the area: " + animalWhoLeftTracks.GetAnimalName());
		
		if (animalWhoLeftTracks==null){


			string errString=string.Empty;
			if (locationHandler==null){
				errString="...哦，糟糕，位置处理器是空的！？";
			}else 
				if (!locationHandler.HasCurrentLocation()){
					errString="嗯...没有当前位置";
				}else {
						errString="当前位置是: " + locationHandler.currentLocation.gameObject.name;
			}


			throw new UnityException("应该留下痕迹的动物是空的。让我们看看当前的位置:" + errString);
		}

		GenerateAnimalBehavior ();
		GenerateAnimalTracks ();

	}

	void GenerateAnimalTracks(){
		HideAnimalTracks ();
		animalWhoLeftTracks.UpdateTrack ();

	}

	void GenerateAnimalBehavior(){
		animalWhoLeftTracks.GenerateBehavior ();
	}

	public AudioClip movementClip;
	

	public void FollowTracks(){

		// A moving animal gets an extra movement clip at 0.5 seconds. Both clips use the primary
		// source, so the clip at 1 second restarts it.
		if (animalWhoLeftTracks.isMoving) {

			cutsceneHandler.PlayPrimaryClipAfterSeconds(movementClip,0.5f);
		}

		cutsceneHandler.PlayPrimaryClipAfterSeconds(movementClip,1f);

		genericActionHandler.ShowActionUIandAutoClose ("FOLLOWING TRACE", 30);

		ShowAnimalCloseInformationText ();

		animalCloseScreenGO.SetActive (true);


		cutsceneHandler.SendEventAfterSeconds ("EncounteredAnimal", 2.4f);

		// Following tracks uses up another tracking attempt.
		trackingAttemptsRemaining.ReduceRemainingCountByOne ();
		


	}

	void ShowAnimalCloseInformationText(){

		// Buttons are refreshed before the text so both reflect the same animal state.
		UpdateAvailableHuntingOptions ();

		combatScreenText.text = GetAnimalDescriptionWhenEncountering ();
	}

	string GetAnimalDescriptionWhenFollowingTracks ()
	{

		string animalDisplayName = TextHighlighter.GetHighlighted (animalWhoLeftTracks.GetAgeString ().ToUpper () + " " + animalWhoLeftTracks.GetAnimalName ().ToUpper ()); 
		return animalDisplayName;
		}

	string GetAnimalDescriptionWhenEncountering ()
	{

		// The highlighted age and name are followed by the distance, condition, motive and the
		// best weapons text, joined directly with no separators added.
		string animalDisplayName = TextHighlighter.GetHighlighted (animalWhoLeftTracks.GetAgeString ().ToUpper () + " " + animalWhoLeftTracks.GetAnimalName ().ToUpper ()); 
		string closeToTheText = "有" + animalDisplayName + " ";
		closeToTheText += animalWhoLeftTracks.GetDistanceToPlayer ();
		closeToTheText += animalWhoLeftTracks.GetConditionString ();
		closeToTheText += animalWhoLeftTracks.GetMotiveString ();

		closeToTheText+=huntingHandler.GetBestMeleeAndRangedWeaponsText ();
		return closeToTheText;
	}

	public Text tracksInformation;
	public Text combatScreenText;
}
