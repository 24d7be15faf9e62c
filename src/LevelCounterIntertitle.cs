using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelCounterIntertitle : MonoBehaviour
{
	/** Screen that displays between races. Shows the current race count, then fades
	and moves on to the next race. */

  	public TitleFader titleFader1;
	private SpriteRenderer FaderColor;
	private float fadeTime=1.0f;
	private float countdown=4.0f;
  	public LevelCounter levelCounter;
	private List<Sprite> levelCountSprites = new List<Sprite>();
	public Sprite one;
	public Sprite two;
	public Sprite three;
	public Sprite four;
 
    void Start()
    {
		//Determine which level count to show
		//User will be directed to the next race scene accordingly
		levelCountSprites.Add(one);
		levelCountSprites.Add(two);
		levelCountSprites.Add(three);
		levelCountSprites.Add(four);
      	FaderColor = GetComponent<SpriteRenderer>();
      	FaderColor.sprite=levelCountSprites[levelCounter.getLevelCount()];
    }
  
    void Update()
    {
		if(countdown<0){
			//Fade in from opaque to transparent
			if(fadeTime>0.0f){
				fadeTime-=Time.deltaTime;
				FaderColor.color = new Color(1.0f, 1.0f, 1.0f, fadeTime);
			}
			//Switch scenes to a new race, depending on the level count
			else{
				switch(levelCounter.getLevelCount()){
					case 0:
						SceneManager.LoadScene("Race1");
						break;
					case 1:
						SceneManager.LoadScene("Race2");
						break;
					case 2:
						SceneManager.LoadScene("Race3");
						break;
					case 3:
						SceneManager.LoadScene("Race4");
						break;
					default:
						SceneManager.LoadScene("Title");
						break;

				}
			}
		} 
		else{
			countdown-=Time.deltaTime;
		}
    }
}
