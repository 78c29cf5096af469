/*
 * Runs a tap mini-game in the same pattern as C_Scene7_1Controll, with a fourth animator that
 * starts running at Start. Update raycasts each click at the cursor's world point. Every click
 * spawns a 0.2-second splash, and each hit on a "dino"-tagged collider plays a hit effect and
 * pushes that object 0.7 units left. On the fifth hit, ml_anim[2] and ml_anim[3] are tweened off
 * to x = 20 and x = 22, a voice line plays, and Scene7.4 loads after the clip.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class C_Scene7_3Controll : MonoBehaviour
{
	public Text command;
	public AudioSource command_zvuk;
	public GameObject mv_camera;
	public GameObject mv_puzir;
	public ParticleSystem mv_popadenie;
	public List<string> ml_keys_text = new List<string>();
	public List<Animator> ml_anim = new List<Animator>();
	/// <summary>
	/// One increment per hit in f_CheckWin, counted across the whole scene. It is never reset,
	/// since the fifth hit leaves the scene.
	/// </summary>
	private int count_popadeniy = 0;
	void Start()
	{
		PlayerPrefs.SetString("CurrentLevel", "Scene7.3");
		ManagerGoogle.Instance.RepositionBanner(AdmobAd.AdLayout.Bottom_Centered);
		GoogleAnalytics.Instance.LogScreen("Scene7.3");
		StartCoroutine(f_SetProretries());
	}
	IEnumerator f_SetProretries()
	{
		ml_anim[3].SetInteger("run", 1);
		C_AudioController.f_ThrowTomato(command_zvuk);
		command.text = ml_keys_text[0];
		C_LanguageController.f_SetText(command);
		// Clears the prompt after a wait equal to command_zvuk's clip length.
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
			// The camera turns the screen position into a world point. The zero-direction ray then
			// tests only that point.
			RaycastHit2D hit = Physics2D.Raycast(mv_camera.GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
			if (hit.collider)
			{
				if (hit.collider.CompareTag("dino"))
				{
					// The hit collider's own GameObject is passed on, so the object actually
					// clicked is the one pushed back.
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
		// Each click makes its own copy of mv_puzir at z = 0 with the template's rotation and
		// destroys it after 0.2 seconds.
		GameObject gmo = Instantiate(mv_puzir, new Vector3(pos.x, pos.y, 0), mv_puzir.transform.rotation);
		gmo.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		Destroy(gmo);
	}
	/// <summary>
	/// All hits share the single mv_popadenie system, so rapid hits move and restart the same
	/// particles and sound.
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
			// Stopping this animator freezes that character. Disabling ml_anim[1]'s
			// PolygonCollider2D means clicks no longer register on it.
			ml_anim[0].Stop();
			ml_anim[1].gameObject.GetComponent<PolygonCollider2D>().enabled = false;
			ml_anim[1].SetInteger("popadenie", 1);
			ml_anim[2].gameObject.transform.DOMoveX(20, 2);
			ml_anim[3].gameObject.transform.DOMoveX(22, 2);
			C_AudioController.f_AlexGeorgeHiden(command_zvuk);
			command.text = ml_keys_text[1];
			C_LanguageController.f_SetText(command);
			yield return new WaitForSeconds(command_zvuk.clip.length);
			command.text = string.Empty;
			ManagerGoogle.Instance.ShowFullscreenBanner();
			Application.LoadLevel("Scene7.4");
		}
		else
		{
			dino.transform.DOMoveX(dino.transform.position.x - 0.7f, 1f);
		}
	}
}
