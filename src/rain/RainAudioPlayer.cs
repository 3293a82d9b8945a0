using UnityEngine;

public class RainAudioPlayer : MonoBehaviour {

	private AudioSource audiosource;
	private MultipleRemaining rem;

	public bool gameover;

	public float rainVolume;
	public float targetRainVolume;

	private void OnEnable(){
		Messenger.AddListener("GameOver", OnGameOver);
	}
	private void OnDisable(){
		Messenger.RemoveListener("GameOver", OnGameOver);
	}
	private void OnGameOver(){
		gameover = true;
	}

	// Use this for initialization
	void Start () {
		audiosource = this.gameObject.GetComponent<AudioSource> ();
		rem = this.gameObject.GetComponent<MultipleRemaining> ();
	}
	
	// Update is called once per frame
	void Update () {
		int rainCurrent = 0;
		if (gameover) {
			rainCurrent = 0;
		} else {
			rainCurrent = rem.GetRemainingCount ();
		}

		if (rainCurrent > 0) {
			if(audiosource.isPlaying == false){
				audiosource.Play();
			}

			//dynamically set sound volume
			//low
			if(rainCurrent < 10){
				//gradually change volume...
				targetRainVolume = 0.1f;

			//medium
			}else if (rainCurrent < 30){
				//gradually change volume...
				targetRainVolume = 0.2f;

			//high
			}else{
				//gradually change volume...
				targetRainVolume = 0.65f;
			}

			//gradually lower/rise volume...
			if(rainVolume > targetRainVolume + 0.05f){
				rainVolume = rainVolume - 0.001f;
			}else if(rainVolume < targetRainVolume -0.05f){
				rainVolume = rainVolume + 0.001f;
			}
			//finally set the volume
			audiosource.volume = rainVolume;


		}else{
			//gradually lower volume...
			if(audiosource.isPlaying ){
				if(rainVolume > 0.05f){
					rainVolume = rainVolume - 0.01f;
					targetRainVolume = 0;
					audiosource.volume = rainVolume;
				}else{
					rainVolume = 0f;
					targetRainVolume = 0f;
					audiosource.volume = rainVolume;
					audiosource.Stop ();
				}
			}
				
		}
	}
}
