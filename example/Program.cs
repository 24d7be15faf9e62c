using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

//The host's part of the engine: loads Title, then holds the keys of each input line
//("SECONDS [KEY ...]") for that many seconds at 60 frames a second
Scenes.Register();
Engine.Load("Title");
string line;
int number=0;
while((line=Console.ReadLine())!=null){
	number++;
	string[] words=line.Split(' ',StringSplitOptions.RemoveEmptyEntries);
	if(words.Length==0 || !float.TryParse(words[0],NumberStyles.Float,CultureInfo.InvariantCulture,out float seconds) || seconds<0){
		Console.WriteLine($"line {number}: cannot read \"{line}\", skipped");
		continue;
	}
	for(int frames=(int)Math.Round(seconds*60);frames>0;frames--){
		Engine.Step(1f/60,words.Skip(1));
	}
	Console.WriteLine(Scenes.Status());
}
