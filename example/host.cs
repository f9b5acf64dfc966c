// The start: a console host that does the Unity engine's part for the game's scripts. It builds a
// level's scene out of blank placeholders, runs frames, feeds input from typed commands (one a
// line, see README.md) and prints what the game draws and plays.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Holds the current player and the set of objects that have had Start. Load builds a level. Run
/// parses one typed line and advances the game through Frame, and Frame shares the static Input,
/// GUI and scene with the scripts.
/// </summary>
public class host {
    /// <summary>
    /// Null once the title screen has cleared the scene. From then on, Run accepts only load until
    /// Load builds a new player.
    /// </summary>
    public GameObject player;
    /// <summary>
    /// Records which objects have had Start, so each one gets Start only once, on its first frame
    /// in the scene. Load clears it along with the scene.
    /// </summary>
    HashSet<GameObject> started = new HashSet<GameObject>();
    // The tags that the game's code compares, by the buildGen field that holds the prefab.
    static Dictionary<string, string> tags = new Dictionary<string, string> {
        { "fence1", "wallT2" }, { "wallT1R", "wallT1" }, { "wallT1W", "wallT1" }, { "wallT1B", "wallT1" },
        { "wallT3", "wallT3" }, { "wallT4", "wallT4" }, { "barb1", "barb" }, { "mexican1", "mexican1" },
        { "mexican2", "mexican2" }, { "mexican3", "mexican3" }, { "van1", "truck1" }, { "drugs1", "drugs" } };
    // The player's placeholders that show; all but canvas start hidden. "show" names the active ones.
    static string[] held = { "wallTHOLD", "cop1HOLD", "spring1HOLD", "barb1HOLD", "m4", "wrench", "muzzleflash", "a11", "can", "canvas" };

    /// <summary>
    /// With no level argument it prints the usage line and returns 1. Otherwise it loads that level
    /// and runs each input line until input ends or Application.Quit sets hasQuit, then returns 0.
    /// </summary>
    public static int Main(string[] args) {
        if (args.Length == 0) {
            Console.WriteLine("usage: dotnet run --project example -- LEVEL   (h, or any other name for the border level)");
            return 1;
        }
        host h = new host();
        h.Load(args[0]);
        string line;
        while (!Application.hasQuit && (line = Console.ReadLine()) != null) {
            h.Run(line);
        }
        return 0;
    }

    /// <summary>
    /// The buildGen on the player gets a fresh placeholder in every public GameObject field. Those
    /// placeholders are never added to the scene, so only Instantiate clones of them receive frames
    /// or block raycasts.
    /// </summary>
    public void Load(string level) {
        Application.loadedLevelName = level;
        Time.timeSinceLevelLoad = 0f;
        GameObject.scene.Clear();
        started.Clear();
        player = Spawn("Player", "Player", new Vector3(0f, 1f, 0f));
        buildGen game = player.AddComponent<buildGen>();
        foreach (FieldInfo f in typeof(buildGen).GetFields().Where(f => f.FieldType == typeof(GameObject))) {
            GameObject g = new GameObject(f.Name);
            if (tags.ContainsKey(f.Name)) g.tag = tags[f.Name];
            g.AddComponent<Collider>();
            // Canvas and every field not listed in held start active, so m4 starts hidden while
            // fence1 starts shown.
            g.SetActive(f.Name == "canvas" || !held.Contains(f.Name));
            // Instantiate copies components, so every barb1 clone also carries barb and
            // barbRotate.
            if (f.Name == "barb1") { g.AddComponent<barb>(); g.AddComponent<barbRotate>(); }
            // Fields named a followed by a digit, such as a1 or a12, get an AudioSource. Its Play
            // prints "play" and the field's name, which is the text the tests match.
            if (f.Name.Length > 1 && f.Name[0] == 'a' && char.IsDigit(f.Name[1])) g.AddComponent<AudioSource>();
            f.SetValue(game, g);
        }
        GameObject ground = Spawn("ground", "Untagged", new Vector3(0f, -0.5f, 0f));
        // The box is centred at y −0.5 with height 1, so its top lies at y 0 and it spans −1000 to
        // 1000 in x and z.
        ground.transform.localScale = new Vector3(2000f, 1f, 2000f);
        ground.AddComponent<Collider>();
        // A one-unit box tagged t, so "touch Player t" has something to find.
        Spawn("t", "t", new Vector3(20f, 0.5f, 0f)).AddComponent<Collider>();
        Camera.main = Spawn("Main Camera", "MainCamera", new Vector3(0f, 2f, 0f)).AddComponent<Camera>();
    }

    GameObject Spawn(string name, string tag, Vector3 position) {
        GameObject g = new GameObject(name) { tag = tag };
        g.transform.position = position;
        GameObject.scene.Add(g);
        return g;
    }

    /// <summary>
    /// ToArray snapshots the scene, so objects added or destroyed by a message don't break the
    /// loop, and a clone made during Update gets Start on the next frame. Labels are cleared just
    /// before OnGUI, so show prints only the last frame's labels. Clearing Input at the end means a
    /// key or click lasts exactly one frame.
    /// </summary>
    void Frame() {
        foreach (GameObject g in GameObject.scene.ToArray()) if (started.Add(g)) g.SendMessage("Start");
        foreach (GameObject g in GameObject.scene.ToArray()) if (g.activeSelf) g.SendMessage("Update");
        GUI.labels.Clear();
        foreach (GameObject g in GameObject.scene.ToArray()) if (g.activeSelf) g.SendMessage("OnGUI");
        Time.timeSinceLevelLoad += 1f / 60f;
        Input.Clear();
        TitleScreen();
    }

    /// <summary>
    /// Runs after each frame and after each button. If a script has loaded title-screen, it empties
    /// the scene and drops the player.
    /// </summary>
    void TitleScreen() {
        if (player != null && Application.loadedLevelName == "title-screen") {
            Console.WriteLine("title screen: type load LEVEL to play");
            GameObject.scene.Clear();
            player = null;
        }
    }

    public void Run(string line) {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || Application.hasQuit) return;
        if (player == null && w[0] != "load") { Console.WriteLine("title screen: type load LEVEL to play"); return; }
        // A FormatException from a number that won't parse, or an IndexOutOfRangeException from a
        // missing word, prints "malformed command" and leaves the game running; any other
        // exception passes up to the caller.
        try {
            switch (w[0]) {
                // Stops early if a frame reaches the title screen.
                case "frames": for (int n = int.Parse(w[1]); n > 0 && player != null; n--) Frame(); break;
                case "key": Input.keys.Add(w[1]); Frame(); break;
                case "scroll": Input.scroll = float.Parse(w[1]); Frame(); break;
                case "click":
                    for (int n = w.Length > 1 ? int.Parse(w[1]) : 1; n > 0 && player != null; n--) { Input.click = true; Frame(); }
                    break;
                case "aim":
                    Transform eye = Camera.main.transform;
                    // No frame runs. The forward direction is the target minus the camera's
                    // position. From the camera at (0, 2, 0), "aim 0 0 5" gives (0, −2, 5), which
                    // Ray normalises and which meets the ground's top at (0, 0, 5).
                    eye.forward = new Vector3(float.Parse(w[1]), float.Parse(w[2]), float.Parse(w[3])) - eye.position;
                    break;
                case "touch": Touch(w[1], w[2]); break;
                // Calls a method named SendMessage on the player's scripts, passing the button's
                // name. Then it checks the title screen at once, because no frame follows.
                case "button": player.SendMessage("SendMessage", w[1]); TitleScreen(); break;
                case "load": Load(w[1]); break;
                case "show": Show(); break;
                case "list":
                    foreach (GameObject g in GameObject.scene) Console.WriteLine($"{g.name} {g.tag} {g.transform.position} {g.transform.rotation.eulerAngles.y}");
                    break;
                default: Console.WriteLine("unknown command: " + line); break;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
            Console.WriteLine("malformed command: " + line);
        }
    }

    // The first live object tagged a and another one tagged b collide.
    void Touch(string a, string b) {
        // Picks the first object in scene order. The second search skips x, so "touch barb barb"
        // pairs two different clones.
        GameObject x = GameObject.scene.FirstOrDefault(g => g.tag == a);
        GameObject y = GameObject.scene.FirstOrDefault(g => g.tag == b && g != x);
        if (x == null || y == null) { Console.WriteLine("nothing to touch: " + a + " " + b); return; }
        x.SendMessage("OnCollisionEnter", new Collision { gameObject = y });
        y.SendMessage("OnCollisionEnter", new Collision { gameObject = x });
    }

    /// <summary>
    /// Prints the last frame's labels. It then prints the held placeholders that are active, in
    /// held's order, and the cursor state.
    /// </summary>
    void Show() {
        foreach (string label in GUI.labels) Console.WriteLine(label);
        buildGen game = player.GetComponent<buildGen>();
        Console.WriteLine("active: " + string.Join(" ", held.Where(n => ((GameObject)typeof(buildGen).GetField(n).GetValue(game)).activeSelf)));
        Console.WriteLine($"cursor: {Cursor.lockState} visible {Cursor.visible}");
    }
}
