using System;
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

    public C_TestBase()
    {
        C_Engine.f_Reset(mv_prefs_file);
        C_Engine.mv_level_builder = null;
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
