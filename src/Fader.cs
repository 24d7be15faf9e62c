using UnityEngine;
using UnityEngine.SceneManagement;

public class Fader : MonoBehaviour
{
	/** Fades in from black at the beginning of each race, and fades back to
	black at the end of each race. */
	public TwilightSparkle Twilight;
	private SpriteRenderer FaderColor;
	
	//Used to hold the fading image in place until everything is set up
	private float fadeTime=1.0f;
	private float countdown=1.5f;
	public Place place;

	private bool raceWaitingToEnd;
	private bool raceWaitingToStart=true;
	private bool raceEnding;
	public LevelCounter levelCounter;

	void Start()
	{
		FaderColor = GetComponent<SpriteRenderer>();
	}
 
	void Update()
	{
		if(raceWaitingToEnd==true && Twilight.GetSpeed()==0){
			//If Twilight Sparkle's speed is zero, she's crossed the finish line; start fading
			raceEnding=true;
			countdown=4.0f;
			raceWaitingToEnd=false;
		}
		if(countdown<0){
			//Fade in at the beginning of a race from complete opaque to transparent	
			if(raceWaitingToStart==true){
				if(fadeTime>0.0f){
					fadeTime-=1.0f*Time.deltaTime;
					FaderColor.color = new Color(0.0f, 0.0f, 0.0f, fadeTime);
				}
				else{
					raceWaitingToStart=false;
				}
			}
			//Fade out at the end of a race from transparent to opaque
			else if(raceEnding==true){
				if(fadeTime<1.0f){
					fadeTime+=1.0f*Time.deltaTime;
					FaderColor.color = new Color(0.0f, 0.0f, 0.0f, fadeTime);
				}
				else{
					//Switch scenes either to Success, Failure, or more racing (if the user hasn't yet completed 
					//four total races), depending on results
					if(place.getPlace()!=7){
						if(levelCounter.getLevelCount()<3){
							levelCounter.incrementLevelCount();
							SceneManager.LoadScene("LevelCountIntertitle");
						}
						else{
							SceneManager.LoadScene("Success");
						}
					}
					else{
						SceneManager.LoadScene("Failure");
					}
				}
			}
		} 
		else{
			countdown-=Time.deltaTime;
		}
	}

	//Returns "true" if race hasn't yet begun
	public bool GetRaceWaitingToStart(){
		return raceWaitingToStart;
	}

	//Initiates the end of the race
	public void EndRace(){
		raceWaitingToEnd=true;
	}
}
