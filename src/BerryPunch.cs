using UnityEngine;

public class BerryPunch : MonoBehaviour
{
	/** Updates Berry Punch's animations, depending on her speed (which stems from her
	Ponies class variable). Stands still when her speed is zero; otherwise trots to the
	right. */

  	public Ponies berryPunch;
  	private Animator BerryPunchAnimations;
	
	void Start()
	{
		BerryPunchAnimations = GetComponent<Animator>();
	}
	
	void Update()
	{
        if(berryPunch.getSpeed()==0){
            BerryPunchAnimations.Play("Base Layer.Berry Punch Stand Right");
        }
		else{
            BerryPunchAnimations.Play("Base Layer.Berry Punch Trot Right");
        }
	}
}
