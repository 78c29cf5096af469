/*
 * Drives the brick house level through text commands for C_Player.f_Do, such as "drag a b", "tap
 * a", "wait seconds" and "press button". It checks the paint colours saved to PlayerPrefs. The
 * second test writes such colour strings itself, under a culture with a decimal comma, and checks
 * that Scene7.4 paints them. It also checks the door, the ladder and the hand-over to Scene7.5.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

/// <summary>
/// The brick house: Scene6 and Scene7.4, which paints the house in the colours Scene6 saved.
/// </summary>
public class C_HouseTests : C_TestBase
{
    /// <summary>
    /// Runs the commands in order and fails at the first one that does not return null.
    /// </summary>
    private static void f_Do(params string[] ml_commands)
    {
        foreach (string command in ml_commands)
            Assert.Null(C_Player.f_Do(command));
    }

    /// <summary>
    /// Fills one wall line with kirpich, slot by slot; (2, 4) drags to line2_slot0 through
    /// line2_slot3.
    /// </summary>
    private static void f_Bricks(int line, int count)
    {
        for (int i = 0; i < count; i++)
            f_Do("drag kirpich line" + line + "_slot" + i);
    }

    [Fact]
    public void f_Scene6BuildsPaintsAndEntersTheBrickHouse()
    {
        f_Play("Scene6");
        Transform kaska = f_Find("kaska").transform;
        // The repeated drag to friend0 and the drag to friend1 are expected to be refused with the
        // "already has" voice line, leaving kaska at x = 7 until friend2 takes it.
        f_Do("wait 2.2", "drag kaska friend0_target", "drag kaska friend0_target", "drag kaska friend1_target");
        f_Said("sound: pp - He already has that, try another item. - en");
        f_Do("wait 1");
        Assert.Equal(7f, kaska.position.x);
        f_Do("drag kaska friend2_target", "wait 1");
        Assert.Equal(20f, kaska.position.x);
        Assert.True(f_Find("friend2").GetComponent<C_Person>().mv_have_kaska);
        // Relies on friend2's child order: the sprite three levels down under child 1 must become
        // visible.
        Assert.True(f_Find("friend2").transform.GetChild(1).GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().enabled);

        f_Do("drag masterok friend0_target", "drag masterok friend1_target", "drag masterok friend2_target", "wait 2.1");
        // The mixer takes water, cement and pesok before mixed is tapped. After the waits the
        // camera is expected back at x = 0.
        f_Do("drag water mixer", "drag cement mixer", "drag pesok mixer", "wait 1.1", "tap mixed", "wait 4.1");
        Assert.Equal(0f, f_Find("camera").transform.position.x);
        f_Do("drag beton foundation", "wait 3.6");
        Assert.True(f_Find("wall0").activeSelf);

        f_Do("drag krisha roof");
        // krisha dropped on roof this early leaves roof_piece hidden; it is dragged again after
        // the walls.
        Assert.False(f_Find("roof_piece").activeSelf);
        // The wall lines take 5, 4, 5, 5 and 4 bricks. Every line but the last is followed by
        // masterok2 on trowel_place.
        f_Bricks(1, 5);
        f_Do("drag krilco porch", "wait 1.1", "drag masterok2 trowel_place", "wait 2");
        Assert.True(f_Find("wall1").activeSelf);
        f_Bricks(2, 4);
        f_Do("drag masterok2 trowel_place", "wait 1");
        f_Bricks(3, 5);
        f_Do("drag masterok2 trowel_place", "wait 1");
        f_Bricks(4, 5);
        f_Do("drag masterok2 trowel_place", "wait 1");
        f_Bricks(5, 4);
        f_Do("wait 1.1");
        Assert.True(f_Find("wall5").activeSelf);
        f_Do("drag dveri door", "drag rama window", "drag truba chimney", "drag krisha roof", "wait 1.1");
        f_Said("text: It is house painting time now!");
        // Each drag onto a colourN picks that colour, and the drags after it paint with it. So
        // door gets color1, chimney and roof get color2, and window and porch get color3.
        f_Do("drag kistochka color1", "drag kistochka door_piece", "drag kistochka color2", "drag kistochka chimney_piece", "drag kistochka roof_piece", "drag kistochka color3", "drag kistochka window_piece", "drag kistochka porch_piece");
        Assert.True(f_Find("end_canvas").activeSelf);
        // Each part is saved as four comma-separated components. Parts painted with the same
        // colour share the same string.
        Assert.Equal("1,0,1,0", PlayerPrefs.GetString("door"));
        Assert.Equal("1,0,0,1", PlayerPrefs.GetString("krisha"));
        Assert.Equal("1,0,0,1", PlayerPrefs.GetString("truba"));
        Assert.Equal("1,1,1,0", PlayerPrefs.GetString("okno"));
        Assert.Equal("1,1,1,0", PlayerPrefs.GetString("krilco"));

        f_Do("press f_Next");
        f_RunUntil(() => f_Find("next_canvas").activeSelf, 11);
        f_Said("text: The house is beautiful! Come in, friends!");
        Assert.Equal(new Vector3(4.9f, -2, 0), f_Find("friend2").transform.position);
        Assert.Equal(new Color(0, 1, 0), f_Find("opening_door").GetComponent<SpriteRenderer>().color);
        f_Do("press f_Next2");
        Assert.Equal("Scene7", ml_levels[1]);
    }

    [Fact]
    public void f_Scene7_4PaintsTheSavedColoursUnderADecimalCommaCultureThenTheDinosaurClimbs()
    {
        CultureInfo culture = CultureInfo.CurrentCulture;
        try
        {
            // ru-RU writes 0.25 as "0,25". The culture is restored in finally so later tests keep
            // their own.
            CultureInfo.CurrentCulture = new CultureInfo("ru-RU");
            Color blue = new Color(0.25f, 0.5f, 0.75f, 1);
            foreach (string part in new string[] { "okno", "krisha", "truba" })
                PlayerPrefs.SetString(part, C_Scene6Controll.Serialize(blue));
            // An unparsable first component is expected to leave the door white rather than throw.
            PlayerPrefs.SetString("door", "not a colour,1,1,1");
            f_Play("Scene7.4");
            SpriteRenderer porch = f_Find("porch").GetComponent<SpriteRenderer>();
            // No krilco key was written in this test, so the grey set before the first frame is
            // expected to survive.
            porch.color = new Color(0.5f, 0.5f, 0.5f);
            C_Engine.f_Step();
            Assert.Equal(blue, f_Find("window").GetComponent<SpriteRenderer>().color);
            Assert.Equal(blue, f_Find("chimney").GetComponent<SpriteRenderer>().color);
            Assert.Equal(Color.white, f_Find("door").GetComponent<SpriteRenderer>().color);
            Assert.Equal(new Color(0.5f, 0.5f, 0.5f), porch.color);
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
        GameObject closed = f_Find("door_closed");
        // door_closed hides within 60 frames; f_Close must show it again at once.
        f_RunUntil(() => !closed.activeSelf, 1);
        f_Find("front_door").GetComponent<C_Door>().f_Close();
        Assert.True(closed.activeSelf);
        GameObject ladder = f_Find("ladder");
        // 14 s allows 840 frames before Scene7.5 is requested.
        f_RunUntilLevel("Scene7.5", 14);
        Assert.True(ladder.activeSelf);
        f_Said("sound: blow", "sound: roar");
    }
}
