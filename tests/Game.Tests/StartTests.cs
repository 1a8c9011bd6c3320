/*
 * Starts the host process twice on one data folder and reads the save it leaves back into
 * PlayerData, checking that the first start writes a default save and the second keeps its first
 * day.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using Xunit;

// The start as a user runs it: the host process, twice on one save folder.
public class StartTests
{
    static PlayerData ReadSave(string dataDir)
    {
        // The stored string is decoded and uncompressed into JSON before deserializing.
        string saved = ES2.Load<string>(Path.Combine(dataDir, "playerData.sav"));
        return JsonConvert.DeserializeObject<PlayerData>(SaveManager.DecodeAndUncompressString(saved));
    }

    [Fact]
    public void StartReachesTheDecorMenuAndTheNextStartLoadsTheSave()
    {
        var (log, exitCode, dataDir) = GameRun.RunHost(null, "", "900");
        Assert.Equal(0, exitCode);
        Assert.Contains("Host: scene TitleScene", log);
        Assert.Contains("Host: scene DecorScene", log);
        PlayerData first = ReadSave(dataDir);
        Assert.Equal("Guest", first.playerName);
        Assert.NotEqual(DateTime.MinValue, first.firstDayPlayed);

        Assert.Equal(0, GameRun.RunHost(dataDir, "", "900").Item2);
        // An unchanged firstDayPlayed shows the second start loaded the save rather than creating
        // a new one.
        Assert.Equal(first.firstDayPlayed, ReadSave(dataDir).firstDayPlayed);
    }
}
