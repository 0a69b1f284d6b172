// The program's start, as the engine would run it: start_Script on a new object, frames until
// the first level loads. Optional arguments: the display's width and height.
using System;
using UnityEngine;

Engine.Reset();
if (args.Length == 2)
{
	Screen.currentResolution = new Resolution { width = int.Parse(args[0]), height = int.Parse(args[1]) };
}
new GameObject("Start").AddComponent<start_Script>();
while (Application.loadedLevelName == "")
{
	Engine.Step();
}
Console.WriteLine("screen: " + Screen.width + "x" + Screen.height + (Screen.fullScreen ? " fullscreen" : " windowed"));
Console.WriteLine("quality: " + QualitySettings.currentLevel);
foreach (var key in new[] { "width", "height", "windowMode", "quality", "sound", "music" })
{
	Console.WriteLine("saved " + key + ": " + PlayerPrefs.GetInt(key));
}
Console.WriteLine("level loaded: " + Application.loadedLevelName);
