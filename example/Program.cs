using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Starts the game in the console and turns typed commands into frames, taps, key presses and
/// button clicks. Progress is kept in PlayerPrefs.json in the working folder.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Engine.Log = Console.Out;
        Engine.UsePrefsFile("PlayerPrefs.json");
        Host.Start();

        while (!Engine.HasQuit)
        {
            Console.Write("> ");
            string tLine = Console.ReadLine();
            if (tLine == null || tLine.Trim() == "quit")
            {
                return;
            }
            string[] tWords = tLine.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            string tCommand = tWords.Length > 0 ? tWords[0] : "";
            float tSeconds = 0f;
            if (tCommand == "wait" && tWords.Length == 2 && float.TryParse(tWords[1], NumberStyles.Float, CultureInfo.InvariantCulture, out tSeconds))
            {
                Engine.Run(tSeconds);
            }
            else if (tCommand == "press" && tWords.Length == 2)
            {
                if (!Host.Press(tWords[1]))
                {
                    Console.WriteLine("no button " + tWords[1]);
                }
            }
            else if (tCommand == "tap")
            {
                Engine.Tap(360f, 400f);
                Engine.Step();
            }
            else if (tCommand == "back")
            {
                Engine.Key(KeyCode.Escape);
                Engine.Step();
            }
            else if (tCommand == "look")
            {
                Console.Write(Host.Look());
            }
            else
            {
                Console.WriteLine("commands: wait S, press NAME, tap, back, look, quit");
            }
        }
        Console.WriteLine("quit");
    }
}
