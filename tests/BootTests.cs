/*
 * Drives the game end to end through the Game helper, which boots it in a fresh save folder, runs
 * host commands one per line and keeps what the game printed. Calling game.Start again resets the
 * game's static fields and boots over the same folder, so any assertion made after it checks what
 * was read back from the saved PlayerPrefs, not what stayed in memory. The tests cover the
 * first-run profile, quitting on Escape, saved sound and music settings, and the language chosen
 * at start.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class BootTests
{
    [Fact]
    public void FirstStartMakesProfileAndSecondStartReadsIt()
    {
        using (var game = new Game())
        {
            Assert.Contains("[android] Login()", game.Output);
            Assert.Equal("UI", Application.loadedLevelName);
            Assert.Equal("Best:0m", Game.Text("Best_0"));
            string saved = PlayerPrefs.GetString("UserData");
            Assert.Contains("\"carList\":[{\"carID\":1", saved);
            Assert.Contains("\"mapList\":[{\"mapID\":0", saved);
            Assert.True(PlayerPrefs.HasKey("FirstStartTime"));

            string prefs = Path.Combine(game.Folder, "PlayerPrefs.json");
            // The profile is stored as a JSON string inside PlayerPrefs.json, so its quotes appear
            // escaped as \" in the file. The replacement targets that escaped text and changes
            // coin 0 to 777, and the second Start must then load 777 from disk.
            File.WriteAllText(prefs, File.ReadAllText(prefs).Replace("\\\"coin\\\":0", "\\\"coin\\\":777"));
            game.Start();
            Assert.Equal(777, Global.myUserData.coin);
        }
    }

    [Fact]
    public void EscapeSavesAndAsksAndroidToQuit()
    {
        using (var game = new Game())
        {
            Global.myUserData.coin = 5;
            string output = game.Run("key Escape down\nframes 1");
            Assert.Contains("[android] AppQuit()", output);
            Assert.Contains("\"coin\":5", PlayerPrefs.GetString("UserData"));
        }
    }
}

public class SettingsTests
{
    [Fact]
    public void TogglesAreSavedReadBackAndSwitchTheMusic()
    {
        using (var game = new Game())
        {
            AudioSource music = Game.Find<AudioSource>("Music");
            Assert.True(music.isPlaying);
            game.Run("click Canvas SystemSettings\nframes 1\ntoggle MusicToggle\nclick Canvas MusicSettings\ntoggle SoundToggle\nclick Canvas SoundSettings\nframes 1");
            Assert.False(music.isPlaying);
            Assert.Contains("\"SoundPlay\":0,\"MusicPlay\":0,\"UpdaMusic\":0", PlayerPrefs.GetString("UserData"));

            game.Start();
            game.Run("click Canvas SystemSettings\nframes 1");
            Assert.True(Game.Find<UnityEngine.UI.Toggle>("MusicToggle").isOn);
            Assert.True(Game.Find<UnityEngine.UI.Toggle>("SoundToggle").isOn);
            game.Run("toggle MusicToggle\nclick Canvas MusicSettings\nclick Canvas BackButton\nframes 1");
            Assert.True(Game.Find<AudioSource>("Music").isPlaying);
            Assert.Equal("SelectMap", Global.CurrentUI);
        }
    }

    /// <summary>
    /// German stands for a language other than English. It gets the same Chinese text as
    /// ChineseSimplified, so only English yields "Best:0m".
    /// </summary>
    [Theory]
    [InlineData("English", "Best:0m")]
    [InlineData("ChineseSimplified", "最远距离:0米")]
    [InlineData("German", "最远距离:0米")]
    public void LanguagePicksEnglishOnlyForEnglish(string language, string best)
    {
        using (var game = new Game(language))
        {
            game.Run("click Canvas SelectMap 1\nframes 1");
            Assert.Equal(best, Game.Text("Best_0"));
        }
    }
}
