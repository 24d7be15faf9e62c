using UnityEngine;
using UnityEngine.SceneManagement;

public class Credits : MonoBehaviour
{
	/** Credits screen, works as an extension of the Success screen; initiates a fade 
	to white transition and switches scenes back to the game Title screen (so that
	user can start over if they wish. Notably, user can only view Credits by completing
	the four main races on their first play-through, and then finding the intertitle dialog
	that says "Click or press a key to continue to the credits!".) */

  	public TitleFader titleFader2;
	private SpriteRenderer FaderColor;
	private float fadeTime=1.0f;
	private float countdown=1.5f;
	private bool starting;
	public AudioSource source;
	public AudioClip clip;
	public AudioSource successSource;
 
    void Start()
    {
      FaderColor = GetComponent<SpriteRenderer>();
    }
  
    void Update()
    {
		//If main title has finished fading, begin to listen for user inputs
		if(titleFader2.getFinishedFading()==true && Input.anyKey==true && Input.GetMouseButtonDown(0)==false
		&& Input.GetMouseButtonDown(1)==false && Input.GetMouseButtonDown(2)==false && starting==false){
			//Note that a key was pressed
			starting=true;
			source.PlayOneShot(clip);
		}

		if(starting==true){
			if(countdown<0){
				//Fade out from opaque to transparent
				if(fadeTime>0.0f){
					fadeTime-=1.0f*Time.deltaTime;
					FaderColor.color = new Color(1.0f, 1.0f, 1.0f, fadeTime);
				}
				//Switch scenes once transition is finished
				else{
					SceneManager.LoadScene("Title");
				}
			} 
			else{
				countdown-=Time.deltaTime;
			}
		}
	}
}
