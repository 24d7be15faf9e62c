using UnityEngine;

public class TwilightSparkle : MonoBehaviour
{
	/** Controls the user's race performance (hands their inputs off to the different 
	animation scenes), incorporates the user's speed, up and down movement, and keeps
	track of where Twilight Sparkle is along the race path, to determine the perspective
	of the camera used to render the linear, side-scrolling race. */

  	private Animator TwilightAnimations;
	/// <summary>
	/// Speed starts at zero with raceOver true, so Twilight stands still until StartRace.
	/// </summary>
	private float speed=0;
	private bool raceOver=true;
	public RaceController raceController;
	private SpriteRenderer spriteRenderer;

    // Start is called before the first frame update
  	void Start(){
		TwilightAnimations = GetComponent<Animator>();
		spriteRenderer=gameObject.GetComponent<SpriteRenderer>();
  	} 

    // Update is called once per frame; coordinates different behaviors
 	void Update(){
		// Movement uses last frame's speed. The cap and slow-down below take effect on the next
		// frame.
		transform.Translate(Vector3.right*Time.deltaTime*speed);
		control();
		KeepInBounds();
		SpeedCap();
		EndRace();
		SetTwilightAnimations();
	}

	//Controls up and down movement via the W and S keys and the up and down arrow keys
  	private void control(){
		if(raceOver==false){
			if(Input.GetKey("w")|| Input.GetKey("up")){
				transform.Translate(Vector3.up*Time.deltaTime*0.5f);
			}
			else if(Input.GetKey("s")|| Input.GetKey("down")){
				transform.Translate(Vector3.down*Time.deltaTime*0.5f);
			}
		}
	}

	//Keeps Twilight's up and down position within a pre-determined allotted range
	private void KeepInBounds(){
	  	// The vertical position stays between -0.66 and 0.03.
	  	if(transform.position.y>0.03f){
		  	transform.position=new Vector3(transform.position.x,0.03f,transform.position.z);
	 	}
	 	if(transform.position.y<-0.66f){
		  	transform.position=new Vector3(transform.position.x,-0.66f,transform.position.z);
	  	}
  	}

	//Adjusts speed up or down
	//Used to incorporate items on the track
	public void AdjustSpeed(float adjustment){
		// This is not clamped here. SpeedCap later in the frame limits it to 1.2, and while racing
		// raises anything below 0.3 back to 0.3.
		speed+=adjustment;
	}

	/*Prevents speed from continuously increasing via game pickup items or natural forward
	velocity */
  	private void SpeedCap(){
		if(speed>1.2f){
			//1.2 is Twilight's maximum speed (speed also determines the size of the speed
			//indicator, so .2 interval increments are used to avoid unattractive regularity 
			//in the speed indicator's color change timing
			speed=1.2f;
		}
		if(raceOver==false){
			//Natural slow down factor
			speed-=0.05f*Time.deltaTime;
			if(speed<0.3f){
				//Minimum speed while racing
				speed=0.3f;
			}
		}
  	}

	//Uses speed values to determine Twilight's sprite animation
  	void SetTwilightAnimations(){
		if(speed==0){
			TwilightAnimations.Play("Base Layer.Twilight Stand Right");
		}
		else{
			TwilightAnimations.Play("Base Layer.Twilight Trot Right");
		}
  	}

	//Cut off Twilight's arrow key controls and coast to a stop at the end of a race
  	private void EndRace(){
		// This runs every frame past x 72.26. Because raceOver is now true, SpeedCap stops
		// enforcing the 0.3 minimum and speed can fall to zero.
		if(transform.position.x>72.26f){
			raceOver=true;
			raceController.endRace();
			//Naturally slow down (to prevent a jarring sudden stop)
			speed-=0.4f*Time.deltaTime;
			if(speed<0){
				speed=0;
			}
		}
  	}

	//Returns x-axis position; used to update camera, for example
	public float GetXPosition(){
		return transform.position.x;
	}
	//Returns x-axis position of Twilight's sprite center, plus half of its length
	//Used to determine Twilight's relative place in the race
	public float GetPlacePosition(){
		// Extents is half the world-space width, so this value is the sprite's front edge.
		return transform.position.x+spriteRenderer.bounds.extents.x;
	}
	//Returns current speed
	public float GetSpeed(){
		return speed;
	}
	//Returns whether or not Twilight has crossed the finish line
	public bool GetRaceOver(){
		return raceOver;
	}

	//Set/reset values for fresh race; called when race begins
	public void StartRace(){
		raceOver=false;
		// The race starts at the speed cap.
		speed=1.2f;//Begin with "wing boots" motion
	}
}
