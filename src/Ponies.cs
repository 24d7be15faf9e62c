using UnityEngine;

public class Ponies : MonoBehaviour
{
	/** Main script for controlling the behavior of the race opponents (Rainbow Dash,
	Applejack, Derpy, Berry Punch, Carrot Top, Bon Bon, and Lyra Heartstrings).
	Controls the integrity of the main race by speeding racers up until they cross
	the finish line, at which point the racers coast to a stop.
	Individual animal controllers are for animation only. */

	public TwilightSparkle Twilight;
	private float speed;
	private bool giddyUp=true;
	//Different animals have different maximum speeds
	public float maxSpeed;
	//Coast-to-a-stop rate is different for different animals
	public float slowDownFactor;
	private SpriteRenderer spriteRenderer;

  
    // Start is called before the first frame update
 	void Start()
    {
		spriteRenderer=gameObject.GetComponent<SpriteRenderer>();
    } 

	// Update is called once per frame
	void Update()
	{
		transform.Translate(Vector3.right*Time.deltaTime*speed);
		EndRace();
		//Assign maximum speed value while the race is running and the racer hasn't crossed the finish line
		if(Twilight.GetRaceOver()==false && giddyUp==true){
			speed=maxSpeed;
		}	
	}

	//If racer crosses the finish line, slow down to a stop
	private void EndRace(){
		if(transform.position.x>72.26f){
			giddyUp=false;
			speed-=slowDownFactor*Time.deltaTime;
			if(speed<0){
				speed=0;
			}
		}
	}

	//Returns current racer speed value
	public float getSpeed(){
		return speed;
	}

	/*Gets the position of the racer for determining where the player is in the ranking, 
	by taking the x-axis position of the racer's center and adding half of the racer's 
	length to it */
	public float GetPlacePosition(){
		return transform.position.x+spriteRenderer.bounds.extents.x;
	}
}
