// SampleScene built in code, as its scene file would hold it, and the host's input: the part that
// the engine and the scene file play in the game.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Holds the objects that the host and the tests reach into; each Build makes a new one and points
/// Current at it.
/// </summary>
public class SampleScene
{
    public static SampleScene Current;
    public GameManager Manager;
    public ball Ball;
    public GameObject Paddle, Shadow, Go, Restart, Panel;
    public Text Score, Retries, Ready;

    public static SampleScene Open()
    {
        // Clear keeps Engine.frame and the static ad and sound counters, so these carry over into
        // the reopened scene.
        Engine.Clear();
        // A later LoadScene of this name runs Build again at the end of a frame, so a restart
        // produces a fresh SampleScene and a new Current.
        SceneManager.Register("SampleScene", () => Build());
        return Build();
    }

    static SampleScene Build()
    {
        var scene = Current = new SampleScene();
        var managerObject = new GameObject("GameManager");
        managerObject.AddComponent<AudioSource>();
        var manager = scene.Manager = managerObject.AddComponent<GameManager>();
        manager.retry = 3;
        manager.restup = Clip("restup");
        manager.die = Clip("die");

        var ballObject = Body("ball", new Vector3(0, 13.25f, 0), new Vector3(1, 1, 1));
        // Step moves only bodies that are not kinematic, so the ball hangs at its start until
        // isKinematic is cleared.
        ballObject.AddComponent<Rigidbody>().isKinematic = true;
        ballObject.AddComponent<SphereCollider>();
        ballObject.AddComponent<AudioSource>();
        var ball = manager.Ball = scene.Ball = ballObject.AddComponent<ball>();
        ball.gamemanager = manager;
        ball.wallhit = Clip("wallhit");
        ball.broken = Clip("broken");

        scene.Paddle = Body("board", new Vector3(0, -1.75f, 0), new Vector3(2, 0.25f, 2));
        scene.Paddle.AddComponent<BoxCollider>();
        scene.Paddle.AddComponent<board>().Ball = ball;
        // Each side gets one wall across x and one across z: the walls at x = ±6.5, one unit
        // thick, have inner faces at ±6, those at z = ±4.5 have them at ±4, and all span y from -4
        // to 96.
        foreach (var side in new[] { -1, 1 })
        {
            Body("wall", new Vector3(side * 6.5f, 46, 0), new Vector3(1, 100, 10)).AddComponent<BoxCollider>();
            Body("wall", new Vector3(0, 46, side * 4.5f), new Vector3(14, 100, 1)).AddComponent<BoxCollider>();
        }
        scene.Shadow = Body("shade", new Vector3(0, -1.5f, 0), new Vector3(1, 0.01f, 1));
        scene.Shadow.AddComponent<shade>().Ball = ball;

        var shard = Body("brokenGlass", Vector3.zero, new Vector3(1, 1, 1));
        shard.AddComponent<Renderer>();
        shard.AddComponent<brokenGlass>();
        var control = new GameObject("glasses");
        control.AddComponent<AudioSource>();
        control.AddComponent<glassControl>().hit = Clip("hit");
        var pane = Body("glass", Vector3.zero, new Vector3(2, 0.1f, 2));
        // The pane is parented to control before Prefab, so that removing control takes the pane
        // out of the scene with it.
        pane.transform.parent = control.transform;
        // A trigger, so Step lets the ball pass through and sends OnTriggerEnter instead of
        // pushing it back.
        pane.AddComponent<BoxCollider>().isTrigger = true;
        var glass = pane.AddComponent<glass>();
        // Since control is in the same copied tree as the pane, Instantiate of the control
        // template maps this field to the new copy; brokenGlassOBJ points outside that tree and
        // keeps naming the one shard template.
        glass.glassControlObj = control;
        glass.brokenGlassOBJ = Engine.Prefab(shard);
        manager.glasses = Engine.Prefab(control);

        var score = new GameObject("BreakTimes");
        scene.Score = score.AddComponent<Text>();
        score.AddComponent<BreakTimes>().gamemanager = manager;
        var retries = new GameObject("RetryPoint");
        scene.Retries = retries.AddComponent<Text>();
        retries.AddComponent<RetryPoint>().gamemanager = manager;
        var readyText = new GameObject("ready");
        scene.Ready = readyText.AddComponent<Text>();
        readyText.AddComponent<ready>().gamemanager = manager;

        scene.Go = new GameObject("GO");
        var go = manager.Go = scene.Go.AddComponent<GO>();
        go.Ball = ball;
        go.gamemanager = manager;
        scene.Restart = new GameObject("restart");
        manager.Restart = scene.Restart.AddComponent<restart>();
        scene.Panel = new GameObject("panel");
        scene.Panel.SetActive(false);
        new GameObject("blockPanel").AddComponent<blockPanel>().panelOBJ = scene.Panel;
        manager.ADS = new GameObject("ads").AddComponent<ads>();
        new GameObject("unityADS").AddComponent<unityADS>();
        return scene;
    }

    /// <summary>
    /// A clip carries only its name, which PlayOneShot records for the status line and the tests.
    /// </summary>
    static AudioClip Clip(string name) => new AudioClip { name = name };

    static GameObject Body(string name, Vector3 position, Vector3 scale)
    {
        var body = new GameObject(name);
        body.transform.position = position;
        body.transform.localScale = scale;
        return body;
    }

    public static void Run(int frames)
    {
        for (int i = 0; i < frames; i++) Engine.Frame();
    }

    // Press, move by dx, dy pixels, release: one frame each.
    public static void Drag(float dx, float dy)
    {
        // Frame 1: held with wasHeld still false makes GetMouseButtonDown true; frame 2 sees the
        // pointer moved by (dx, dy) while held; frame 3: released with wasHeld true makes
        // GetMouseButtonUp true.
        Input.held = true;
        Run(1);
        Input.mousePosition += new Vector3(dx, dy, 0);
        Run(1);
        Input.held = false;
        Run(1);
    }

    // A click plays one frame; a button takes it only while it is shown.
    public void ClickGo() => Engine.Frame(() =>
    {
        if (Go.activeInHierarchy) Go.GetComponent<GO>().OnClick();
    });

    public void ClickRestart() => Engine.Frame(() =>
    {
        if (Restart.activeInHierarchy) Restart.GetComponent<restart>().OnClick();
    });
}
