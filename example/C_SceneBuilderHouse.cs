// The builders of the brick house: Scene6 (helmets and tools, the mixer, five lines of bricks, the
// roof pieces, the painting) and Scene7.4 (the painted house the dinosaur climbs).
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class C_SceneBuilder
{
    /// <summary>
    /// A Scene6 item on a panel that the camera carries.
    /// </summary>
    private static GameObject f_Tool(GameObject panel, C_Enums.Scene6 element, float y)
    {
        // The tool's collider is on (not locked). It sits at x 0 and at the given y in the panel's
        // local space, and its InpImage records which element it is.
        GameObject item = f_Item(element.ToString(), panel, 0, y, false);
        item.GetComponent<InpImage>().element = element;
        return item;
    }

    /// <summary>
    /// A place to fill: child 0 the piece, hidden until placed; child 1 its ghost, the target.
    /// </summary>
    private static GameObject f_Slot(string name, GameObject parent, float x, float y)
    {
        // Child order matters. The piece, inactive and with a SpriteRenderer, must be child 0; the
        // ghost is child 1. f_Scene6 reaches the window piece through GetChild(0).
        GameObject slot = f_Obj(name, parent, x, y);
        f_Obj(name + "_piece", slot, 0, 0, false).AddComponent<SpriteRenderer>();
        f_Obj(name + "_ghost", slot, 0, 0);
        return slot;
    }

    private static void f_Scene6()
    {
        C_Scene6Controll scene = f_Controller<C_Scene6Controll>("Scene6");
        scene.mv_camera = f_Camera(0, 0).gameObject;
        GameObject canvas = f_Obj("canvas", null, 0, 0);
        // The fader's colour has alpha 0, so it starts fully transparent.
        f_Obj("fader", canvas, 0, 0).AddComponent<Image>().color = new Color(0, 0, 0, 0);
        scene.command = f_Text(canvas, "caption", "");
        scene.command_zvuk = f_Voice();
        scene.ml_keys_text.AddRange(new string[] { "KEY_NOTREADY", "KEY_MAKEBETON", "KEY_MIXERON", "KEY_CANBUILD", "KEY_WELLDONE", "KEY_LAYERCEMENT", "KEY_LAYBRICKS", "KEY_FINISHROOF", "KEY_PAINTHOUSE" });
        scene.ml_good_bed.Add(AudioClip.Create("good", 4000, 1, 8000, false));
        scene.ml_good_bed.Add(AudioClip.Create("bad", 4000, 1, 8000, false));
        // The end canvas and the next canvas both start inactive, so f_Next, f_Return and f_Next2
        // cannot be pressed until they are shown.
        scene.mv_canvas = f_Obj("end_canvas", canvas, 0, 0, false);
        f_Button(scene.mv_canvas, "f_Next", "");
        f_Button(scene.mv_canvas, "f_Return", "");
        scene.mv_canvas_next_scene = f_Obj("next_canvas", canvas, 0, 0, false);
        f_Button(scene.mv_canvas_next_scene, "f_Next2", "");

        // The camera's panels 0 to 5 start out of view; the markers under child 6 are where each
        // panel shows, relative to the camera. All at world z 0, where the drops are judged.
        GameObject[] ml_panels = new GameObject[6];
        for (int k = 0; k < 6; k++)
        {
            // f_Obj places the panel at local (0, 20, 0) under the camera at (0, 0, -10), which is
            // world z -10. Setting the world position afterwards moves it to (0, 20, 0), so its
            // local z becomes 10.
            ml_panels[k] = f_Obj("panel" + k, scene.mv_camera, 0, 20);
            ml_panels[k].transform.position = new Vector3(0, 20, 0);
        }
        GameObject markers = f_Obj("markers", scene.mv_camera, 0, 0);
        // With the markers' parent put at the world origin, each marker's local x,y below equal
        // its world x,y at build time. For example, marker 3 is at (-7.5, 3, 0).
        markers.transform.position = Vector3.zero;
        float[] ml_marks = { 7, 2, 6, 2, 7, 3, -7.5f, 3, 7, 2, 7, -1 };
        for (int k = 0; k < 6; k++)
            scene.ml_positions.Add(f_Obj("marker" + k, markers, ml_marks[2 * k], ml_marks[2 * k + 1]));
        // Rows 0 to 4 fill panels 0 to 4; panel 5 gets the colour swatches instead. Within a
        // panel, tool i sits at y -1.5 × i, so krilco, the fourth on panel 2, is at -4.5.
        C_Enums.Scene6[][] ml_tools =
        {
            new C_Enums.Scene6[] { C_Enums.Scene6.kaska, C_Enums.Scene6.masterok },
            new C_Enums.Scene6[] { C_Enums.Scene6.water, C_Enums.Scene6.cement, C_Enums.Scene6.pesok },
            new C_Enums.Scene6[] { C_Enums.Scene6.beton, C_Enums.Scene6.kirpich, C_Enums.Scene6.masterok2, C_Enums.Scene6.krilco },
            new C_Enums.Scene6[] { C_Enums.Scene6.dveri, C_Enums.Scene6.rama, C_Enums.Scene6.truba, C_Enums.Scene6.krisha },
            new C_Enums.Scene6[] { C_Enums.Scene6.kistochka },
        };
        // The dictionary is keyed by element. Each of the 14 elements in the table appears once,
        // so no entry is overwritten. Both the brush lookup and the hint list read from it.
        Dictionary<C_Enums.Scene6, GameObject> ml_items = new Dictionary<C_Enums.Scene6, GameObject>();
        for (int k = 0; k < 5; k++)
        {
            for (int i = 0; i < ml_tools[k].Length; i++)
                ml_items[ml_tools[k][i]] = f_Tool(ml_panels[k], ml_tools[k][i], -1.5f * i);
        }
        scene.mv_kistochka = ml_items[C_Enums.Scene6.kistochka];
        f_Obj("tip", scene.mv_kistochka, 0, 0).AddComponent<SpriteRenderer>();
        // The four colours are red, green, blue and yellow. They pair by index with the swatches
        // color0 to color3 built below.
        scene.ml_colors.AddRange(new Color[] { new Color(1, 0, 0), new Color(0, 1, 0), new Color(0, 0, 1), new Color(1, 1, 0) });
        float[] ml_swatches = { -1.5f, 0, 0, 0, 1.5f, 0, 0, -1.5f };
        for (int i = 0; i < 4; i++)
        {
            // Swatch holders sit at (-1.5, 0), (0, 0), (1.5, 0) and (0, -1.5) on panel 5, each
            // scaled to 0.39. Only the inner colour objects go into ml_color_panel.
            GameObject holder = f_Obj("swatch" + i, ml_panels[5], ml_swatches[2 * i], ml_swatches[2 * i + 1]);
            holder.transform.localScale = new Vector3(0.39f, 0.39f, 1);
            scene.ml_color_panel.Add(f_Obj("color" + i, holder, 0, 0));
        }

        for (int i = 0; i < 3; i++)
        {
            // Each friend is spaced 2 apart from x -7, and its children come in this order: the
            // target at 0, then the body. The helmet and trowel renderers on the head and hand
            // start disabled.
            Animator person = f_Anim("friend" + i, null, -7 + 2 * i, -2.5f);
            person.gameObject.AddComponent<C_Person>();
            f_Obj("friend" + i + "_target", person.gameObject, 0, 0);
            GameObject body = f_Obj("body", person.gameObject, 0, 0);
            f_Obj("kaska", f_Obj("head", body, 0, 1), 0, 0.3f).AddComponent<SpriteRenderer>().enabled = false;
            f_Obj("masterok", f_Obj("hand", body, 0.4f, 0), 0, 0).AddComponent<SpriteRenderer>().enabled = false;
            scene.ml_persons.Add(person.gameObject);
        }

        scene.mv_betonomeshalka = f_Anim("mixer", null, 9.5f, -2).gameObject;
        f_Sound(scene.mv_betonomeshalka, "mixer", 1);
        // The mixed object starts inactive, carries the "mixed" tag and a 1 by 1 collider, and
        // stands in for the none entry of the hint list.
        GameObject mixed = f_Obj("mixed", scene.mv_betonomeshalka, 0, 1.5f, false);
        mixed.tag = "mixed";
        f_Collider<BoxCollider2D>(mixed, 1, 1);
        foreach (string name in new string[] { "water_splash", "cement_dust", "sand_dust" })
            scene.ml_bet_particles.Add(f_Obj(name, null, 9.5f, -1).AddComponent<ParticleSystem>().gameObject);

        GameObject house = f_Obj("house", null, 0, 0);
        scene.mv_castle = f_Obj("castle", house, 0, 0);
        GameObject foundation = f_Anim("foundation", scene.mv_castle, 1, -3.6f).gameObject;
        f_Sound(foundation, "pour", 1);
        GameObject walls = f_Obj("walls", scene.mv_castle, 0, 0);
        // Six wall objects, all inactive, all at the castle's origin.
        for (int k = 0; k < 6; k++)
            f_Obj("wall" + k, walls, 0, 0, false);
        // The cement layer's children are, in order, trowel_place, unused and layer.
        GameObject cement = f_Anim("cement_layer", scene.mv_castle, 0, 0).gameObject;
        f_Obj("trowel_place", cement, 1, -1.5f);
        f_Obj("unused", cement, 0, 0);
        f_Obj("layer", cement, 0, 0);
        GameObject opening = f_Anim("opening", scene.mv_castle, 1, -2.6f, false).gameObject;
        f_Obj("opening_door", opening, 0, 0).AddComponent<SpriteRenderer>();
        List<GameObject>[] ml_lines = { scene.ml_kirpichi_line1, scene.ml_kirpichi_line2, scene.ml_kirpichi_line3, scene.ml_kirpichi_line4, scene.ml_kirpichi_line5 };
        for (int line = 0; line < 5; line++)
        {
            // Rows with index 1 and 4 (the second and fifth) get 4 slots; the others get 5. A
            // 4-slot row starts at -0.2 instead of -0.6, half the 0.8 step further right. For
            // example, row 2 has slots at x -0.2, 0.6, 1.4 and 2.2, at y -3 + 0.7 = -2.3.
            int size = line % 3 == 1 ? 4 : 5;
            for (int i = 0; i < size; i++)
                ml_lines[line].Add(f_Slot("line" + (line + 1) + "_slot" + i, scene.mv_castle, (size == 5 ? -0.6f : -0.2f) + 0.8f * i, -3 + 0.7f * line));
        }
        scene.mv_krilco = f_Slot("porch", scene.mv_castle, 1, -4.2f);
        float[] ml_line6 = { 2.2f, -1.3f, 1, 0.8f, 2.4f, 1.8f, 1, -2.6f };
        string[] ml_names = { "window", "roof", "chimney", "door" };
        // The four slots are built in the order window, roof, chimney, door, each from one x,y
        // pair of ml_line6. mv_line6_obj[0] is therefore the window.
        for (int k = 0; k < 4; k++)
            scene.mv_line6_obj.Add(f_Slot(ml_names[k], scene.mv_castle, ml_line6[2 * k], ml_line6[2 * k + 1]));
        // The window's piece, child 0 of its slot, gets frame and glass children.
        GameObject window = scene.mv_line6_obj[0].transform.GetChild(0).gameObject;
        f_Obj("window_frame", window, 0, 0);
        f_Obj("window_glass", window, 0, 0).AddComponent<SpriteRenderer>();

        C_Enums.Scene6[] ml_hints = { C_Enums.Scene6.kaska, C_Enums.Scene6.masterok, C_Enums.Scene6.water, C_Enums.Scene6.cement, C_Enums.Scene6.pesok, C_Enums.Scene6.none, C_Enums.Scene6.beton, C_Enums.Scene6.kirpich, C_Enums.Scene6.krilco, C_Enums.Scene6.masterok2, C_Enums.Scene6.dveri, C_Enums.Scene6.rama, C_Enums.Scene6.truba, C_Enums.Scene6.krisha, C_Enums.Scene6.kistochka };
        // The hint list has 15 entries in this fixed order. The none entry becomes the mixer's
        // mixed object; every other entry becomes the tool built for that element.
        foreach (C_Enums.Scene6 hint in ml_hints)
            scene.ml_for_podskazka.Add(hint == C_Enums.Scene6.none ? mixed : ml_items[hint]);
    }

    private static void f_Scene7_4()
    {
        C_Scene7_4Controll scene = f_Controller<C_Scene7_4Controll>("Scene7.4");
        scene.mv_camera = f_Camera(0, 0).gameObject;
        GameObject house = f_Obj("house", null, 8, -1);
        foreach (string part in new string[] { "window", "roof", "chimney", "door_closed", "porch", "door" })
            scene.ml_house_parts.Add(f_Obj(part, house, 0, 0).AddComponent<SpriteRenderer>());
        scene.ml_anim.Add(f_Anim("peppa", null, 1, -2.5f));
        scene.ml_anim.Add(f_Anim("george", null, 2, -2.5f));
        scene.ml_anim.Add(f_Anim("dino", null, -12, -1.5f));
        f_Sound(scene.ml_anim[2].gameObject, "blow", 1);
        // The dinosaur carries two AudioSources, blow added first and then roar.
        f_Sound(scene.ml_anim[2].gameObject, "roar", 1.5f);
        // The door is a child of the house at (8, -1), so its world position is (8, -2). The
        // ladder starts inactive.
        scene.mv_door = f_Anim("front_door", house, 0, -1).gameObject;
        scene.mv_door.AddComponent<C_Door>().door = scene.ml_house_parts[3].gameObject;
        scene.mv_lesnica = f_Obj("ladder", house, -1, 0, false);
    }
}
