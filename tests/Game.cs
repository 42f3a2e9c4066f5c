using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as host/ does, in a fresh working folder, and plays typed commands.</summary>
public class Game : IDisposable
{
    public readonly string folder = Path.Combine(Path.GetTempPath(), "vn_" + Guid.NewGuid().ToString("N"));
    public int exit_code;

    public Game() { Directory.CreateDirectory(folder); }

    /// <summary>Plays the commands, one a line; returns the screens printed, each starting "== time".</summary>
    public string[] Play(params string[] commands)
    {
        var info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "host.dll"))
        {
            WorkingDirectory = folder, RedirectStandardInput = true, RedirectStandardOutput = true,
            RedirectStandardError = true, StandardOutputEncoding = System.Text.Encoding.UTF8,
        };
        using (Process p = Process.Start(info))
        {
            p.StandardInput.Write(string.Join("\n", commands) + "\n");
            p.StandardInput.Close();
            var err = p.StandardError.ReadToEndAsync();
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            exit_code = p.ExitCode;
            log = err.Result;
            return output.Split("== time").Skip(1).ToArray();
        }
    }

    /// <summary>What the game logged (standard error) during the last Play.</summary>
    public string log;

    class Runner : UnityEngine.MonoBehaviour { }

    /// <summary>A fresh scene in this process for the game's static code: camera, Canvas, and the behaviour its coroutines run on.</summary>
    public static UnityEngine.MonoBehaviour Scene()
    {
        UnityEngine.EngineLoop.Reset();
        picture.pic_cach_list.Clear();
        new UnityEngine.GameObject("Main Camera").AddComponent<UnityEngine.Camera>();
        new UnityEngine.GameObject("Canvas").AddComponent<UnityEngine.Canvas>();
        return TextFormatter.main_mono = new UnityEngine.GameObject("runner").AddComponent<Runner>();
    }

    /// <summary>Presses the key for one frame in this process's scene, then lets 0.2 s pass.</summary>
    public static void Key(UnityEngine.KeyCode key)
    {
        UnityEngine.Input.held_keys.Add(key);
        UnityEngine.EngineLoop.Frame();
        UnityEngine.Input.held_keys.Remove(key);
        UnityEngine.EngineLoop.Run(0.2f);
    }

    public void Dispose() { try { Directory.Delete(folder, true); } catch (IOException) { } }
}
