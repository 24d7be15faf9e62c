using UnityEngine;

//Camera follows Twilight Sparkle's X-axis motion
public class CameraController : MonoBehaviour
{
	public TwilightSparkle Twilight;
	//Determines whether the camera is currently moving or stationary
	private bool isMoving;
	private bool raceOver;
  
	// Update is called once per frame
	void Update()
	{
		if(raceOver==false){
			if(Twilight.GetXPosition()>0){
				transform.position = new Vector3(Twilight.GetXPosition(), 0, -10);
				isMoving=true;
			}
			else{
				isMoving=false;
			}
			//Stop camera at the finish line
			if(transform.position.x>72.96f){
				transform.position = new Vector3(72.96f, 0, -10);
				raceOver=true;
				isMoving=false;
			}
		}
	}

	//Returns "true" if the camera is moving
	public bool GetMoving(){
		return isMoving;
	}
}
