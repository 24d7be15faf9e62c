using UnityEngine;

public class CarrotTop : MonoBehaviour
{
	/** Updates Carrot Top's animations, depending on her speed (which stems from her
	Ponies class variable). Stands still when her speed is zero; otherwise trots to the
	right. */

  	public Ponies carrotTop;
  	private Animator CarrotTopAnimations;
	
	void Start()
	{
		CarrotTopAnimations = GetComponent<Animator>();
	}
	
	void Update()
	{
        if(carrotTop.getSpeed()==0){
            CarrotTopAnimations.Play("Base Layer.Carrot Top Stand Right");
        }
		else{
            CarrotTopAnimations.Play("Base Layer.Carrot Top Trot Right");
        }
	}
}
