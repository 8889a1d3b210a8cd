/*
 * Checks the third part's scenes: waking up, grabbing the knife, breaking into the son's room, the
 * music speeding up and the last music box leading to the credits. knife.grabbed and
 * sonDoor.opened are static flags shared between scripts, so tests set them directly to reach a
 * later state without playing through. Each At counts from the end of the step before it, so the
 * asserted times form one timeline per test.
 */
using UnityEngine;
using Xunit;

public class Part3Tests : Play
{
    [Fact]
    public void Part3WakesUpBehindTheBlackScreenAndHandsOverToThePlayer()
    {
        var start = Script<part3Start>(s => Show(s.cutsceneCam));
        Run(Step);
        Assert.True(In(start.cutscene, "wakingUp") && start.blackscreen.active);
        Assert.Equal("Grab a knife from the kitchen.", start.objective.text);
        // The black screen clears 1 s after the first frame, and control returns at 3.5 s.
        At(1f, () => !start.blackscreen.active);
        Assert.True(start.flashlight.isPlaying);
        At(2.5f, () => start.player.active);
        Assert.False(start.cutsceneCam.active);
    }

    [Fact]
    public void KnifeIsGrabbedWithALineAndMovedAway()
    {
        var k = Script<knife>();
        Enter(k);
        Assert.Equal("Knife", k.itemText.text);
        Press(KeyCode.E);
        Assert.Equal("WHOEVER YOU ARE, YOU'RE NOT TAKING MY SON AWAY FROM ME.", k.dialogue.text);
        Assert.Equal("Get into your son's room.", k.objective.text);
        Assert.True(knife.grabbed);
        // The grabbed knife is moved to y 9999, out of the scene, rather than destroyed.
        Assert.Equal(9999f, k.transform.position.y);
        At(3f, () => k.dialogue.text == "");
    }

    [Fact]
    public void SonDoorWithoutTheKnifeOnlyWarns()
    {
        // knife.grabbed is false here, reset by the Play constructor.
        var door = Script<sonDoor>(s => Show(s.player));
        Enter(door);
        Press(KeyCode.E);
        Assert.Equal("I NEED TO GRAB A KNIFE.", door.infoText.text);
        Assert.False(sonDoor.opened || door.cutsceneCam.active);
        Assert.True(door.player.active);
        At(3f, () => door.infoText.text == "");
    }

    [Fact]
    public void SonDoorWithTheKnifeBreaksInAndGivesControlBack()
    {
        var door = Script<sonDoor>(s => Show(s.player, s.fallingStuff));
        door.music.Play();
        // Setting the static flag stands in for grabbing the knife.
        knife.grabbed = true;
        Enter(door);
        Press(KeyCode.E);
        Assert.True(sonDoor.opened && door.barrier.active && door.cutsceneCam.active);
        Assert.True(In(door.cutscene, "breakingIn") && In(door.door, "open"));
        Assert.False(door.player.active);
        At(0.1f, () => door.locked.isPlaying);
        At(2.27f, () => door.banging.isPlaying);
        // Stopping the banging lets the next At see it start again 0.95 s later, at 3.32 s after
        // the press.
        door.banging.Stop();
        At(0.95f, () => door.banging.isPlaying);
        At(2.7f, () => door.doorOpen.isPlaying);
        // By the door-open sound at 6.02 s the music and falling stuff are gone and the player,
        // still hidden, has already been placed at z 177.69.
        Assert.False(door.music.isPlaying || door.fallingStuff.active || door.player.active);
        Assert.Equal(177.69f, door.player.transform.position.z);
        At(4.98f, () => door.player.active);
        Assert.False(door.cutsceneCam.active);
    }

    [Fact]
    public void MusicSpeedsUpWithTheKnifeAndTheDoorUpToAboutTwoAndAHalf()
    {
        // Only the two static flags change between runs, so each pitch rise comes from one flag
        // turning true.
        var speedUp = Script<musicSpeedUp>();
        Run(Step);
        knife.grabbed = true;
        Run(5f);
        Assert.InRange(speedUp.music.pitch, 1.19f, 1.21f);
        sonDoor.opened = true;
        Run(5f);
        Assert.InRange(speedUp.music.pitch, 1.59f, 1.61f);
        Run(20f);
        // The narrow window after another 20 s expects the pitch to stop near 2.5 instead of
        // rising further.
        Assert.InRange(speedUp.music.pitch, 2.5f, 2.51f);
    }

    [Fact]
    public void WindingTheLastMusicBoxShowsJackAndEndsInTheCredits()
    {
        var box = Script<musicBoxEnd>(s => Show(s.player, s.rainAMB));
        box.music.Play();
        Run(Step);
        Enter(box);
        // E is held, not pressed, so winding goes on every frame until the scare.
        Host.Hold(KeyCode.E);
        Run(0.5f);
        Assert.True(box.music.isPlaying && box.music.volume > 0.3f);
        Assert.Equal(1f, box.handle.speed);
        // RunUntil returns seconds until triggered, at most 60; with the first half second the
        // hold must match timeUntilScare within two frames.
        float wound = 0.5f + RunUntil(() => box.triggered);
        Assert.InRange(wound, box.timeUntilScare - 0.02f, box.timeUntilScare + 0.02f);
        Assert.True(In(box.door, "open") && box.openSound.isPlaying && box.pauseBlocker.active);
        Assert.True(box.cutsceneCam.active && In(box.cutscene, "jackBehind"));
        Assert.False(box.player.active);
        // Jack appears 7.35 s after the trigger, the black screen at 16.85 s, the final text shows
        // from 17.85 s to 21.85 s, and credits load at 23.85 s.
        At(7.35f, () => box.jack.active);
        Assert.True(In(box.jackAnim, "idle") && box.fxMove.active);
        At(9.5f, () => box.blackscreen.active);
        Assert.False(box.rainAMB.active);
        At(1f, () => box.finalText.active);
        At(4f, () => !box.finalText.active);
        At(2f, () => Scene == "credits");
    }
}
