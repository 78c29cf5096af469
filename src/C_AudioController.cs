/*
 * Holds one static helper per voice line; each stops the given AudioSource, loads a localized clip
 * from Resources and starts it at once. Every path repeats the text in _local three times, as
 * folder, subfolder and file suffix, so _local must be set before any call and must match the
 * Resources folder names. The helpers keep no state besides _local and return immediately. Callers
 * that wait for a line, such as the cut scene, read clip.length from the same source afterwards.
 * Each call cuts off whatever that source was playing.
 */
using UnityEngine;

public class C_AudioController : MonoBehaviour 
{
	/// <summary>
	/// Locale text placed into every clip path. It is read on each call, so changing it switches
	/// the language of the next clip loaded.
	/// </summary>
	public static string _local;

	// Use this for initialization
	void Start () 
	{
	
	}


	/// <summary>
	/// Example of the shared path rule: with _local set to "en" this loads
	/// Voice/3lp_final_en/3lp_final_en/pp - Once upon a time - en.
	/// </summary>
	public static void f_SetPeppaOnStart(AudioSource audio)
	{
		// Halts the current line before its clip is swapped out.
		audio.Stop ();
		// Resources.Load returns null when no asset matches the exact path, spaces and punctuation
		// included, and the cast then leaves clip null.
		audio.clip = (AudioClip)Resources.Load (string.Format (@"Voice/3lp_final_{0}/3lp_final_{0}/pp - Once upon a time - {0}", _local));
		// Playback starts at the beginning of the newly assigned clip.
		audio.Play ();
	}

	/// <summary>
	/// Uses the 'hp-' prefix with no spaces, unlike the 'hp -' and 'pp - ' files, so each name must
	/// be kept letter for letter.
	/// </summary>
	public static void f_SetFindLouie(AudioSource audio)
	{
		audio.Stop ();
		audio.clip = (AudioClip)Resources.Load (string.Format (@"Voice/3lp_final_{0}/3lp_final_{0}/hp-Find Raccoon Louie - {0}", _local));
		audio.Play ();
	}

	/// <summary>
	/// Shares the 'hp-' prefix, and the name must stay exactly as written for the load to resolve.
	/// </summary>
	public static void f_SetFindPeppa(AudioSource audio)
	{
		audio.Stop ();
		audio.clip = (AudioClip)Resources.Load (string.Format (@"Voice/3lp_final_{0}/3lp_final_{0}/hp-Find Hippo Pepa - {0}", _local));
		audio.Play ();
	}
	/// <summary>
	/// The path text differs from the method name, so trace assets by path rather than by method.
	/// </summary>
	public static void f_SetFindGeorge(AudioSource audio)
	{
		audio.Stop ();
		audio.clip = (AudioClip)Resources.Load (string.Format (@"Voice/3lp_final_{0}/3lp_final_{0}/hp-Find Giraffe Dennis - {0}", _local));
		audio.Play ();
	}
	/// <summary>
	/// Another 'hp-' clip, loaded the same way.
	/// </summary>
	public static void f_SetFindArchie(AudioSource audio)
	{
		audio.Stop ();
		audio.clip = (AudioClip)Resources.Load (string.Format (@"Voice/3lp_final_{0}/3lp_final_{0}/hp-Find Pig Archie - {0}", _local));
		audio.Play ();
	}
	/// <summary>
	/// Last of the 'hp-' find lines, with the same stop-load-play order.
	/// </summary>
	public static void f_SetFindMark(AudioSource audio)
	{
		audio.Stop ();
		audio.clip = (AudioClip)Resources.Load (string.Format (@"Voice/3lp_final_{0}/3lp_final_{0}/hp-Find Dog Mark - {0}", _local));
		audio.Play ();
	}

	/// <summary>
	/// The cut scene plays this after the dinosaur appears, then waits clip.length seconds on the
	/// same source before going on.
	/// </summary>
	public static void f_SetBuildTower(AudioSource audio)
	{
		audio.Stop ();
		audio.clip = (AudioClip)Resources.Load (string.Format (@"Voice/3lp_final_{0}/3lp_final_{0}/pp - We must build a castle to protect ourselves from the dinosaur. - {0}", _local));
		audio.Play ();
	}

	/// <summary>
	/// The cut scene plays this just before its menu shows, so the clip's length sets how long the
	/// menu stays hidden.
	/// </summary>
	public static void f_SetReadyBuild(AudioSource audio)
	{
		audio.Stop ();
		audio.clip = (AudioClip)Resources.Load (string.Format (@"Voice/3lp_final_{0}/3lp_final_{0}/hp -Dennis and Louie do not want to build, they want to play more. - {0}", _local));
		audio.Play ();
	}

	/// <summary>
	/// Used by the cut scene's return path; its length is the delay before Scene1 is reloaded.
	/// </summary>
	public static void f_OkReplay(AudioSource audio)
	{
		audio.Stop ();
		audio.clip = (AudioClip)Resources.Load (string.Format (@"Voice/3lp_final_{0}/3lp_final_{0}/pp - OK! Let's play one more time. - {0}", _local));
		audio.Play ();
	}

	/// <summary>
	/// First of two lines in the cut scene's next path; its length delays the second line.
	/// </summary>
	public static void f_WeWantBuidTower(AudioSource audio)
	{
		audio.Stop ();
		audio.clip = (AudioClip)Resources.Load (string.Format (@"Voice/3lp_final_{0}/3lp_final_{0}/pp - We're going to build a castle. - {0}", _local));
		audio.Play ();
	}

	/// <summary>
	/// Second line of the cut scene's next path; Scene2 loads once this clip's length has elapsed.
	/// </summary>
	public static void f_JumpInMuddy(AudioSource audio)
	{
		audio.Stop ();
		audio.clip = (AudioClip)Resources.Load (string.Format (@"Voice/3lp_final_{0}/3lp_final_{0}/hp - Denis and Louis went to jump in muddy puddles. - {0}", _local));
		audio.Play ();
	}

	/// <summary>
	/// 'hp -' prefix, with a space before the hyphen and none after it.
	/// </summary>
	public static void f_TooBuildCastle(AudioSource audio)
	{
		audio.Stop ();
		audio.clip = (AudioClip)Resources.Load (string.Format (@"Voice/3lp_final_{0}/3lp_final_{0}/hp -Dennis and Louie finally decided that they should also build a house! - {0}", _local));
		audio.Play ();
	}

	/// <summary>
	/// Same 'hp -' prefix; any source passed in is interrupted.
	/// </summary>
	public static void f_HelpAlexanderBuildHouses(AudioSource audio)
	{
		audio.Stop ();
		audio.clip = (AudioClip)Resources.Load (string.Format (@"Voice/3lp_final_{0}/3lp_final_{0}/hp -We are helping to build a house for Louie. - {0}", _local));
		audio.Play ();
	}
	/// <summary>
	/// The period before the locale suffix is part of the file name and must be matched verbatim.
	/// </summary>
	public static void f_AlexanderBuildSimpleHouse(AudioSource audio)
	{
		audio.Stop ();
		audio.clip = (AudioClip)Resources.Load (string.Format (@"Voice/3lp_final_{0}/3lp_final_{0}/hp -Louie built a poor house made of grass and it is easy to blow away by the hungry dinosaur. - {0}", _local));
		audio.Play ();
	}

	/// <summary>
	/// An 'hp -' clip whose name ends with a period before the suffix.
	/// </summary>
	public static void f_HelpGeorgeBuildHouses(AudioSource audio)
	{
		audio.Stop ();
		audio.clip = (AudioClip)Resources.Load (string.Format (@"Voice/3lp_final_{0}/3lp_final_{0}/hp -Let's help Giraffe Dennis build a house. - {0}", _local));
		audio.Play ();
	}
	/// <summary>
	/// Same stop-load-play order as every helper here.
	/// </summary>
	public static void f_GeorgeBuildSimpleHouse(AudioSource audio)
	{
		audio.Stop ();
		audio.clip = (AudioClip)Resources.Load (string.Format (@"Voice/3lp_final_{0}/3lp_final_{0}/hp -Dennis built a simple house made of boards, but it will not stop the dinosaur. - {0}", _local));
		audio.Play ();
	}

	/// <summary>
	/// The longest path here, with two sentences in the file name. The extra space before the
	/// closing parenthesis in the Format call does not change the result.
	/// </summary>
	public static void f_BuildReallySolidHouse(AudioSource audio)
	{
		audio.Stop ();
		audio.clip = (AudioClip)Resources.Load (string.Format (@"Voice/3lp_final_{0}/3lp_final_{0}/pp - To protect ourselves from the dinosaur, we will build a really solid house. Help me to buy everything we need in the store. - {0}", _local ));
		audio.Play ();
	}

	/// <summary>
	/// 'pp - ' prefix; the exclamation marks belong to the file name.
	/// </summary>
	public static void f_ExcelentWeHaveAll(AudioSource audio)
	{
		audio.Stop ();
		audio.clip = (AudioClip)Resources.Load (string.Format (@"Voice/3lp_final_{0}/3lp_final_{0}/pp - Awesome! Now we have everything that we need! - {0}", _local));
		audio.Play ();
	}

	/// <summary>
	/// 'pp - ' line with two sentences in one file name.
	/// </summary>
	public static void f_NotReadyForWork(AudioSource audio)
	{
		audio.Stop ();
		audio.clip = (AudioClip)Resources.Load (string.Format (@"Voice/3lp_final_{0}/3lp_final_{0}/pp - My Friends are not ready to work yet. Give each of them a helmet and tools. - {0}", _local));
		audio.Play ();
	}

	/// <summary>
	/// The commas and final period are part of the asset name.
	/// </summary>
	public static void f_MakeBeton(AudioSource audio)
	{
		audio.Stop ();
		audio.clip = (AudioClip)Resources.Load (string.Format (@"Voice/3lp_final_{0}/3lp_final_{0}/pp - Now you have to knead concrete. Add into the mixer sand, cement and water. - {0}", _local));
		audio.Play ();
	}

	/// <summary>
	/// 'pp - ' clip, loaded and played at once.
	/// </summary>
	public static void f_MixedAll(AudioSource audio)
	{
		audio.Stop ();
		audio.clip = (AudioClip)Resources.Load (string.Format (@"Voice/3lp_final_{0}/3lp_final_{0}/pp - Now we need to switch the mixer on. - {0}", _local));
		audio.Play ();
	}
	/// <summary>
	/// File name with both an exclamation mark and a period before the suffix.
	/// </summary>
	public static void f_CanBuild(AudioSource audio)
	{
		audio.Stop ();
		audio.clip = (AudioClip)Resources.Load (string.Format (@"Voice/3lp_final_{0}/3lp_final_{0}/pp - Hooray! Finally, we can build! Please fill groundwork with cement. - {0}", _local));
		audio.Play ();
	}

	/// <summary>
	/// Same pattern; the exclamation mark is part of the name.
	/// </summary>
	public static void f_WellDone(AudioSource audio)
	{
		audio.Stop ();
		audio.clip = (AudioClip)Resources.Load (string.Format (@"Voice/3lp_final_{0}/3lp_final_{0}/pp - Well done! Now use cement and bricks to build a wall. - {0}", _local));
		audio.Play ();
	}

	/// <summary>
	/// 'pp - ' line ending in a period.
	/// </summary>
	public static void f_LayerCement(AudioSource audio)
	{
		audio.Stop ();
		audio.clip = (AudioClip)Resources.Load (string.Format (@"Voice/3lp_final_{0}/3lp_final_{0}/pp - Now we have to put a layer of cement. - {0}", _local));
		audio.Play ();
	}

	/// <summary>
	/// The apostrophe in the path must match the asset name.
	/// </summary>
	public static void f_LayerKirpichi(AudioSource audio)
	{
		audio.Stop ();
		audio.clip = (AudioClip)Resources.Load (string.Format (@"Voice/3lp_final_{0}/3lp_final_{0}/pp - Above the cement it's necessary to lay bricks. - {0}", _local));
		audio.Play ();
	}

	/// <summary>
	/// Name contains a comma-separated list and ends with an exclamation mark.
	/// </summary>
	public static void f_ZdorovoKrisha(AudioSource audio)
	{
		audio.Stop ();
		audio.clip = (AudioClip)Resources.Load (string.Format (@"Voice/3lp_final_{0}/3lp_final_{0}/pp - Great! We have to finish the roof, windows and chimney! - {0}", _local));
		audio.Play ();
	}

	/// <summary>
	/// 'pp - ' clip with the same stop-load-play order.
	/// </summary>
	public static void f_PaintHouse(AudioSource audio)
	{
		audio.Stop ();
		audio.clip = (AudioClip)Resources.Load (string.Format (@"Voice/3lp_final_{0}/3lp_final_{0}/pp - It is house painting time now! - {0}", _local));
		audio.Play ();
	}

	/// <summary>
	/// Two sentences, each ending in an exclamation mark, in one file name.
	/// </summary>
	public static void f_GoodHouse(AudioSource audio)
	{
		audio.Stop ();
		audio.clip = (AudioClip)Resources.Load (string.Format (@"Voice/3lp_final_{0}/3lp_final_{0}/pp - The house is beautiful! Come in, friends! - {0}", _local));
		audio.Play ();
	}
	/// <summary>
	/// 'pp - ' line; the source is interrupted like the others.
	/// </summary>
	public static void f_ThrowTomato(AudioSource audio)
	{
		audio.Stop ();
		audio.clip = (AudioClip)Resources.Load (string.Format (@"Voice/3lp_final_{0}/3lp_final_{0}/pp - Use tomatoes to stop the hungry dinosaur! - {0}", _local));
		audio.Play ();
	}

	/// <summary>
	/// 'hp-' prefix without spaces and an apostrophe inside the file name.
	/// </summary>
	public static void f_AlexHiden(AudioSource audio)
	{
		audio.Stop ();
		audio.clip = (AudioClip)Resources.Load (string.Format (@"Voice/3lp_final_{0}/3lp_final_{0}/hp-Louie hid in Dennis' house. - {0}", _local));
		audio.Play ();
	}

	/// <summary>
	/// 'hp -' prefix with the space before the hyphen.
	/// </summary>
	public static void f_AlexGeorgeHiden(AudioSource audio)
	{
		audio.Stop ();
		audio.clip = (AudioClip)Resources.Load (string.Format (@"Voice/3lp_final_{0}/3lp_final_{0}/hp -Dennis and baby Louie hide in Pepa and her friends house. - {0}", _local));
		audio.Play ();
	}
	/// <summary>
	/// 'pp - ' line, loaded and played like the rest.
	/// </summary>
	public static void f_CallWendy(AudioSource audio)
	{
		audio.Stop ();
		audio.clip = (AudioClip)Resources.Load (string.Format (@"Voice/3lp_final_{0}/3lp_final_{0}/pp - Now I'll call my friend Holly! - {0}", _local));
		audio.Play ();
	}
	/// <summary>
	/// File name holds an apostrophe and two sentences.
	/// </summary>
	public static void f_NotRememberNumber(AudioSource audio)
	{
		audio.Stop ();
		audio.clip = (AudioClip)Resources.Load (string.Format (@"Voice/3lp_final_{0}/3lp_final_{0}/pp - I do not remember this digit in Holly's phone number. Try another digit. - {0}", _local));
		audio.Play ();
	}

	/// <summary>
	/// Short 'pp - ' name; the comma and exclamation mark must match.
	/// </summary>
	public static void f_HelloWendy(AudioSource audio)
	{
		audio.Stop ();
		audio.clip = (AudioClip)Resources.Load (string.Format (@"Voice/3lp_final_{0}/3lp_final_{0}/pp - Hi, Holly! - {0}", _local));
		audio.Play ();
	}
	/// <summary>
	/// 'h - ' prefix, distinct from 'hp' and 'pp'; the name has no closing punctuation before the
	/// suffix.
	/// </summary>
	public static void f_HelloPeppa(AudioSource audio)
	{
		audio.Stop ();
		audio.clip = (AudioClip)Resources.Load (string.Format (@"Voice/3lp_final_{0}/3lp_final_{0}/h - Hi, Peppa, glad to hear you - {0}", _local));
		audio.Play ();
	}

	/// <summary>
	/// 'pp - ' clip ending in an exclamation mark.
	/// </summary>
	public static void f_HelpPlease(AudioSource audio)
	{
		audio.Stop ();
		audio.clip = (AudioClip)Resources.Load (string.Format (@"Voice/3lp_final_{0}/3lp_final_{0}/pp - Help us with the hungry dinosaur! - {0}", _local));
		audio.Play ();
	}

	/// <summary>
	/// Another 'h - ' clip, with a period inside the name.
	/// </summary>
	public static void f_AlreadyFly(AudioSource audio)
	{
		audio.Stop ();
		audio.clip = (AudioClip)Resources.Load (string.Format (@"Voice/3lp_final_{0}/3lp_final_{0}/h - OK. I am flying to you - {0}", _local));
		audio.Play ();
	}

	/// <summary>
	/// 'pp - ' line with two sentences.
	/// </summary>
	public static void f_AlreadyHave(AudioSource audio)
	{
		audio.Stop ();
		audio.clip = (AudioClip)Resources.Load (string.Format (@"Voice/3lp_final_{0}/3lp_final_{0}/pp - He already has that, try another item. - {0}", _local));
		audio.Play ();
	}

	/// <summary>
	/// Final 'pp - ' helper, with the same order: stop, load, play.
	/// </summary>
	public static void f_EndStory(AudioSource audio)
	{
		audio.Stop ();
		audio.clip = (AudioClip)Resources.Load (string.Format (@"Voice/3lp_final_{0}/3lp_final_{0}/pp - This is the end of our story, I will tell you another very soon! - {0}", _local));
		audio.Play ();
	}
}
