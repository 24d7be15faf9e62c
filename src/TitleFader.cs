using UnityEngine;
using UnityEngine.SceneManagement;

public class TitleFader : MonoBehaviour
{
	/** A general script that causes its game object to fade from black to transparent;
	gently sets the stage for the ensuing scene content. Used with all menu screens 
	other than the Title screen. */

	private SpriteRenderer FaderColor;
	private float fadeTime=1.0f;
	private float countdown=1.0f;
	private bool finishedFading;//Allows successive scenes to execute their next sequence
	public bool startFading;//Used to delay the start of the fading

	void Start()
	{
	  FaderColor = GetComponent<SpriteRenderer>();
	}
  
	void Update()
	{
		if(startFading==true && countdown<0){
			if(fadeTime>0.0f){
				fadeTime-=1.0f*Time.deltaTime;
				FaderColor.color = new Color(0.0f, 0.0f, 0.0f, fadeTime);
			}
			else{
				finishedFading=true;
			}
		} 
		else{
			countdown-=Time.deltaTime;
		}
	}

	//Returns "true" when the scene has finished fading and is ready for user input
	public bool getFinishedFading(){
	  	return finishedFading;
	}
	//Sets "true" at the beginning of the scene to delay the fade a moment
	public void setStartFading(){
	  	startFading=true;
	}
}
