/*
 * Plays the tapping levels by tapping the world positions of named objects through C_Player.f_Tap.
 * It checks animator integers, log lines and the level requested next. In Scene1 only five of the
 * seven place objects are active, so the test reads which ones are active rather than assuming
 * them. Scene7.1 and Scene7.3 share f_HitTheDinosaur, which taps dino and then runs one second for
 * each hit.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The levels played by tapping: Scene1, Scene2, Scene7.1, Scene7.3, Scene7.5.
/// </summary>
public class C_TapTests : C_TestBase
{
    private static void f_Tap(string name)
    {
        C_Player.f_Tap(C_Engine.f_Find(name).transform.position);
    }

    [Fact]
    public void f_Scene1TheFiveAreFoundInTheOrderTheVoiceAsks()
    {
        f_Play("Scene1");
        C_Engine.f_Step();
        // Active places are sorted from lowest y to highest.
        List<GameObject> ml_places = Enumerable.Range(0, 7).Select(i => f_Find("place" + i)).Where(p => p.activeSelf).OrderBy(p => p.transform.position.y).ToList();
        Assert.Equal(5, ml_places.Count);
        // The one visible child of each place, other than bush, must have sortingOrder 40, 30, 20,
        // 10 and 0 from the lowest place to the highest.
        int[] ml_layers = { 40, 30, 20, 10, 0 };
        for (int i = 0; i < 5; i++)
            Assert.Equal(ml_layers[i], ml_places[i].transform.Cast<Transform>().Single(c => c.gameObject.activeSelf && c.name != "bush").GetComponent<SpriteRenderer>().sortingOrder);

        Animator george = C_Engine.f_Find("george").GetComponent<Animator>();
        // george is tapped before the voice asks for it, so joy stays 0. The loop then taps in the
        // asked order, and each tap sets joy to 1.
        f_Tap("george");
        Assert.Equal(0, george.GetInteger("joy"));
        foreach (string tag in new string[] { "rikki", "peppa", "george", "piggy", "danny" })
        {
            Animator found = C_Engine.f_Find(tag).GetComponent<Animator>();
            // pryatki must be 1, 2 or 3 for every hidden character.
            Assert.InRange(found.GetInteger("pryatki"), 1, 3);
            f_Tap(tag);
            Assert.Equal(1, found.GetInteger("joy"));
        }
        f_RunUntil(() => f_Find("end_menu").activeSelf, 5.6f);
        f_Said("text: Find Raccoon Louie", "text: Find Hippo Pepa", "text: Find Giraffe Dennis", "text: Find Pig Archie", "text: Find Dog Mark", "text: Next");
        C_Engine.f_Run(0.3f);
        // After 0.3 s more, george is expected 10 units from x = 0 on either side and running.
        Assert.Equal(10f, System.Math.Abs(george.transform.position.x), 3);
        Assert.Equal(1, george.GetInteger("run"));

        C_Player.f_Press("f_NextScene", null);
        Assert.Equal("Scene1_CutScene", ml_levels[1]);
    }

    [Fact]
    public void f_Scene2BubblesRiseAndPopThenTheCutSceneLoadsScene3()
    {
        f_Play("Scene2");
        // bubble(Clone) is the instantiated bubble's name; up to 570 frames are allowed for the
        // first one to appear.
        f_RunUntil(() => C_Engine.f_Find("bubble(Clone)") != null, 9.5f);
        GameObject bubble = C_Engine.f_Find("bubble(Clone)");
        Animator boom = bubble.GetComponent<Animator>();
        // The test expects a tap at (8, 4, 0) to miss, leaving boom at 0.
        C_Player.f_Tap(new Vector3(8, 4, 0));
        Assert.Equal(0, boom.GetInteger("boom"));
        f_Tap("bubble(Clone)");
        Assert.Equal(1, boom.GetInteger("boom"));
        C_Engine.f_Run(0.1f);
        // Within 0.1 s of the hit the popped bubble is destroyed, so its bool conversion is false.
        Assert.False(bubble);
        f_Said("sound: pop");

        f_RunUntil(() => f_Find("end_menu").activeSelf, 11);
        Assert.True(f_Find("splash0").GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal(0, f_Anim("george").GetInteger("jump"));
        C_Player.f_Press("f_StartCutScene", null);
        Assert.True(f_Find("dino").activeSelf);
        f_RunUntilLevel("Scene3", 3.5f);
        f_Said("text: Next", "text: Dennis and Louie finally decided that they should also build a house!");
    }

    /// <summary>
    /// Each hit taps dino and then runs one second.
    /// </summary>
    private static void f_HitTheDinosaur(int hits)
    {
        for (int i = 0; i < hits; i++)
        {
            f_Tap("dino");
            C_Engine.f_Run(1);
        }
    }

    [Fact]
    public void f_Scene7_1FiveTomatoesHideLouieAndLoadScene7_2()
    {
        f_Play("Scene7.1");
        C_Engine.f_Step();
        Transform dino = f_Find("dino").transform;
        // The tomato from this tap is gone within 1 s. It is expected to miss: splash stays hidden
        // and dino stays at x = 3.
        C_Player.f_Tap(new Vector3(-6, 3, 0));
        Assert.NotNull(C_Engine.f_Find("tomato(Clone)"));
        C_Engine.f_Run(1);
        Assert.Null(C_Engine.f_Find("tomato(Clone)"));
        Assert.False(f_Find("splash").activeSelf);
        Assert.Equal(3f, dino.position.x);

        f_HitTheDinosaur(4);
        C_Engine.f_Run(0.3f);
        // Four hits leave dino at 3 - 2.8 = 0.2.
        Assert.Equal(3f - 2.8f, dino.position.x, 3);
        f_Said("sound: hit");
        f_HitTheDinosaur(1);
        // The fifth hit sets popadenie, turns off dino's collider and stops house.
        Assert.Equal(1, dino.GetComponent<Animator>().GetInteger("popadenie"));
        Assert.False(dino.GetComponent<PolygonCollider2D>().enabled);
        Assert.True(f_Anim("house").mv_stopped);
        f_Said("text: Louie hid in Dennis' house.");
        f_RunUntilLevel("Scene7.2", 1);
    }

    [Fact]
    public void f_Scene7_1EscapeLoadsTheMenu()
    {
        f_Play("Scene7.1");
        // Escape requests the menu with no frames run.
        C_Player.f_Escape();
        Assert.Equal("menu", ml_levels[1]);
    }

    [Fact]
    public void f_Scene7_3FiveTomatoesHideBothAndLoadScene7_4()
    {
        f_Play("Scene7.3");
        Transform dennis = f_Find("dennis").transform;
        f_HitTheDinosaur(5);
        f_RunUntilLevel("Scene7.4", 1);
        f_Said("text: Dennis and baby Louie hide in Pepa and her friends house.");
        // dennis is expected past x = 10 by the time Scene7.4 is requested.
        Assert.True(dennis.position.x > 10);
    }

    [Fact]
    public void f_Scene7_5TheNumberDialledInOrderCallsHollyWhoRescuesThem()
    {
        f_Play("Scene7.5");
        f_RunUntil(() => f_Find("keypad").activeSelf, 3);
        // Tapping digit0 first is expected to be refused with the voice line.
        f_Tap("digit0");
        f_Said("sound: pp - I do not remember this digit in Holly's phone number. Try another digit. - en");
        // Each digit of ml_holly_number is tapped in order and must light the display of the same
        // number.
        foreach (int digit in C_SceneBuilder.ml_holly_number)
        {
            f_Tap("digit" + digit);
            Assert.True(f_Find("display" + digit).activeSelf);
        }
        f_Said("sound: dial tone");
        // 16 s allows 960 frames for the whole call and the end canvas.
        f_RunUntil(() => f_Find("end_canvas").activeSelf, 16);
        f_Said("text: Hi, Holly!", "text: Hi, Peppa, glad to hear you", "text: Help us with the hungry dinosaur!", "text: OK. I am flying to you", "sound: fireball");
        Assert.True(f_Anim("holly").GetBool("Magic"));
        Assert.Equal(1, f_Anim("peppa_afraid").GetInteger("joy"));

        C_Player.f_Press("f_Next", null);
        Assert.Equal("Scene8", ml_levels[1]);
    }
}
