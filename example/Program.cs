/*
 * Drives the game from typed commands: Main loads BuildScene as level 0, then plays one frame per
 * tap X Y or N frames per wait N until input ends, printing a status line through Show after each
 * valid command. BuildScene wires every object and stores the bird, ground, score display and menu
 * in static fields that Show reads.
 */
using System;
using System.Linq;
using UnityEngine;

// The host: builds the scene, then plays it on typed commands.
public static class Program
{
    /// <summary>
    /// Sprites named 0 to 9 in order, so index d holds the sprite for digit d; every score display
    /// built in Scores shares them.
    /// </summary>
    private static readonly Sprite[] Numbers = "0123456789".Select(digit => new Sprite(digit.ToString())).ToArray();
    private static GameObject bird, ground;
    private static ScoresController scores;
    private static ScoreScreenMenu menu;

    public static void Main()
    {
        // LoadLevel only marks the level pending; EndFrame runs BuildScene, so the scene exists
        // before the first command, and any reload repoints the static fields.
        Application.levels[0] = BuildScene;
        Application.LoadLevel(0);
        Application.EndFrame();
        // Stops when ReadLine gives null at end of input; a blank line splits to an empty array
        // and gets the usage text.
        while (Console.ReadLine()?.Split(' ', StringSplitOptions.RemoveEmptyEntries) is string[] words)
        {
            if (words is ["tap", var x, var y] && float.TryParse(x, out var tapX) && float.TryParse(y, out var tapY))
            {
                Application.Frame(new(tapX, tapY, 0));
            }
            else if (words is ["wait", var n] && int.TryParse(n, out var frames))
            {
                while (frames-- > 0)
                {
                    Application.Frame();
                }
            }
            else
            {
                Console.WriteLine("commands: tap X Y | wait N");
                continue;
            }
            Show();
        }
    }

    /// <summary>
    /// A missing sprite adds nothing; sprites 0 and 5 read 05.
    /// </summary>
    private static string Digits(ScoresController scores) => scores.FirstLetter.sprite?.name + scores.SecondLetter.sprite?.name;

    private static void Show()
    {
        // The score screen appears only while the menu sits at x 0; BuildScene places it at x 5.
        Console.WriteLine($"t {Time.time:0.000} bird {bird.transform.position.y:0.00} tilt {bird.transform.rotation.angle:0} {bird.GetComponent<Animator>().lastTrigger}"
            + $" score {(scores.FirstLetter.enabled ? Digits(scores) : "hidden")} pipes" + string.Concat(Application.Active<Pipe>().Select(pipe => $" {pipe.transform.position.x:0.00},{pipe.transform.position.y:0.00}"))
            + $" ground {ground.transform.position.x:0.00} ads {(AdsController.Shown ? "on" : "off")} sounds {string.Join(",", AudioSource.played)}"
            + (menu.transform.position.x == 0 ? $" screen {Digits(menu.CurrentScore)} record {Digits(menu.RecordScore)} medal {menu.Medal.sprite?.name ?? "none"}" : ""));
        // Each line thus lists only sounds played since the previous line.
        AudioSource.played.Clear();
    }

    private static GameObject Box(string name, string tag, float x, float y, float width, float height, GameObject parent = null)
    {
        var box = new GameObject(name) { tag = tag };
        (box.transform.parent, box.transform.localPosition) = (parent?.transform, new(x, y, 0));
        box.AddComponent<Collider2D>().size = new(width, height);
        return box;
    }

    private static ScoresController Scores(GameObject owner)
    {
        var scores = owner.AddComponent<ScoresController>();
        (scores.FirstLetter, scores.SecondLetter, scores.Numbers) = (owner.AddComponent<SpriteRenderer>(), owner.AddComponent<SpriteRenderer>(), Numbers);
        return scores;
    }

    private static void BuildScene()
    {
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.AddComponent<NewBehaviourScript>();

        var pipe = new GameObject("Pipe");
        // Inactive, so the template is never updated or listed as a pipe.
        pipe.SetActive(false);
        pipe.AddComponent<Pipe>().Speed = 0.8f;
        Box("Top", "Obstacle", 0, 1.3f, 0.2f, 2, pipe);
        Box("Bottom", "Obstacle", 0, -1.3f, 0.2f, 2, pipe);
        // Top spans y 0.3 to 2.3 and Bottom -2.3 to -0.3, so the Gap box fills the 0.6 opening
        // between them.
        Box("Gap", "Scores", 0, 0, 0.2f, 0.6f, pipe);

        var game = new GameObject("_GameController");
        game.AddComponent<GameController>().MainScores = scores = Scores(game);
        var generator = game.AddComponent<PipeGenerator>();
        (generator.PipePrefab, generator.RespawnTime, generator.Spread) = (pipe, 1.5f, 0.4f);

        bird = Box("Bird", null, -0.5f, 0, 0.1f, 0.1f);
        var body = bird.AddComponent<Rigidbody2D>();
        (body.isKinematic, body.gravityScale) = (true, 0.5f);
        bird.AddComponent<Animator>();
        var controller = bird.AddComponent<BirdController>();
        (controller.JumpForce, controller.FlyClip, controller.DieClip, controller.HitClip, controller.ScoresClip) = (1.2f, new("fly"), new("die"), new("hit"), new("score"));

        // Ground spans y -1.1 to -0.9, so the 0.1 bird box first overlaps it below y -0.85.
        ground = Box("Ground", "Obstacle", 0, -1, 4, 0.2f);
        var scroll = ground.AddComponent<MoveRepeately>();
        (scroll.Speed, scroll.TileSizeX) = (0.8f, 0.5f);

        new GameObject("ReadyScreen").AddComponent<ReadyScreen>().transform.position = new(0, 5, 0);

        var screen = new GameObject("ScoreScreen") { tag = "ScoreScreen" };
        screen.transform.position = new(5, 0, 0);
        screen.AddComponent<Animator>().enabled = false;
        menu = screen.AddComponent<ScoreScreenMenu>();
        (menu.CurrentScore, menu.RecordScore, menu.Medal) = (Scores(screen), Scores(screen), screen.AddComponent<SpriteRenderer>());
        menu.MedalSprites = [new("bronze"), new("silver"), new("gold")];
        // At world (5, -0.5) until the screen moves to x 0; only then can a tap at 0 -0.5 land in
        // its 0.4 by 0.2 box.
        Box("Button", null, 0, -0.5f, 0.4f, 0.2f, screen).AddComponent<RestartButton>();
    }
}
