/*
 * Drives the intro scene through the Scenes helper and checks what the scene's singletons expose
 * afterwards. Each test first calls Scenes.Intro(), then advances simulated time with
 * Scenes.Run(seconds) or feeds input with Scenes.Tap. Assertions read the character's animator
 * triggers, audio sources and transforms. Angle and range tolerances absorb frame-stepped motion.
 */
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class IntroTests
{
    /// <summary>
    /// A getter rather than a cached field, so it returns the current Intro_Key._IK after each
    /// scene rebuild.
    /// </summary>
    static Intro_Key key { get { return Intro_Key._IK; } }

    [Fact]
    public void CharacterIdlesAndWatchesTheButterfly()
    {
        Scenes.Intro();
        // By 1.1 s the idle logic has fired the "Head" trigger and set a HeadPos float.
        Scenes.Run(1.1f);
        Assert.Contains("Head", key._animator.triggers);
        Assert.True(key._animator.floats.ContainsKey("HeadPos"));
        // One more second lets the eye settle within 10 degrees of the butterfly and the head
        // within a looser 30.
        Scenes.Run(1);
        Assert.True(Vector3.Angle(key.eyeR.forward, key.batterfly.position - key.eyeR.position) < 10);
        Assert.True(Vector3.Angle(key.head.forward, key.batterfly.position - key.head.position) < 30);
    }

    [Fact]
    public void AboScreamsWhenSoundIsOnThenHides()
    {
        Scenes.Intro();
        Scenes.Run(0.1f);
        Assert.True(AboControll._AC.GetComponent<AudioSource>().isPlaying);
        // By 5 s the Abo object has been deactivated.
        Scenes.Run(5);
        Assert.False(AboControll._AC.gameObject.activeSelf);

        // The same scene built with soundOn false must leave Abo's audio silent.
        Scenes.Intro(soundOn: false);
        Scenes.Run(0.1f);
        Assert.False(AboControll._AC.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void TapOnTheGroundMovesTheTargetAndTheEyes()
    {
        Scenes.Intro();
        Scenes.Run(0.1f);
        Transform target = IntroTarget._IT.target;
        // Projects the world point (1, 0, -3) through the main camera so the tap lands on that
        // ground spot.
        Vector2 ground = Scenes.ScreenPoint(Camera.main, new Vector3(1, 0, -3));
        // With the true argument, the sound at index 9 plays, the one at index 4 does not, and the
        // target keeps the z of -4 it returns to later.
        Scenes.Tap(ground, true);
        Assert.True(SoundList._SL.sounds[9].isPlaying);
        Assert.False(SoundList._SL.sounds[4].isPlaying);
        Assert.Equal(-4, target.position.z);

        // A plain tap moves the target onto the tapped point, to 3 decimals, and starts its
        // particles and the sound at index 4.
        Scenes.Tap(ground);
        Assert.Equal(1, target.position.x, 3);
        Assert.Equal(-3, target.position.z, 3);
        Assert.True(IntroTarget._IT.ps.isPlaying && SoundList._SL.sounds[4].isPlaying);
        // At 0.25 s the eyes follow the cursor target. Two seconds later the target is back at z
        // -4, and after 1.2 s more the eyes return to the butterfly.
        Scenes.Run(0.25f);
        Assert.Same(key.cursorTarget, key.eyeTarget);
        Scenes.Run(2);
        Assert.Equal(-4, target.position.z);
        Scenes.Run(1.2f);
        Assert.Same(key.batterfly, key.eyeTarget);
    }

    [Fact]
    public void GoButtonStartsTheRunOnce()
    {
        Scenes.Intro();
        Scenes.Run(0.1f);
        float keyX = key.transform.position.x, targetX = key.runTarget.position.x;
        IntroMenu._IM.GOButton();
        IntroMenu._IM.GOButton();
        Assert.Contains("PreRun", key._animator.triggers);
        Scenes.Run(0.4f);
        Assert.True(SoundList._SL.sounds[19].isPlaying);
        // Within 0.4 s the run target jumps 90 to 100 units along x. After another second the
        // character has covered about the same distance with every particle system playing.
        Assert.InRange(key.runTarget.position.x - targetX, 90, 100);
        Scenes.Run(1);
        Assert.Equal(new[] { "PreRun", "Run" }, key._animator.triggers.FindAll(t => t.Contains("Run")));
        Assert.True(SoundList._SL.sounds[11].isPlaying);
        Assert.InRange(key.transform.position.x - keyX, 90, 100);
        Assert.All(key.ps, ps => Assert.True(ps.isPlaying));
    }

    [Fact]
    public void ButterflyFliesInsideItsBox()
    {
        Scenes.Intro();
        Scenes.Run(0.02f);
        Vector3 start = key.batterfly.position;
        // 200 steps of 0.1 s give 20 s of flight, and every sampled position must stay inside the
        // box.
        for (int i = 0; i < 200; i++)
        {
            Scenes.Run(0.1f);
            Vector3 pos = key.batterfly.position;
            Assert.InRange(pos.x, -1.6f, 0.6f);
            Assert.InRange(pos.y, 0.3f, 2.6f);
            Assert.InRange(pos.z, -4.1f, -2.9f);
        }
        Assert.NotEqual(start, key.batterfly.position);
    }

    [Fact]
    public void MillTurnsTwentyDegreesASecond()
    {
        Scenes.Intro();
        Scenes.Run(1);
        // After one second the wings' forward vector is 20 degrees from world forward, within half
        // a degree.
        Assert.InRange(Vector3.Angle(Vector3.forward, Scenes.mill.wings.forward), 19.5f, 20.5f);
    }

    [Fact]
    public void JiggleShakesStopsAndResumes()
    {
        Scenes.Intro();
        Scenes.Run(0.02f);
        Vector3 start = Jiggle._J.transform.position;
        Scenes.Run(2);
        Vector3 shaken = Jiggle._J.transform.position;
        Assert.NotEqual(start, shaken);
        // Stop freezes the position and Init resumes the shaking.
        Jiggle._J.Stop();
        Scenes.Run(1);
        Assert.Equal(shaken, Jiggle._J.transform.position);
        Jiggle._J.Init();
        Scenes.Run(1);
        Assert.NotEqual(shaken, Jiggle._J.transform.position);
        // Seeding Random makes the 120 s of shaking repeatable; it must end within 0.2 of the
        // earlier shaken point.
        Random.InitState(3);
        Scenes.Run(120);
        Assert.True(Vector3.Distance(shaken, Jiggle._J.transform.position) < 0.2f);
    }
}
