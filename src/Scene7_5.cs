/*
 * Runs a sequence of mini-scenes, swapped by activating one entry of ml_mini_scenes and
 * deactivating the previous one. The first plays a voice line. The second shows a phone whose
 * buttons must be pressed in a set order, and the sixth correct press starts the third. The third
 * is a series of voice lines that leads into the fourth: an explosion and character animations,
 * ending with a canvas from which the scene moves on. Escape loads the menu at any time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System;

/// <summary>
/// need is true only on the button that accepts the next press. number is the object revealed once
/// that button is pressed.
/// </summary>
public class C_PhoneButton : MonoBehaviour
{
	public bool need;
	public GameObject number;
}
public class C_Scene7_5Controll : MonoBehaviour
{
	public Text command;
	public AudioSource command_zvuk;
	public AudioSource mv_gudok;
	public AudioSource mv_fireball;
	public ParticleSystem mv_explojen;
	public GameObject mv_camera;
	public GameObject mv_canvas;
	public List<string> ml_keys_text = new List<string>();
	public List<Animator> ml_first_ms = new List<Animator>();
	public List<Animator> ml_third_ms = new List<Animator>();
	public List<Animator> ml_fourth_ms = new List<Animator>();
	public List<GameObject> ml_mini_scenes = new List<GameObject>();
	public List<GameObject> ml_phone_buttons = new List<GameObject>();
	/// <summary>
	/// Counts correct presses. The count also indexes ml_phone_buttons to choose the button that
	/// expects the next press.
	/// </summary>
	private int mv_count_num = 0;
	void Start()
	{
		ManagerGoogle.Instance.RepositionBanner(AdmobAd.AdLayout.Bottom_Centered);
		GoogleAnalytics.Instance.LogScreen("Scene7.5");
		PlayerPrefs.SetString("CurrentLevel", "Scene7.5");
		StartCoroutine(f_FirstMiniScene());
	}
	void Update()
	{
		f_Click();
	}

	IEnumerator f_FirstMiniScene()
	{
		yield return new WaitForSeconds(1f);
		C_AudioController.f_CallWendy(command_zvuk);
		command.text = ml_keys_text[0];
		C_LanguageController.f_SetText(command);
		ml_first_ms[2].SetInteger("talk", 1);
		yield return new WaitForSeconds(command_zvuk.clip.length);
		ml_first_ms[2].SetInteger("talk", 0);
		command.text = string.Empty;
		StartCoroutine(f_SecondMiniScene());
	}
	IEnumerator f_SecondMiniScene()
	{
		// After the swap nothing more happens here; progress resumes in f_Click once the number is
		// entered.
		ml_mini_scenes[0].SetActive(false);
		ml_mini_scenes[1].SetActive(true);
		yield return new WaitForSeconds(1f);
	}
	IEnumerator f_ThirdMiniScene()
	{
		mv_gudok.Play();
		// The dial tone plays in full before the call mini-scene appears.
		yield return new WaitForSeconds(mv_gudok.clip.length);
		ml_mini_scenes[1].SetActive(false);
		ml_mini_scenes[2].SetActive(true);
		C_AudioController.f_HelloWendy(command_zvuk);
		command.text = ml_keys_text[1];
		C_LanguageController.f_SetText(command);
		yield return new WaitForSeconds(command_zvuk.clip.length);
		// Between voice lines, both ml_third_ms animators toggle their "talk" flag together.
		ml_third_ms[0].SetInteger("talk", 1);
		ml_third_ms[1].SetInteger("talk", 1);
		C_AudioController.f_HelloPeppa(command_zvuk);
		command.text = ml_keys_text[2];
		C_LanguageController.f_SetText(command);
		yield return new WaitForSeconds(command_zvuk.clip.length);
		ml_third_ms[1].SetInteger("talk", 0);
		ml_third_ms[0].SetInteger("talk", 0);
		C_AudioController.f_HelpPlease(command_zvuk);
		command.text = ml_keys_text[3];
		C_LanguageController.f_SetText(command);
		yield return new WaitForSeconds(command_zvuk.clip.length);
		ml_third_ms[0].SetInteger("talk", 1);
		ml_third_ms[1].SetInteger("talk", 1);
		C_AudioController.f_AlreadyFly(command_zvuk);
		command.text = ml_keys_text[4];
		C_LanguageController.f_SetText(command);
		yield return new WaitForSeconds(command_zvuk.clip.length);
		command.text = string.Empty;
		StartCoroutine(f_FourthMiniScene());
	}
	IEnumerator f_FourthMiniScene()
	{
		ManagerGoogle.Instance.RepositionBanner(AdmobAd.AdLayout.Bottom_Right);
		mv_explojen.gameObject.SetActive(true);
		ml_fourth_ms[3].gameObject.GetComponent<AudioSource>().Play();
		ml_mini_scenes[2].SetActive(false);
		ml_mini_scenes[3].SetActive(true);
		yield return new WaitForSeconds(2f);
		ml_fourth_ms[4].gameObject.SetActive(true);
		ml_fourth_ms[0].SetInteger("strah", 1);
		// Integer Random.Range excludes its upper bound, so each of these picks state 1 or 2.
		ml_fourth_ms[1].SetInteger("strah", UnityEngine.Random.Range(1, 3));
		ml_fourth_ms[2].SetInteger("strah", UnityEngine.Random.Range(1, 3));
		ml_fourth_ms[4].SetInteger("toToy", 1);
		yield return new WaitForSeconds(2f);
		ml_fourth_ms[3].SetBool("Magic", true);
		mv_fireball.GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(2f);
		ml_fourth_ms[0].SetInteger("joy", 1);
		ml_fourth_ms[1].SetInteger("joy", 1);
		ml_fourth_ms[2].SetInteger("joy", 1);
		yield return new WaitForSeconds(2f);
		// The canvas holds the Next button, which calls f_Next to leave the scene.
		mv_canvas.SetActive(true);
	}
	void f_Click()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			ManagerGoogle.Instance.ShowFullscreenBanner();
			Application.LoadLevel("menu");
		}
		if (Input.GetMouseButtonDown(0))
		{
			RaycastHit2D hit = Physics2D.Raycast(mv_camera.GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
			if (hit.collider)
			{
				if (hit.collider.CompareTag("item"))
				{
					// Every tagged button plays its own sound, whether or not it is the expected
					// one.
					hit.collider.GetComponent<AudioSource>().Play();
					if (hit.collider.GetComponent<C_PhoneButton>().need)
					{
						StartCoroutine(f_ClickEffect(hit.collider.GetComponent<SpriteRenderer>()));
						hit.collider.GetComponent<C_PhoneButton>().number.SetActive(true);
						// Clearing need means later presses on this same button count as wrong.
						hit.collider.GetComponent<C_PhoneButton>().need = false;
						mv_count_num++;
						// For example, after the first correct press the count is 1, so
						// ml_phone_buttons[1] becomes the expected button. At six the call starts
						// instead. Nothing here sets need on the first button, so it must start
						// out true.
						if (mv_count_num < 6)
						{
							ml_phone_buttons[mv_count_num].GetComponent<C_PhoneButton>().need = true;
						}
						else
						{
							StartCoroutine(f_ThirdMiniScene());
						}
					}
					else
					{
						// A wrong press also plays the reminder line through command_zvuk, with no
						// change to the count.
						C_AudioController.f_NotRememberNumber(command_zvuk);
					}
				}
			}
		}
	}
	/// <summary>
	/// Hides the pressed button's sprite for one second as feedback.
	/// </summary>
	IEnumerator f_ClickEffect(SpriteRenderer spr)
	{
		spr.enabled = false;
		yield return new WaitForSeconds(1f);
		spr.enabled = true;
	}
	public void f_Next()
	{
		// Shows the interstitial before loading Scene8, as the scene's other exits do.
		ManagerGoogle.Instance.ShowFullscreenBanner();
		Application.LoadLevel("Scene8");
	}
}
