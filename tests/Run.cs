using System.Diagnostics;
using System.IO;
using Xunit;

// Each run is the example in a process of its own, as the README starts it: a new scene and device.
public static class Run
{
    public static string Example(string settings, params string[] messages)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true };
        start.ArgumentList.Add(typeof(Program).Assembly.Location);
        foreach (string message in messages)
            start.ArgumentList.Add(message);
        foreach (string setting in settings.Split(' ', System.StringSplitOptions.RemoveEmptyEntries))
            start.Environment[setting.Split('=')[0]] = setting.Substring(setting.IndexOf('=') + 1);
        using (Process process = Process.Start(start))
        {
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            Assert.Equal(0, process.ExitCode);
            return output;
        }
    }

    // A PlayerPrefs file holding these lines.
    public static string Prefs(params string[] lines)
    {
        string file = Path.GetTempFileName();
        File.WriteAllLines(file, lines);
        return file;
    }
}
