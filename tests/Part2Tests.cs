/*
 * Checks the second part's scripted scenes: each script is built with Script, then driven with
 * trigger messages, key presses and timed frames, and the test asserts on the texts, animator
 * states, audio sources and objects it changes. Each At measures from the end of the step before
 * it and fails if the event shows a frame early or is still missing at that second, so delays add
 * up along a test. Static flags such as toyCar.grabbed are reset by the Play constructor, so no
 * test sees another's state.
 */
using UnityEngine;
using Xunit;

public class Part2Tests : Play
{
    [Fact]
    public void Part2StartsWithTheLaughObjective()
    {
        var s = Script<startOfPart2>();
        // One frame runs before the check, so the objective is expected after the first frame, not
        // at activation.
        Run(Step);
        Assert.Equal("Investigate the laugh.", s.objective.text);
    }

    [Fact]
    public void ToyCarIsPickedUpWithALineThatFades()
    {
        var car = Script<toyCar>();
        // Enter defaults to the "MainCamera" tag, so the pickup reacts to the camera's collider,
        // unlike the "Player" triggers below.
        Enter(car);
        Assert.Equal("Toy Car", car.itemText.text);
        Press(KeyCode.E);
        Assert.Equal("Isn't that my son's Toy Car?", car.dialogue.text);
        Assert.Equal("Explore the place further.", car.objective.text);
        Assert.True(toyCar.grabbed);
        // The line must still show at 2.99 s after the press and be empty at 3 s.
        At(3f, () => car.dialogue.text == "");
    }

    [Fact]
    public void ToyCarCannotBePickedUpTwice()
    {
        var car = Script<toyCar>();
        Enter(car);
        Press(KeyCode.E);
        Run(3f);
        Exit(car);
        // A marker objective lets the last assert prove that a second press leaves the objective
        // alone.
        car.objective.text = "next";
        Enter(car);
        Assert.Equal("", car.itemText.text);
        // interact is forced on, so only the grabbed flag can be what blocks the second pickup.
        car.interact = true;
        Press(KeyCode.E);
        Assert.Equal("", car.dialogue.text);
        Assert.Equal("next", car.objective.text);
    }

    [Fact]
    public void Door1PlaysItsCutsceneAndPutsThePlayerBack()
    {
        // Script leaves filled game objects inactive, so the player is shown first to let the test
        // see the press hide it.
        var door = Script<door1>(s => Show(s.player));
        Enter(door);
        Assert.Equal("Open", door.itemText.text);
        Press(KeyCode.E);
        Assert.False(door.player.active);
        Assert.True(door.cutsceneCam.active && In(door.cutscene, "doorOpen") && In(door.door, "open"));
        // The delays chain: open sound at 0.1 s, slam at 1.6 s and player back at 2.1 s after the
        // press.
        At(0.1f, () => door.doorOpen.isPlaying);
        At(1.5f, () => door.doorSlam.isPlaying);
        At(0.5f, () => door.player.active);
        Assert.True(door.light.active);
        Assert.False(door.cutsceneCam.active);
        // Exact float equality means the player is placed at these literal coordinates, not moved
        // there.
        Assert.Equal(-57.23f, door.player.transform.position.x);
        Assert.Equal(129.35f, door.player.transform.position.z);
    }

    [Fact]
    public void MusicTriggerPlaysOnce()
    {
        var trigger = Script<musicTrigger>();
        Run(Step);
        // A camera collider must not start the music; only the "Player" tag does.
        Enter(trigger, "MainCamera");
        Assert.False(trigger.music.isPlaying);
        Enter(trigger, "Player");
        Assert.True(trigger.music.isPlaying);
        // Once stopped, the music stays off on a second Player entry, so the trigger fires a
        // single time.
        trigger.music.Stop();
        Enter(trigger, "Player");
        Assert.False(trigger.music.isPlaying);
    }

    [Fact]
    public void JumpscareTriggerSendsJackRunningAndSilencesTheAmbience()
    {
        var trigger = Script<jumpscareTrigger>();
        trigger.amb.Play();
        Enter(trigger, "Player");
        Assert.True(trigger.LJ.active && In(trigger.jackAnim, "running"));
        Assert.False(trigger.amb.isPlaying);
        Assert.Equal(0f, trigger.amb.volume);
        Assert.False(trigger.gameObject.active);
    }

    [Fact]
    public void ScareTriggerFlashesTheScareThenBringsTheAmbienceBack()
    {
        // LJ is shown first so the test can see the scare hide it.
        var scare = Script<scareTrigger>(s => Show(s.LJ));
        scare.amb.Play();
        // Playing then pausing the ambience lets the test see the scare resume it rather than
        // start it.
        scare.amb.Pause();
        Run(Step);
        Enter(scare, "Player");
        Assert.False(scare.LJ.active);
        Assert.True(scare.jumpscare.active && scare.wall.active && scare.scareSound.isPlaying);
        At(0.5f, () => !scare.jumpscare.active);
        Assert.True(scare.laugh.isPlaying);
        // The ambience resumes 1.5 s after entry at volume 0 and pitch 0.85; the kid laugh at 6.5
        // s finds it near 0.5, so it fades in.
        At(1f, () => scare.amb.isPlaying);
        Assert.Equal(0f, scare.amb.volume);
        Assert.Equal(0.85f, scare.amb.pitch);
        At(5f, () => scare.kidLaugh.isPlaying);
        Assert.InRange(scare.amb.volume, 0.49f, 0.51f);
    }

    [Fact]
    public void LJTriggerLaughsFadesAndLoadsPart3()
    {
        var trigger = Script<LJtrigger>(s => Show(s.player));
        trigger.amb.Play();
        trigger.laugh.Play();
        Run(Step);
        Enter(trigger, "Player");
        Assert.True(trigger.LJ.active && trigger.blocker.active && In(trigger.jackAnim, "laughing"));
        At(1f, () => trigger.kidLaugh.isPlaying);
        Assert.InRange(trigger.amb.volume, 0.39f, 0.41f);
        Assert.InRange(trigger.kidLaugh.pitch, 0.99f, 1.01f);
        Assert.InRange(trigger.laugh.pitch, 0.89f, 0.91f);
        // The player is hidden 5.5 s after entry, all three sounds stopped, and Part_3 loads 3 s
        // later.
        At(4.5f, () => !trigger.player.active);
        Assert.False(trigger.amb.isPlaying || trigger.kidLaugh.isPlaying || trigger.laugh.isPlaying);
        Assert.True(trigger.cutsceneCam.active);
        At(3f, () => Scene == "Part_3");
    }
}
