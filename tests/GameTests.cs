/*
 * Plays the scenes that Scenes.Register builds by stepping the engine at 60 frames a second with
 * chosen keys held, then checks component state and the lines the engine printed. Play redirects
 * the engine's output into a per-test writer, so each test's Screen holds only its own lines.
 * Engine, Time and Input are static, so objects are replaced only on a scene load, and game time
 * keeps running from one test to the next. ScreenTests walk the title, instruction, intertitle,
 * failure, success and credits screens; RaceTests play a race.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

//The engine stand-in is one static world, so the tests take turns
[assembly: CollectionBehavior(DisableTestParallelization=true)]

//Loads scenes through example/'s builders and plays them with keys through the stand-in's frame loop
public abstract class Play
{
	/// <summary>
	/// xUnit builds a new instance for each test, so this writer starts empty every time.
	/// </summary>
	private readonly StringWriter screen=new StringWriter();
	protected string Screen=>screen.ToString();

	protected Play(){
		Scenes.Register();
		// Set before any Load so that the "scene ... loaded" lines are captured too.
		Engine.output=screen;
	}

	/// <summary>
	/// The race count is set by resetting each LevelCounter in the new scene and incrementing it
	/// raceCount times; for example, Load("LevelCountIntertitle",2) gives a count of 2, and the
	/// intertitle then loads Race3.
	/// </summary>
	protected void Load(string scene,int raceCount=0){
		Engine.Load(scene);
		foreach(LevelCounter counter in Engine.Find<LevelCounter>()){
			counter.resetLevelCount();
			for(int race=0;race<raceCount;race++){
				counter.incrementLevelCount();
			}
		}
	}

	protected void Hold(float seconds,params string[] keys){
		// Rounds to whole frames: 0.1 s is 6 frames and 1f/60 is 1. The keys stay held on every
		// frame, so GetMouseButtonDown is true only on the first of them.
		for(int frames=(int)Math.Round(seconds*60);frames>0;frames--){
			Engine.Step(1f/60,keys);
		}
	}

	protected void Until(Func<bool> done,params string[] keys){
		// done is checked before each step, so no frame runs if it is already true. The assert
		// stops a wait after 24000 frames, which is 400 s of game time.
		for(int frames=0;!done();frames++){
			Assert.True(frames<60*400,"still waiting after 400 s");
			Engine.Step(1f/60,keys);
		}
	}

	/// <summary>
	/// The first match in object order; the list indexer throws if the scene has none.
	/// </summary>
	protected T Find<T>()=>Engine.Find<T>()[0];
}

public class ScreenTests:Play
{
	/// <summary>
	/// Waits 3 s, taps space for 0.1 s, then waits until the credits prompt has finished fading in.
	/// </summary>
	void ToCreditsPrompt(){
		Load("Success");
		Hold(3);
		Hold(0.1f,"space");
		Until(()=>Find<Credits>().titleFader2.getFinishedFading());
	}

	[Fact]
	public void TitleFadesInResetsTheCountAndOnAKeyStartsTheInstructionsFade(){
		Load("Title",2);
		Hold(1,"space");
		Hold(2);
		Assert.Equal(0,Find<LevelCounter>().getLevelCount());
		// (?s) lets . cross newlines, so each pattern checks that the lines were printed in this
		// order.
		Assert.Matches("(?s)TitleFader: faded clear.*TitleMusic: music started",Screen);
		Assert.DoesNotContain("Title Start",Screen);
		Hold(0.1f,"space");
		Assert.Matches("(?s)Title: animation Base Layer.Title Start.*Sound: plays hat unfurl",Screen);
		Hold(4);
		Assert.Matches("(?s)Title: faded clear.*InstructionsFader: faded clear",Screen);
	}

	[Fact]
	public void InstructionsOnAKeyLowerTheMusicFadeAndLoadTheRaceCount(){
		Load("Title");
		Hold(3);
		Hold(0.1f,"space");
		Until(()=>Find<Instructions>().titleFader2.getFinishedFading());
		AudioSource music=Find<Instructions>().titleMusic;
		Hold(1,"mouse0");
		Assert.Contains("Sound: plays click",Screen);
		Assert.True(music.volume<1);
		Until(()=>Engine.scene=="LevelCountIntertitle");
		Assert.Contains("Instructions: faded clear",Screen);
	}

	[Fact]
	public void AKeyBeforeTheInstructionsFadeAndAMouseClickOnTheCreditsDoNothing(){
		Load("Title");
		Hold(3);
		Hold(2,"space");
		Assert.False(Find<Instructions>().titleFader2.getFinishedFading());
		Hold(5);
		Assert.DoesNotContain("plays click",Screen);
		ToCreditsPrompt();
		// Split gives one more piece than there are matches, so equal counts before and after mean
		// no new click was played.
		int clicks=Screen.Split("plays click").Length;
		// Held for a single frame, so this is exactly one mouse-down.
		Hold(1f/60,"mouse0");
		Hold(5);
		Assert.Equal(clicks,Screen.Split("plays click").Length);
		Assert.Equal("Success",Engine.scene);
	}

	[Fact]
	public void IntertitleShowsTheRaceCountAndLoadsThatRace(){
		Load("LevelCountIntertitle",2);
		Until(()=>Engine.scene!="LevelCountIntertitle");
		Assert.Equal("Race3",Engine.scene);
		Assert.Matches("(?s)Intertitle: shows three.*Intertitle: faded clear",Screen);
	}

	[Fact]
	public void FailurePlaysMusicAndOnAKeyRetriesTheSameRace(){
		Load("Failure",1);
		Hold(3);
		Assert.Contains("FailureMusic: music started",Screen);
		Hold(0.1f,"space");
		Until(()=>Engine.scene=="LevelCountIntertitle");
		Assert.Matches("(?s)Sound: plays click.*Failure: faded clear",Screen);
		Assert.Equal(1,Find<LevelCounter>().getLevelCount());
	}

	[Fact]
	public void SuccessPlaysMusicAndOnAKeyStartsTheCreditsPromptFade(){
		ToCreditsPrompt();
		Assert.Matches("(?s)SuccessMusic: music started.*Sound: plays click.*Success: faded clear.*CreditsPromptFader: faded clear",Screen);
		Assert.True(Find<Success>().successSource.volume<1);
	}

	[Fact]
	public void CreditsOnAKeyFadeAndLoadTheTitle(){
		ToCreditsPrompt();
		Hold(0.1f,"x");
		Until(()=>Engine.scene=="Title");
		Assert.Matches("(?s)Credits: faded clear.*scene Title loaded",Screen);
	}
}

public class RaceTests:Play
{
	TwilightSparkle Twilight=>Find<TwilightSparkle>();

	void StartRace(int raceCount=0){
		Load("Race"+(raceCount+1),raceCount);
		Until(()=>Twilight.GetSpeed()>0);
	}

	//How much Twilight's speed changes on the frame that the named item vanishes
	float Touch(string name,params string[] keys){
		// The item is picked by its object name among the objects that have an Item component.
		GameObject item=Engine.Find<Item>().Find(i=>i.gameObject.name==name).gameObject;
		float before=0;
		// before is updated only while the item is still active, so it keeps the speed from the
		// frame before the item vanished, and the difference covers just that one frame.
		Until(()=>{
			if(item.activeSelf){
				before=Twilight.GetSpeed();
			}
			return !item.activeSelf;
		},keys);
		return Twilight.GetSpeed()-before;
	}

	[Fact]
	public void RaceStartsWhenTheIntroClipEndsAfterTheFadeIn(){
		// Game time is not reset between tests, so the wait is measured from the load.
		float loaded=Time.time;
		StartRace();
		Assert.Equal(1.2f,Twilight.GetSpeed());
		Assert.InRange(Time.time-loaded,5.5f,5.7f);
		Hold(0.1f);
		Assert.Matches("(?s)Fader: faded clear.*IntroMusic: plays race intro.*RaceMusic: music started.*Place: shows first",Screen);
	}

	[Fact]
	public void KeysMoveTwilightWithinHerBoundsAndSpeedSlowsToItsFloor(){
		Load("Race1");
		// Holding w while waiting checks that Twilight stays put before the race starts.
		Until(()=>Twilight.GetSpeed()>0,"w");
		Assert.Equal(-0.3f,Twilight.transform.position.y);
		Hold(0.5f,"up");
		Assert.Equal(-0.05f,Twilight.transform.position.y,0.01);
		Assert.Equal(1.2f-0.05f*0.5f,Twilight.GetSpeed(),0.01);
		Hold(2,"w");
		Assert.Equal(0.03f,Twilight.transform.position.y);
		Hold(3,"s");
		Assert.Equal(-0.66f,Twilight.transform.position.y);
		Hold(25,"down");
		Assert.Equal(0.3f,Twilight.GetSpeed());
		Assert.Matches("(?s)Twilight Stand Right.*Twilight Trot Right",Screen);
	}

	[Fact]
	public void GoodItemsAddSpeedBadItemsTakeItAndTouchedOnesVanish(){
		StartRace();
		Assert.Equal(-0.2f,Touch("Bad item 2"),0.01);
		Until(()=>Twilight.GetXPosition()>4.5f);
		Assert.True(Engine.Find<Item>().Find(i=>i.gameObject.name=="Good item 4").gameObject.activeSelf);
		Assert.Equal(0.2f,Touch("Good item 8","w"),0.01);
		Assert.Matches("(?s)ItemSound: plays pop.*Bad item 2: set inactive.*ItemSound: plays pop.*Good item 8: set inactive",Screen);
	}

	[Fact]
	public void PoniesRunAtTheirMaxSpeedThenCoastToAStopPastTheFinish(){
		Load("Race1");
		Ponies rainbowDash=Find<Ponies>();
		Hold(1);
		Assert.Equal(0,rainbowDash.getSpeed());
		Until(()=>Twilight.GetSpeed()>0);
		Hold(0.1f);
		// Each pony is checked against its own maxSpeed.
		Assert.All(Engine.Find<Ponies>(),pony=>Assert.Equal(pony.maxSpeed,pony.getSpeed()));
		Until(()=>rainbowDash.transform.position.x>72.26f);
		Until(()=>rainbowDash.getSpeed()==0);
		Assert.InRange(rainbowDash.transform.position.x,73f,73.2f);
		Assert.Matches("(?s)Rainbow Dash Stand Right.*Rainbow Dash Trot Right.*Rainbow Dash Stand Right",Screen);
	}

	[Fact]
	public void PlaceCountsThePoniesAheadAndFreezesWhenTwilightFinishes(){
		StartRace();
		Until(()=>Twilight.GetSpeed()==0,"w");
		Assert.Equal(1,Find<Place>().getPlace());
		Assert.Matches("(?s)Place: shows first.*Place: shows second",Screen);
		//She coasted past Rainbow Dash after the line, and stays second
		Assert.True(Twilight.GetPlacePosition()>Find<Ponies>().GetPlacePosition());
	}

	[Fact]
	public void CameraFollowsTwilightToTheFinishWithParallaxAndSpeedometer(){
		StartRace();
		Transform camera=Find<CameraController>().transform;
		Transform hills=Find<Parallax>().transform;
		Hold(0.5f,"w");
		Assert.Equal(0,camera.position.x);
		Assert.Equal(0,hills.position.x);
		Hold(20,"w");
		Assert.Equal(Twilight.GetXPosition(),camera.position.x);
		Assert.Equal(Twilight.GetXPosition()*0.5f,hills.position.x,0.05);
		Assert.Equal(Twilight.GetSpeed(),Find<Speedometer>().transform.localScale.x);
		Until(()=>Twilight.GetSpeed()==0,"w");
		Assert.Equal(72.96f,camera.position.x);
		Assert.True(Twilight.GetXPosition()>72.96f);
	}

	[Theory]
	[InlineData(0,"w","LevelCountIntertitle",1)]
	[InlineData(3,"w","Success",3)]
	[InlineData(0,null,"Failure",0)]
	public void RaceEndLoadsTheNextSceneByPlaceAndRaceCount(int raceCount,string key,string next,int raceCountAfter){
		StartRace(raceCount);
		LevelCounter counter=Find<LevelCounter>();
		// A null key means no keys are held, so Twilight is never steered.
		Until(()=>!Engine.scene.StartsWith("Race"),key==null ? new string[0] : new[]{key});
		Assert.Equal(next,Engine.scene);
		Assert.Equal(raceCountAfter,counter.getLevelCount());
		Assert.Matches("(?s)RaceMusic: music stopped.*IntroMusic: plays finish horn.*Fader: faded full.*scene "+next+" loaded",Screen);
	}
}
