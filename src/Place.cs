using System.Collections.Generic;
using UnityEngine;

public class Place : MonoBehaviour
{
	/** A continuously updating sprite that indicates the current place of the user's
	racer, where Twilight Sparkle is located relative to the other racers. */

	public Ponies rainbowDash;
	public Ponies applejack;
	public Ponies bonBon;
	public Ponies lyra;
	public Ponies carrotTop;
	public Ponies berryPunch;
	public Ponies derpy;
	public TwilightSparkle twilightSparkle;
	private List<Ponies> racers = new List<Ponies>();
    private List<Sprite> placeSprites = new List<Sprite>();
	private short placeValue;
	private SpriteRenderer spriteRenderer;
	/**The racers' x-axis position determines the user's place in the race (e.g. if Rainbow 
	Dash has the furthest x-axis position, Twilight Sparkle will be in second place). */

	//Boolean that keeps the Place1-Place8 sprites intact once the race is finished
	private bool raceOver=true;
	public Sprite first;
	public Sprite second;
	public Sprite third;
	public Sprite fourth;
	public Sprite fifth;
	public Sprite sixth;
	public Sprite seventh;
	public Sprite last;

  void Start(){
		//Add racer gameObjects to list of racers
		racers.Add(rainbowDash);
		racers.Add(applejack);
		racers.Add(bonBon);
		racers.Add(lyra);
		racers.Add(carrotTop);
		racers.Add(berryPunch);
		racers.Add(derpy);

		//Add place number sprites to list of sprites
    placeSprites.Add(first);
		placeSprites.Add(second);
		placeSprites.Add(third);
		placeSprites.Add(fourth);
		placeSprites.Add(fifth);
		placeSprites.Add(sixth);
		placeSprites.Add(seventh);
		placeSprites.Add(last);

		spriteRenderer=gameObject.GetComponent<SpriteRenderer>();
    } 

    void Update(){
		if(raceOver==false){
			//Update the place numerical value in comparison to other racers' x-axis position
			placeValue=0;
			// With seven racers the value runs 0 to 7, which matches the eight place sprites. Each
			// added racer needs another sprite.
			for(int i=0;i<racers.Count;i++){
				if(racers[i].GetPlacePosition() > twilightSparkle.GetPlacePosition()){
					placeValue++;
				}
			}
			//Display the correct sprite for the correct place value
            spriteRenderer.sprite=placeSprites[placeValue];
		}
    }

	//Allows the RaceController to turn the racing on or off
	public void setRaceOver(bool newRaceStatus){
		raceOver=newRaceStatus;
	}
	//Returns the numerical place value
	public short getPlace(){
		// The place is zero-based, so 0 means first.
		return placeValue;
	}
}
