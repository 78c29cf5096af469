/*
 * Plays a short cutscene with no player input. Start records "Scene7" in PlayerPrefs, moves the
 * banner and logs the screen, then starts the sequence. After one second the dino tweens to x =
 * -3.5. Two coroutines then run side by side: one sends the dino and mv_alex running off screen
 * and loads the next scene, and the other starts the house animation and its sounds after a
 * one-second delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
public class C_Scene7Controll : MonoBehaviour
{
	public GameObject mv_dino;
	public GameObject mv_alex;
	public GameObject mv_house;
	void Start()
	{
		PlayerPrefs.SetString("CurrentLevel", "Scene7");
		ManagerGoogle.Instance.RepositionBanner(AdmobAd.AdLayout.Bottom_Centered);
		GoogleAnalytics.Instance.LogScreen("Scene7");
		StartCoroutine(f_SetProretries());
	}
	IEnumerator f_SetProretries()
	{
		yield return new WaitForSeconds(1f);
		// OnComplete fires when the 2-second tween ends, so both follow-up coroutines begin about
		// 3 seconds after Start.
		mv_dino.transform.DOMoveX(-3.5f, 2f).OnComplete(delegate ()
		{
			mv_dino.GetComponent<Animator>().SetInteger("idle", 1);
			StartCoroutine(f_Animation(mv_dino, "duet", 1.47f, 1));
			StartCoroutine(f_Animation(mv_house, "crush", 0.68f, 1, 1));
		});
	}
	IEnumerator f_Animation(GameObject gmo, string name, float duration, int times)
	{
		gmo.GetComponent<Animator>().SetInteger(name, 1);
		mv_alex.GetComponent<Animator>().SetInteger("strah", 1);
		// With duration 1.47 and times 1 the wait is 1.47 seconds. Both characters then run to x =
		// 15 over 4 seconds, and the scene changes 2 seconds into that run.
		yield return new WaitForSeconds(duration * times);
		gmo.GetComponent<Animator>().SetInteger("idle", 0);
		gmo.GetComponent<Animator>().SetInteger("run", 1);
		gmo.transform.DOMoveX(15, 4);
		mv_alex.GetComponent<Animator>().SetInteger("run", 1);
		mv_alex.transform.DOMoveX(15, 4);
		yield return new WaitForSeconds(2f);
		ManagerGoogle.Instance.ShowFullscreenBanner();
		Application.LoadLevel("Scene7.1");
	}
	/// <summary>
	/// This overload adds a leading delay. It only plays sounds and sets the animator flag, and
	/// never loads a scene.
	/// </summary>
	IEnumerator f_Animation(GameObject gmo, string name, float duration, int times, float start_dur)
	{
		yield return new WaitForSeconds(start_dur);
		mv_dino.GetComponent<AudioSource>().Play();
		gmo.GetComponent<Animator>().SetInteger(name, 1);
		gmo.GetComponent<AudioSource>().Play();
	}
	void Update()
	{
	}
}
