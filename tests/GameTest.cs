using System;
using System.IO;
using System.Linq;
using com.tinylabproductions.TLPGame;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh start through the example's own setup, with the menu's first frame run; what the game
/// prints is kept in output and errors.
/// </summary>
public abstract class GameTest {
    protected readonly StringWriter output = new StringWriter(), errors = new StringWriter();

    protected GameTest() {
        Menu.state = Menu.STATE_MAIN;
        Drive.level = 1;
        Drive.car = 1;
        PlayerPrefs.DeleteAll();
        GiftizBinding.giftizButtonState = GiftizBinding.GiftizButtonState.None;
        Environment.SetEnvironmentVariable("TLPGAME_CONFIG", null);
        Console.SetOut(output);
        Console.SetError(errors);
        Example.setup();
        TLPGame.instance = new TLPGame();
        wait(1);
    }

    protected static void tap(float x, float y) { Engine.Hold(new Vector2(x, y), null, 1); }
    protected static void key(KeyCode key, int frames = 1) { Engine.Hold(null, key, frames); }
    protected static void wait(int frames) { Engine.Hold(null, null, frames); }
    protected static int drawn(string start) { return Engine.Drawn.Count(d => d.StartsWith(start)); }
    protected static GameObject find(string name) { return Engine.Objects.First(o => o.name == name); }
    protected static Transform car { get { return find("car").transform; } }

    protected static void menu(int state) {
        Menu.state = state;
        Application.LoadLevel("Menu");
        wait(1);
    }

    protected static void play(int level) {
        Drive.level = level;
        Application.LoadLevel("Level" + level);
        wait(1);
    }

    /// <summary>Points the game at a configuration file of this text, from a new library instance on.</summary>
    protected static void configure(string json) {
        var path = Path.GetTempFileName();
        File.WriteAllText(path, json);
        Environment.SetEnvironmentVariable("TLPGAME_CONFIG", path);
        TLPGame.instance = new TLPGame();
    }

    protected string printed() {
        var text = output.ToString();
        output.GetStringBuilder().Clear();
        return text;
    }
}
