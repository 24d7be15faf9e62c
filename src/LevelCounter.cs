using UnityEngine;

public class LevelCounter : MonoBehaviour
{
	/** Stores the current race count, incrementing the count at the end of each race.
	The numerical value is used when switching scenes between title, race, success, 
	and failure screens. */

  	static short levelCount;

	//Returns level count value
	public short getLevelCount(){
		return levelCount;
	}
	//Reset the level count (called from the title screen script)
	public void resetLevelCount(){
		levelCount=0;
	}
	//Increment the level count (called from the Fader script)
	public void incrementLevelCount(){
		levelCount++;
	}
}
