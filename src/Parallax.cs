using UnityEngine;

public class Parallax : MonoBehaviour
{
	/** Handles parallax scrolling for a specific background element. */
 
	private float speed;
	public TwilightSparkle Twilight;
	public CameraController Cam;
	public float parallaxAmount;
	
	void Update()
	{
		if(Cam.GetMoving()==true){
			/** Speed is determined by the parallaxAmount the user manually sets in the inspector. 
			This way, each background element can have its own set parallax scrolling amount. */
			speed=Twilight.GetSpeed()*parallaxAmount;
		}
		else{
			speed=0;
		}

		transform.Translate(Vector3.right*Time.deltaTime*speed);
	}
}
