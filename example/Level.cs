// The start: builds the level in code and plays it on commands from standard input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds a scene through the Engine stub and plays it by text commands; the static fields hold
/// what Play and State read, so Load must run before either of them.
/// </summary>
public class Level
{
    static GameObject player, enemy, camera;
    static Rigidbody2D body;
    static Animator anime;
    static PlayerController controller;
    static Text timeValue, coinValue;
    static AudioSource sound;

    /// <summary>
    /// Answers each input line with Play's result until ReadLine returns null at the end of input.
    /// </summary>
    public static void Main()
    {
        Load();
        Console.WriteLine(State());
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Console.WriteLine(Play(line));
        }
    }

    public static void Load()
    {
        // Clearing first resets the objects, coroutines, axes, ignored layers and clock, so each
        // test's Load starts fresh; LayerMask keeps its names, so the layer numbers stay the same.
        Engine.Clear();
        coinValue = new Text { text = "0" };
        player = Make("Player", false, "Player");
        enemy = Make("Enemy", false, "Enemy");
        player.layer = LayerMask.NameToLayer("Player");
        enemy.layer = LayerMask.NameToLayer("Enemy");
        body = player.AddComponent<Rigidbody2D>();
        anime = player.AddComponent<Animator>();
        // Fields are filled before any Start, which only Engine.Frame calls; both panels start
        // inactive, so GameObject.Find cannot return them.
        Set(controller = player.AddComponent<PlayerController>(), "walkSpeed", 5f, "jumpSpeed", 10f, "invisibleTimeAfterHurt", 2f, "dieMusic", new AudioClip { name = "die" },
            "winPanel", new GameObject("WinPanel") { activeSelf = false }, "losePanel", new GameObject("LosePanel") { activeSelf = false });
        Set(player.AddComponent<TimeController>(), "time", 60f, "timeValueText", timeValue = new Text());
        GameObject feet = Make("Feet", true);
        Set(feet.AddComponent<JumpTrigger>(), "player", player);
        Set(Make("Pit", true).AddComponent<FallTrigger>(), "player", player);
        Make("Ground", false);
        Make("Space", true, "Space");
        Make("Flag", false, "Finish");
        foreach (string coin in new[] { "Coin1", "Coin2" })
        {
            Set(Make(coin, true).AddComponent<CoinController>(), "angle", 90f, "coinValueText", coinValue);
        }
        Health health = new GameObject("Hearts").AddComponent<Health>();
        Set(health, "health", 3, "numOfHearts", 3, "hearts", new[] { new Image(), new Image(), new Image(), new Image() },
            "fullHearts", new Sprite { name = "full" }, "emptyHearts", new Sprite { name = "empty" });
        Set(enemy.AddComponent<EnemyController>(), "angle", 45f, "health", health);
        camera = new GameObject("Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        Set(camera.AddComponent<CameraController>(), "minX", 0f, "maxX", 20f, "minY", 0f, "maxY", 5f);
        sound = new GameObject("SoundController").AddComponent<AudioSource>();
        // The feet's enter message for the ground reaches scripts before their Start; Frame(0)
        // then runs each enabled script's Start and Update with no time passing.
        Engine.Contact(feet, GameObject.Find("Ground"), true);
        Engine.Frame(0);
    }

    public static string Play(string line)
    {
        // Right and left set the axis and fall through to wait, which reads the seconds; other
        // known commands keep 0.02 s, which is one frame. A missing argument throws
        // IndexOutOfRangeException and a non-number throws FormatException; an unknown word
        // returns before any frame runs.
        string[] words = line.Split(' ');
        float axis = 0, seconds = 0.02f;
        switch (words[0])
        {
            case "right": axis = 1; goto case "wait";
            case "left": axis = -1; goto case "wait";
            case "wait": seconds = float.Parse(words[1]); break;
            // Frame clears keysDown at its end, so the key counts as pressed in one frame only.
            case "jump": Input.keysDown.Add(KeyCode.Space); break;
            case "touch":
            case "leave": Engine.Contact(GameObject.Find(words[1]), GameObject.Find(words[2]), words[0] == "touch"); break;
            case "at": player.transform.position = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0); break;
            case "fall": body.velocity = new Vector2(body.velocity.x, -float.Parse(words[1])); break;
            default: return "unknown: " + line;
        }
        // The axis is set on every command, so all commands but right and left release it to 0.
        Input.axes["Horizontal"] = axis;
        // Frames last a fixed 0.02 s, so the count is seconds times 50, rounded: wait 1.5 runs 75
        // frames.
        for (int frame = 0; frame < Math.Round(seconds * 50); frame++)
        {
            Engine.Frame(0.02f);
        }
        return State();
    }

    static GameObject Make(string name, bool isTrigger, string tag = "Untagged")
    {
        GameObject made = new GameObject(name) { tag = tag };
        made.AddComponent<Collider2D>().isTrigger = isTrigger;
        return made;
    }

    // Sets serialized fields, as scene loading does.
    static void Set(object target, params object[] fields)
    {
        // Arguments come in name, value pairs; a name the type lacks makes GetField return null,
        // and the call then throws NullReferenceException.
        for (int i = 0; i < fields.Length; i += 2)
        {
            target.GetType().GetField((string)fields[i], Engine.Members).SetValue(target, fields[i + 1]);
        }
    }

    static string State()
    {
        // Builds one line of name=value parts; a coin that Find cannot see, because it is
        // destroyed or inactive, prints as gone, and sound is the last clip given to PlayOneShot.
        Vector3 view = camera.transform.position;
        return $"t={Time.time:0.##} velocity=({body.velocity.x},{body.velocity.y}) facing={player.transform.rotation.eulerAngles.y} speed={anime.floats["Speed"]}"
            + $" triggers={string.Join(",", anime.triggers)} camera=({view.x},{view.y},{view.z}) health={controller.health.health}"
            + $" hearts={string.Join(",", controller.health.hearts.Select(heart => heart.enabled ? heart.sprite.name : "hidden"))}"
            + $" timer={timeValue.text} coins={coinValue.text}"
            + string.Concat(new[] { "Coin1", "Coin2" }.Select(name => $" {name}={GameObject.Find(name)?.transform.rotation.eulerAngles.y.ToString("0.#") ?? "gone"}"))
            + $" enemy={enemy.transform.rotation.eulerAngles.z:0.#} ignored={Physics2D.GetIgnoreLayerCollision(enemy.layer, player.layer)}"
            + $" win={controller.winPanel.activeSelf} lose={controller.losePanel.activeSelf} sound={sound.played?.name}";
    }
}
