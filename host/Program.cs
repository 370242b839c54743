// The start: runs the game from its first scene, taking one command a line from standard input.
using System;
using UnityEngine;

Game game = new Game(echo: true);
string line;
while (!game.HasQuit && (line = Console.ReadLine()) != null)
{
	try { game.Run(line); }
	catch (Exception e) { Engine.Print("error: " + e.GetBaseException().Message); }
}
if (!game.HasQuit) game.Run("quit");
