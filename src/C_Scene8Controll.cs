/*
 * Plays the scene's closing sequence. On start it repositions the banner, logs the screen, saves
 * the level name, sets the text through the language controller and starts two coroutines in
 * parallel. One zooms the camera in while pulling the canvas along. The other waits until the
 * story audio is nearly over, then triggers the sitting animation and shows the end canvas.
 * f_Return plays a replay clip, waits for it to finish, shows a fullscreen banner and loads
 * Scene0.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.UI;

public class C_Scene8Controll : MonoBehaviour {
    public GameObject mv_camera;
    public GameObject mv_canvas;
    public GameObject mv_peppa;
    public Vector3 mv_end_camera_pos;
    public Vector3 mv_end_canvas_scale;
    public List<Text> ml_text = new List<Text>();
    public AudioSource command_zvuk;
    public GameObject mv_end_canvas;

    #region UnityCommands

    private void Start()
    {
        ManagerGoogle.Instance.RepositionBanner(AdmobAd.AdLayout.Bottom_Centered);
        GoogleAnalytics.Instance.LogScreen("Scene8");
        PlayerPrefs.SetString("CurrentLevel", "Scene8");
        C_LanguageController.f_SetText(ml_text);
        f_MoveCamera();
    }

    #endregion

    void f_MoveCamera()
    {
        C_AudioController.f_EndStory(command_zvuk);
        StartCoroutine(f_NextScene());
        StartCoroutine(f_CameraScale(0.02f));
    }

    IEnumerator f_CameraScale(float step)
    {
        // The number of zoom steps is computed so the move and scale per step arrive together. For
        // example, size 5 with step 0.02 gives (5-2)/0.02 = 150 steps.
        float count_steps = (mv_camera.GetComponent<Camera>().orthographicSize - 2.0f) / step;
        float step_cam_position = Vector3.Distance(mv_camera.transform.position, mv_end_camera_pos) / count_steps;
        float step_canvas_scale = Vector3.Distance(mv_canvas.transform.localScale, mv_end_canvas_scale) / count_steps;

        for(float i = mv_camera.GetComponent<Camera>().orthographicSize; i > 2.0f; i -= step)
        {
            mv_camera.transform.position = Vector3.MoveTowards(mv_camera.transform.position, mv_end_camera_pos, step_cam_position);
            // The canvas follows the camera's x and y, keeps its own z, and moves at most 1 unit
            // per step.
            mv_canvas.transform.position = Vector3.MoveTowards(mv_canvas.transform.position, new Vector3(mv_camera.transform.position.x, mv_camera.transform.position.y ,mv_canvas.transform.position.z), 1);
            mv_camera.GetComponent<Camera>().orthographicSize -= step;
            mv_canvas.transform.localScale = Vector3.MoveTowards(mv_canvas.transform.localScale, mv_end_canvas_scale, step_canvas_scale);
            // Each step waits step seconds, so 150 steps take about 3 seconds.
            yield return new WaitForSeconds(step);
        }
    }

    IEnumerator f_NextScene()
    {
        // Waits 95% of the clip length, for example 9.5 s of a 10 s clip.
        yield return new WaitForSeconds(command_zvuk.GetComponent<AudioSource>().clip.length - command_zvuk.GetComponent<AudioSource>().clip.length * 0.05f);
        mv_peppa.GetComponent<Animator>().SetInteger("sit", 1);
        ml_text[0].text = string.Empty;
        yield return new WaitForSeconds(1);
        mv_end_canvas.SetActive(true);
    }

    public void f_Return()
    {
        StartCoroutine(f_ReturnCorr());
    }

    IEnumerator f_ReturnCorr()
    {
        ml_text[0].text = "KEY_OKLETSPLAY";
        C_LanguageController.f_SetText(ml_text[0]);
        C_AudioController.f_OkReplay(command_zvuk);
        // Waits the full clip length so the clip finishes before the scene is replaced.
        yield return new WaitForSeconds(command_zvuk.clip.length);
        ManagerGoogle.Instance.ShowFullscreenBanner();
        Application.LoadLevel("Scene0");
    }
}
