// The builders of the levels played by tapping: Scene1 (hide and seek), Scene2 (bubbles),
// Scene7.1 and Scene7.3 (tomatoes), Scene7.5 (the phone call).
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class C_SceneBuilder
{
    private static T f_Collider<T>(GameObject obj, float width, float height) where T : Collider2D, new()
    {
        // The collider is returned so that callers can disable it on the spot.
        T collider = obj.AddComponent<T>();
        collider.size = new Vector2(width, height);
        return collider;
    }

    /// <summary>
    /// Seven hiding places, inactive, each with the five characters (inactive, colliders off) and
    /// a bush; two layouts of five spawn points.
    /// </summary>
    private static void f_Scene1()
    {
        C_Scene1Controll scene = f_Controller<C_Scene1Controll>("Scene1");
        scene.camera = f_Camera(0, 0);
        GameObject canvas = f_Obj("canvas", null, 0, 0);
        scene.command = f_Text(canvas, "caption", "");
        scene.command_zvuk = f_Voice();
        // Each row is one layout of five x,y pairs laid out flat, and spawn point i is at columns
        // 2i and 2i+1. For example, layout 1, point 2 is at (0, 1).
        float[,] ml_spawns = { { -6, -3, -3, -1, 0, -2.5f, 3, 0.5f, 6, -1.5f }, { -6, 0, -3, -2.5f, 0, 1, 3, -3, 6, 0.5f } };
        for (int layout = 0; layout < 2; layout++)
        {
            GameObject spawn = f_Obj("spawn" + layout, null, 0, 0);
            for (int i = 0; i < 5; i++)
                f_Obj("point" + i, spawn, ml_spawns[layout, 2 * i], ml_spawns[layout, 2 * i + 1]);
            scene.ml_spawn_points.Add(spawn);
        }
        string[] ml_tags = { "rikki", "peppa", "george", "piggy", "danny" };
        for (int i = 0; i < 7; i++)
        {
            // All seven places start inactive. Each holds the five characters, inactive, tagged
            // with their own names and with colliders off, followed by the bush as child 5.
            GameObject place = f_Obj("place" + i, null, 0, 0, false);
            foreach (string tag in ml_tags)
            {
                Animator character = f_Anim(tag, place, 0, 0, false);
                character.tag = tag;
                f_Collider<BoxCollider2D>(character.gameObject, 1.5f, 2f).enabled = false;
            }
            f_Obj("bush", place, 0.5f, -0.5f).AddComponent<SpriteRenderer>();
            scene.ml_places.Add(place);
        }
        // Five values, one for each of the five entries in ml_tags and ml_keys_text.
        scene.ml_layers.AddRange(new int[] { 40, 30, 20, 10, 0 });
        scene.end_level_menu = f_Obj("end_menu", canvas, 0, 0, false);
        // The button calls f_NextScene, and only its label Text is kept on the controller.
        scene.text_button = f_Button(scene.end_level_menu, "f_NextScene", "KEY_NEXT").transform.GetChild(0).GetComponent<Text>();
        scene.ml_keys_text.AddRange(new string[] { "KEY_FINDLOUIE", "KEY_FINDPEPA", "KEY_FINDDENNIS", "KEY_FINDARCHIE", "KEY_FINDMARK" });
    }

    private static void f_Scene2()
    {
        C_Scene2Controll scene = f_Controller<C_Scene2Controll>("Scene2");
        scene.mv_camera = f_Camera(0, 0).gameObject;
        GameObject canvas = f_Obj("canvas", null, 0, 0);
        // The bubble starts inactive but carries a collider and a 0.3 s pop clip.
        scene.mv_bubble = f_Anim("bubble", null, 0, -2.5f, false).gameObject;
        f_Collider<BoxCollider2D>(scene.mv_bubble, 1, 1);
        f_Sound(scene.mv_bubble, "pop", 0.3f);
        scene.ml_gmo.Add(f_Anim("peppa", null, -2, -3).gameObject);
        scene.ml_gmo.Add(f_Anim("george", null, 2, -3).gameObject);
        scene.ml_particles.Add(f_Obj("splash0", null, -2, -3).AddComponent<ParticleSystem>());
        scene.ml_particles.Add(f_Obj("splash1", null, 2, -3).AddComponent<ParticleSystem>());
        scene.period = 10;
        scene.mv_end_menu = f_Obj("end_menu", canvas, 0, 0, false);
        // The button calls f_StartCutScene and sits in the inactive end menu; only its label is
        // kept as text.
        scene.text = f_Button(scene.mv_end_menu, "f_StartCutScene", "KEY_NEXT").transform.GetChild(0).GetComponent<Text>();
        scene.mv_dino = f_Anim("dino", null, -6, -1.5f, false).gameObject;
        scene.command = f_Text(canvas, "caption", "");
        scene.command_zvuk = f_Voice();
        scene.ml_keys_text.Add("KEY_ALSOBUILD");
    }

    /// <summary>
    /// The tomato scenes' objects: the splat template, the hit splash and the animators, [1] the
    /// dinosaur, the tap target.
    /// </summary>
    private static List<Animator> f_Tomatoes(out GameObject camera, out Text command, out AudioSource voice, out GameObject tomato, out ParticleSystem splash)
    {
        // The callers pass their controller's own fields as the out arguments, so the objects land
        // directly in them. The tomato and the splash start inactive.
        camera = f_Camera(0, 0).gameObject;
        command = f_Text(f_Obj("canvas", null, 0, 0), "caption", "");
        voice = f_Voice();
        tomato = f_Obj("tomato", null, 0, 0, false);
        tomato.AddComponent<SpriteRenderer>();
        splash = f_Obj("splash", null, 0, 0, false).AddComponent<ParticleSystem>();
        f_Sound(splash.gameObject, "hit", 0.3f);
        List<Animator> ml_anim = new List<Animator>();
        ml_anim.Add(f_Anim("house", null, -4, -1));
        ml_anim.Add(f_Anim("dino", null, 3, -1));
        // The dinosaur is ml_anim[1], between the house at 0 and louie at 2. It is tagged "dino"
        // and given a 3 by 4 polygon collider.
        ml_anim[1].tag = "dino";
        f_Collider<PolygonCollider2D>(ml_anim[1].gameObject, 3, 4);
        ml_anim.Add(f_Anim("louie", null, -6, -2.5f));
        return ml_anim;
    }

    private static void f_Scene7_1()
    {
        C_Scene7_1Controll scene = f_Controller<C_Scene7_1Controll>("Scene7.1");
        scene.ml_anim = f_Tomatoes(out scene.mv_camera, out scene.command, out scene.command_zvuk, out scene.mv_puzir, out scene.mv_popadenie);
        scene.ml_keys_text.AddRange(new string[] { "KEY_TOMATOES", "KEY_LOUIEHID" });
    }

    private static void f_Scene7_3()
    {
        C_Scene7_3Controll scene = f_Controller<C_Scene7_3Controll>("Scene7.3");
        scene.ml_anim = f_Tomatoes(out scene.mv_camera, out scene.command, out scene.command_zvuk, out scene.mv_puzir, out scene.mv_popadenie);
        // Scene7.3 appends dennis as ml_anim[3]; the three shared entries keep their indices.
        scene.ml_anim.Add(f_Anim("dennis", null, -7.5f, -2.5f));
        scene.ml_keys_text.AddRange(new string[] { "KEY_TOMATOES", "KEY_HIDEPEPA" });
    }

    /// <summary>
    /// Holly's number, in dialling order, on a keypad of ten digits named digit0 to digit9.
    /// </summary>
    public static readonly int[] ml_holly_number = { 3, 7, 5, 9, 2, 1 };

    private static void f_Scene7_5()
    {
        C_Scene7_5Controll scene = f_Controller<C_Scene7_5Controll>("Scene7.5");
        scene.mv_camera = f_Camera(0, 0).gameObject;
        GameObject canvas = f_Obj("canvas", null, 0, 0);
        scene.command = f_Text(canvas, "caption", "");
        scene.command_zvuk = f_Voice();
        scene.mv_gudok = f_Sound(f_Obj("phone", null, 0, 0), "dial tone", 2);
        scene.mv_fireball = f_Sound(f_Obj("fireball", null, 0, 0), "fireball", 1);
        scene.mv_explojen = f_Obj("explosion", null, 0, 0, false).AddComponent<ParticleSystem>();
        scene.mv_canvas = f_Obj("end_canvas", canvas, 0, 0, false);
        f_Button(scene.mv_canvas, "f_Next", "");
        foreach (string name in new string[] { "home", "keypad", "call", "rescue" })
            scene.ml_mini_scenes.Add(f_Obj(name, null, 0, 0, name == "home"));
        foreach (string name in new string[] { "peppa", "george", "peppa_phone" })
            scene.ml_first_ms.Add(f_Anim(name, scene.ml_mini_scenes[0], 0, -2));
        foreach (string name in new string[] { "peppa_talks", "holly_talks" })
            scene.ml_third_ms.Add(f_Anim(name, scene.ml_mini_scenes[2], 0, -2));
        // In the rescue scene the toy starts inactive. Holly is index 3 and gets the magic clip.
        foreach (string name in new string[] { "peppa_afraid", "george_afraid", "friend_afraid", "holly", "toy" })
            scene.ml_fourth_ms.Add(f_Anim(name, scene.ml_mini_scenes[3], 0, -2, name != "toy"));
        f_Sound(scene.ml_fourth_ms[3].gameObject, "magic", 1);
        C_PhoneButton[] ml_keys = new C_PhoneButton[10];
        for (int digit = 0; digit < 10; digit++)
        {
            // The keys form a 3-column grid. Digit d sits at x 1.5 × ((d + 2) % 3) - 1.5 and, for
            // d from 1 to 9, at y 1.5 - 1.5 × ((d - 1) / 3). So digit 1 is at (-1.5, 1.5), digit 5
            // at (0, 0), digit 9 at (1.5, -1.5), and digit 0 at (1.5, -3).
            GameObject key = f_Obj("digit" + digit, scene.ml_mini_scenes[1], 1.5f * ((digit + 2) % 3) - 1.5f, digit == 0 ? -3 : 1.5f - 1.5f * ((digit - 1) / 3));
            key.tag = "item";
            f_Collider<BoxCollider2D>(key, 1.2f, 1.2f);
            f_Sound(key, "beep " + digit, 0.2f);
            key.AddComponent<SpriteRenderer>();
            ml_keys[digit] = key.AddComponent<C_PhoneButton>();
            // Every key's display object sits at the same spot, (0, 3.5) on the keypad, and starts
            // inactive.
            ml_keys[digit].number = f_Obj("display" + digit, scene.ml_mini_scenes[1], 0, 3.5f, false);
        }
        // The keys are added in dialling order: 3, 7, 5, 9, 2, 1. A repeated digit would add the
        // same key twice.
        foreach (int digit in ml_holly_number)
            scene.ml_phone_buttons.Add(ml_keys[digit].gameObject);
        // At build time only the key for the first digit, 3, has need set.
        ml_keys[ml_holly_number[0]].need = true;
        scene.ml_keys_text.AddRange(new string[] { "KEY_CALLHOLLY", "KEY_HIHOLLY", "KEY_HIPEPPA", "KEY_HELPUS", "KEY_IAMFLYING" });
    }
}
