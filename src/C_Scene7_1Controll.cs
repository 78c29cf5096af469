/*
 * Runs a tap mini-game. Each frame, Update checks for a click and raycasts at the world point
 * under the cursor. A click on empty space spawns a brief splash. A click on a collider tagged
 * "dino" also plays a hit effect and counts a hit: each of the first four hits pushes that object
 * 0.7 units left. The fifth hit stops one animator, disables another's collider, sends a third off
 * screen, shows a voice line and loads Scene7.2. Escape returns to the menu at any time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class C_Scene7_1Controll : MonoBehaviour
{
	public Text command;
	public AudioSource command_zvuk;
	public GameObject mv_camera;
	public GameObject mv_puzir;
	public ParticleSystem mv_popadenie;
	/// <summary>
	/// Index 0 holds the opening prompt and index 1 the line shown on the fifth hit. Each is run
	/// through C_LanguageController.f_SetText after being assigned.
	/// </summary>
	public List<string> ml_keys_text = new List<string>();
	public List<Animator> ml_anim = new List<Animator>();
	/// <summary>
	/// Incremented once per dino hit in f_CheckWin. Only the exact value 5 takes the winning
	/// branch.
	/// </summary>
	private int count_popadeniy = 0;
	void Start()
	{
		ManagerGoogle.Instance.RepositionBanner(AdmobAd.AdLayout.Bottom_Centered);
		GoogleAnalytics.Instance.LogScreen("Scene7.1");
		PlayerPrefs.SetString("CurrentLevel", "Scene7.1");
		StartCoroutine(f_SetProretries());
	}
	IEnumerator f_SetProretries()
	{
		C_AudioController.f_ThrowTomato(command_zvuk);
		command.text = ml_keys_text[0];
		C_LanguageController.f_SetText(command);
		// The prompt stays up for the length of command_zvuk's clip, then it is cleared.
		yield return new WaitForSeconds(command_zvuk.clip.length);
		command.text = string.Empty;
	}
	void Update()
	{
		f_Click();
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
			// Vector2.zero as the direction makes the ray a point test, so it hits only a collider
			// containing the clicked point.
			RaycastHit2D hit = Physics2D.Raycast(mv_camera.GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
			// A click on a collider without the "dino" tag spawns nothing. Only empty space gets
			// the plain splash.
			if (hit.collider)
			{
				if (hit.collider.CompareTag("dino"))
				{
					StartCoroutine(f_CreatePomidor(mv_camera.GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition), hit.collider.gameObject));
				}
			}
			else
			{
				StartCoroutine(f_CreatePomidor(mv_camera.GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition)));
			}
		}
	}
	IEnumerator f_CreatePomidor(Vector3 pos)
	{
		GameObject gmo = Instantiate(mv_puzir, new Vector3(pos.x, pos.y, 0), mv_puzir.transform.rotation);
		gmo.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		Destroy(gmo);
	}
	/// <summary>
	/// The shared hit effect is moved to the click point first. The hit is counted only after the
	/// 0.2-second splash, so f_CheckWin runs 0.2 seconds after the click.
	/// </summary>
	IEnumerator f_CreatePomidor(Vector3 pos, GameObject dino)
	{
		GameObject gmo = Instantiate(mv_puzir, new Vector3(pos.x, pos.y, 0), mv_puzir.transform.rotation);
		mv_popadenie.transform.position = new Vector3(pos.x, pos.y, 0);
		gmo.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		Destroy(gmo);
		mv_popadenie.gameObject.SetActive(true);
		mv_popadenie.Play();
		mv_popadenie.gameObject.GetComponent<AudioSource>().Play();
		StartCoroutine(f_CheckWin(dino));
	}
	IEnumerator f_CheckWin(GameObject dino)
	{
		count_popadeniy++;
		if (count_popadeniy == 5)
		{
			ml_anim[0].Stop();
			ml_anim[1].gameObject.GetComponent<PolygonCollider2D>().enabled = false;
			ml_anim[1].SetInteger("popadenie", 1);
			ml_anim[2].gameObject.transform.DOMoveX(20, 2);
			C_AudioController.f_AlexHiden(command_zvuk);
			command.text = ml_keys_text[1];
			C_LanguageController.f_SetText(command);
			yield return new WaitForSeconds(command_zvuk.clip.length);
			command.text = string.Empty;
			ManagerGoogle.Instance.ShowFullscreenBanner();
			Application.LoadLevel("Scene7.2");
		}
		else
		{
			// The tween is relative to the current x. For example, a dino at x = 2.0 slides to 1.3
			// over one second.
			dino.transform.DOMoveX(dino.transform.position.x - 0.7f, 1f);
		}
	}
}
