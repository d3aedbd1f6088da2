/*
 * Runs a Controller from the console instead of the engine. Load creates the named GameObjects and
 * their components, adds a Controller, and then calls its non-public Start. Main reads commands
 * from standard input, maps each to a Controller method, and after each accepted command prints
 * every label's text and the rate panel's "Bool" flag. ControllerTests reuses Load to build a
 * fresh Controller for each test.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Does the engine's part: lays out the scene, starts Controller and presses its buttons.
public static class Program
{
    /// <summary>
    /// Load creates the GameObjects in this order, each with a Text component, and PrintScreen
    /// prints them in the same order.
    /// </summary>
    private static readonly string[] labels = { "Charset", "Possibilities", "Length", "Result" };

    public static Controller Load()
    {
        // These objects are created before the Controller is added, so they already exist when
        // Start is invoked below.
        new GameObject("InfoText");
        new GameObject("Group");
        new GameObject("RatePanel").AddComponent<Animator>();
        foreach (string label in labels)
        {
            new GameObject(label).AddComponent<Text>();
        }
        Controller controller = new GameObject("Controller").AddComponent<Controller>();
        // No engine is here to call Start, so reflection runs it directly. If no non-public
        // instance Start exists, GetMethod returns null and Invoke throws a
        // NullReferenceException.
        typeof(Controller).GetMethod("Start", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(controller, null);
        return controller;
    }

    public static void Main()
    {
        // This value is set before any command runs; the rate test shows that it ends up as the id
        // in the store link that RateApp opens.
        Application.bundleIdentifier = "com.example.passwords";
        Controller controller = Load();
        PrintScreen();
        string line;
        // The loop ends when ReadLine returns null at end of input.
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ');
            int number = 0;
            // A command counts as numbered only when there are exactly two words and the second
            // parses as an int. So "length -4" gives -4, while "length" or "checkbox a" falls
            // through to the help text.
            bool numbered = words.Length == 2 && int.TryParse(words[1], out number);
            switch (words[0])
            {
                case "checkbox" when numbered: controller.ChangeCheckbox(number); break;
                case "length" when numbered: controller.ChangeLength(number); break;
                case "generate": controller.Generate(); break;
                case "rate": controller.RateApp(); break;
                case "close": controller.ClosePanel(); break;
                // The continue skips PrintScreen, so an unknown command prints only the help line.
                // The word-only commands match whatever follows them, for example "generate now".
                default: Console.WriteLine("Commands: checkbox 0-3, length STEP, generate, rate, close"); continue;
            }
            PrintScreen();
        }
    }

    private static void PrintScreen()
    {
        foreach (string label in labels)
        {
            Console.WriteLine(GameObject.Find(label).GetComponent<Text>().text);
        }
        Console.WriteLine("Rate panel open: " + GameObject.Find("RatePanel").GetComponent<Animator>().GetBool("Bool"));
    }
}
