// The host: does the Unity player's part. It builds the kept object and the level named on the
// command line (default Scene0), then reads the player's commands from standard input, one a line,
// and plays the frames each takes. What a player would see and hear goes to standard output,
// Debug.Log and the host's own answers to standard error. At the end of input it saves the
// PlayerPrefs, as Unity does on quit.
using System;
using UnityEngine;

public static class C_Program
{
    public static int Main(string[] args)
    {
        C_Engine.mv_out = Console.Out;
        C_Engine.mv_log = Console.Error;
        C_Engine.mv_level_builder = C_SceneBuilder.f_Build;
        C_SceneBuilder.f_BuildKeptObject();
        C_Engine.f_LoadLevel(args.Length > 0 ? args[0] : "Scene0");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string answer = C_Player.f_Do(line);
            if (answer != null)
                Console.Error.WriteLine(answer);
        }
        PlayerPrefs.Save();
        return 0;
    }
}
