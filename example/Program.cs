// The game's start, playing Unity's part: loads the scene from Scene.cs, prints the screen, then
// reads one command a line and prints the screen after each. Quits (and so saves) at the end.
using System;
using System.Globalization;

const string Commands = "Commands: click NAME, wait SECONDS, quit";
var scene = new Scene();
Console.WriteLine(Commands);
Console.WriteLine(scene.Screen());
string line;
while ((line = Console.ReadLine()?.Trim()) != null && line != "quit")
{
    var words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
    Console.WriteLine("> " + line);
    if (words.Length == 2 && words[0] == "click")
    {
        if (!scene.Click(words[1])) Console.WriteLine(words[1] + " is not shown.");
    }
    else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
    {
        scene.Wait(seconds);
    }
    else
    {
        Console.WriteLine(Commands);
        continue;
    }
    Console.WriteLine(scene.Screen());
}
scene.Quit();
