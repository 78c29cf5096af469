/*
 * Plays each level that runs without input and checks the log lines matched by f_Said, animator
 * integers, transforms and the next level requested. f_Play builds only the starting level. Any
 * later level is only recorded in ml_levels, so the states checked after a hand-over are the ones
 * the starting scene left behind. Each wait is a frame budget of seconds × 60 frames, given to
 * f_RunUntil or f_RunUntilLevel.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The levels played without input: Scene0, Scene1_CutScene, Scene7, Scene7.2, Scene8.
/// </summary>
public class C_CutSceneTests : C_TestBase
{
    [Fact]
    public void f_Scene0TellsTheIntroThenLoadsScene1()
    {
        f_Play("Scene0");
        Animator peppa = f_Anim("peppa");
        Transform camera = f_Find("camera").transform;
        // Allows 4 × 60 = 240 frames. It passes only once a second name is in ml_levels. At that
        // moment f_Play's builder also asserts that the full-screen count is exactly 1.
        f_RunUntilLevel("Scene1", 4);
        f_Said("text: Once upon a time", "sound: pp - Once upon a time - en", "ad: full-screen");
        Assert.Equal(1, peppa.GetInteger("sit"));
        Assert.Equal(0f, camera.position.x, 1);
        // Scene1 is recorded but not built, so the prefs still hold the value Scene0 wrote.
        Assert.Equal("Scene0", PlayerPrefs.GetString("CurrentLevel"));
        Assert.Equal("scene0", GoogleAnalytics.Instance.ml_screens[0]);
    }

    [Theory]
    [InlineData("f_Next", "Scene2", "We're going to build a castle.", "Denis and Louis went to jump in muddy puddles.")]
    [InlineData("f_Return", "Scene1", "OK! Let's play one more time.", "OK! Let's play one more time.")]
    public void f_CutSceneTellsTwoLinesThenItsMenuChoosesTheNextLevel(string button, string level, string line1, string line2)
    {
        f_Play("Scene1_CutScene");
        // Up to 12 × 60 = 720 frames for both story lines and the menu to appear.
        f_RunUntil(() => f_Find("menu").activeSelf, 12);
        f_Said("text: We must build a castle to protect ourselves from the dinosaur.", "text: Dennis and Louie do not want to build, they want to play more.", "text: Next", "text: Replay");
        Assert.True(f_Find("dino").activeSelf);
        Assert.Equal(1.98f, f_Find("camera").GetComponent<Camera>().orthographicSize, 3);
        Assert.Equal(-1.3f, f_Find("dennis").transform.position.x, 3);
        Assert.True(f_Find("dennis").transform.localScale.x > 0);

        // The test expects null from f_Press. The menu must already be hidden before any further
        // frame runs, while the level change needs frames.
        Assert.Null(C_Player.f_Press(button, null));
        Assert.False(f_Find("menu").activeSelf);
        f_RunUntilLevel(level, 3);
        // For the f_Return row both lines are the same text, so the second check adds nothing.
        f_Said("text: " + line1, "text: " + line2);
    }

    [Fact]
    public void f_Scene7TheDinosaurCrushesTheHouseThenScene7_1Loads()
    {
        f_Play("Scene7");
        Animator house = f_Anim("house"), dino = f_Anim("dino"), louie = f_Anim("louie");
        f_RunUntilLevel("Scene7.1", 7);
        // These integers are read after Scene7.1 was requested, so they show the state Scene7
        // ended in.
        Assert.Equal(1, house.GetInteger("crush"));
        Assert.Equal(1, dino.GetInteger("run"));
        Assert.Equal(1, louie.GetInteger("run"));
        f_Said("sound: roar", "sound: crash");
    }

    [Fact]
    public void f_Scene7_2TheDinosaurRunsAfterTheHeroesThenScene7_3Loads()
    {
        f_Play("Scene7.2");
        Animator house = f_Anim("house"), dino = f_Anim("dino"), dennis = f_Anim("dennis");
        // 9.5 s gives 570 frames.
        f_RunUntilLevel("Scene7.3", 9.5f);
        Assert.Equal(1, house.GetInteger("crush"));
        // richit is expected to be back at 0 when Scene7.3 is requested.
        Assert.Equal(0, dino.GetInteger("richit"));
        Assert.Equal(1, dennis.GetInteger("run"));
        f_Said("sound: roar", "sound: crash");
    }

    [Fact]
    public void f_Scene8EndsTheStoryAndReplayLoadsScene0()
    {
        f_Play("Scene8");
        f_RunUntil(() => f_Find("end_canvas").activeSelf, 3);
        f_Said("text: This is the end of our story, I will tell you another very soon!", "text: Replay");
        Assert.Equal(1, f_Anim("peppa").GetInteger("sit"));

        // Replay requests Scene0, which starts the story again from its intro.
        C_Player.f_Press("f_Return", null);
        f_RunUntilLevel("Scene0", 2);
        f_Said("text: OK! Let's play one more time.");
    }
}
