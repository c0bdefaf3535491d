// The example: does the engine's part. It registers what the editor's files would hold (blank
// placeholder art, the prefabs and the scenes), loads "Menu", then plays the player's taps and keys
// read from standard input:
//   tap X Y [N]    a touch at X,Y (pixels from the top left) held N frames (1 when left out)
//   key NAME [N]   a key (RightArrow, Escape) held N frames, pressed in the first
//   wait N         N frames
//   screen         what the last frame drew, then each object's name and position
using System;
using System.IO;
using UnityEngine;

public static class Example {
    static readonly string[] art = {
        "Start window", "Choose car window", "Choose level window", "end_level_failed_window",
        "end_you_win_window", "SkyTexture", "back_button", "no ads", "more", "rate", "locked",
        "Play button", "giftiz_logo", "giftiz_logo_badge", "giftiz_logo_warning"
    };

    /// <summary>Screen 1280x720 at 60 frames a second, the art, prefabs and scenes; "Menu" loads in the next frame.</summary>
    public static void setup() {
        Engine.Reset();
        Screen.width = 1280;
        Screen.height = 720;
        Time.deltaTime = 1 / 60f;
        if (Environment.GetEnvironmentVariable("TLPGAME_CONFIG") == null) {
            Environment.SetEnvironmentVariable("TLPGAME_CONFIG", Path.Combine(AppContext.BaseDirectory, "config.json"));
        }
        foreach (var name in art) Engine.AddResource(name, new Texture { name = name });

        var car = new GameObject("car");
        car.AddComponent<Drive>();
        car.AddComponent<Rigidbody>();
        car.AddComponent<MeshFilter>().mesh = mesh(new Vector3(-1, 0, 0), new Vector3(1, 0, 0));
        car.AddComponent<MeshCollider>();
        car.AddComponent<Renderer>();
        car.AddComponent<AudioSource>();
        var body = new GameObject("body");
        body.AddComponent<MeshFilter>().mesh = mesh(new Vector3(-1, 0.5f, 0), new Vector3(1, 0.5f, 0), new Vector3(0, 1, 0));
        body.transform.parent = car.transform;
        Engine.AddResource("car", car);
        foreach (var name in new[] { "car1", "car2", "car3", "car4", "sky", "mountain", "coinSound" }) {
            Engine.AddResource(name, new GameObject(name));
        }

        Engine.AddScene("Menu", () => new GameObject("Menu").AddComponent<Menu>());
        for (int i = 1; i <= 12; i++) Engine.AddScene("Level" + i, level);
        Application.LoadLevel("Menu");
    }

    static Mesh mesh(params Vector3[] vertices) { return new Mesh { vertices = vertices }; }

    static void level() {
        var camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<LockX>();
        camera.transform.position = new Vector3(0, 1, -10);
        place("coin", 10);
        place("coin", 20);
        place("finish", 40);
    }

    static void place(string tag, float x) {
        var thing = new GameObject(tag) { tag = tag };
        thing.AddComponent<Collider>();
        thing.transform.position = new Vector3(x, 0, 0);
    }

    static void Main() {
        setup();
        Engine.Frame();
        string line;
        while (!Engine.HasQuit && (line = Console.ReadLine()) != null) {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            switch (words[0]) {
                case "tap":
                    Engine.Hold(new Vector2(float.Parse(words[1]), float.Parse(words[2])), null, frames(words, 3));
                    break;
                case "key":
                    Engine.Hold(null, Enum.Parse<KeyCode>(words[1]), frames(words, 2));
                    break;
                case "wait":
                    Engine.Hold(null, null, frames(words, 1));
                    break;
                case "screen":
                    foreach (var drawn in Engine.Drawn) Console.WriteLine(drawn);
                    foreach (var o in Engine.Objects) Console.WriteLine("object " + o.name + " " + o.transform.position);
                    break;
                default:
                    Console.Error.WriteLine("unknown input: " + line);
                    break;
            }
        }
    }

    static int frames(string[] words, int at) { return words.Length > at ? int.Parse(words[at]) : 1; }
}
