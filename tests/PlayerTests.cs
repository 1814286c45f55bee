/*
 * Checks the player's level-up popup and save, and the audio manager's menu music, missing-sound
 * log and toggle-gated click sound.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : GameTest
{
    [Fact]
    public void J10_XpPastTheRequirementLevelsUpWithAPopupAndSaves()
    {
        FirstScene();
        PlayerStats.instance.playerXP = 60;
        // Deleting the save first means the file read later was written by the level-up.
        File.Delete(saveFolder + "/playerStats.sav");
        Host.Frame();

        Assert.Equal(2, PlayerStats.instance.playerLevel);
        Assert.Equal(1, PlayerStats.instance.skillPoints);
        // 60 XP gives one level with 10 left over, so going from level 1 to 2 takes 50.
        Assert.Equal(10, PlayerStats.instance.playerXP);
        Assert.True(GameManager.instance.popupWindow.activeSelf);
        Assert.Equal("Congratulations! You reached level 2", GameManager.instance.popupMainText.text);
        Assert.Contains("\"playerLevel\":2", File.ReadAllText(saveFolder + "/playerStats.sav"));
        Frames(110);
        Assert.False(GameManager.instance.popupWindow.activeSelf);
    }

    [Fact]
    public void J30_MenuMusicPlaysWithoutRestartAndAnOffToggleIsSilent()
    {
        FirstScene();
        AudioSource music = AudioManager.instance.sounds.First(s => s.name == "Background music").source;
        AudioSource click = AudioManager.instance.sounds.First(s => s.name == "Button click 2").source;
        AudioManager.instance.Play("Lock in");
        Host.Make<MainMenuUI>();
        Assert.True(music.isPlaying);
        // Building the main menu starts the background music and leaves Lock in silent.
        Assert.False(AudioManager.instance.sounds.First(s => s.name == "Lock in").source.isPlaying);

        AudioManager.instance.Play("Not a sound");
        Assert.Contains("Sound: Not a sound not found!", Host.Log);

        var toggle = Host.Part<UnityEngine.UI.Toggle>();
        PlayAudioOnClick onToggle = toggle.gameObject.AddComponent<PlayAudioOnClick>();
        onToggle.PlayOnClick("Button click 2");
        // With the toggle off the call plays nothing; once it is on, the same call plays the
        // click.
        Assert.False(click.isPlaying);
        toggle.isOn = true;
        onToggle.PlayOnClick("Button click 2");
        Assert.True(click.isPlaying);
    }
}
