using UnityEngine;

public class RainbowDash : MonoBehaviour
{
	/** Updates Rainbow Dash's animations, depending on her speed (which stems from her
	Ponies class variable). Stands still when her speed is zero; otherwise trots to the
	right. */

  	public Ponies rainbowDash;
  	private Animator RainbowDashAnimations;
	
	void Start()
	{
		RainbowDashAnimations = GetComponent<Animator>();
	}
	
	void Update()
	{
        // Only a speed of exactly zero shows standing. Any other value trots.
        if(rainbowDash.getSpeed()==0){
            RainbowDashAnimations.Play("Base Layer.Rainbow Dash Stand Right");
        }
		else{
            RainbowDashAnimations.Play("Base Layer.Rainbow Dash Trot Right");
        }
	}
}
