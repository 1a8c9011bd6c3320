using System;
using System.Diagnostics;
using System.IO;
using Newtonsoft.Json;
using Xunit;

// The start as a user runs it: the host process, twice on one save folder.
public class StartTests
{
    static string RunHost(string dataDir)
    {
        var info = new ProcessStartInfo("dotnet", "Host.dll 900")
        {
            WorkingDirectory = AppContext.BaseDirectory,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        info.Environment["GAME_DATA_DIR"] = dataDir;
        using var host = Process.Start(info);
        string log = host.StandardOutput.ReadToEnd();
        host.WaitForExit();
        Assert.Equal(0, host.ExitCode);
        return log;
    }

    static PlayerData ReadSave(string dataDir)
    {
        string saved = ES2.Load<string>(Path.Combine(dataDir, "playerData.sav"));
        return JsonConvert.DeserializeObject<PlayerData>(SaveManager.DecodeAndUncompressString(saved));
    }

    [Fact]
    public void StartReachesTheDecorMenuAndTheNextStartLoadsTheSave()
    {
        string dataDir = Path.Combine(Path.GetTempPath(), "game-start-" + Guid.NewGuid().ToString("N"));
        string log = RunHost(dataDir);
        Assert.Contains("Host: scene TitleScene", log);
        Assert.Contains("Host: scene DecorScene", log);
        PlayerData first = ReadSave(dataDir);
        Assert.Equal("Guest", first.playerName);
        Assert.NotEqual(DateTime.MinValue, first.firstDayPlayed);

        RunHost(dataDir);
        Assert.Equal(first.firstDayPlayed, ReadSave(dataDir).firstDayPlayed);
    }
}
