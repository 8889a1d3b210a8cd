// Plays the engine's part from the main menu: builds the menu scene, clicks the button that the
// argument names (none: Start Game, "credits", "quit"), then builds the text scenes as they load
// and runs frames, printing each text as it appears. The scripts do the work.
using System;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

const float Step = 0.05f;
bool quit = false;
Application.quitting += () => quit = true;

var menuScript = new GameObject("menu").AddComponent<menu>();
Host.Frame(Step);
string button = args.Length > 0 ? args[0] : "start";
switch (button)
{
    case "credits": menuScript.Credits(); break;
    case "quit": menuScript.QuitGame(); break;
    default: menuScript.StartGame(); break;
}

string built = null;
TMP_Text text = null;
string shown = "";
float time = 0f;
while (!quit)
{
    string scene = SceneManager.GetActiveScene().name;
    if (scene != built)
    {
        if (scene == "intro")
        {
            text = new GameObject(scene).AddComponent<intro>().Text = new GameObject("text").AddComponent<TMP_Text>();
        }
        else if (scene == "credits")
        {
            text = new GameObject(scene).AddComponent<credits>().creditsText = new GameObject("text").AddComponent<TMP_Text>();
        }
        else
        {
            Console.WriteLine($"[{time,6:F2}s] scene \"{scene}\" loads; the example doesn't build it, so it ends here.");
            return;
        }
        built = scene;
        Console.WriteLine($"[{time,6:F2}s] scene \"{scene}\" loads");
    }
    Host.Frame(Step);
    if (text.text != shown && text.text != "")
    {
        Console.WriteLine($"[{time,6:F2}s] {text.text}");
    }
    shown = text.text;
    time += Time.deltaTime;
}
Console.WriteLine($"[{time,6:F2}s] the game quit.");
