// The player's hand: taps, drags, keys and UI button presses turned into frames of input, as the
// Unity player hands them to the scripts. The host reads them as commands; tests call them.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class C_Player
{
    /// <summary>
    /// Runs one command: tap PLACE, drag PLACE PLACE, key escape, press METHOD [ARG],
    /// wait SECONDS. A PLACE is an active object's name or x,y in world units. Gives null when
    /// done, else what went wrong.
    /// </summary>
    public static string f_Do(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return null;
        try
        {
            switch (words[0] + "/" + words.Length)
            {
                case "tap/2":
                    f_Tap(f_Place(words[1]));
                    return null;
                case "drag/3":
                    f_Drag(f_Place(words[1]), f_Place(words[2]));
                    return null;
                case "key/2":
                    if (words[1] != "escape")
                        break;
                    f_Escape();
                    return null;
                case "press/2":
                case "press/3":
                    return f_Press(words[1], words.Length == 3 ? words[2] : null);
                case "wait/2":
                    C_Engine.f_Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                    return null;
            }
        }
        catch (FormatException e)
        {
            return e.Message;
        }
        return "unknown command: " + line + " (tap PLACE, drag PLACE PLACE, key escape, press METHOD [ARG], wait SECONDS)";
    }

    /// <summary>
    /// Where a place is in the world: an active object's position, or x,y.
    /// </summary>
    public static Vector3 f_Place(string place)
    {
        GameObject obj = C_Engine.f_Find(place);
        if (obj != null)
            return obj.transform.position;
        string[] xy = place.Split(',');
        float x, y;
        if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
            return new Vector3(x, y, 0);
        throw new FormatException("nothing called " + place + " is showing");
    }

    private static void f_Frame(Vector3 world, bool down, bool held, bool up)
    {
        C_Engine.f_Mouse(Camera.main.WorldToScreenPoint(world), down, held, up);
        C_Engine.f_Step();
    }

    /// <summary>
    /// A press frame, then a release frame, at a world point seen through the main camera.
    /// </summary>
    public static void f_Tap(Vector3 world)
    {
        f_Frame(world, true, true, false);
        f_Frame(world, false, false, true);
    }

    /// <summary>
    /// Press at the start, move to the end over a quarter second, rest there a quarter second,
    /// release.
    /// </summary>
    public static void f_Drag(Vector3 from, Vector3 to)
    {
        f_Frame(from, true, true, false);
        for (int i = 1; i <= 30; i++)
            f_Frame(from + (to - from) * Math.Min(1f, i / 15f), false, true, false);
        f_Frame(to, false, false, true);
    }

    public static void f_Escape()
    {
        C_Engine.f_Key(KeyCode.Escape);
        C_Engine.f_Step();
    }

    /// <summary>
    /// A UI button: calls the public method on the component, of the scene or the kept object,
    /// that has it, then plays a frame. A button named after the method must be showing.
    /// </summary>
    public static string f_Press(string method, string argument)
    {
        GameObject button = C_Engine.f_Find(method, false);
        if (button != null && !button.activeInHierarchy)
            return "the button " + method + " is not showing";
        foreach (MonoBehaviour behaviour in C_Engine.f_FindAll<MonoBehaviour>())
        {
            MethodInfo info = behaviour.GetType().GetMethod(method, argument == null ? Type.EmptyTypes : new Type[] { typeof(string) });
            if (info == null)
                continue;
            try
            {
                info.Invoke(behaviour, argument == null ? null : new object[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            C_Engine.f_Step();
            return null;
        }
        return "no button calls " + method;
    }
}
