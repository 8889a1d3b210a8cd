/*
 * Checks the menu, settings, intro and credits scripts by building each through Script, driving
 * Host frames and reading the engine state that the stubs keep. Settings wires a settings object
 * as its scene would: a profile with one effect of each of four types, an Animator on runBob, and
 * every toggle and slider bound to its handler. A test that sets a control's value therefore runs
 * that handler, though only when the value changes. Watch steps frames and records each new text
 * with the time it shows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    /// <summary>The settings menu as its scene holds it: the profile's four effects and the controls bound.</summary>
    private static settings Settings() => Script<settings>(s =>
    {
        // The profile is created here because the script reads its effects, and Effect later reads
        // back through this same field, so the asserts see the objects the script changed.
        var profile = Field<PostProcessVolume>(s, "postProcessVolume").profile = new PostProcessProfile();
        profile.AddSettings<AmbientOcclusion>();
        profile.AddSettings<Bloom>();
        profile.AddSettings<ChromaticAberration>();
        profile.AddSettings<MotionBlur>();
        s.runBobAnim = s.runBob.AddComponent<Animator>();
        // A stub toggle raises onValueChanged only when isOn changes, so setting a toggle to the
        // value it already holds calls no handler.
        Field<Toggle>(s, "ambToggle").onValueChanged.AddListener(s.ToggleAmb);
        Field<Toggle>(s, "bloomToggle").onValueChanged.AddListener(s.ToggleBloom);
        Field<Toggle>(s, "chroabToggle").onValueChanged.AddListener(s.ToggleChroab);
        Field<Toggle>(s, "blurToggle").onValueChanged.AddListener(s.ToggleBlur);
        Field<Toggle>(s, "bobToggle").onValueChanged.AddListener(s.ToggleBob);
        Field<Toggle>(s, "subToggle").onValueChanged.AddListener(s.ToggleSub);
        s.volumeSlider.onValueChanged.AddListener(s.VolumeChange);
        s.qualitySlider.onValueChanged.AddListener(s.QualityChange);
    });

    private static T Effect<T>(settings s) where T : PostProcessEffectSettings =>
        Field<PostProcessVolume>(s, "postProcessVolume").profile.TryGetSettings(out T effect) ? effect : null;

    /// <summary>Runs the text scene, noting each text as it appears with the second it appears at.</summary>
    private static List<(double time, string text)> Watch(Func<string> text, float seconds)
    {
        var seen = new List<(double, string)>();
        string last = "";
        // Frame counts from 0, so the recorded time frame * Step is the start of the frame in
        // which a text first shows. Rounding it to two places lets the tests compare it with exact
        // values such as 1.0 and 32.5.
        for (int frame = 0; frame * Step < seconds; frame++)
        {
            Host.Frame(Step);
            // A text counts only when it is not empty and differs from the text after the previous
            // frame. A cleared text between two lines is not recorded, and a line shown again
            // after a clear is recorded again.
            if (text() != last && text() != "")
            {
                seen.Add((Math.Round(frame * Step, 2), text()));
            }
            last = text();
        }
        return seen;
    }

    [Fact]
    public void MenuStartsTheGameShowsCreditsAndQuits()
    {
        var m = Script<menu>();
        // The cursor is locked and hidden first, so finding it free and visible after one frame
        // shows that the menu script set it.
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
        Run(Step);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Assert.True(Cursor.visible);

        m.StartGame();
        Assert.Equal("intro", Scene);
        Assert.False(Cursor.visible);
        // No frame runs between these calls, because the stub's LoadScene changes the active scene
        // at once.
        m.Credits();
        Assert.Equal("credits", Scene);

        bool quit = false;
        // The handler is held in a variable so the same delegate can be removed, since
        // Application.quitting is static and would otherwise stay bound.
        Action quitting = () => quit = true;
        Application.quitting += quitting;
        m.QuitGame();
        Application.quitting -= quitting;
        Assert.True(quit);
    }

    [Fact]
    public void SettingsStoreDefaultsApplyChoicesAndKeepThemOverAReload()
    {
        var s = Settings();
        foreach (var key in new[] { "amb", "bloom", "chroab", "blur", "bob", "sub" })
        {
            Assert.Equal(1, PlayerPrefs.GetInt(key));
        }
        Assert.Equal(1f, PlayerPrefs.GetFloat("audio"));
        Assert.Equal(3f, PlayerPrefs.GetFloat("quality"));
        Assert.True(Effect<Bloom>(s).active && Effect<MotionBlur>(s).active);
        Assert.True(settings.isBobOn && s.runBob.GetComponent<Animator>().enabled && s.subtitles.active);
        Assert.Equal(3f, s.qualitySlider.value);

        // The toggle starts on from the stored 1, so turning it off is a change and ToggleBloom
        // runs.
        Field<Toggle>(s, "bloomToggle").isOn = false;
        s.volumeSlider.value = 0.4f;
        s.qualitySlider.value = 1f;
        Assert.False(Effect<Bloom>(s).active);
        Assert.Equal(0, PlayerPrefs.GetInt("bloom"));
        Assert.Equal(0.4f, AudioListener.volume);
        Assert.Equal(0.4f, PlayerPrefs.GetFloat("audio"));
        // The level is still 0 right after the slider moves and becomes 1 only after a frame, so
        // the test expects the quality to be applied during a frame.
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        Run(Step);
        Assert.Equal(1, QualitySettings.GetQualityLevel());

        var reloaded = Settings();
        Assert.False(Effect<Bloom>(reloaded).active || Field<Toggle>(reloaded, "bloomToggle").isOn);
        Assert.True(Effect<AmbientOcclusion>(reloaded).active);
        Assert.Equal(0.4f, reloaded.volumeSlider.value);
        Assert.Equal(1f, reloaded.qualitySlider.value);
    }

    [Fact]
    public void StoredZerosTurnEffectsBobAndSubtitlesOffAtLoad()
    {
        // The bloom key is left unset, so its effect should come up on by default.
        foreach (var key in new[] { "amb", "chroab", "blur", "bob", "sub" })
        {
            PlayerPrefs.SetInt(key, 0);
        }
        var s = Settings();
        Assert.False(Effect<AmbientOcclusion>(s).active || Effect<ChromaticAberration>(s).active || Effect<MotionBlur>(s).active);
        Assert.True(Effect<Bloom>(s).active);
        Assert.False(settings.isBobOn || s.runBob.GetComponent<Animator>().enabled || s.subtitles.active);
        Assert.False(Field<Toggle>(s, "subToggle").isOn);
    }

    [Fact]
    public void OptionsReplaceTheMenuAndBackOrEscapeRestoreIt()
    {
        var s = Settings();
        s.Options();
        Assert.True(s.opt.active);
        Assert.False(s.bg.active || s.Btns.active || s.stoppedTxt.active);
        s.Back();
        Assert.False(s.opt.active);
        Assert.True(s.bg.active && s.Btns.active && s.stoppedTxt.active);

        s.Options();
        Press(KeyCode.Escape);
        Assert.False(s.opt.active);
        Assert.True(s.bg.active && s.Btns.active && s.stoppedTxt.active);
    }

    [Fact]
    public void IntroTellsTheSixLinesOnTheirTimerThenLoadsPart1()
    {
        var s = Script<intro>();
        var lines = Watch(() => s.Text.text, 31.95f);
        // There are six lines, at 1, 6, 11, 16, 20 and 26 seconds. Watch stops just short of 32
        // seconds, so Part_1 has not loaded yet.
        Assert.Equal(new[] { 1.0, 6, 11, 16, 20, 26 }, lines.ConvertAll(l => l.time));
        Assert.Equal("My son James keeps talking about this Clown named Laughing Jack.", lines[0].text);
        Assert.Equal("But everything is black and white.", lines[5].text);
        Assert.NotEqual("Part_1", Scene);
        Run(0.1f);
        Assert.Equal("Part_1", Scene);
    }

    [Fact]
    public void CreditsRollToTheThanksThenLoadTheMenu()
    {
        var s = Script<credits>();
        var lines = Watch(() => s.creditsText.text, 37.85f);
        // There are eleven texts, the last two at 28 and 32.5 seconds. The menu loads only in the
        // tenth of a second after 37.85.
        Assert.Equal(11, lines.Count);
        Assert.Equal(1.0, lines[0].time);
        Assert.Equal((28.0, "developed by Alex Example"), lines[9]);
        Assert.Equal((32.5, "thanks for playing!"), lines[10]);
        Assert.NotEqual("menu", Scene);
        Run(0.1f);
        Assert.Equal("menu", Scene);
    }
}
