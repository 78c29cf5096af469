/*
 * Runs a three-stage drag-and-place scene in which each stage's pieces become clickable only after
 * the previous stage is complete: bambuk first, then doski, then krisha. Update calls f_Click
 * every frame: a press picks an "item" piece by 2D raycast, holding drags it, and release checks
 * its distance to the target at its id in the matching list. The make flag blocks new picks from
 * release until the piece is placed or InpImage.f_returnToStart finishes returning it. The intro
 * coroutine unlocks the bambuk pieces and starts mv_George's random walk, which ends with a run
 * once all doski are placed. Placing the last krisha starts Win, which plays a door animation
 * alongside the closing prompt.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class C_Scene4Controll : MonoBehaviour
{
    /// <summary>
    /// The held piece returned by f_ScaleUp. It is cleared after a successful placement destroys
    /// it.
    /// </summary>
    private InpImage image;
    public List<GameObject> ml_bambuk = new List<GameObject>();
    public List<GameObject> ml_doski = new List<GameObject>();
    public List<GameObject> ml_krisha = new List<GameObject>();
    /// <summary>
    /// Pieces per stage; each gets its BoxCollider2D enabled and its tint reset to opaque white
    /// when that stage opens.
    /// </summary>
    public List<GameObject> ml_list_for_move_bambuk = new List<GameObject>();
    public List<GameObject> ml_list_for_move_doski = new List<GameObject>();
    public List<GameObject> ml_list_for_move_krisha = new List<GameObject>();
    public List<string> ml_keys_text = new List<string>();
    public List<GameObject> ml_buttons = new List<GameObject>();
    public List<AudioClip> ml_good_bed = new List<AudioClip>();
    /// <summary>
    /// True from release until the held piece is placed or sent back. Presses and drags are ignored
    /// while it is set.
    /// </summary>
    public bool make;
    public Camera mv_camera;
    public static GameObject active_gmo;
    public static GameObject go;
    public bool play_s;

    public GameObject mv_George;
    public GameObject mv_canvas;
    public Text command;
    public AudioSource command_zvuk;

    private bool go1;

    private int r;
    private int z;
    /// <summary>
    /// Accepted placements per stage. When a counter reaches its list's Count, the next stage
    /// opens.
    /// </summary>
    private int count_bambuk;
    private int count_doski;
    private int count_krisha;

    void Start()
    {
        // Records Scene4 as the current level in PlayerPrefs, then refreshes the banner and logs
        // the screen.
        PlayerPrefs.SetString("CurrentLevel", "Scene4");
        ManagerGoogle.Instance.DestroyBannerAd();
        ManagerGoogle.Instance.LoadBannerAd(AdmobAd.BannerAdType.Universal_SmartBanner, AdmobAd.AdLayout.Bottom_Centered);
        GoogleAnalytics.Instance.LogScreen("Scene4");
        StartCoroutine(f_SetProretries());
    }

    void Update()
    {
        f_Click();
    }

    private IEnumerator f_SetProretries()
    {
        // Each button's label must be its child 0 and hold a Text, which is passed to f_SetText.
        for (int i = 0; i < ml_buttons.Count; i++)
        {
            C_LanguageController.f_SetText(ml_buttons[i].transform.GetChild(0).GetComponent<Text>());
        }
        // After a 2 s pause the intro audio plays. The wait below uses the length of whatever clip
        // command_zvuk holds after that call.
        yield return new WaitForSeconds(2.0f);
        C_AudioController.f_HelpGeorgeBuildHouses(command_zvuk);
        command.text = ml_keys_text[0];
        C_LanguageController.f_SetText(command);
        yield return new WaitForSeconds(command_zvuk.clip.length);
        // The bambuk pieces get their colliders and opaque white tint only after the intro audio.
        // The doski and krisha pieces wait for their own unlocks in f_Click.
        foreach (GameObject zv in ml_list_for_move_bambuk)
        {
            zv.GetComponent<BoxCollider2D>().enabled = true;
            zv.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        }
        command.text = string.Empty;
        StartCoroutine(f_GeorgeControll());
        yield break;
    }

    void f_Click()
    {
        print(make + "   2");
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ManagerGoogle.Instance.ShowFullscreenBanner();
            ManagerGoogle.Instance.DestroyBannerAd();
            ManagerGoogle.Instance.LoadBannerAd(AdmobAd.BannerAdType.Universal_Banner_320x50, AdmobAd.AdLayout.Bottom_Centered);
            Application.LoadLevel("menu");
        }
        if (Input.GetMouseButtonDown(0) && !make) //КОГДА КЛИКНУЛИ
        {
            // A raycast with zero direction only tests the point, returning the collider under the
            // cursor's world position.
            var hit = Physics2D.Raycast(mv_camera.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit.collider && hit.collider.CompareTag("item")) // И ЭТО ПРЕДМЕТЫ
            {
                // Keeps the pickup position in the static InpImage.toStart before the piece is
                // scaled.
                InpImage.toStart = hit.collider.transform.position; // ЗАПОМИНАЕМ 
                image = hit.collider.GetComponent<InpImage>().f_ScaleUp(); // УВЕЛИЧИВАЕМ ОБЪЕКТ
                // The piece's id indexes the target list for its type, so it must stay below that
                // list's Count. Child 0 of the target is its outline, which is shown while
                // dragging.
                if (hit.collider.GetComponent<InpImage>().type == C_Enums.Type.bambuk)
                {
                    ml_bambuk[hit.collider.GetComponent<InpImage>().id].transform.GetChild(0).gameObject.SetActive(true); // ОТКРЫВАЕМ ШАБЛОН
                }
                else if (hit.collider.GetComponent<InpImage>().type == C_Enums.Type.doski)
                {
                    ml_doski[hit.collider.GetComponent<InpImage>().id].transform.GetChild(0).gameObject.SetActive(true); // ОТКРЫВАЕМ ШАБЛОН
                }
                else if (hit.collider.GetComponent<InpImage>().type == C_Enums.Type.krisha)
                {
                    ml_krisha[hit.collider.GetComponent<InpImage>().id].transform.GetChild(0).gameObject.SetActive(true); // ОТКРЫВАЕМ ШАБЛОН
                }
            }
        }
        if (Input.GetMouseButton(0) && image != null && !make) // КОГДА ДЕРЖИМ И ДВИГАЕМ ОБЪЕКТ
        {
            image.f_Move(); // ЗАПУСКАЕМ ДВИЖЕНИЕ ЗА ПАЛЬЦЕМ
        }
        // Release hides all outlines and sets make, which the following block needs in the same
        // frame to judge the drop.
        if (Input.GetMouseButtonUp(0) && image != null) //КОГДА ПУСТИЛИ
        {
            f_Reset(); // СКРЫВАЕМ ШАБЛОНЫ
            make = true; // ВКЛЮЧАЕМ ТАЙМЕР ДЛЯ СЕРЫХ ОБЪЕКТОВ
        }

        // All three types accept a drop within 1.0 unit of the target. Example: a doski 0.7 units
        // away is placed and its target sprite shown. At 1.5 units, clip 1 plays, make stays true,
        // and the call at the end of f_Click sends the piece back.
        if (Input.GetMouseButtonUp(0) && make && !play_s) // ТАЙМЕР ДЛЯ СЕРЫХ ОБЪЕКТОВ
        {
            if (image.GetComponent<InpImage>().type == C_Enums.Type.bambuk)
            {
                if (Vector3.Distance(image.transform.position, ml_bambuk[image.GetComponent<InpImage>().id].transform.position) < 1.0f)
                {
                    make = false; // ВЫКЛЮЧАЕМ ТАЙМЕР ДЛЯ СЕРЫХ ОБЪЕКТОВ
                    ml_bambuk[image.GetComponent<InpImage>().id].transform.GetChild(0).gameObject.SetActive(false);// ВЫКЛЮЧАЕМ ШАБЛОН
                    ml_bambuk[image.GetComponent<InpImage>().id].GetComponent<SpriteRenderer>().enabled = true;  // ВКЛЮЧАЕМ ЖЕЛТЫЙ ОБЪЕКТ
                    Destroy(image.gameObject);
                    image = null;
                    count_bambuk++;

                    command_zvuk.PlayOneShot(ml_good_bed[0]);
                    // Completing bambuk opens doski. With four bambuk targets, for instance, the
                    // fourth accepted piece enables every ml_list_for_move_doski piece.
                    if (count_bambuk == ml_bambuk.Count)
                    {
                        foreach (GameObject zv in ml_list_for_move_doski)
                        {
                            zv.GetComponent<BoxCollider2D>().enabled = true;
                            zv.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
                        }
                    }
                }
                else
                {
                    command_zvuk.PlayOneShot(ml_good_bed[1]);
                }
            }
            else if (image.GetComponent<InpImage>().type == C_Enums.Type.doski)
            {
                if (Vector3.Distance(image.transform.position, ml_doski[image.GetComponent<InpImage>().id].transform.position) < 1.0f)
                {
                    make = false; // ВЫКЛЮЧАЕМ ТАЙМЕР ДЛЯ СЕРЫХ ОБЪЕКТОВ
                    ml_doski[image.GetComponent<InpImage>().id].transform.GetChild(0).gameObject.SetActive(false);// ВЫКЛЮЧАЕМ ШАБЛОН
                    ml_doski[image.GetComponent<InpImage>().id].GetComponent<SpriteRenderer>().enabled = true; // ВКЛЮЧАЕМ ЖЕЛТЫЙ ОБЪЕКТ
                    Destroy(image.gameObject);
                    image = null;
                    count_doski++;

                    command_zvuk.PlayOneShot(ml_good_bed[0]);
                    // Completing doski opens krisha the same way. The walking coroutine also
                    // watches count_doski to end its loop.
                    if (count_doski == ml_doski.Count)
                    {
                        foreach (GameObject zv in ml_list_for_move_krisha)
                        {
                            zv.GetComponent<BoxCollider2D>().enabled = true;
                            zv.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
                        }
                    }
                }
                else
                {
                    command_zvuk.PlayOneShot(ml_good_bed[1]);
                }
            }
            else if (image.GetComponent<InpImage>().type == C_Enums.Type.krisha)
            {
                if (Vector3.Distance(image.transform.position, ml_krisha[image.GetComponent<InpImage>().id].transform.position) < 1.0f)
                {
                    make = false; // ВЫКЛЮЧАЕМ ТАЙМЕР ДЛЯ СЕРЫХ ОБЪЕКТОВ
                    ml_krisha[image.GetComponent<InpImage>().id].transform.GetChild(0).gameObject.SetActive(false);// ВЫКЛЮЧАЕМ ШАБЛОН
                    ml_krisha[image.GetComponent<InpImage>().id].GetComponent<SpriteRenderer>().enabled = true; // ВКЛЮЧАЕМ ЖЕЛТЫЙ ОБЪЕКТ
                    Destroy(image.gameObject);
                    image = null;
                    count_krisha++;
                    command_zvuk.PlayOneShot(ml_good_bed[0]);
                    // The counter only grows, so Win starts once: on the accepted piece that makes
                    // count_krisha equal ml_krisha.Count.
                    if (count_krisha == ml_krisha.Count)
                    {
                        StartCoroutine(Win());
                    }
                }
                else
                {
                    command_zvuk.PlayOneShot(ml_good_bed[1]);
                }
            }

            play_s = false;
        }
        // Runs every frame while make is set. make and image are passed by reference, so
        // f_returnToStart can clear them and reopen input.
        if (make) image.f_returnToStart(ref make, play_s, ref image);
    }

    /// <summary>
    /// Sends mv_George running at speed 4 to a fixed point and plays the closing audio and second
    /// prompt. It starts f_Door in parallel, then shows mv_canvas once the command clip's length
    /// has passed.
    /// </summary>
    private IEnumerator Win()
    {
        mv_George.GetComponent<Animator>().SetInteger("run", 1);
        int speed = 4;
        var position = new Vector3(-1.3f, -2.6f, mv_George.transform.position.z);
        // Duration is distance over speed, so 8 units at speed 4 takes 2 seconds.
        var time = (Vector3.Distance(mv_George.transform.position, position) / speed);
        // The sign of localScale.x is flipped to face the direction of travel: negative for left,
        // positive for right.
        if (mv_George.transform.position.x > position.x)
        {
            if (mv_George.transform.localScale.x > 0)
                mv_George.transform.localScale = new Vector3(-mv_George.transform.localScale.x, mv_George.transform.localScale.y, mv_George.transform.localScale.z);
        }
        else
        {
            if (mv_George.transform.localScale.x < 0)
                mv_George.transform.localScale = new Vector3(-mv_George.transform.localScale.x, mv_George.transform.localScale.y, mv_George.transform.localScale.z);
        }
        mv_George.transform.DOMove(position, time).SetEase(Ease.Linear).OnComplete(() => { mv_George.GetComponent<Animator>().SetInteger("run", 0); });
        C_AudioController.f_GeorgeBuildSimpleHouse(command_zvuk);
        command.text = ml_keys_text[1];
        C_LanguageController.f_SetText(command);
        // f_Door runs as its own coroutine, so its 0.5 s and 1.4 s waits overlap the wait for the
        // prompt audio.
        StartCoroutine(f_Door());
        yield return new WaitForSeconds(command_zvuk.clip.length);
        mv_canvas.SetActive(true);
        command.text = string.Empty;
        yield break;
    }

    private IEnumerator f_Door()
    {
        // Moves the first doski, the first bambuk and the fourth krisha target to the "default"
        // sorting layer with negative orders. This requires at least one entry in ml_doski and
        // ml_bambuk and at least four in ml_krisha.
        ml_doski[0].GetComponent<SpriteRenderer>().sortingLayerName = "default";
        ml_doski[0].GetComponent<SpriteRenderer>().sortingOrder = -1;
        ml_bambuk[0].GetComponent<SpriteRenderer>().sortingLayerName = "default";
        ml_bambuk[0].GetComponent<SpriteRenderer>().sortingOrder = -2;
        ml_krisha[3].GetComponent<SpriteRenderer>().sortingLayerName = "default";
        ml_krisha[3].GetComponent<SpriteRenderer>().sortingOrder = -2;

        yield return new WaitForSeconds(0.5f);
        // The "open" parameter is raised after 0.5 s and lowered 1.4 s later, so the animator sees
        // it set only briefly.
        ml_krisha[3].GetComponent<Animator>().SetInteger("open", 1);
        yield return new WaitForSeconds(1.4f);
        ml_krisha[3].GetComponent<Animator>().SetInteger("open", 0);
        yield break;
    }

    /// <summary>
    /// Hides the outline child of every target across all three lists.
    /// </summary>
    private void f_Reset()
    {
        for (int i = 0; i < ml_doski.Count; i++)
        {
            ml_doski[i].transform.GetChild(0).gameObject.SetActive(false);
        }
        for (int i = 0; i < ml_bambuk.Count; i++)
        {
            ml_bambuk[i].transform.GetChild(0).gameObject.SetActive(false);
        }
        for (int i = 0; i < ml_krisha.Count; i++)
        {
            ml_krisha[i].transform.GetChild(0).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Shows a fullscreen ad, swaps the banner to 320x50, and loads Scene5.
    /// </summary>
    public void f_Next()
    {
        ManagerGoogle.Instance.ShowFullscreenBanner();
        ManagerGoogle.Instance.DestroyBannerAd();
        ManagerGoogle.Instance.LoadBannerAd(AdmobAd.BannerAdType.Universal_Banner_320x50, AdmobAd.AdLayout.Bottom_Centered);
        Application.LoadLevel("Scene5");
    }

    public void f_Return()
    {
        StartCoroutine(f_ReturnCorr());
    }

    /// <summary>
    /// Each call is one walk leg: wait 1 s and tween linearly to a random point at speed 2. It then
    /// either restarts itself or finishes with a run.
    /// </summary>
    private IEnumerator f_GeorgeControll()
    {
        yield return new WaitForSeconds(1.0f);
        mv_George.GetComponent<Animator>().SetInteger("walk", 1);
        int speed = 2;
        var position = new Vector3(Random.Range(-9.0f, 9.0f), Random.Range(-2.5f, -3.9f), mv_George.transform.position.z);
        // Leg time is distance over speed, so a 5-unit leg at speed 2 lasts 2.5 seconds, matching
        // the wait below.
        var time = (Vector3.Distance(mv_George.transform.position, position) / speed);
        if (mv_George.transform.position.x > position.x)
        {
            if (mv_George.transform.localScale.x > 0)
                mv_George.transform.localScale = new Vector3(-mv_George.transform.localScale.x, mv_George.transform.localScale.y, mv_George.transform.localScale.z);
        }
        else
        {
            if (mv_George.transform.localScale.x < 0)
                mv_George.transform.localScale = new Vector3(-mv_George.transform.localScale.x, mv_George.transform.localScale.y, mv_George.transform.localScale.z);
        }
        // The completion callback sets walk back to 0 when the leg ends.
        mv_George.transform.DOMove(position, time).SetEase(Ease.Linear).OnComplete(() => { mv_George.GetComponent<Animator>().SetInteger("walk", 0); });
        yield return new WaitForSeconds(time);
        // The loop watches doski, not krisha, so mv_George stops wandering once the second stage
        // is done. This is checked only between legs.
        if (count_doski != ml_doski.Count)
        {
            StartCoroutine(f_GeorgeControll());
        }
        else
        {
            // DOKill stops any tween still running on the transform before the run tween starts.
            mv_George.transform.DOKill();
            mv_George.GetComponent<Animator>().SetInteger("run", 1);
            speed = 3;
            // Runs at speed 3 to a fixed point and ends the loop. The completion callback sets run
            // back to 0.
            position = new Vector3(8.77f, -2.6f, mv_George.transform.position.z);
            time = (Vector3.Distance(mv_George.transform.position, position) / speed);
            if (mv_George.transform.position.x > position.x)
            {
                if (mv_George.transform.localScale.x > 0)
                    mv_George.transform.localScale = new Vector3(-mv_George.transform.localScale.x, mv_George.transform.localScale.y, mv_George.transform.localScale.z);
            }
            else
            {
                if (mv_George.transform.localScale.x < 0)
                    mv_George.transform.localScale = new Vector3(-mv_George.transform.localScale.x, mv_George.transform.localScale.y, mv_George.transform.localScale.z);
            }

            mv_George.transform.DOMove(position, time).SetEase(Ease.Linear).OnComplete(() => { mv_George.GetComponent<Animator>().SetInteger("run", 0); });
            yield break;
        }
    }

    /// <summary>
    /// Shows the replay prompt from a literal key and waits for the replay audio. It then shows a
    /// fullscreen ad and reloads Scene4.
    /// </summary>
    private IEnumerator f_ReturnCorr()
    {
        command.text = "KEY_OKLETSPLAY";
        C_LanguageController.f_SetText(command);
        C_AudioController.f_OkReplay(command_zvuk);
        yield return new WaitForSeconds(command_zvuk.clip.length);
        ManagerGoogle.Instance.ShowFullscreenBanner();
        Application.LoadLevel("Scene4");
    }
    /// <summary>
    /// Shows a fullscreen ad and swaps the banner to 320x50 before loading the menu.
    /// </summary>
    public void f_menu()
    {
        ManagerGoogle.Instance.ShowFullscreenBanner();
        ManagerGoogle.Instance.DestroyBannerAd();
        ManagerGoogle.Instance.LoadBannerAd(AdmobAd.BannerAdType.Universal_Banner_320x50, AdmobAd.AdLayout.Bottom_Centered);
        Application.LoadLevel("menu");
    }
}
