/*
 * Runs a bubble scene with a timed ending and a cut scene. Start records Time.time, translates a
 * text and starts a loop in which the two characters in ml_gmo take turns to jump. Each jump plays
 * a particle system and may spawn a bubble that floats up, and tapping a bubble pops it. Once
 * period seconds have passed the jumping stops and the end menu appears. f_StartCutScene then
 * hides the menu, activates mv_dino, shakes the camera, plays a voice line and loads Scene3.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;
using System.Collections.Generic;

public class C_Scene2Controll : MonoBehaviour
{
    public GameObject mv_bubble;
    public GameObject mv_end_menu;
    public GameObject mv_dino;
    public GameObject mv_camera;

    public AudioSource command_zvuk;
    public Text command;

    public Text text;

    public float period;
    /// <summary>
    /// Holds Time.time at Start; together with period it decides when jump cycles stop.
    /// </summary>
    private float time;

    public List<GameObject> ml_gmo = new List<GameObject>();
    public List<ParticleSystem> ml_particles = new List<ParticleSystem>();
    public List<string> ml_keys_text = new List<string>();
    private List<GameObject> ml_gmo_inst = new List<GameObject>();

    // Use this for initialization
    void Start()
    {
        ManagerGoogle.Instance.RepositionBanner(AdmobAd.AdLayout.Bottom_Left);
        GoogleAnalytics.Instance.LogScreen("Scene2");
        PlayerPrefs.SetString("CurrentLevel", "Scene2");
        time = Time.time;
        f_SetProretries();
        StartCoroutine(f_SetStartAnimation());
    }


    // Update is called once per frame
    void Update()
    {
        f_ButtonController();
    }
    /// <summary>
    /// Set proretries and settext to scene
    /// </summary>
    private void f_SetProretries()
    {

        C_LanguageController.f_SetText(text);
    }
    /// <summary>
    /// Lambda method
    /// </summary>
    public void f_StartCutScene()
    {
        StartCoroutine(f_CutScene());
    }
    /// <summary>
    /// Cut scene
    /// </summary>
    /// <returns></returns>
    private IEnumerator f_CutScene()
    {
        mv_end_menu.SetActive(false);
        mv_dino.SetActive(true);
        mv_camera.transform.DOPunchPosition(new Vector3(0.05f, 0.05f, 0), 1f, 10, 1f, false);
        // Negating the x scale flips the second character to face the other way.
        ml_gmo[1].transform.localScale = new Vector3(-ml_gmo[1].transform.localScale.x, ml_gmo[1].transform.localScale.y, ml_gmo[1].transform.localScale.z);
        yield return new WaitForSeconds(2);
        C_AudioController.f_TooBuildCastle(command_zvuk);
        command.text = ml_keys_text[0];
        C_LanguageController.f_SetText(command);
        yield return new WaitForSeconds(command_zvuk.clip.length);
        ManagerGoogle.Instance.ShowFullscreenBanner();
        Application.LoadLevel("Scene3");
    }
    /// <summary>
    /// Start animation that in scene
    /// </summary>
    /// <returns></returns>
    private IEnumerator f_SetStartAnimation()
    {
        // The test runs only as a cycle starts, and each cycle of about 0.98 s starts a new
        // coroutine for the next. With period 10, cycles begin at 0, 0.98 … 9.8 s, so jumping ends
        // near 10.8 s.
        if (time + period > Time.time)
        {
            ml_gmo[0].gameObject.GetComponent<Animator>().SetInteger("jump", 1);
            yield return new WaitForSeconds(0.49f);
            f_BubbleGenerator();
            ml_particles[0].Play();
            ml_gmo[0].gameObject.GetComponent<Animator>().SetInteger("jump", 0);
            ml_gmo[1].gameObject.GetComponent<Animator>().SetInteger("jump", 1);
            yield return new WaitForSeconds(0.49f);
            ml_particles[1].Play();
            f_BubbleGenerator();
            ml_gmo[1].gameObject.GetComponent<Animator>().SetInteger("jump", 0);
            StartCoroutine(f_SetStartAnimation());
        }
        else
        {
            for (int i = 0; i < ml_gmo.Count; i++)
            {
                ml_gmo[i].gameObject.GetComponent<Animator>().SetInteger("jump", 0);
            }
            mv_end_menu.SetActive(true);
        }
    }
    /// <summary>
    /// Generate a bubble (Just adding effekt)
    /// </summary>
    private void f_BubbleGenerator()
    {
        // Integer Random.Range(0, 2) is 0 or 1, so each jump adds at most one bubble.
        int count = Random.Range(0, 2);
        for (int i = 0; i < count; i++)
        {
            GameObject gmo = Instantiate(mv_bubble, new Vector3(Random.Range(-3f, 3f), -2.5f, 0), mv_bubble.transform.rotation);
            gmo.SetActive(true);
            // The bubble rises to y = 5, drifting up to 2 units sideways over 6 to 10 whole
            // seconds, then destroys itself. It has no parent, so its localPosition is its world
            // position.
            gmo.transform.DOMove(new Vector3(Random.Range(gmo.transform.localPosition.x - 2f, gmo.transform.localPosition.x + 2f), 5f, gmo.transform.localPosition.z), Random.Range(6, 11)).OnComplete(() =>
            {
                Destroy(gmo);
            });
        }
    }
    /// <summary>
    /// Method for clicked gmo adding anim and deleting
    /// </summary>
    private void f_ButtonController()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Point test at the tap; any object hit is treated as a bubble and needs an
            // AudioSource and an Animator.
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

            if (hit.collider != null)
            {
                StartCoroutine(f_AnimBubble(hit.collider.gameObject));
            }
        }
    }
    /// <summary>
    /// Enumerator analog is a method
    /// </summary>
    /// <param name="gmo">animeted gmo (bubble)</param>
    /// <returns></returns>
    private IEnumerator f_AnimBubble(GameObject gmo)
    {
        gmo.GetComponent<AudioSource>().Play();
        gmo.GetComponent<Animator>().SetInteger("boom", 1);
        yield return new WaitForSeconds(0.08f);
        gmo.GetComponent<Animator>().SetInteger("boom", 0);
        // Killing the rise tween first stops its OnComplete from calling Destroy on this bubble
        // again, because DOKill without completing fires no callbacks.
        gmo.transform.DOKill();
        Destroy(gmo);
    }
}
