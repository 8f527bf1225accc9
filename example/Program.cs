// The start: plays the engine's part for the game, the main menu first, with a player's commands
// typed one a line; it ends at the end of input or when the game quits.
using System;
using System.Globalization;
using UnityEngine;

Scenes.Register();
Engine.Load("MainMenuScene");
Console.WriteLine("Commands: tap NAME, key NAME, stick DX DY, wait SECONDS, show, where NAME");
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
	string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (word.Length == 1 && word[0] == "show")
		Console.Write(Scenes.Show());
	else if (word.Length == 2 && word[0] == "tap")
		Console.WriteLine(Scenes.Tap(word[1]) ? "tapped " + word[1] : "no visible button " + word[1]);
	else if (word.Length == 2 && word[0] == "key")
		Scenes.Key(word[1]);
	else if (word.Length == 2 && word[0] == "wait")
		Scenes.Wait(float.Parse(word[1], CultureInfo.InvariantCulture));
	else if (word.Length == 2 && word[0] == "where")
		Console.WriteLine(Scenes.Where(word[1]));
	else if (word.Length == 3 && word[0] == "stick")
		Scenes.Stick(float.Parse(word[1], CultureInfo.InvariantCulture), float.Parse(word[2], CultureInfo.InvariantCulture));
	else if (word.Length > 0)
		Console.WriteLine("unknown command: " + line);
}
