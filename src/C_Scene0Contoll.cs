/*
 * Plays the opening scene. Start marks Scene0 as the current level, positions the banner, logs
 * analytics and translates the texts. It then starts two independent timelines: the camera slides
 * to x = 0 in 3 s and then zooms in while the canvas follows, and a coroutine waits out most of
 * the character's voice clip before a sit animation and the load of Scene1. The scene change
 * depends only on the clip length.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class C_Scene0Contoll : MonoBehaviour
{
    public List<Text> ml_text = new List<Text>();

    public GameObject mv_peppa;
    public GameObject mv_camera;
    public GameObject mv_canvas;

    public Vector3 mv_end_camera_pos;
    public Vector3 mv_end_canvas_scale;

    // Use this for initialization
    void Start()
    {
        //Set what is scene to start!
        PlayerPrefs.SetString("CurrentLevel","Scene0");
        ManagerGoogle.Instance.RepositionBanner(AdmobAd.AdLayout.Bottom_Centered);
        GoogleAnalytics.Instance.LogScreen("scene0");
        C_LanguageController.f_SetText(ml_text);
        f_MoveCamera();
    }

    /// <summary>
    /// Start move camera, canvas and peppa
    /// </summary>
    private void f_MoveCamera()
    {
        C_AudioController.f_SetPeppaOnStart(mv_peppa.GetComponent<AudioSource>());
        // A coroutine runs to its first yield at once, so f_NextScene reads the clip present right
        // after f_SetPeppaOnStart.
        StartCoroutine(f_NextScene());
        mv_camera.transform.DOMoveX(0, 3f,false).OnComplete(() =>
        {
            StartCoroutine(f_CameraScale(0.02f));
        });
    }
    /// <summary>
    /// Move camera, canvas and peppa
    /// </summary>
    /// <param name="step">scale step</param>
    /// <returns></returns>
    private IEnumerator f_CameraScale(float step)
    {
        // The zoom ends at size 2, and the move and scale distances are split over the same step
        // count so all three finish together. Size 5 with step 0.02 gives 150 steps of 0.02 s,
        // about 3 s; at size 2 or less the loop never runs.
        float count_steps = (mv_camera.GetComponent<Camera>().orthographicSize - 2f) / step;
        float step_cam_position = Vector3.Distance(mv_camera.transform.position, mv_end_camera_pos) / count_steps;
        float step_canvas_scale = Vector3.Distance(mv_canvas.transform.localScale, mv_end_canvas_scale) / count_steps;

        for (float i = mv_camera.GetComponent<Camera>().orthographicSize; i > 2f; i -= step)
        {
            mv_camera.transform.position = Vector3.MoveTowards(mv_camera.transform.position, mv_end_camera_pos, step_cam_position);
            mv_canvas.transform.position = Vector3.MoveTowards(mv_canvas.transform.position, new Vector3(mv_camera.transform.position.x, mv_camera.transform.position.y, mv_canvas.transform.position.z), 1f);
            mv_camera.GetComponent<Camera>().orthographicSize -= step;
            mv_canvas.transform.localScale = Vector3.MoveTowards(mv_canvas.transform.localScale, mv_end_canvas_scale, step_canvas_scale);
            yield return new WaitForSeconds(step);
        }

    }
    /// <summary>
    /// Next scene when AudioSource was stoped
    /// </summary>
    /// <returns></returns>
    private IEnumerator f_NextScene()
    {
        // Waits 95% of the clip, so a 10 s clip gives 9.5 s.
        yield return new WaitForSeconds(mv_peppa.GetComponent<AudioSource>().clip.length - mv_peppa.GetComponent<AudioSource>().clip.length * 0.05f);
        mv_peppa.GetComponent<Animator>().SetInteger("sit", 1);
        yield return new WaitForSeconds(2f);
        ManagerGoogle.Instance.ShowFullscreenBanner();
        Application.LoadLevel("Scene1");
    }
}
