/*
 * Each test builds objects, sets Input fields, runs frames through PlayerLoop and then checks
 * transforms, GUI labels, particle flags or the text written to the console. Sound playback shows
 * up as printed lines such as "sound horn at (1.00, 2.00, 0.00)", so redirecting the console lets
 * tests assert on audio. The constructor resets the shared static state before any object is made,
 * and the static import lets tests call Run(seconds) without a prefix.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static UnityEngine.PlayerLoop;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays a scene as the Unity player would: objects built, input set, frames stepped, messages sent.
public class ScriptTests
{
    /// <summary>
    /// Collects everything written to the console during one test; clearing its StringBuilder drops
    /// earlier text so a later check sees only new output.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    /// <summary>
    /// xUnit builds a new instance per test, so this runs before each one; Reset must precede Add
    /// so the camera joins the fresh scene, 10 units behind the z=0 plane.
    /// </summary>
    public ScriptTests()
    {
        PlayerLoop.Reset();
        Console.SetOut(output);
        Add("Main Camera", 0, 1, -10).AddComponent<Camera>();
    }

    static GameObject Add(string name, float x = 0, float y = 0, float z = 0)
    {
        var o = new GameObject(name);
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    /// <summary>
    /// Queues the key and then runs exactly one frame so the scripts see the press.
    /// </summary>
    static void Press(KeyCode key)
    {
        Input.keysDown.Add(key);
        PlayerLoop.Step();
    }

    [Fact]
    public void LaDropDragsTheObjectKeepingTheGrabOffsetWithTheCursorHidden()
    {
        var box = Add("Box", 1, 2);
        box.AddComponent<LaDrop>();
        // Grabbing at x=1.5 on a box at x=1 gives a -0.5 offset, so moving the cursor to (3.5, 0)
        // must put the box at (3, 0).
        Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(1.5f, 2, 0));
        box.SendMessage("OnMouseDown");
        Assert.False(Cursor.visible);
        Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(3.5f, 0, 0));
        box.SendMessage("OnMouseDrag");
        Assert.Equal(3, box.transform.position.x, 0.001);
        Assert.Equal(0, box.transform.position.y, 0.001);
        box.SendMessage("OnMouseUp");
        Assert.True(Cursor.visible);
    }

    [Fact]
    public void ParticleTriggerStartsSilentAndYPlaysTheChildsParticles()
    {
        var fx = Add("Fx");
        fx.AddComponent<ParticleTrigger>();
        var particles = Add("Particles").AddComponent<ParticleSystem>();
        particles.transform.SetParent(fx.transform);
        // One frame before any key, so the silent start is checked after setup has run.
        PlayerLoop.Step();
        Assert.False(particles.enableEmission || particles.isPlaying);
        Press(KeyCode.Y);
        Assert.True(particles.enableEmission && particles.isPlaying);
    }

    [Fact]
    public void ParticleTriggerFindsTheSceneObjectNamed呼死ElseYDoesNothing()
    {
        Add("Fx").AddComponent<ParticleTrigger>();
        var particles = Add("呼死").AddComponent<ParticleSystem>();
        PlayerLoop.Step();
        Press(KeyCode.Y);
        Assert.True(particles.isPlaying);

        // Second half: the scene no longer holds an object with that name, and Y must neither
        // print nor throw.
        PlayerLoop.Reset();
        Add("Fx").AddComponent<ParticleTrigger>();
        output.GetStringBuilder().Clear();
        PlayerLoop.Step();
        Press(KeyCode.Y);
        Assert.Empty(output.ToString());
    }

    [Fact]
    public void ShowWhoAmILabelsTheNameAtStartAndForTwentyEightSecondsFromTheFirstMouseEnter()
    {
        var me = Add("Me");
        me.AddComponent<ShowWhoAmI>();
        // The name label is still up at 3.72 s and gone by 3.92 s, so the start window closes
        // between them.
        Run(3.72f);
        Assert.Equal("Me", Assert.Single(GUI.labels).text);
        Run(0.2f);
        Assert.Empty(GUI.labels);
        me.SendMessage("OnMouseEnter");
        Run(20);
        Assert.Single(GUI.labels);
        // A second enter at about 23.9 s does not restart the window: 8.1 s later (28.1 s after
        // the first enter) the label is gone, while a third enter opens a new one.
        me.SendMessage("OnMouseEnter");
        Run(8.1f);
        Assert.Empty(GUI.labels);
        me.SendMessage("OnMouseEnter");
        Run(20);
        Assert.Single(GUI.labels);
    }

    [Fact]
    public void SoundTriggerPlaysTheClipOnGOnceAtATimeAndNotWithoutAClip()
    {
        var trigger = Add("Horn", 1, 2).AddComponent<SoundTrigger>();
        trigger.sound = new AudioClip { name = "horn", length = 1 };
        // Two presses in a row give one line, because the one-second clip is still playing.
        Press(KeyCode.G);
        Press(KeyCode.G);
        Assert.Equal("sound horn at (1.00, 2.00, 0.00)", output.ToString().Trim());
        Run(1.1f);
        Press(KeyCode.G);
        Assert.Equal(2, output.ToString().Split("sound horn").Length - 1);
        // Waiting 1.1 s first lets the last play end, so the later silence comes from the null
        // clip rather than a busy one.
        trigger.sound = null;
        Run(1.1f);
        output.GetStringBuilder().Clear();
        Press(KeyCode.G);
        Assert.Empty(output.ToString());
    }

    [Fact]
    public void BonbonPlaysAiaiWhereTheColliderEnters()
    {
        var candy = Add("Bonbon").AddComponent<bonbon>();
        candy.aiai = new AudioClip { name = "aiai" };
        var ball = Add("Ball", 4, -2).AddComponent<Collider>();
        // Setup frame before the trigger message; the clip must play at the ball's position, not
        // the bonbon's.
        PlayerLoop.Step();
        candy.gameObject.SendMessage("OnTriggerEnter", ball);
        Assert.Equal("sound aiai at (4.00, -2.00, 0.00)", output.ToString().Trim());
    }

    [Fact]
    public void GuiRightLeftShrinksTheTitleDriftsItDownThenBouncesItSideways()
    {
        var title = Add("Title").AddComponent<GUIText>();
        title.gameObject.AddComponent<guiRightLeft>();
        // Starts at MaxValue so the first sample passes; the samples at 0.5, 1.5, 2.5 and 3.5 s
        // must show sizes 58, 50, 38, 28 with y strictly falling.
        var y = float.MaxValue;
        foreach (var size in new[] { 58, 50, 38, 28 })
        {
            Run(0.5f);
            Assert.Equal(size, title.fontSize);
            Assert.True(title.transform.position.y < y);
            y = title.transform.position.y;
            Run(0.5f);
        }
        // By 5.5 s the size is 18; x must then rise over the next 17 s and fall over the 8 s after
        // that.
        Run(1.5f);
        Assert.Equal(18, title.fontSize);
        var x = title.transform.position.x;
        Run(17);
        Assert.True(title.transform.position.x > x);
        x = title.transform.position.x;
        Run(8);
        Assert.True(title.transform.position.x < x);
    }

    [Fact]
    public void ObjRightLeftStartsMidwayAndTurnsAtTheBoundsTakenFromTheScreen()
    {
        var mover = Add("Mover");
        mover.AddComponent<objRightLeft>();
        // Depth 10 from the camera at z=-10 reaches the z=0 plane; the bounds sit at a fifth of
        // the screen width and 133 pixels right of centre.
        var left = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 5, 0, 10)).x;
        var right = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2 + 133, 0, 10)).x;
        PlayerLoop.Step();
        Assert.Equal((left + right) / 2, mover.transform.position.x, 0.1);
        float min = float.MaxValue, max = float.MinValue;
        // 500 frames must be enough for the mover to reach both bounds.
        for (var i = 0; i < 500; i++)
        {
            PlayerLoop.Step();
            min = MathF.Min(min, mover.transform.position.x);
            max = MathF.Max(max, mover.transform.position.x);
        }
        Assert.Equal(left, min, 0.1);
        Assert.Equal(right, max, 0.1);
    }

    [Fact]
    public void ObjUpDownTurnsAtMinAndPHoldsItStill()
    {
        var lift = Add("Lift");
        lift.AddComponent<objUpDown>();
        var min = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height / 8, 10)).y;
        var lowest = float.MaxValue;
        for (var i = 0; i < 100; i++)
        {
            PlayerLoop.Step();
            lowest = MathF.Min(lowest, lift.transform.position.y);
        }
        // The tight tolerance means the lift stops at min rather than overshooting it.
        Assert.Equal(min, lowest, 0.0001);
        Press(KeyCode.P);
        var held = lift.transform.position;
        // While held, a full second of frames must leave the position unchanged; the second P
        // resumes and its own frame already moves the lift.
        Run(1);
        Assert.Equal(held, lift.transform.position);
        Press(KeyCode.P);
        Assert.NotEqual(held, lift.transform.position);
    }

    [Fact]
    public void GGGRunsWithTheHorizontalAxisAndJumpsOnReleasingJump()
    {
        var player = Add("Player");
        var body = player.AddComponent<Rigidbody2D>();
        var animator = player.AddComponent<Animator>();
        var runner = player.AddComponent<GGG>();
        Input.axes["Horizontal"] = -0.5f;
        PlayerLoop.Step();
        // With axis -0.5, velocity x is -0.5 × speedX while sp gets the magnitude, 0.5 × speedX.
        Assert.Equal(-0.5f * runner.speedX, body.velocity.x);
        Assert.Equal(0.5f * runner.speedX, animator.GetFloat("sp"));
        Input.buttonsUp.Add("Jump");
        PlayerLoop.Step();
        // Releasing Jump sets vertical velocity to fff times that frame's deltaTime.
        Assert.Equal(runner.fff * Time.deltaTime, body.velocity.y, 0.001);
    }

    [Fact]
    public void YYYFlipsTheScaleWhenTheAxisChangesSignAndKeepsItAtZero()
    {
        var player = Add("Player");
        player.AddComponent<YYY>();
        Input.axes["Horizontal"] = -1;
        Run(0.04f);
        Assert.Equal(-1, player.transform.localScale.x);
        Input.axes["Horizontal"] = 0;
        // An axis of zero keeps the last facing; only a sign change flips the scale.
        PlayerLoop.Step();
        Assert.Equal(-1, player.transform.localScale.x);
        Input.axes["Horizontal"] = 1;
        PlayerLoop.Step();
        Assert.Equal(1, player.transform.localScale.x);
    }
}
