/*
 * Plays the dragging levels through C_Player.f_Drag between world positions. A wrong drop must
 * snap back, and a right drop must remove the dragged object and show the sprite at its place.
 * f_Build drives numbered items onto matching numbered places in id order. f_OnShelf picks the
 * shop goods still free on the shelf. Each test ends by pressing an end-canvas button and reading
 * the level recorded after it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The levels played by dragging: Scene3, Scene4, Scene5.
/// </summary>
public class C_DragTests : C_TestBase
{
    /// <summary>
    /// Drags from one named object's position to another's; both objects must exist when it is
    /// called.
    /// </summary>
    private static void f_Drag(string item, string target)
    {
        C_Player.f_Drag(f_Find(item).transform.position, f_Find(target).transform.position);
    }

    /// <summary>
    /// Pairs name+id with name_place+id for ids 0 to count-1. For example, ("bamboo", 4) drags
    /// bamboo0 to bamboo_place0 through bamboo3 to bamboo_place3.
    /// </summary>
    private static void f_Build(string name, int count)
    {
        for (int id = 0; id < count; id++)
        {
            GameObject item = f_Find(name + id);
            f_Drag(name + id, name + "_place" + id);
            // Unity's bool conversion of a GameObject is false once it is destroyed, so this
            // checks that a correct drop removed the item.
            Assert.False(item);
            Assert.True(f_Find(name + "_place" + id).GetComponent<SpriteRenderer>().enabled);
        }
    }

    [Theory]
    [InlineData("f_Next", "Scene4")]
    [InlineData("f_Return", "Scene3")]
    [InlineData("f_menu", "menu")]
    public void f_Scene3BambooThenLeavesBuildLouiesHouse(string button, string level)
    {
        f_Play("Scene3");
        C_Engine.f_Run(3.2f);
        Transform bamboo = f_Find("bamboo0").transform;
        Vector3 start = bamboo.position;
        // The test expects this drop to be refused: the bad sound plays, and after a second the
        // bamboo is back at its start with unit scale and the place sprite still hidden.
        C_Player.f_Drag(start, new Vector3(0, 3, 0));
        f_Said("sound: bad");
        C_Engine.f_Run(1);
        Assert.Equal(start, bamboo.position);
        Assert.Equal(Vector3.one, bamboo.localScale);
        Assert.False(f_Find("bamboo_place0").GetComponent<SpriteRenderer>().enabled);

        // Leaf colliders stay off until all four bamboo pieces are placed, so leaves cannot be
        // dragged before then.
        Assert.False(f_Find("leaf0").GetComponent<BoxCollider2D>().enabled);
        f_Build("bamboo", 4);
        Assert.True(f_Find("leaf0").GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(Color.white, f_Find("leaf2").GetComponent<SpriteRenderer>().color);
        f_Build("leaf", 3);
        Assert.True(f_Find("sparks").GetComponent<ParticleSystem>().isPlaying);
        f_Said("sound: cheer", "text: Louie built a poor house made of grass and it is easy to blow away by the hungry dinosaur.");
        f_RunUntil(() => f_Find("end_canvas").activeSelf, 1.1f);
        f_Said("text: Next", "text: Replay", "text: Menu");

        // The three data rows share one build-up and differ only in the button pressed; f_menu
        // leads to the level named menu.
        C_Player.f_Press(button, null);
        f_RunUntilLevel(level, 1.1f);
    }

    [Fact]
    public void f_Scene4BambooBoardsThenRoofBuildDennisHouse()
    {
        f_Play("Scene4");
        C_Engine.f_Step();
        Vector3 start = f_Find("board0").transform.position;
        f_Drag("board0", "board_place0");
        // With no bamboo placed, board0 is expected to stay at its start both on the first frames
        // and after 3.2 s. After f_Build("bamboo", 2) the same drag succeeds.
        Assert.Equal(start, f_Find("board0").transform.position);
        C_Engine.f_Run(3.2f);
        f_Drag("board0", "board_place0");
        Assert.Equal(start, f_Find("board0").transform.position);
        Assert.False(f_Find("board_place0").GetComponent<SpriteRenderer>().enabled);

        f_Build("bamboo", 2);
        f_Build("board", 2);
        Transform george = f_Find("George").transform;
        // Roof pieces are built only after George stops at (8.77, -2.6, 0) with run back at 0. The
        // 0.01 distance avoids exact float equality, and 25 s allows 1500 frames.
        f_RunUntil(() => Vector3.Distance(george.position, new Vector3(8.77f, -2.6f, 0)) < 0.01f && george.GetComponent<Animator>().GetInteger("run") == 0, 25);
        f_Build("roof", 4);
        f_Said("text: Dennis built a simple house made of boards, but it will not stop the dinosaur.");
        Animator door = f_Anim("roof_place3");
        // The last roof place acts as the door. It draws at sortingOrder -2, its open integer
        // reaches 1 within 36 frames, and it returns to 0 after the end canvas.
        Assert.Equal(-2, door.GetComponent<SpriteRenderer>().sortingOrder);
        f_RunUntil(() => door.GetInteger("open") == 1, 0.6f);
        f_RunUntil(() => f_Find("end_canvas").activeSelf, 1.1f);
        C_Engine.f_Run(1.6f);
        Assert.Equal(0, door.GetInteger("open"));
        Assert.Equal(new Vector3(-1.3f, -2.6f, 0), george.position);

        C_Player.f_Press("f_Next", null);
        // The press only records Scene4's successor; ml_levels[1] is the first level requested
        // after the one f_Play built.
        Assert.Equal("Scene5", ml_levels[1]);
    }

    /// <summary>
    /// Keeps goods whose need flag matches, that have no parent and whose collider is still on,
    /// which are the ones still draggable from the shelf.
    /// </summary>
    private static List<Transform> f_OnShelf(bool need)
    {
        return C_Engine.f_FindAll<InpImage>().Where(i => i.need == need && i.transform.parent == null && i.GetComponent<BoxCollider2D>().enabled).Select(i => i.transform).ToList();
    }

    [Fact]
    public void f_Scene5TenNeededGoodsCarriedToTheCartEndTheShopping()
    {
        f_Play("Scene5");
        Transform camera = f_Find("camera").transform;
        Vector3 cart = f_Find("telega").transform.position;
        // Vector3 == tolerates tiny float differences, so the wait ends when the camera settles at
        // its shopping position.
        f_RunUntil(() => camera.position == new Vector3(-1, -2.3f, -10), 6);
        Assert.Equal(4, f_OnShelf(false).Count);
        Transform filler = f_OnShelf(false)[0];
        Vector3 start = filler.position;
        // Dragging one of the four unneeded goods to the cart shows the wrong sign and returns it
        // to its start within 1.5 s.
        C_Player.f_Drag(start, cart);
        Assert.True(f_Find("wrong").activeSelf);
        f_Said("sound: wrong");
        C_Engine.f_Run(1.5f);
        Assert.Equal(start, filler.position);

        // Five rounds of two needed goods each make the ten needed goods; the shelf is expected to
        // offer exactly two at a time.
        for (int round = 0; round < 5; round++)
        {
            List<Transform> ml_needed = f_OnShelf(true);
            Assert.Equal(2, ml_needed.Count);
            foreach (Transform good in ml_needed)
            {
                C_Player.f_Drag(good.position, cart);
                Assert.True(f_Find("right").activeSelf);
                // A delivered good loses its collider at once, so it can no longer be dragged.
                Assert.False(good.GetComponent<BoxCollider2D>().enabled);
            }
        }
        // Delivered goods keep no parent, so the ten needed goods still count as unparented after
        // delivery.
        Assert.Equal(10, C_Engine.f_FindAll<InpImage>().Count(i => i.need && i.transform.parent == null));
        f_Said("text: Awesome! Now we have everything that we need!");
        f_RunUntil(() => camera.position == new Vector3(21.5f, -1, -10), 1.1f);

        C_Player.f_Press("f_Next", null);
        Assert.Equal("Scene6", ml_levels[1]);
    }
}
