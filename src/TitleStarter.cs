using UnityEngine;
using UnityEngine.SceneManagement;

public class TitleStarter : MonoBehaviour
{
	/** When the game opens, fades in from black to transparency, then awaits user input
	(mouse click or keyboard press). Plays a hat unfurl sound when a user makes an input, 
	then switches back to black. Also has music that is on looping mode, stops when a user
	decides to move to the next scene. */

  	public TitleFader titleFader1;
  	public TitleFader titleFader2;
  	private Animator titleAnimations;
	private SpriteRenderer FaderColor;
	private float fadeTime=1.0f;
	private float countdown=1.0f;
	private bool starting;
	public AudioSource source;
	public AudioClip clip;
  	public LevelCounter levelCounter;
 	public AudioSource titleMusicSource;
	private bool titleMusicPlayed;
 
    void Start()
    {
		titleAnimations = GetComponent<Animator>();
		FaderColor = GetComponent<SpriteRenderer>();
      	levelCounter.resetLevelCount();
    }
  
    void Update()
    {
		if(titleFader1.getFinishedFading()==true){
			if(titleMusicPlayed==false){
				//Play title music on looping mode upon opening game
				titleMusicSource.Play();
				titleMusicPlayed=true;
			}
			//Play a hat unfurl sound and initiate transition when the user clicks the screen or presses a key
			if(Input.anyKey==true && starting==false){
				starting=true;
				titleAnimations.Play("Base Layer.Title Start");
				source.PlayOneShot(clip);
			}
		}

		if(starting==true){
			if(countdown<0){
				if(fadeTime>0.0f){
					//Fade out from opaque to transparent to move to the next scene
					fadeTime-=1.0f*Time.deltaTime;
					FaderColor.color = new Color(1.0f, 1.0f, 1.0f, fadeTime);
				}
				else{
					titleFader2.setStartFading();
				}
			} 
			else{
				countdown-=Time.deltaTime;
			}
		}
	}
}
