using UnityEngine;

public class Derpy : MonoBehaviour
{
	/** Updates Derpy's animations, depending on her speed (which stems from her
	Ponies class variable). Stands still when her speed is zero; otherwise trots to the
	right. */

  	public Ponies derpy;
  	private Animator DerpyAnimations;
	
	void Start()
	{
		DerpyAnimations = GetComponent<Animator>();
	}
	
	void Update()
	{
        if(derpy.getSpeed()==0){
            DerpyAnimations.Play("Base Layer.Derpy Stand Right");
        }
		else{
            DerpyAnimations.Play("Base Layer.Derpy Trot Right");
        }
	}
}
