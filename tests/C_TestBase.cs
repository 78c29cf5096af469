using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a clean engine whose PlayerPrefs live in a file of its own.
/// </summary>
public class C_TestBase
{
    protected readonly string mv_prefs_file = Path.Combine(Path.GetTempPath(), "story-game-test-" + Guid.NewGuid() + ".txt");

    protected readonly StringWriter mv_output = new StringWriter();
    protected readonly List<string> ml_levels = new List<string>();

    public C_TestBase()
    {
        CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        C_Engine.f_Reset(mv_prefs_file);
        C_Engine.mv_level_builder = null;
        C_Engine.mv_out = mv_output;
    }

    /// <summary>
    /// The kept object and the level, as the host starts them; later levels are only noted.
    /// </summary>
    protected GameObject f_Play(string level)
    {
        GameObject game = C_SceneBuilder.f_BuildKeptObject();
        C_Engine.mv_level_builder = name =>
        {
            ml_levels.Add(name);
            Assert.Equal(ml_levels.Count - 1, ManagerGoogle.Instance.mv_fullscreen_count);
            if (ml_levels.Count == 1)
                C_SceneBuilder.f_Build(name);
        };
        C_Engine.f_LoadLevel(level);
        return game;
    }

    /// <summary>
    /// Frames until the condition holds; fails after the given seconds.
    /// </summary>
    protected static void f_RunUntil(Func<bool> condition, float seconds)
    {
        for (int frame = 0; !condition(); frame++)
        {
            Assert.True(frame < seconds * 60, "not reached in " + seconds + " s");
            C_Engine.f_Step();
        }
    }

    protected void f_RunUntilLevel(string level, float seconds)
    {
        f_RunUntil(() => ml_levels.Count > 1 && ml_levels[ml_levels.Count - 1] == level, seconds);
    }

    protected static GameObject f_Find(string name)
    {
        return C_Engine.f_Find(name, false);
    }

    protected static Animator f_Anim(string name)
    {
        return f_Find(name).GetComponent<Animator>();
    }

    protected void f_Said(params string[] ml_lines)
    {
        foreach (string line in ml_lines)
            Assert.Contains("] " + line + "\n", mv_output.ToString());
    }

    protected static GameObject f_MainCamera(float x)
    {
        GameObject camera = new GameObject("camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(x, 0, -10);
        return camera;
    }
}
