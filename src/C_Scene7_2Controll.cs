/*
 * Plays a cutscene with no player input. ml_anim[0] runs to x = 3.5, and then both ml_anim[0] and
 * ml_anim[1] switch to "strah". Meanwhile ml_anim[2] walks linearly to x = -4 over 3 seconds and
 * then starts a timed sequence. That sequence sets ml_anim[3]'s "crush" state with two sounds,
 * sends the first three animators running to x = 15, and loads Scene7.3.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class C_Scene7_2Controll : MonoBehaviour
{
	public Text command;
	public AudioSource command_zvuk;
	public List<Animator> ml_anim = new List<Animator>();
	public List<string> ml_keys_text = new List<string>();
	void Start()
	{
		ManagerGoogle.Instance.RepositionBanner(AdmobAd.AdLayout.Bottom_Centered);
		GoogleAnalytics.Instance.LogScreen("Scene7.2");
		PlayerPrefs.SetString("CurrentLevel", "Scene7.2");
		// Called directly rather than through StartCoroutine, since it only starts tweens and
		// returns.
		f_SetProretries();
	}
	void f_SetProretries()
	{
		ml_anim[0].SetInteger("run", 1);
		ml_anim[2].gameObject.transform.DOMoveX(-4, 3f).SetEase(Ease.Linear).OnComplete(delegate ()
		{
			StartCoroutine(f_DinoAction());
		});
		ml_anim[0].gameObject.transform.DOMoveX(3.5f, 2f).OnComplete(delegate ()
		{
			ml_anim[0].SetInteger("strah", 1);
			ml_anim[1].SetInteger("strah", 1);
			ml_anim[0].SetInteger("run", 0);
		});
	}
	IEnumerator f_DinoAction()
	{
		ml_anim[2].SetInteger("idle", 1);
		yield return new WaitForSeconds(1f);
		ml_anim[2].SetInteger("richit", 1);
		// Timing from arrival: crush and the first sound at 1.3 s, ml_anim[3]'s sound at 1.78 s,
		// the run-off at 3.78 s, and the scene load at 5.78 s.
		yield return new WaitForSeconds(0.3f);
		ml_anim[3].SetInteger("crush", 1);
		ml_anim[2].gameObject.GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.48f);
		ml_anim[3].gameObject.GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(1f);
		ml_anim[2].SetInteger("richit", 0);
		yield return new WaitForSeconds(1f);
		// Only indices 0 to 2 run off. ml_anim[3] stays where it is.
		for (int i = 0; i < 3; i++)
		{
			ml_anim[i].SetInteger("idle", 0);
			ml_anim[i].SetInteger("run", 1);
			ml_anim[i].gameObject.transform.DOMoveX(15, 3);
		}
		yield return new WaitForSeconds(2f);
		ManagerGoogle.Instance.ShowFullscreenBanner();
		Application.LoadLevel("Scene7.3");
	}
}
