// The host's scene builders: no scene files exist, so each level's objects are built here in code,
// holding what the level's controller reads, as the Unity editor's scene would. Art is blank:
// objects have empty sprites, sounds are silent clips of a set length. The host and the tests
// build through the same builders.
using UnityEngine;
using UnityEngine.UI;

public static partial class C_SceneBuilder
{
    /// <summary>
    /// What the game's menu scene would hold and keep across levels.
    /// </summary>
    public static GameObject f_BuildKeptObject()
    {
        // Marked with DontDestroyOnLoad so it outlives level loads. C_Program builds it once,
        // before the first C_Engine.f_LoadLevel, and f_Build never builds it again. The language
        // controller and BillingManager on it therefore stay the same while each level's own
        // objects are built anew.
        GameObject game = new GameObject("game");
        game.AddComponent<C_LanguageController>();
        game.AddComponent<BillingManager>();
        Object.DontDestroyOnLoad(game);
        return game;
    }

    /// <summary>
    /// C_Program hands this method to C_Engine as mv_level_builder, so it is called with the name
    /// of the level being loaded. Each known name builds that level's objects and fills its
    /// controller's fields. An unknown name builds nothing and only reports through C_Engine.f_Say,
    /// so such a level has no objects at all.
    /// </summary>
    public static void f_Build(string level)
    {
        switch (level)
        {
            case "Scene0":
                f_Scene0();
                break;
            case "Scene1_CutScene":
                f_CutScene();
                break;
            case "Scene7":
                f_Scene7();
                break;
            case "Scene7.2":
                f_Scene7_2();
                break;
            case "Scene8":
                f_Scene8();
                break;
            case "Scene1":
                f_Scene1();
                break;
            case "Scene2":
                f_Scene2();
                break;
            case "Scene7.1":
                f_Scene7_1();
                break;
            case "Scene7.3":
                f_Scene7_3();
                break;
            case "Scene7.5":
                f_Scene7_5();
                break;
            case "Scene3":
                f_Scene3();
                break;
            case "Scene4":
                f_Scene4();
                break;
            case "Scene5":
                f_Scene5();
                break;
            case "Scene6":
                f_Scene6();
                break;
            case "Scene7.4":
                f_Scene7_4();
                break;
            default:
                C_Engine.f_Say("the level " + level + " is not part of this code: nothing to play");
                break;
        }
    }

    /// <summary>
    /// The parent is set before localPosition, so x and y are relative to the parent; with no
    /// parent they are world coordinates at z 0. Activity is set last. Because C_Player.f_Place
    /// looks a place up by the name of an active object, an object built inactive cannot be tapped
    /// or dragged by name.
    /// </summary>
    private static GameObject f_Obj(string name, GameObject parent, float x, float y, bool active = true)
    {
        GameObject obj = new GameObject(name);
        if (parent != null)
            obj.transform.parent = parent.transform;
        obj.transform.localPosition = new Vector3(x, y, 0);
        obj.SetActive(active);
        return obj;
    }

    /// <summary>
    /// The MainCamera tag is what lets Camera.main find this camera, and C_Player.f_Frame turns
    /// every world point into screen space through Camera.main. The position is then reset to z
    /// -10, which puts the camera 10 units behind the z 0 plane that the other builders use.
    /// </summary>
    private static Camera f_Camera(float x, float y)
    {
        GameObject obj = f_Obj("camera", null, x, y);
        obj.tag = "MainCamera";
        obj.transform.position = new Vector3(x, y, -10);
        return obj.AddComponent<Camera>();
    }

    /// <summary>
    /// The controller gets its own root object named after the level. Callers fill its fields only
    /// after AddComponent has returned.
    /// </summary>
    private static T f_Controller<T>(string level) where T : Component, new()
    {
        return new GameObject(level).AddComponent<T>();
    }

    /// <summary>
    /// The text is set to the key string itself, such as "KEY_NEXT", and not to shown words. It
    /// sits at local (0, 4) under its parent.
    /// </summary>
    private static Text f_Text(GameObject parent, string name, string key)
    {
        Text text = f_Obj(name, parent, 0, 4).AddComponent<Text>();
        text.text = key;
        return text;
    }

    /// <summary>
    /// An AudioSource, with a silent clip of that length when a name is given.
    /// </summary>
    private static AudioSource f_Sound(GameObject obj, string clip, float seconds)
    {
        // When no clip name is given, the source is left with no clip.
        AudioSource source = obj.AddComponent<AudioSource>();
        if (clip != null)
            source.clip = AudioClip.Create(clip, (int)(seconds * 8000), 1, 8000, false);
        return source;
    }

    private static AudioSource f_Voice()
    {
        // Each call makes a new root object named "voice" with a clip-less AudioSource. Scenes
        // keep it as command_zvuk.
        return f_Sound(f_Obj("voice", null, 0, 0), null, 0);
    }

    private static Animator f_Anim(string name, GameObject parent, float x, float y, bool active = true)
    {
        GameObject obj = f_Obj(name, parent, x, y, active);
        obj.AddComponent<SpriteRenderer>();
        // The SpriteRenderer and the Animator sit on the same object, and the active flag passes
        // straight through to f_Obj, so animated objects can start hidden.
        return obj.AddComponent<Animator>();
    }

    /// <summary>
    /// A UI button, named after the method it calls, with its label as child 0.
    /// </summary>
    private static GameObject f_Button(GameObject canvas, string method, string key)
    {
        // The name must equal the method: C_Player.f_Press finds the button by that name and
        // refuses the press while the button is not active in the hierarchy. The label has to stay
        // child 0, because f_Scene8, f_Scene1 and f_Scene2 reach it with GetChild(0).
        GameObject button = f_Obj(method, canvas, 0, 0);
        f_Text(button, "label", key);
        return button;
    }

    private static void f_Zoom(GameObject camera, GameObject canvas, out Vector3 end_camera, out Vector3 end_canvas)
    {
        // Only end values are computed here; nothing moves. The camera's target keeps its own z,
        // which is -10 from f_Camera. The canvas target is 0.4 × its current scale, so (1, 1, 1)
        // gives (0.4, 0.4, 0.4).
        end_camera = new Vector3(1, -1, camera.transform.position.z);
        end_canvas = canvas.transform.localScale * 0.4f;
    }

    private static void f_Scene0()
    {
        Camera camera = f_Camera(-3, 0);
        C_Scene0Contoll scene = f_Controller<C_Scene0Contoll>("Scene0");
        scene.mv_camera = camera.gameObject;
        scene.mv_canvas = f_Obj("canvas", null, -3, 0);
        // The out parameters write straight into the controller's fields.
        f_Zoom(scene.mv_camera, scene.mv_canvas, out scene.mv_end_camera_pos, out scene.mv_end_canvas_scale);
        scene.mv_peppa = f_Anim("peppa", null, 1, -1).gameObject;
        // Peppa gets an AudioSource but no clip.
        f_Sound(scene.mv_peppa, null, 0);
        scene.ml_text.Add(f_Text(scene.mv_canvas, "caption", "KEY_ONCEUPON"));
    }

    private static void f_CutScene()
    {
        C_CutSceneControll scene = f_Controller<C_CutSceneControll>("Scene1_CutScene");
        scene.mv_camera = f_Camera(0, 0);
        scene.mv_canvas = f_Obj("canvas", null, 0, 0);
        f_Zoom(scene.mv_camera.gameObject, scene.mv_canvas, out scene.mv_end_camera_pos, out scene.mv_end_canvas_scale);
        scene.mv_end_camera_pos.y = -1;
        scene.ml_gmo.Add(f_Anim("louie", null, -6, -2.5f).gameObject);
        scene.ml_gmo.Add(f_Anim("dennis", null, 6, -2.5f).gameObject);
        // The dinosaur starts inactive.
        scene.mv_dino = f_Anim("dino", null, -5, -1.5f, false).gameObject;
        scene.command = f_Text(scene.mv_canvas, "caption", "");
        scene.command_zvuk = f_Voice();
        // The menu starts inactive, so f_Press answers "not showing" for f_Next and f_Return until
        // the menu is active.
        scene.mv_menu = f_Obj("menu", scene.mv_canvas, 0, 0, false);
        scene.ml_buttons.Add(f_Button(scene.mv_menu, "f_Next", "KEY_NEXT"));
        scene.ml_buttons.Add(f_Button(scene.mv_menu, "f_Return", "KEY_REPLAY"));
        scene.ml_keys_text.AddRange(new string[] { "KEY_BUILDCASTLE", "KEY_NOTBUILD" });
    }

    private static void f_Scene7()
    {
        // The camera is not stored on the controller. It is built only so that Camera.main exists
        // for tap and drag frames.
        f_Camera(0, 0);
        C_Scene7Controll scene = f_Controller<C_Scene7Controll>("Scene7");
        scene.mv_dino = f_Anim("dino", null, -12, -1.5f).gameObject;
        f_Sound(scene.mv_dino, "roar", 1.5f);
        scene.mv_alex = f_Anim("louie", null, 0, -2.5f).gameObject;
        scene.mv_house = f_Anim("house", null, -2, -1).gameObject;
        f_Sound(scene.mv_house, "crash", 1f);
    }

    private static void f_Scene7_2()
    {
        f_Camera(0, 0);
        C_Scene7_2Controll scene = f_Controller<C_Scene7_2Controll>("Scene7.2");
        scene.ml_anim.Add(f_Anim("louie", null, -2, -2.5f));
        scene.ml_anim.Add(f_Anim("dennis", null, 5, -2.5f));
        scene.ml_anim.Add(f_Anim("dino", null, -12, -1.5f));
        // The index 2 depends on the order of the Adds above: 0 louie, 1 dennis, 2 dino, 3 house.
        // Inserting before them shifts which object gets the roar and the crash.
        f_Sound(scene.ml_anim[2].gameObject, "roar", 1.5f);
        scene.ml_anim.Add(f_Anim("house", null, -6, -1));
        f_Sound(scene.ml_anim[3].gameObject, "crash", 1f);
    }

    private static void f_Scene8()
    {
        C_Scene8Controll scene = f_Controller<C_Scene8Controll>("Scene8");
        scene.mv_camera = f_Camera(0, 0).gameObject;
        scene.mv_canvas = f_Obj("canvas", null, 0, 0);
        f_Zoom(scene.mv_camera, scene.mv_canvas, out scene.mv_end_camera_pos, out scene.mv_end_canvas_scale);
        scene.mv_peppa = f_Anim("peppa", null, 1, -1).gameObject;
        scene.command_zvuk = f_Voice();
        scene.ml_text.Add(f_Text(scene.mv_canvas, "caption", "KEY_ENDSTORY"));
        // The end canvas starts inactive, and the replay button sits inside it.
        scene.mv_end_canvas = f_Obj("end_canvas", scene.mv_canvas, 0, 0, false);
        // The replay label becomes ml_text[1], after the caption at [0].
        scene.ml_text.Add(f_Button(scene.mv_end_canvas, "f_Return", "KEY_REPLAY").transform.GetChild(0).GetComponent<Text>());
    }
}
