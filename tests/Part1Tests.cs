/*
 * Checks the Part 1 scripts: the music box that turns the night and then waits for its handle, the
 * randomly placed handle, the winding that leads to the scare and Part 2, the window trigger,
 * object interaction and LookAtPlayer. The box and the handle share only the static flags
 * musicBoxInteract.handleInteractable and handleFound, which the tests also set directly to reach
 * one script's branch without the other.
 */
using UnityEngine;
using Xunit;

public class Part1Tests : Play
{
    [Fact]
    public void MusicBoxTurnsTheNightFirstThenStartsTheWindingOnceTheHandleIsFound()
    {
        // The stage-1 houses and the smoke are shown first, so that hiding them on E can be seen.
        var box = Script<musicBoxInteract>(s => Show(s.house1stage1, s.house2stage1, s.house3stage1,
            s.house4stage1, s.house5stage1, s.house6stage1, s.smoke));
        // The last assert expects the player to end up at this z of 3.
        box.port.transform.position = new Vector3(1f, 2f, 3f);
        Enter(box);
        Assert.Equal("Connect", box.itemText.text);
        Press(KeyCode.E);
        Assert.Equal("Find the Missing Handle for the Music Box.", box.objective.text);
        Assert.Equal("Handle is missing.", box.infoText.text);
        Assert.Same(box.night, RenderSettings.skybox);
        Assert.Equal(Color.black, RenderSettings.fogColor);
        Assert.False(box.house1stage1.active || box.house6stage1.active || box.smoke.active);
        Assert.True(box.house1stage2.active && box.house6stage2.active && box.windowTrigger.active && box.advice.active);
        Assert.True(box.amb1.isPlaying && musicBoxInteract.handleInteractable);
        At(2.5f, () => box.infoText.text == "");
        Assert.True(box.nature.volume < 0.01f);

        // With the handle still missing, a second press of E must not restart the ambience that
        // was stopped.
        box.amb1.Stop();
        Press(KeyCode.E);
        Assert.False(box.amb1.isPlaying);

        // The flag is set directly, as the handle test below shows the handle script doing when
        // the handle is taken.
        musicBoxInteract.handleFound = true;
        Press(KeyCode.E);
        Assert.Equal("Wind up the Music Box.", box.objective.text);
        Assert.True(box.voices.isPlaying && box.eyes.active);
        At(4f, () => box.musicbox.active);
        Assert.Equal(3f, box.player.transform.position.z);
    }

    [Fact]
    public void HandleLiesAtARandomPlaceAndIsTakenOnceTheMusicBoxAsks()
    {
        var h = Script<handle>(s => Show(s.handleOBJ));
        Assert.InRange(h.handlePos, 1, 16);
        Assert.InRange(h.handleOBJ.transform.position.z, 112f, 160f);

        musicBoxInteract.handleInteractable = true;
        Enter(h);
        Assert.Equal("Handle", h.itemText.text);
        Press(KeyCode.E);
        Assert.Equal("Connect the Handle to the Music Box.", h.objective.text);
        Assert.True(musicBoxInteract.handleFound && h.children.active);
        Assert.False(h.handleOBJ.active);
        Assert.Equal("", h.itemText.text);
    }

    [Fact]
    public void HandleCannotBeTakenBeforeTheMusicBoxMadeItInteractable()
    {
        // Entering before handleInteractable is true shows no prompt. The test expects E to do
        // nothing even when the flag becomes true while the player is already inside.
        var h = Script<handle>(s => Show(s.handleOBJ));
        Enter(h);
        Assert.Equal("", h.itemText.text);
        musicBoxInteract.handleInteractable = true;
        Press(KeyCode.E);
        Assert.False(musicBoxInteract.handleFound);
        Assert.True(h.handleOBJ.active);
    }

    [Fact]
    public void WindingTheMusicBoxLeadsToTheScareAndPart2()
    {
        var box = Script<musicBoxPitching>(s =>
        {
            s.music.Play();
            Show(s.children, s.player);
        });
        box.voices.Play();
        box.amb.Play();
        Run(0.1f);
        Assert.False(box.music.isPlaying);
        Assert.InRange(box.timeUntilScare, 12, 15);

        Enter(box);
        Host.Hold(KeyCode.E);
        Run(1f);
        Assert.True(box.music.isPlaying && box.music.volume > 0.5f);
        Assert.Equal(1f, box.handle.speed);
        Assert.True(box.amb.pitch > 0.89f && box.amb.volume > 0.34f);
        Host.Release(KeyCode.E);
        Run(0.5f);
        Assert.False(box.music.isPlaying);
        Assert.Equal(0f, box.handle.speed);
        Assert.Equal("Wind", box.itemText.text);

        Host.Hold(KeyCode.E);
        // The earlier second of holding is added to the time RunUntil returns, and the half second
        // released is left out. The test thus expects the countdown to timeUntilScare to advance
        // only while E is held, with 0.02 seconds allowed for the frame length.
        float wound = 1f + RunUntil(() => box.triggered);
        Assert.InRange(wound, box.timeUntilScare - 0.02f, box.timeUntilScare + 0.02f);
        Assert.True(In(box.door, "open") && In(box.cutscene, "jboxscare"));
        Assert.True(box.jackPlush.active && box.cutsceneCam.active);
        Assert.False(box.voices.isPlaying || box.amb.isPlaying || box.children.active || box.player.active);
        At(3f, () => box.laugh.isPlaying);
        At(7f, () => Scene == "Part_2");
    }

    [Fact]
    public void WindowTriggerSwapsTheStagesWhenThePlayerEnters()
    {
        var w = Script<windowTrigger>(s => Show(s.stage1));
        Enter(w, "Player");
        Assert.False(w.stage1.active);
        Assert.True(w.stage2.active);
    }

    [Fact]
    public void ObjectInteractionHidesTheObjectOnE()
    {
        var o = Script<objectInteraction>(s => Show(s.obj));
        Enter(o);
        Assert.Equal("Object", o.itemText.text);
        Press(KeyCode.E);
        Assert.False(o.obj.active);
        Assert.Equal("", o.itemText.text);
    }

    [Fact]
    public void LookAtPlayerTurnsAboutTheVerticalAxisOnly()
    {
        // The object looks from its own transform.
        var look = Script<LookAtPlayer>(s => s.objlocation = s.transform);
        // Seen from the origin, (-4, 9, 4) gives a yaw of atan2(-4, 4) = -45°, which eulerAngles
        // reads as 315°. The 9 of height must not tilt the object, so x stays 0.
        look.target.position = new Vector3(-4f, 9f, 4f);
        Run(Step);
        Assert.Equal(315f, look.transform.rotation.eulerAngles.y, 2);
        Assert.Equal(0f, look.transform.rotation.eulerAngles.x, 2);
    }
}
