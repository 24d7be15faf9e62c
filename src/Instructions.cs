using UnityEngine;
using UnityEngine.SceneManagement;

public class Instructions : MonoBehaviour
{
	/** Dialog box that directs user to the Race intertitle screen if they click the screen
	 or press a key. Has a brief fade effect when it switches to a new scene, similar to 
	 the preceding Title screen. Also turns off the Title music and plays a mouse click 
	 or key press sound when the user moves to the next scene. */

  	public TitleFader titleFader2;
	private SpriteRenderer FaderColor;
	private float fadeTime=1.0f;
	private float countdown=1.5f;
	private bool starting;
	private bool turnOffMusic;
	public AudioSource source;
	public AudioClip clip;
	public AudioSource titleMusic;
 
    void Start()
    {
      FaderColor = GetComponent<SpriteRenderer>();
    }
  
    void Update()
    {
		//Initiate a transition and switch scenes when the screen is clicked or a key is pressed
		if(titleFader2.getFinishedFading()==true && Input.anyKey==true && starting==false){
			starting=true;
			turnOffMusic=true;
			source.PlayOneShot(clip);
		}
		//Lower the music volume a short while after a screen click or key press
		if(turnOffMusic==true){
			// At 0.33 per second over roughly 2.5 seconds (wait plus fade), the music falls by
			// about 0.83 before the scene changes.
			titleMusic.volume-=0.33f*Time.deltaTime;
		}
		if(starting==true){
			// Here fadeTime also runs at 1 per second, so alpha goes from opaque to clear in about
			// one second.
			if(countdown<0){
				//Fade out from opaque to transparent
				if(fadeTime>0.0f){
					fadeTime-=1.0f*Time.deltaTime;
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
