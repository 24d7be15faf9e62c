using UnityEngine;
using UnityEngine.SceneManagement;

public class Failure : MonoBehaviour
{
	/** Initiates a fade to white transition and switches scenes to the Race intertitle,
	where the user can try racing again. Plays a sound when switching scenes. Also
	has the Race intertitle music playing in the background on the Failure screen. */
	public TitleFader titleFader1;
	private SpriteRenderer FaderColor;
	//Used to hold the fading image in place until everything is set up
	private float fadeTime=1.0f;
	/// <summary>
	/// After a key press, the screen waits 1.5 seconds before the 1-second fade starts.
	/// </summary>
	private float countdown=1.5f;
	private bool starting;
	private bool failureMusicPlayed;
	public AudioSource source;
	public AudioClip clip;
	public AudioSource failureSource;
	public LevelCounter levelCounter;
	private bool turnOffMusic;

	void Start()
	{
		FaderColor = GetComponent<SpriteRenderer>();
	}
  
	void Update()
	{
		if(titleFader1.getFinishedFading()==true){
			if(failureMusicPlayed==false){
				//Play intertitle music
				failureSource.Play();
				failureMusicPlayed=true;
			}
			// The starting flag makes only the first press count, so the click sound plays once.
			if(Input.anyKey==true && starting==false){
				//If the screen is clicked on or a key is pressed, fade out transition and switch scenes
				starting=true;
				turnOffMusic=true;
				source.PlayOneShot(clip);
			}
		}

		// The volume drops 0.33 per second. Over the 1.5-second wait and the 1-second fade that is
		// about 0.83, so full volume fades to nearly silent by the scene switch.
		if(turnOffMusic==true){
			//Decrease music volume for a short while
			failureSource.volume-=0.33f*Time.deltaTime;
		}
		if(starting==true){
			if(countdown<0){
				//Fade out from opaque to transparent
				if(fadeTime>0.0f){
					fadeTime-=1.0f*Time.deltaTime;
					// Alpha tracks the remaining fadeTime, so it reaches zero after about one
					// second.
					FaderColor.color = new Color(1.0f, 1.0f, 1.0f, fadeTime);
				}
				//Switch scenes once transition is finished
				else{
					SceneManager.LoadScene("LevelCountIntertitle");
				}
			} 
			else{
				countdown-=Time.deltaTime;
			}
		}
	}
}
