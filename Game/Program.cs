/*
 * Keeps one GameScene for the whole session: each valid line replaces every held axis, so an axis
 * not named reads 0, then plays the seconds and prints Status; a malformed or empty line prints
 * the usage text and plays nothing.
 */
using System;
using System.Globalization;
using UnityEngine;

// Start gry: linie "SEKUNDY [Oś=wartość ...]" z wejścia, po każdej linia stanu
public static class Program
{
    public static void Main()
    {
        // Fixes '.' as the decimal mark both for parsing and for the numbers Status prints.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        GameScene scene = new GameScene();
        string line;
        while (!Application.ended && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            float seconds = 0, value = 0;
            bool read = words.Length > 0 && float.TryParse(words[0], out seconds);
            Input.axes.Clear();
            for (int i = 1; i < words.Length && read; i++)
            {
                string[] axis = words[i].Split('=');
                read = axis.Length == 2 && float.TryParse(axis[1], out value);
                Input.axes[axis[0]] = value;
            }
            if (!read)
            {
                Console.WriteLine("form: SECONDS [Axis=value ...], e.g. 2 Vertical=1");
                continue;
            }
            scene.Play(seconds);
            Console.WriteLine(scene.Status());
        }
    }
}
