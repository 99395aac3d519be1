// The start: registers the GamePlay scene, loads it, and runs it on typed commands, one a line:
// left, right, up, down, space (that key held for one frame), swipe left|right|up|down (one touch
// swipe), click NAME (the named button), wait SECONDS (that much game time at 30 frames a second),
// quit. After each command it prints the HUD texts that changed, a line for the screen and the
// buttons that can be clicked.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Main builds the scene through the host, lets one second of game time run, then turns each input
/// line into one call on GamePlayScene (Press, three Touch calls, Click or Wait) and calls Show
/// after it. Show keeps the last text printed for every Text component, so each report lists only
/// labels that changed, followed by the player's state and the roofs and buttons found at that
/// moment.
/// </summary>
static class Program
{
    /// <summary>
    /// Only these five words are key commands; any words after them are ignored.
    /// </summary>
    static readonly Dictionary<string, KeyCode> Keys = new Dictionary<string, KeyCode>
    {
        ["left"] = KeyCode.LeftArrow, ["right"] = KeyCode.RightArrow, ["up"] = KeyCode.UpArrow,
        ["down"] = KeyCode.DownArrow, ["space"] = KeyCode.Space,
    };

    /// <summary>
    /// Finger movement in screen pixels for each swipe: 200 sideways, or 300 up or down with an 80
    /// sideways drift.
    /// </summary>
    static readonly Dictionary<string, Vector2> Swipes = new Dictionary<string, Vector2>
    {
        ["left"] = new Vector2(-200, 0), ["right"] = new Vector2(200, 0),
        ["up"] = new Vector2(80, 300), ["down"] = new Vector2(80, -300),
    };

    /// <summary>
    /// Last text printed per label; a label missing here counts as changed, so the first Show
    /// prints every label.
    /// </summary>
    static Dictionary<Text, string> shown = new Dictionary<Text, string>();

    static void Main()
    {
        Console.WriteLine("Save folder: " + Application.persistentDataPath);
        // The builder is registered under the name LoadScene is given on the next line.
        Host.RegisterScene("GamePlay", GamePlayScene.Build);
        SceneManager.LoadScene("GamePlay");
        // 30 frames run before the first report.
        GamePlayScene.Wait(1);
        Show();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // At most two parts: for swipe Left the command is swipe and the argument Left,
            // lower-cased later.
            string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            // A blank line prints nothing, not even the report.
            if (words.Length == 0) continue;
            string command = words[0].ToLowerInvariant(), argument = words.Length > 1 ? words[1].Trim() : "";
            if (command == "quit") break;
            if (Keys.TryGetValue(command, out KeyCode key))
                GamePlayScene.Press(key);
            else if (command == "swipe" && Swipes.TryGetValue(argument.ToLowerInvariant(), out Vector2 move))
            {
                // Swipes start at (540, 900), x at the middle of the 1080-wide screen; swipe right
                // ends at (740, 900) and spends three frames: Began, Moved, Ended.
                Vector2 start = new Vector2(540, 900);
                GamePlayScene.Touch(start, TouchPhase.Began);
                GamePlayScene.Touch(new Vector2(start.x + move.x, start.y + move.y), TouchPhase.Moved);
                GamePlayScene.Touch(new Vector2(start.x + move.x, start.y + move.y), TouchPhase.Ended);
            }
            else if (command == "click")
            {
                // A failed click still falls through to the report below.
                if (!GamePlayScene.Click(argument)) Console.WriteLine("no button " + argument + " to click here");
            }
            else if (command == "wait" && float.TryParse(argument, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float seconds))
                GamePlayScene.Wait(seconds);
            else
            {
                Console.WriteLine("commands: left, right, up, down, space, swipe left|right|up|down, click NAME, wait SECONDS, quit");
                // Unknown input skips the report.
                continue;
            }
            Show();
        }
    }

    static void Show()
    {
        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
            if (!shown.TryGetValue(text, out string before) || before != text.text)
            {
                shown[text] = text.text;
                // The parent's name is printed too, since labels share names: Distance sits under
                // ProgressBar, GameOver and LevelComplete, and Coins under Score and PlayersPanel.
                Console.WriteLine("  [" + text.transform.parent.name + "/" + text.name + "] " + text.text);
            }
        MyPlayer player = GamePlayScene.Player;
        // The checks run in order, so a destroyed player reads past the flag before any other
        // state is tested, and goSlow wins over enabled.
        string state = !player ? "past the flag" : !player.gameObject.activeSelf ? "fallen" : player.goSlow ? "waiting" : player.enabled ? "running" : "starting";
        // With no player the position is zero, and roofs ahead are counted from z 0.
        Vector3 p = player ? player.transform.position : Vector3.zero;
        string roofs = "";
        foreach ((int lane, float start, float end) in GamePlayScene.RoofsAhead(p.z))
            if (roofs.Length < 60) roofs += " " + lane + "@" + start.ToString("0.0") + ".." + end.ToString("0.0");
        List<string> buttons = new List<string>();
        foreach (Button button in UnityEngine.Object.FindObjectsOfType<Button>())
            if (button.enabled) buttons.Add(button.name);
        Console.WriteLine("  [screen] " + state + ": lane " + Math.Round(p.x) + ", z " + p.z.ToString("0.0") + ", height " + p.y.ToString("0.00")
            + ", speed " + (player ? player.speed : 0).ToString("0.0") + " | roofs ahead:" + roofs);
        Console.WriteLine("  [buttons] " + string.Join(", ", buttons) + (AudioListener.pause ? " (sound off)" : ""));
    }
}
