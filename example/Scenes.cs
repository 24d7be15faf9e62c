/*
 * Registers a builder for each scene name (Title, LevelCountIntertitle, Failure, Success and Race1
 * to Race4) in Engine.scenes, so that Engine.Load can run that builder to create and wire the
 * scene's objects. Each builder makes objects through Add and then assigns sprites, clips and
 * references between scripts. All fields are set while the scene is being built, before the next
 * Engine.Step sends Start to the new scripts. All four race names share one builder, so every race
 * has the same layout. Status reads whatever scene is loaded and returns one text line.
 */
using UnityEngine;

//Builds the scenes that the scripts load, wired as the Unity scenes are.
//Sprites and clips are blank placeholders with a name (and a size or a length).
public static class Scenes
{
	/// <summary>
	/// Must run before Engine.Load, which calls the builder stored under the name it is given;
	/// assigning by index replaces any builder already stored under that name.
	/// </summary>
	public static void Register(){
		Engine.scenes["Title"]=Title;
		Engine.scenes["LevelCountIntertitle"]=Intertitle;
		Engine.scenes["Failure"]=Failure;
		Engine.scenes["Success"]=Success;
		for(int race=1;race<=4;race++){
			Engine.scenes["Race"+race]=Race;
		}
	}

	//One line of what the player follows: game time, scene and, in a race, the race's state
	public static string Status(){
		// The time is padded to 7 characters with two decimals, so 3.5 reads "   3.50s", the same
		// format as the engine's printed lines.
		string status=$"{Time.time,7:0.00}s  [{Engine.scene}]";
		// Only Race creates a TwilightSparkle, so outside a race the loop is skipped. In a race,
		// the [0] lookups rely on Race creating exactly one Place, CameraController and
		// Speedometer. The printed place is getPlace() plus one, so a result of 0 prints as "place
		// 1 of 8".
		foreach(TwilightSparkle twilight in Engine.Find<TwilightSparkle>()){
			status+=$" x {twilight.GetXPosition():0.00}, y {twilight.transform.position.y:0.00}, speed {twilight.GetSpeed():0.00}"
				+$", place {Engine.Find<Place>()[0].getPlace()+1} of 8, camera x {Engine.Find<CameraController>()[0].transform.position.x:0.00}"
				+$", speedometer {Engine.Find<Speedometer>()[0].transform.localScale.x:0.00}";
		}
		return status;
	}

	//A scene object holding a SpriteRenderer and the script T
	static T Add<T>(string name,float x=0,float y=0) where T:Component,new(){
		// Creating the GameObject adds it to the loaded scene's object list.
		GameObject gameObject=new GameObject(name);
		gameObject.transform.position=new Vector3(x,y,0);
		// The SpriteRenderer is added before T, so every object made here has one. The engine's
		// trigger check reads each collider's bounds from it.
		gameObject.AddComponent<SpriteRenderer>();
		return gameObject.AddComponent<T>();
	}

	/// <summary>
	/// z stays 0, so bounds have no depth. Intersects compares only x and y.
	/// </summary>
	static Sprite Art(string name,float width=1,float height=1){
		return new Sprite{name=name,size=new Vector3(width,height,0)};
	}

	static AudioClip Clip(string name,float length){
		return new AudioClip{name=name,length=length};
	}

	static TitleFader Fader(string name,bool startFading){
		TitleFader fader=Add<TitleFader>(name);
		fader.startFading=startFading;
		return fader;
	}

	/// <summary>
	/// The starter and the instructions share one "Sound" source, one music source and the same
	/// InstructionsFader object.
	/// </summary>
	static void Title(){
		AudioSource sound=Add<AudioSource>("Sound");
		AudioSource music=Add<AudioSource>("TitleMusic");
		TitleStarter starter=Add<TitleStarter>("Title");
		starter.gameObject.AddComponent<Animator>();
		starter.titleFader1=Fader("TitleFader",true);
		starter.titleFader2=Fader("InstructionsFader",false);
		starter.source=sound;
		starter.clip=Clip("hat unfurl",1);
		starter.levelCounter=Add<LevelCounter>("LevelCounter");
		starter.titleMusicSource=music;
		Instructions instructions=Add<Instructions>("Instructions");
		instructions.titleFader2=starter.titleFader2;
		instructions.source=sound;
		instructions.clip=Clip("click",0.2f);
		instructions.titleMusic=music;
	}

	static void Intertitle(){
		LevelCounterIntertitle intertitle=Add<LevelCounterIntertitle>("Intertitle");
		intertitle.titleFader1=Fader("IntertitleFader",true);
		intertitle.levelCounter=Add<LevelCounter>("LevelCounter");
		intertitle.one=Art("one");
		intertitle.two=Art("two");
		intertitle.three=Art("three");
		intertitle.four=Art("four");
	}

	static void Failure(){
		Failure failure=Add<Failure>("Failure");
		failure.titleFader1=Fader("FailureFader",true);
		failure.source=Add<AudioSource>("Sound");
		failure.clip=Clip("click",0.2f);
		failure.failureSource=Add<AudioSource>("FailureMusic");
		failure.levelCounter=Add<LevelCounter>("LevelCounter");
	}

	/// <summary>
	/// Credits reuses the Success object's prompt fader, sound source and music source instead of
	/// creating its own.
	/// </summary>
	static void Success(){
		AudioSource sound=Add<AudioSource>("Sound");
		Success success=Add<Success>("Success");
		success.titleFader1=Fader("SuccessFader",true);
		success.titleFader2=Fader("CreditsPromptFader",false);
		success.source=sound;
		success.clip=Clip("click",0.2f);
		success.successSource=Add<AudioSource>("SuccessMusic");
		Credits credits=Add<Credits>("Credits");
		credits.titleFader2=success.titleFader2;
		credits.source=sound;
		credits.clip=Clip("click",0.2f);
		credits.successSource=success.successSource;
	}

	//One layout serves all four races. Lanes: bad items in the middle lane (y -0.3, where Twilight
	//starts), good items in the top lane (y 0.03), nothing in the bottom lane (y -0.66)
	static void Race(){
		// This one LevelCounter is shared by the Fader and the RaceController.
		LevelCounter levelCounter=Add<LevelCounter>("LevelCounter");
		TwilightSparkle twilight=Add<TwilightSparkle>("Twilight",-1,-0.3f);
		twilight.GetComponent<SpriteRenderer>().sprite=Art("Twilight Sparkle",0.6f,0.4f);
		twilight.gameObject.AddComponent<Animator>();
		twilight.gameObject.AddComponent<Collider2D>();

		Place place=Add<Place>("Place");
		place.twilightSparkle=twilight;
		// Each pony object holds a Ponies script plus its own named script, which points back to
		// that same Ponies. The arguments step maxSpeed down from 1.3 to 0.6.
		place.rainbowDash=Pony(twilight,"Rainbow Dash",1.3f,1);
		place.rainbowDash.gameObject.AddComponent<RainbowDash>().rainbowDash=place.rainbowDash;
		place.applejack=Pony(twilight,"Applejack",1.1f,0.8f);
		place.applejack.gameObject.AddComponent<Applejack>().applejack=place.applejack;
		place.bonBon=Pony(twilight,"Bon Bon",1,0.6f);
		place.bonBon.gameObject.AddComponent<BonBon>().bonBon=place.bonBon;
		place.lyra=Pony(twilight,"Lyra",0.9f,0.5f);
		place.lyra.gameObject.AddComponent<Lyra>().lyra=place.lyra;
		place.carrotTop=Pony(twilight,"Carrot Top",0.8f,0.5f);
		place.carrotTop.gameObject.AddComponent<CarrotTop>().carrotTop=place.carrotTop;
		place.berryPunch=Pony(twilight,"Berry Punch",0.7f,0.4f);
		place.berryPunch.gameObject.AddComponent<BerryPunch>().berryPunch=place.berryPunch;
		place.derpy=Pony(twilight,"Derpy",0.6f,0.3f);
		place.derpy.gameObject.AddComponent<Derpy>().derpy=place.derpy;
		place.first=Art("first");
		place.second=Art("second");
		place.third=Art("third");
		place.fourth=Art("fourth");
		place.fifth=Art("fifth");
		place.sixth=Art("sixth");
		place.seventh=Art("seventh");
		place.last=Art("last");

		Fader fader=Add<Fader>("Fader");
		fader.Twilight=twilight;
		fader.place=place;
		fader.levelCounter=levelCounter;
		RaceController controller=Add<RaceController>("RaceController");
		controller.raceFader=fader;
		controller.introMusicSource=Add<AudioSource>("IntroMusic");
		controller.raceMusicSource=Add<AudioSource>("RaceMusic");
		controller.introMusicClip=Clip("race intro",3);
		controller.raceMusicClip=Clip("race music",60);
		controller.finishLineClip=Clip("finish horn",1.5f);
		controller.Twilight=twilight;
		controller.place=place;
		controller.levelCounter=levelCounter;
		// Twilight and the controller reference each other. Both links are set here, before either
		// script's Start runs.
		twilight.raceController=controller;

		CameraController camera=Add<CameraController>("Camera");
		camera.transform.position=new Vector3(0,0,-10);
		camera.Twilight=twilight;
		Parallax hills=Add<Parallax>("Hills");
		hills.Twilight=twilight;
		hills.Cam=camera;
		hills.parallaxAmount=0.5f;
		Add<Speedometer>("Speedometer").Twilight=twilight;

		AudioSource pop=Add<AudioSource>("ItemSound");
		// x runs 2, 6, … 66, which is 17 passes. That places bad items at x 2 to 66 and good items
		// at x 4 to 68, 34 in all, and every item shares the one "ItemSound" source.
		for(int x=2;x<70;x+=4){
			Item(twilight,pop,false,x,-0.3f);
			Item(twilight,pop,true,x+2,0.03f);
		}
	}

	static Ponies Pony(TwilightSparkle twilight,string name,float maxSpeed,float slowDownFactor){
		Ponies pony=Add<Ponies>(name,-1,-0.3f);
		pony.GetComponent<SpriteRenderer>().sprite=Art(name,0.6f,0.4f);
		pony.gameObject.AddComponent<Animator>();
		pony.Twilight=twilight;
		pony.maxSpeed=maxSpeed;
		pony.slowDownFactor=slowDownFactor;
		return pony;
	}

	static void Item(TwilightSparkle twilight,AudioSource source,bool good,float x,float y){
		// The item's x is part of its name, for example "Good item 4", so printed lines tell the
		// items apart.
		Item item=Add<Item>((good ? "Good item " : "Bad item ")+x,x,y);
		item.GetComponent<SpriteRenderer>().sprite=Art(good ? "apple" : "snails",0.2f,0.2f);
		item.gameObject.AddComponent<Collider2D>();
		item.good=good;
		item.Twilight=twilight;
		item.source=source;
		item.clip=Clip("pop",0.3f);
	}
}
