using UnityEngine;
using UnityEngine.SceneManagement;

public class Success : MonoBehaviour
{
	/** On the Success screen, gives an opt-out of playing the race intertitle screen over
	and over. Also gives an opt-in to play the game's credits. Has a brief fade effect
	when it switches to a new scene, similar to the preceding title screen. Also plays
	the Success music in the background. */

  	public TitleFader titleFader1;
  	public TitleFader titleFader2;
	private SpriteRenderer FaderColor;
	private float fadeTime=1.0f;
	/// <summary>
	/// This pause is shorter than on the other screens: 1 second before the fade.
	/// </summary>
	private float countdown=1.0f;
	private bool starting;
	private bool successMusicPlayed;
	private bool turnOffMusic;
	public AudioSource source;
	public AudioClip clip;
	public AudioSource successSource;
 
    void Start()
    {
      FaderColor = GetComponent<SpriteRenderer>();
    }
  
    void Update()
    {
		//Initiate a transition and switch scenes when the screen is clicked or a key is pressed
		if(titleFader1.getFinishedFading()==true){
			if(successMusicPlayed==false){
				//Play music upon fade-in
				successSource.Play();
				successMusicPlayed=true;
			}
			if(Input.anyKey==true && starting==false){
				starting=true;
				turnOffMusic=true;
				source.PlayOneShot(clip);
			}
			// The volume only falls while titleFader1 reports finished. At 0.45 per second it
			// loses about 0.9 over the 2-second wait and fade.
			if(turnOffMusic==true){
				//Lower the music volume a short while after a screen click or key press
				successSource.volume-=0.45f*Time.deltaTime;
			}
		}

		if(starting==true){
			if(countdown<0){
				//Fade out from opaque to transparent
				if(fadeTime>0.0f){
					fadeTime-=1.0f*Time.deltaTime;
					FaderColor.color = new Color(1.0f, 1.0f, 1.0f, fadeTime);
				}
				else{
					// This runs every frame once the fade ends, handing the next step to
					// titleFader2.
					titleFader2.setStartFading();
				}
			} 
			else{
				countdown-=Time.deltaTime;
			}
		}
	}
}
