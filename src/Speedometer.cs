using UnityEngine;

public class Speedometer : MonoBehaviour
{
	/** A speedometer that updates to match Twilight Sparkle's speed values. */

	public TwilightSparkle Twilight;

    void Update()
    {
		if(Twilight.GetSpeed()>1.2f){
			//Twilight Sparkle's maximum speed is 1.2
        	transform.localScale = new Vector3(1.2f,1.3f,1.2f);
		}
		else{
			//Update the x-axis scale (which is equivalent to it length)
			transform.localScale = new Vector3(Twilight.GetSpeed(),1.3f,1.2f);
		}
    }
}
