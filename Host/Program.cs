// The start: does Unity's part on the engine stand-in. Loads level 0, or the level given as the one argument, then
// plays the player's input from standard input, one action a line, and runs one more second at its end.
using System;
using UnityEngine;

Scenes.Register();
Application.LoadLevel(args.Length > 0 ? int.Parse(args[0]) : 0);
for (string line; (line = Console.ReadLine()) != null;)
	Player.Do(line);
Player.Do("wait 1");
