using UnityEngine;

public class BonBon : MonoBehaviour
{
	/** Updates Bon Bon's animations, depending on her speed (which stems from her
	Ponies class variable). Stands still when her speed is zero; otherwise trots to the
	right. */

  	public Ponies bonBon;
  	private Animator BonBonAnimations;
	
	void Start()
	{
		BonBonAnimations = GetComponent<Animator>();
	}
	
	void Update()
	{
        if(bonBon.getSpeed()==0){
            BonBonAnimations.Play("Base Layer.BonBon Stand Right");
        }
		else{
            BonBonAnimations.Play("Base Layer.BonBon Trot Right");
        }
	}
}
