using UnityEngine;

public class Lyra : MonoBehaviour
{
	/** Updates Lyra Heartstrings' animations, depending on her speed (which stems from her
	Ponies class variable). Stands still when her speed is zero; otherwise trots to the
	right. */

  	public Ponies lyra;
  	private Animator LyraAnimations;
	
	void Start()
	{
		LyraAnimations = GetComponent<Animator>();
	}
	
	void Update()
	{
        // Only a speed of exactly zero shows standing. Any other value, even a negative one,
        // trots.
        if(lyra.getSpeed()==0){
            LyraAnimations.Play("Base Layer.Lyra Stand Right");
        }
		else{
            LyraAnimations.Play("Base Layer.Lyra Trot Right");
        }
	}
}
