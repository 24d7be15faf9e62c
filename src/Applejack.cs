using UnityEngine;

public class Applejack : MonoBehaviour
{
	/** Updates Applejack's animations, depending on her speed (which stems from her
	Ponies class variable). Stands still when her speed is zero; otherwise trots to the
	right. */

  	public Ponies applejack;
  	private Animator ApplejackAnimations;
	
	void Start()
	{
		ApplejackAnimations = GetComponent<Animator>();
	}
	
	void Update()
	{
        if(applejack.getSpeed()==0){
            ApplejackAnimations.Play("Base Layer.Applejack Stand Right");
        }
		else{
            ApplejackAnimations.Play("Base Layer.Applejack Trot Right");
        }
	}
}
