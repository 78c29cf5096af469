// The builders of the levels played by dragging: Scene3 (Louie's grass house), Scene4 (Dennis's
// board house) and Scene5 (the shop).
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class C_SceneBuilder
{
    /// <summary>
    /// Sets a controller's field by name, as the editor's scene file does; the building sites of
    /// Scene3 and Scene4 share these fields under the same names.
    /// </summary>
    private static void f_Set(Component scene, string field, object value)
    {
        scene.GetType().GetField(field).SetValue(scene, value);
    }

    /// <summary>
    /// A drop target: its sprite off until something is placed, child 0 the outline shown while
    /// its item is held.
    /// </summary>
    private static GameObject f_Target(string name, float x, float y)
    {
        GameObject target = f_Obj(name, null, x, y);
        target.AddComponent<SpriteRenderer>().enabled = false;
        f_Obj("outline", target, 0, 0, false);
        return target;
    }

    /// <summary>
    /// A draggable item; a locked one has its collider off and its colour dimmed.
    /// </summary>
    private static GameObject f_Item(string name, GameObject parent, float x, float y, bool locked)
    {
        GameObject item = f_Obj(name, parent, x, y);
        item.tag = "item";
        f_Collider<BoxCollider2D>(item, 1, 1).enabled = !locked;
        item.AddComponent<SpriteRenderer>().color = locked ? new Color(0.5f, 0.5f, 0.5f, 1) : Color.white;
        item.AddComponent<InpImage>();
        return item;
    }

    /// <summary>
    /// For each id, a target near the house and an item in the column at x.
    /// </summary>
    private static void f_Pieces(string name, C_Enums.Type type, float[] ml_places, float x, bool locked, List<GameObject> ml_targets, List<GameObject> ml_items)
    {
        for (int id = 0; id < ml_places.Length / 2; id++)
        {
            ml_targets.Add(f_Target(name + "_place" + id, ml_places[2 * id], ml_places[2 * id + 1]));
            GameObject item = f_Item(name + id, null, x, 3 - 1.5f * id, locked);
            item.GetComponent<InpImage>().type = type;
            item.GetComponent<InpImage>().id = id;
            if (ml_items != null)
                ml_items.Add(item);
        }
    }

    /// <summary>
    /// What Scene3 and Scene4 share: the camera, the caption and voice, the good and bad sounds,
    /// the builder who walks about, and the end canvas with its three buttons.
    /// </summary>
    private static GameObject f_Site(Component scene, string builder, float y, string intro, string win)
    {
        f_Set(scene, "mv_camera", f_Camera(0, 0));
        GameObject canvas = f_Obj("canvas", null, 0, 0);
        f_Set(scene, "command", f_Text(canvas, "caption", ""));
        f_Set(scene, "command_zvuk", f_Voice());
        f_Set(scene, "ml_keys_text", new List<string> { intro, win });
        f_Set(scene, "ml_good_bed", new List<AudioClip> { AudioClip.Create("good", 4000, 1, 8000, false), AudioClip.Create("bad", 4000, 1, 8000, false) });
        GameObject end = f_Obj("end_canvas", canvas, 0, 0, false);
        f_Set(scene, "mv_canvas", end);
        f_Set(scene, "ml_buttons", new List<GameObject> { f_Button(end, "f_Next", "KEY_NEXT"), f_Button(end, "f_Return", "KEY_REPLAY"), f_Button(end, "f_menu", "KEY_MENU") });
        GameObject hero = f_Anim(builder, null, -6, y).gameObject;
        f_Set(scene, "mv_" + builder, hero);
        return hero;
    }

    private static void f_Scene3()
    {
        C_Scene3Controll scene = f_Controller<C_Scene3Controll>("Scene3");
        f_Site(scene, "Alexsander", -3.2f, "KEY_HELPLOUIE", "KEY_LOUIEGRASS");
        scene.mv_particle = f_Obj("fireworks", null, 0, 2);
        f_Sound(scene.mv_particle, "cheer", 1);
        f_Obj("sparks", scene.mv_particle, 0, 0, false).AddComponent<ParticleSystem>();
        f_Pieces("bamboo", C_Enums.Type.bambuk, new float[] { -1.5f, -2, 1.5f, -2, -1.5f, 0, 1.5f, 0 }, 6, false, scene.ml_bambuk, null);
        f_Pieces("leaf", C_Enums.Type.listok, new float[] { -1, 1.5f, 1, 1.5f, 0, 2.5f }, 7.5f, true, scene.ml_list, scene.ml_list_for_move);
    }

    private static void f_Scene4()
    {
        C_Scene4Controll scene = f_Controller<C_Scene4Controll>("Scene4");
        f_Site(scene, "George", -3f, "KEY_HELPDENNIS", "KEY_DENNISBOARDS");
        f_Pieces("bamboo", C_Enums.Type.bambuk, new float[] { -2.5f, -2, 0.5f, -2 }, 4.5f, true, scene.ml_bambuk, scene.ml_list_for_move_bambuk);
        f_Pieces("board", C_Enums.Type.doski, new float[] { -2.5f, -0.5f, 0.5f, -0.5f }, 6, true, scene.ml_doski, scene.ml_list_for_move_doski);
        f_Pieces("roof", C_Enums.Type.krisha, new float[] { -2.5f, 1, -1, 1.5f, 0.5f, 1, -1, -2.2f }, 7.5f, true, scene.ml_krisha, scene.ml_list_for_move_krisha);
        scene.ml_krisha[3].AddComponent<Animator>();
    }

    /// <summary>
    /// The shop: six shelf slots, the cart, and the goods template, six goods that are not needed
    /// and, last, the ten that are, named after C_Enums.Shop.
    /// </summary>
    private static void f_Scene5()
    {
        C_Scene5Controll scene = f_Controller<C_Scene5Controll>("Scene5");
        scene.mv_camera = f_Camera(-1, 2).gameObject;
        GameObject canvas = f_Obj("canvas", null, 0, 0);
        scene.command = f_Text(canvas, "caption", "");
        scene.command_zvuk = f_Voice();
        scene.ml_keys_text.AddRange(new string[] { "KEY_SOLIDHOUSE", "KEY_AWESOME" });
        foreach (string mark in new string[] { "right", "wrong" })
            scene.ml_estimate.Add(f_Sound(f_Obj(mark, canvas, 0, 0, false), mark, 0.5f).gameObject);
        scene.mv_shelve = f_Obj("shelf", null, 0, 0);
        for (int i = 0; i < 6; i++)
            f_Obj("slot" + i, scene.mv_shelve, -7 + 2 * (i % 3), i < 3 ? 0.5f : -1.5f);
        scene.mv_telega = f_Obj("telega", null, 4, -4.5f);
        scene.mv_shop_items = f_Obj("goods", null, 30, 30, false);
        string[] ml_fillers = { "toy", "ball", "cake", "flower", "kite", "drum" };
        foreach (string name in ml_fillers)
            f_Item(name, scene.mv_shop_items, 0, 0, false);
        for (C_Enums.Shop good = C_Enums.Shop.dimar; good < C_Enums.Shop.need; good++)
            f_Item(good.ToString(), scene.mv_shop_items, 0, 0, false).GetComponent<InpImage>().need = true;
        GameObject end = f_Obj("shop_end", null, 21.5f, -1);
        f_Button(end, "f_Next", "");
        f_Button(end, "f_Return", "");
    }
}
