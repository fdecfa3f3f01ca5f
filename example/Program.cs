/*
 * The start: lays out the scenes, loads the first one, then plays typed commands, one a line,
 * until the input ends or the game quits.
 */
using System;
using UnityEngine;

Scenes.Register();
Engine.Boot("loading");
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null) {
	Commands.Do(line);
}
