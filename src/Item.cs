using UnityEngine;

public class Item : MonoBehaviour
{
	/** Script that directs the behavior of items that users can pick up to either boost
	their speed, or hurt their speed by running into an Applebloom, Snails, or Scootaloo. */

 	//Good items increase speed; bad items decrease speed
 	public bool good;
 	public TwilightSparkle Twilight;
 	public AudioSource source;
	public AudioClip clip;
	
	/// <summary>
	/// Any collider entering the trigger applies the effect. The item then deactivates, so it
	/// counts only once.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col){
		//Increase or decrease speed
		if(good==true){
			// A 0.2 step matches the 0.2 steps of the speed cap in TwilightSparkle.
			Twilight.AdjustSpeed(0.2f);
		}
		else{
			Twilight.AdjustSpeed(-0.2f);
		}
		//Disappear, with a little "pop" sound
		source.PlayOneShot(clip);
		gameObject.SetActive(false);
	}
}
