using System;

// The start: reads commands from standard input, one a line, with PlayerPrefs kept in playerprefs.txt.
Game game = new Game("playerprefs.txt", true);
string line;
while((line = Console.ReadLine()) != null)
{
	game.Run(line);
}
