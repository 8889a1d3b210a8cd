/*
 * Checks the player scripts: walking and sprint speeds, mouse look, flashlight sway and bob,
 * head-bob animators, footstep volumes and the pause menu. Keys are held through Host and frames
 * run with Run, so each assert sees the state after a known number of frames. The static flags
 * playerMovement.sprinting, SprintBlock, settings.isBobOn and pause.isPaused link the scripts:
 * tests set them directly to drive one script without another. Sensitivity goes through
 * PlayerPrefs under "sens", which the two look scripts read and write.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : Play
{
    /// <summary>
    /// Script would put the controller on a separate object; the scene callback replaces it with
    /// one on the body itself, so moving the controller moves the body's transform.
    /// </summary>
    private static playerMovement Body() =>
        Script<playerMovement>(s => s.controller = s.gameObject.AddComponent<CharacterController>());

    [Fact]
    public void MovementGoesAlongTheFacingAtWalkingSpeed()
    {
        var body = Body();
        body.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
        Host.Hold(KeyCode.W);
        // A first frame runs before the timed second; 1 s at walking speed 3 along the facing
        // turned 90° about y ends at x 3, z 0.
        Run(Step);
        Run(1f);
        Assert.Equal(3f, body.transform.position.x, 3);
        Assert.Equal(0f, body.transform.position.z, 3);
    }

    /// <summary>
    /// Rows: walk 3; forward or back with a strafe key 2; sprint only when moving forward and not
    /// blocked, 5.5 straight or 4 with a strafe; Shift backwards, alone or blocked stays at 3 with
    /// sprinting false.
    /// </summary>
    [Theory]
    [InlineData(new[] { KeyCode.W }, false, 3f, false)]
    [InlineData(new[] { KeyCode.D }, false, 3f, false)]
    [InlineData(new[] { KeyCode.W, KeyCode.A }, false, 2f, false)]
    [InlineData(new[] { KeyCode.LeftShift, KeyCode.W }, false, 5.5f, true)]
    [InlineData(new[] { KeyCode.LeftShift, KeyCode.W }, true, 3f, false)]
    [InlineData(new[] { KeyCode.LeftShift, KeyCode.W, KeyCode.D }, false, 4f, true)]
    [InlineData(new[] { KeyCode.LeftShift, KeyCode.S }, false, 3f, false)]
    [InlineData(new[] { KeyCode.LeftShift, KeyCode.S, KeyCode.A }, false, 2f, false)]
    [InlineData(new[] { KeyCode.LeftShift }, false, 3f, false)]
    public void SpeedTable(KeyCode[] keys, bool sprintBlock, float speed, bool sprinting)
    {
        var body = Body();
        // One frame runs before the block flag and keys are set, so the checked values come from
        // the second frame.
        Run(Step);
        playerMovement.SprintBlock = sprintBlock;
        foreach (var key in keys)
        {
            Host.Hold(key);
        }
        Run(Step);
        Assert.Equal(speed, body.speed);
        Assert.Equal(sprinting, playerMovement.sprinting);
    }

    [Fact]
    public void MouseLookPitchesTheCameraTurnsTheBodyAndLocksTheCursor()
    {
        // The listener is wired in the scene callback, so changing the slider value reaches
        // SensChange.
        var look = Script<mouseLook>(s => s.sensSlider.onValueChanged.AddListener(s.SensChange));
        // With no stored value the sensitivity starts at 500 and is written to PlayerPrefs.
        Assert.Equal(500f, look.mouseSensitivity);
        Assert.Equal(500f, PlayerPrefs.GetFloat("sens"));
        look.sensSlider.value = 100f;
        Assert.Equal(100f, PlayerPrefs.GetFloat("sens"));

        Host.MoveMouse(2f, 0.5f);
        Host.Frame(0.1f);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        // At sensitivity 100 over 0.1 s, mouse y 0.5 gives 5° of pitch (shown as 355, looking up)
        // and mouse x 2 gives 20° of body yaw.
        Assert.Equal(355f, look.transform.localRotation.eulerAngles.x, 2);
        Assert.Equal(20f, look.player.rotation.eulerAngles.y, 2);
        Host.MoveMouse(0f, 20f);
        Host.Frame(0.1f);
        // A 20 move would give 200° of pitch; it stops at 270, that is −90°, so pitch is clamped.
        Assert.Equal(270f, look.transform.localRotation.eulerAngles.x, 1);
    }

    [Fact]
    public void MouseLook1TurnsWithTheStoredSensitivityAndLeavesTheCursor()
    {
        // The stored 200 is read at start: −1 and −0.5 over 0.1 s give −20° yaw (340) and 10°
        // pitch, and the cursor stays unlocked.
        PlayerPrefs.SetFloat("sens", 200f);
        var look = Script<mouseLook1>(s => s.sensSlider.onValueChanged.AddListener(s.SensChange));
        Host.MoveMouse(-1f, -0.5f);
        Host.Frame(0.1f);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Assert.Equal(10f, look.transform.localRotation.eulerAngles.x, 2);
        Assert.Equal(340f, look.player.rotation.eulerAngles.y, 2);
    }

    [Fact]
    public void FlashlightSwaysTowardTheMouseSmoothly()
    {
        var sway = Script<flashlightSway>(s =>
        {
            Set(s, "smooth", 10f);
            Set(s, "swayMultiplier", 2f);
        });
        Host.MoveMouse(5f, 0f);
        Host.Frame(0.05f);
        // 355 (−5°) fits a −10° target (mouse 5 × multiplier 2) reached halfway, since smooth 10 ×
        // 0.05 s is 0.5.
        Assert.Equal(355f, sway.transform.localRotation.eulerAngles.y, 2);
    }

    [Fact]
    public void FlashlightBobRunsFasterWhenSprintingAndIdlesAtHalfSpeed()
    {
        var bob = Script<flashlightBob>();
        playerMovement.sprinting = true;
        Host.Hold(KeyCode.W);
        Run(Step);
        Assert.True(bob.flashlightbobbing.GetBool("running"));
        // The bob animator runs at 0.5 while sprinting, 0.2 while walking and back at 0.5 when
        // idle.
        Assert.Equal(0.5f, bob.flashlightbobbing.speed);
        playerMovement.sprinting = false;
        Run(Step);
        Assert.Equal(0.2f, bob.flashlightbobbing.speed);

        Host.Release(KeyCode.W);
        Run(Step);
        Assert.True(bob.flashlightbobbing.GetBool("idle"));
        Assert.False(bob.flashlightbobbing.GetBool("running"));
        Assert.Equal(0.5f, bob.flashlightbobbing.speed);
    }

    [Fact]
    public void MoveBobLeansWithTheStrafeKeysOnlyWhenHeadBobIsOn()
    {
        var bob = Script<moveBob>();
        settings.isBobOn = true;
        Host.Hold(KeyCode.A);
        Run(Step);
        Assert.True(In(bob.movementBob, "left"));
        Host.Hold(KeyCode.D);
        Run(Step);
        // Holding A and D together cancels out to center; releasing A leaves right and clears the
        // left flag.
        Assert.True(In(bob.movementBob, "center"));
        Host.Release(KeyCode.A);
        Run(Step);
        Assert.True(In(bob.movementBob, "right"));
        Assert.False(bob.movementBob.GetBool("left"));

        // Turning head bob off returns the animator to center and clears the lean flags even with
        // D still held.
        settings.isBobOn = false;
        Run(Step);
        Assert.True(In(bob.movementBob, "center"));
        Assert.False(bob.movementBob.GetBool("right"));
    }

    [Fact]
    public void RunBobFollowsTheSprintingFlag()
    {
        var bob = Script<running>();
        playerMovement.sprinting = true;
        Run(Step);
        Assert.True(bob.runbob.GetBool("running"));
        playerMovement.sprinting = false;
        Run(Step);
        Assert.True(bob.runbob.GetBool("walking"));
        Assert.False(bob.runbob.GetBool("running"));
    }

    [Fact]
    public void FootstepsFadeBetweenWalkingRunningAndStanding()
    {
        var steps = Script<footsteps>();
        Host.Hold(KeyCode.W);
        Run(2f);
        // After 2 s walking the walk volume is near 0.2 and the run volume silent; after 2.5 s
        // sprinting they swap to about 0.35 and 0.
        Assert.InRange(steps.footstep.volume, 0.19f, 0.21f);
        Assert.True(steps.footstepRun.volume <= 0f);

        playerMovement.sprinting = true;
        Run(2.5f);
        Assert.InRange(steps.footstepRun.volume, 0.34f, 0.36f);
        Assert.True(steps.footstep.volume <= 0f);

        Host.Release(KeyCode.W);
        Run(1f);
        Assert.True(steps.footstep.volume <= 0f && steps.footstepRun.volume <= 0f);
    }

    [Fact]
    public void EscapePausesEverythingAndResumeOrQuitUndoIt()
    {
        var p = Script<pause>(s => Show(s.hud));
        AudioListener.pause = false;
        Press(KeyCode.Escape);
        // Pausing stops time and audio, frees and shows the cursor, hides the HUD; a second Escape
        // undoes each of these.
        Assert.True(pause.isPaused && p.pausemenu.active && AudioListener.pause && Cursor.visible);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Assert.False(p.hud.active);

        Press(KeyCode.Escape);
        Assert.False(pause.isPaused || p.pausemenu.active || AudioListener.pause || Cursor.visible);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.True(p.hud.active);

        Press(KeyCode.Escape);
        p.Resume();
        Assert.False(pause.isPaused || p.pausemenu.active);
        Press(KeyCode.Escape);
        // Quit clears the pause, restores time and audio, and loads "menu".
        p.Quit();
        Assert.False(pause.isPaused || AudioListener.pause);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("menu", Scene);
    }

    [Fact]
    public void WhilePausedOrBlockedTheKeysDoNothing()
    {
        // While pauseBlocker is active Escape does nothing.
        var p = Script<pause>(s => Show(s.pauseBlocker));
        Press(KeyCode.Escape);
        Assert.False(pause.isPaused);

        p.pauseBlocker.SetActive(false);
        var obj = Script<objectInteraction>(s => Show(s.obj));
        var car = Script<toyCar>();
        // Escape now pauses, and while paused E neither hides the object nor picks up the car.
        Press(KeyCode.Escape);
        Enter(obj);
        Enter(car);
        Press(KeyCode.E);
        Assert.True(obj.obj.active);
        Assert.False(toyCar.grabbed);
    }
}
