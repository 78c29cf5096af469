/*
 * Restores the house's saved colors, then plays a cutscene. Each of five PlayerPrefs keys holds a
 * color string, which Deserialize applies to the matching SpriteRenderer; a sixth renderer reuses
 * the "door" key. The animators start running, two of them tween right and switch to "strah", and
 * ml_anim[2] tweens to x = -6.5. ml_anim[2] then plays a timed chain of animations and sounds that
 * enables mv_lesnica and loads Scene7.5. C_Door can reactivate its door object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class C_Scene7_4Controll : MonoBehaviour
{
	public Text command;
	public AudioSource command_zvuk;
	public GameObject mv_camera;
	public GameObject mv_door;
	public GameObject mv_lesnica;
	public List<string> ml_keys_text = new List<string>();
	public List<Animator> ml_anim = new List<Animator>();
	public List<SpriteRenderer> ml_house_parts = new List<SpriteRenderer>();
	void Start()
	{
		ManagerGoogle.Instance.RepositionBanner(AdmobAd.AdLayout.Bottom_Centered);
		GoogleAnalytics.Instance.LogScreen("Scene7.4");
		PlayerPrefs.SetString("CurrentLevel", "Scene7.4");
		StartCoroutine(f_SetProretries());
	}
	IEnumerator f_SetProretries()
	{
		// Key i colors ml_house_parts[i], so the list needs at least six entries, with indices 0
		// to 4 in this key order.
		string[] ml_names = { "okno", "krisha", "truba", "door", "krilco" };
		for (int i = 0; i < ml_names.Length; i++)
		{
			ml_house_parts[i].color = Deserialize(ml_house_parts[i].color, PlayerPrefs.GetString(ml_names[i]));
		}
		// Index 5 takes the same "door" color as index 3. Index 3 is then hidden 0.7 seconds
		// later.
		ml_house_parts[5].color = Deserialize(ml_house_parts[5].color, PlayerPrefs.GetString(ml_names[3]));
		for (int i = 0; i < ml_anim.Count; i++)
		{
			ml_anim[i].SetInteger("run", 1);
		}
		yield return new WaitForSeconds(0.7f);
		ml_house_parts[3].gameObject.SetActive(false);
		ml_anim[0].gameObject.transform.DOMoveX(5, 3f).SetEase(Ease.Linear).OnComplete(delegate ()
		{
			ml_anim[0].SetInteger("strah", 1);
			mv_door.GetComponent<Animator>().SetInteger("open", 0);
		});
		ml_anim[1].gameObject.transform.DOMoveX(6, 3f).SetEase(Ease.Linear).OnComplete(delegate ()
		{
			ml_anim[1].SetInteger("strah", 1);
		});
		ml_anim[2].gameObject.transform.DOMoveX(-6.5f, 4f).SetEase(Ease.Linear).OnComplete(delegate ()
		{
			ml_anim[2].SetInteger("run", 0);
			ml_anim[2].SetInteger("idle", 1);
			StartCoroutine(f_Dino());
		});
		yield return new WaitForSeconds(0.5f);
	}
	IEnumerator f_Dino()
	{
		yield return new WaitForSeconds(0.5f);
		ml_anim[2].SetInteger("idle", 0);
		ml_anim[2].SetInteger("duet", 1);
		yield return new WaitForSeconds(0.5f);
		ml_anim[2].gameObject.GetComponents<AudioSource>()[0].Play();
		// Each wait lasts a full clip, so the chain's pace follows the two AudioSources on
		// ml_anim[2]. That object needs at least two of them.
		yield return new WaitForSeconds(ml_anim[2].gameObject.GetComponents<AudioSource>()[0].clip.length);
		ml_anim[2].SetInteger("duet", 0);
		ml_anim[2].SetInteger("richit", 1);
		yield return new WaitForSeconds(0.5f);
		ml_anim[2].gameObject.GetComponents<AudioSource>()[1].Play();
		yield return new WaitForSeconds(ml_anim[2].gameObject.GetComponents<AudioSource>()[1].clip.length);
		ml_anim[2].SetInteger("richit", 0);
		yield return new WaitForSeconds(1f);
		ml_anim[2].SetInteger("stavim", 1);
		yield return new WaitForSeconds(1.1f);
		ml_anim[2].SetInteger("stavim", 0);
		mv_lesnica.SetActive(true);
		yield return new WaitForSeconds(1f);
		ml_anim[2].SetInteger("lezit", 1);
		yield return new WaitForSeconds(2f);
		ml_anim[2].SetInteger("lezit", 0);
		ManagerGoogle.Instance.ShowFullscreenBanner();
		Application.LoadLevel("Scene7.5");
	}
	/// <summary>
	/// Expects "a,r,g,b" as invariant-culture floats, alpha first. For example, "1,0.5,0.2,0" gives
	/// r 0.5, g 0.2, b 0 and a 1. Fewer than four comma-separated parts return the given color
	/// unchanged, and extra parts are ignored. If any part fails to parse, the result is plain
	/// white, discarding fields already set.
	/// </summary>
	public Color Deserialize(Color color, string col)
	{
		string[] info = col.Split(',');
		if (info.Length > 3)
		{
			try
			{
				color.a = float.Parse(info[0], System.Globalization.CultureInfo.InvariantCulture);
				color.r = float.Parse(info[1], System.Globalization.CultureInfo.InvariantCulture);
				color.g = float.Parse(info[2], System.Globalization.CultureInfo.InvariantCulture);
				color.b = float.Parse(info[3], System.Globalization.CultureInfo.InvariantCulture);
			}
			catch
			{
				return Color.white;
			}
		}
		return color;
	}
}
public class C_Door : MonoBehaviour
{
	public GameObject door;
	void Start()
	{
	}
	void Update()
	{
	}
	public void f_Close()
	{
		// Only turns the door object on. Nothing in this class turns it off again.
		door.transform.gameObject.SetActive(true);
	}
}
