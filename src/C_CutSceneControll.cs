/*
 * Runs a scripted cut scene as a chain of coroutines. The characters in ml_gmo run toward the
 * centre, the camera zooms in while the canvas is moved and rescaled toward set targets, and the
 * dinosaur appears with a camera shake. Two voiced lines then play with captions before the menu
 * shows. Each coroutine starts the next as it ends, so timing is set by fixed waits and by each
 * voice clip's length. The public f_Next and f_Return play more lines, call ShowFullscreenBanner,
 * and then load Scene2 or reload Scene1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using AdmobAd;

public class C_CutSceneControll : MonoBehaviour 
{

	public Camera    mv_camera;
	public GameObject mv_canvas;
	public Vector3   mv_end_camera_pos;
	public Vector3   mv_end_canvas_scale;
	public GameObject mv_dino;
	public GameObject mv_menu;
	public Text      command;
	public AudioSource command_zvuk;
	/// <summary>
	/// Indexes 0 and 1 are used directly and every entry needs an Animator, so the list must hold
	/// at least two animated characters.
	/// </summary>
	public List<GameObject> ml_gmo = new List<GameObject>();
	/// <summary>
	/// Entries 0 and 1 are assigned to command in order in f_Dinozavr, so at least two are needed.
	/// </summary>
	public List<string>     ml_keys_text = new List<string>();
	public List<GameObject> ml_buttons = new List<GameObject>();


	private int mv_count; 

	// Use this for initialization
	void Start () 
	{
		ManagerGoogle.Instance.RepositionBanner(AdLayout.Bottom_Centered);
		GoogleAnalytics.Instance.LogScreen ("CutScene");
		PlayerPrefs.SetString ("CurrentLevel", "Scene1_CutScene");
		for (int i = 0; i < ml_buttons.Count; i++) 
		{
			// Each button's first child must hold a Text, which is handed to
			// C_LanguageController.f_SetText.
			C_LanguageController.f_SetText (ml_buttons [i].transform.GetChild (0).GetComponent<Text> ());
		}
		StartCoroutine (f_SetStartAnimation ());
	}

	IEnumerator f_SetStartAnimation()
	{
		for (int i = 0; i < ml_gmo.Count; i++) 
		{
			ml_gmo [i].gameObject.GetComponent<Animator> ().SetInteger ("idle", 1);
		}
		for (int i = 0; i < ml_gmo.Count; i++) 
		{
			// The run parameter set here is cleared again near the end of the move.
			ml_gmo [i].gameObject.GetComponent<Animator> ().SetInteger ("run", 1);
		}
		yield return new WaitForSeconds (1.0f);
		StartCoroutine (f_MovetoCentre (2f));

	}

	IEnumerator f_MovetoCentre(float duration)
	{
		for (int i = 0; i < ml_gmo.Count; i++) 
		{
			if (i == 0) 
			{       
				// Index 0 slides to x = 1.3 and index 1 to x = -1.3 over the duration, while later
				// entries stay put.
				ml_gmo[i].transform.DOMoveX (1.3f, duration);
			}
			else if(i == 1)
			{
				ml_gmo[i].transform.DOMoveX (-1.3f, duration);
			}
		}
		// Waits 90 percent of the move: with a duration of 2 that is 1.8 s, so run stops 0.2 s
		// before the tween ends.
		yield return new WaitForSeconds (duration - duration * 0.1f);
		for (int i = 0; i < ml_gmo.Count; i++) 
		{
			ml_gmo [i].gameObject.GetComponent<Animator> ().SetInteger ("run", 0);
		}
		StartCoroutine (f_CameraScale (0.02f));
	}

	IEnumerator f_CameraScale(float step)
	{
		// Step count: a size of 5 zoomed down to 2 in steps of 0.02 gives 150 steps, and both
		// per-step distances divide by it. The size must start above 2 or the loop below never
		// runs.
		float count_steps = (mv_camera.GetComponent<Camera> ().orthographicSize - 2f) / step;
		float step_cam_position = Vector3.Distance (mv_camera.transform.position, mv_end_camera_pos) / count_steps;
		float step_canvas_scale = Vector3.Distance (mv_canvas.transform.localScale, mv_end_canvas_scale) / count_steps;
		// A separate tween to y = -1 runs for the loop's total time, alongside the per-step
		// MoveTowards.
		mv_camera.transform.DOMoveY (-1f, step * count_steps);
		for (float i = mv_camera.GetComponent<Camera> ().orthographicSize; i > 2f; i-=step )
		{
			mv_camera.transform.position = Vector3.MoveTowards (mv_camera.transform.position, mv_end_camera_pos, step_cam_position);
			// The canvas follows the camera's x and y, moving at most 1 unit per step and keeping
			// its own z.
			mv_canvas.transform.position = Vector3.MoveTowards(mv_canvas.transform.position, new Vector3(mv_camera.transform.position.x, mv_camera.transform.position.y, mv_canvas.transform.position.z), 1f);
			mv_camera.GetComponent<Camera> ().orthographicSize-=step;
			mv_canvas.transform.localScale = Vector3.MoveTowards (mv_canvas.transform.localScale, mv_end_canvas_scale, step_canvas_scale);
			// One step per 0.02 s wait, so 150 steps take at least 3 s.
			yield return new WaitForSeconds (step);
		}
		StartCoroutine (f_Dinozavr ());
	}

	IEnumerator f_Dinozavr()
	{
		mv_dino.SetActive (true);
		mv_camera.transform.DOPunchPosition (new Vector3(0.05f, 0.05f, 0f), 1f, 10, 1f);
		// Negating the x scale flips character 1; the same negation a second later restores it.
		ml_gmo[1].transform.localScale = new Vector3(-ml_gmo[1].transform.localScale.x,ml_gmo[1].transform.localScale.y,ml_gmo[1].transform.localScale.z);
		yield return new WaitForSeconds (1.0f);
		ml_gmo[1].transform.localScale = new Vector3(-ml_gmo[1].transform.localScale.x,ml_gmo[1].transform.localScale.y,ml_gmo[1].transform.localScale.z);
		command.text = ml_keys_text[0];
		C_AudioController.f_SetBuildTower (command_zvuk);
		C_LanguageController.f_SetText (command);
		// Waits exactly the clip's length, so the clip must have loaded.
		yield return new WaitForSeconds (command_zvuk.clip.length);
		ml_gmo[1].gameObject.GetComponent<Animator>().SetInteger("motaet",1);
		yield return new WaitForSeconds (1.05f);
		ml_gmo[1].gameObject.GetComponent<Animator>().SetInteger("motaet",0);
		command.text = ml_keys_text[1];
		C_AudioController.f_SetReadyBuild (command_zvuk);
		C_LanguageController.f_SetText (command);
		yield return new WaitForSeconds (command_zvuk.clip.length);
		command.text = string.Empty;
		mv_menu.SetActive (true);
	}

	public void f_Next()
	{
		StartCoroutine (f_NextCorr());
	}

	public void f_Return()
	{
		StartCoroutine (f_ReturnCorr());
	}

	IEnumerator f_NextCorr()
	{
		mv_menu.SetActive (false);
		// A literal key is passed through f_SetText here, whereas the earlier captions came from
		// ml_keys_text.
		command.text = "KEY_WEREGOING";
		C_LanguageController.f_SetText (command);
		C_AudioController.f_WeWantBuidTower (command_zvuk);
		yield return new WaitForSeconds (command_zvuk.clip.length);
		command.text = "KEY_MUDDY";
		C_LanguageController.f_SetText (command);
		C_AudioController.f_JumpInMuddy (command_zvuk);
		yield return new WaitForSeconds (command_zvuk.clip.length);
		ManagerGoogle.Instance.ShowFullscreenBanner ();
		Application.LoadLevel ("Scene2");
	}
	IEnumerator f_ReturnCorr()
	{
		mv_menu.SetActive (false);
		command.text = "KEY_OKLETSPLAY";
		C_LanguageController.f_SetText (command);
		C_AudioController.f_OkReplay (command_zvuk);
		yield return new WaitForSeconds (command_zvuk.clip.length);
		ManagerGoogle.Instance.ShowFullscreenBanner ();
		Application.LoadLevel ("Scene1");
	}


}
