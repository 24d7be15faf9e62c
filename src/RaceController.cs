using UnityEngine;
using UnityEngine.SceneManagement;

public class RaceController : MonoBehaviour
{
	/** The main race controller; runs the introduction music when the scene begins,
	then initiates the race and the race music at the conclusion of the introduction
	track. At the end of a race, stops the race music and plays the finish line horn. */

	public Fader raceFader;
	public AudioSource introMusicSource;
	public AudioSource raceMusicSource;
	public AudioClip introMusicClip;
	public AudioClip raceMusicClip;
	public AudioClip finishLineClip;
	public TwilightSparkle Twilight;
	public Place place;
	public LevelCounter levelCounter;
	private bool introMusicPlayed;
	private bool raceStarted;
	private bool raceFinished;

	void Update()
	{
		//The raceFader holds the opaque transition until the race is ready to begin
		if(raceFader.GetRaceWaitingToStart()==false && introMusicPlayed==false){
			introMusicSource.PlayOneShot(introMusicClip);
			introMusicPlayed=true;
		}
		//At the end of the introduction music, start the race and the race music
		if(introMusicPlayed==true && raceStarted==false && introMusicSource.isPlaying==false){
			place.setRaceOver(false);
			raceMusicSource.Play();
			raceStarted=true;
			Twilight.StartRace();
		}
	}

	//Stops the music and plays the finish line horn sound at the end of the race
	public void endRace(){
		// TwilightSparkle calls this every frame once past the finish line. The flag makes the
		// horn and fader run only once.
		if(raceFinished==false){
			place.setRaceOver(true);
			raceMusicSource.Stop();
			// The horn uses the intro source, which is idle by this point.
			introMusicSource.PlayOneShot(finishLineClip);
			raceFinished=true;
			raceFader.EndRace();
		}
	}
}
