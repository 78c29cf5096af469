/*
 * Runs a drag-and-place puzzle scene. Pieces tagged "item" are picked with a 2D raycast, dragged
 * while the button is held, and on release checked against the target at the same index in
 * ml_bambuk or ml_list. Update calls f_Click every frame, and the make flag gates input: it blocks
 * new picks while a dropped piece is being judged or sent back through InpImage.f_returnToStart.
 * Placing every ml_bambuk target unlocks the ml_list_for_move pieces, and placing every ml_list
 * target starts Win. Start runs an intro coroutine that hands off to a looping walk routine for
 * mv_Alexsander, which stops wandering once the last ml_list target is filled.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class C_Scene3Controll : MonoBehaviour
{
    /// <summary>
    /// The piece currently held, as returned by f_ScaleUp. It is null when nothing is held, and it
    /// is cleared after a successful placement destroys the piece.
    /// </summary>
    private InpImage image;
    public List<GameObject> gmo = new List<GameObject>();
    public List<GameObject> ml_bambuk = new List<GameObject>();
    public List<GameObject> ml_list = new List<GameObject>();
    public List<GameObject> ml_list_for_move = new List<GameObject>();
    public List<AudioClip> ml_good_bed = new List<AudioClip>();
    public List<string> ml_keys_text = new List<string>();
    public List<GameObject> ml_buttons = new List<GameObject>();
    /// <summary>
    /// True from release until the held piece is either placed or has finished returning. While it
    /// is true, presses and drags are ignored.
    /// </summary>
    public bool make;
    public static int count = 0;
    public Camera mv_camera;
    public GameObject mv_particle;
    public static GameObject active_gmo;
    public static GameObject go;
    public bool play_s;

    public GameObject mv_Alexsander;
    public GameObject mv_canvas;
    public Text command;
    public AudioSource command_zvuk;

    private bool go1;

    private int r;
    private int z;
    /// <summary>
    /// Count accepted placements per list. When a counter reaches its list's Count, the next stage
    /// is triggered.
    /// </summary>
    private int count_bambuk ;
    private int count_listok;

    public static int count1 = 0;
    public static bool next = true;
    public static bool bub = false;

    public static bool take_something;

    /// <summary>
    /// Assigned in Start, so it refers to the most recently started controller of this type.
    /// </summary>
    public static C_Scene3Controll Instance;
    public static List<int> scenes = new List<int>();

    void Start()
    {
        // Records this scene as the current level in PlayerPrefs before the banner and analytics
        // calls.
        PlayerPrefs.SetString("CurrentLevel", "Scene3");
        ManagerGoogle.Instance.DestroyBannerAd();
        ManagerGoogle.Instance.LoadBannerAd(AdmobAd.BannerAdType.Universal_SmartBanner,
            AdmobAd.AdLayout.Bottom_Centered);
        GoogleAnalytics.Instance.LogScreen("Scene3");
        Instance = this;

        // The intro runs as a coroutine, so Update and f_Click keep running during its waits.
        StartCoroutine(f_SetProretries());
    }

    void Update()
    {
        f_Click();
    }

    private IEnumerator MyMethod()
    {
        go1 = true;
        yield return new WaitForSeconds(Random.Range(0.0f, 0.4f));
        go1 = false;
    }

    private IEnumerator f_SetProretries()
    {
        // Each button's first child must hold a Text, which is passed to
        // C_LanguageController.f_SetText.
        for (int i = 0; i < ml_buttons.Count; i++)
        {
            C_LanguageController.f_SetText(ml_buttons[i].transform.GetChild(0).GetComponent<Text>());
        }
        yield return new WaitForSeconds(2.0f);
        C_AudioController.f_HelpAlexanderBuildHouses(command_zvuk);
        // The prompt is set to the first entry of ml_keys_text before f_SetText receives it. Win
        // reads index 1, so the list needs at least two entries.
        command.text = ml_keys_text[0];
        C_LanguageController.f_SetText(command);
        // Waits for the length of whatever clip command_zvuk holds after the audio call, then
        // clears the prompt and starts the walking loop.
        yield return new WaitForSeconds(command_zvuk.clip.length);
        command.text = string.Empty;

        StartCoroutine(f_AlexandrControll());
        yield break;
    }

    void f_Click()
    {
        // Logs the make flag every frame.
        print(make + "   2");
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ManagerGoogle.Instance.ShowFullscreenBanner();
            ManagerGoogle.Instance.DestroyBannerAd();
            ManagerGoogle.Instance.LoadBannerAd(AdmobAd.BannerAdType.Universal_Banner_320x50,
                AdmobAd.AdLayout.Bottom_Centered);
            Application.LoadLevel("menu");
        }
        if (Input.GetMouseButtonDown(0) && !make) //КОГДА КЛИКНУЛИ
        {
            // A raycast with zero direction acts as a point test: it returns the 2D collider under
            // the cursor's world position.
            var hit = Physics2D.Raycast(mv_camera.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit.collider && hit.collider.CompareTag("item")) // И ЭТО ПРЕДМЕТЫ
            {
                // Saves where the piece started, in the static InpImage.toStart, before it is
                // scaled and moved.
                InpImage.toStart = hit.collider.transform.position; // ЗАПОМИНАЕМ 
                image = hit.collider.GetComponent<InpImage>().f_ScaleUp(); // УВЕЛИЧИВАЕМ ОБЪЕКТ
                take_something = true;
                // The piece's id indexes the matching target list, so ids must stay below that
                // list's Count. Child 0 of each target is its outline, which is shown while
                // dragging.
                if (hit.collider.GetComponent<InpImage>().type == C_Enums.Type.bambuk)
                {
                    ml_bambuk[hit.collider.GetComponent<InpImage>().id].transform.GetChild(0).gameObject.SetActive(true); // ОТКРЫВАЕМ ШАБЛОН
                }
                else if (hit.collider.GetComponent<InpImage>().type == C_Enums.Type.listok)
                {
                    ml_list[hit.collider.GetComponent<InpImage>().id].transform.GetChild(0).gameObject.SetActive(true); // ОТКРЫВАЕМ ШАБЛОН
                }
            }
        }
        // Runs every frame the button is held, so the piece follows the pointer continuously.
        if (Input.GetMouseButton(0) && image != null && !make) // КОГДА ДЕРЖИМ И ДВИГАЕМ ОБЪЕКТ
        {
            image.f_Move(); // ЗАПУСКАЕМ ДВИЖЕНИЕ ЗА ПАЛЬЦЕМ
        }
        // Release hides every outline and sets make. The next block reads make in the same frame,
        // so this order is what gets the drop judged right away.
        if (Input.GetMouseButtonUp(0) && image != null) //КОГДА ПУСТИЛИ
        {
            f_Reset(); // СКРЫВАЕМ ШАБЛОНЫ
            make = true; // ВКЛЮЧАЕМ ТАЙМЕР ДЛЯ СЕРЫХ ОБЪЕКТОВ
        }
        if (Input.GetMouseButtonUp(0) && make && !play_s) // ТАЙМЕР ДЛЯ СЕРЫХ ОБЪЕКТОВ
        {
            if (image.GetComponent<InpImage>().type == C_Enums.Type.bambuk)
            {
                // Example: a bambuk dropped 0.8 units from its target is accepted. At 1.2 units,
                // clip 1 plays, make stays true, and the call at the end of f_Click starts sending
                // the piece back.
                if (Vector3.Distance(image.transform.position, ml_bambuk[image.GetComponent<InpImage>().id].transform.position) < 1.0f)
                {
                    make = false; // ВЫКЛЮЧАЕМ ТАЙМЕР ДЛЯ СЕРЫХ ОБЪЕКТОВ
                    ml_bambuk[image.GetComponent<InpImage>().id].transform.GetChild(0).gameObject.SetActive(false);// ВЫКЛЮЧАЕМ ШАБЛОН
                    ml_bambuk[image.GetComponent<InpImage>().id].GetComponent<SpriteRenderer>().enabled = true;  // ВКЛЮЧАЕМ ЖЕЛТЫЙ ОБЪЕКТ
                    command_zvuk.PlayOneShot(ml_good_bed[0]);
                    Destroy(image.gameObject);
                    image = null;
                    count_bambuk++;
                    // With three ml_bambuk targets, for instance, the third accepted placement
                    // makes every ml_list_for_move piece clickable by enabling its BoxCollider2D
                    // and resetting its tint to opaque white.
                    if (count_bambuk == ml_bambuk.Count)
                    {
                        foreach (GameObject zv in ml_list_for_move)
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
            else if (image.GetComponent<InpImage>().type == C_Enums.Type.listok)
            {
                print(Vector3.Distance(image.transform.position, ml_list[image.GetComponent<InpImage>().id].transform.position));
                // ml_list targets use a tighter radius of 0.6 than the 1.0 used for bambuk.
                if (Vector3.Distance(image.transform.position, ml_list[image.GetComponent<InpImage>().id].transform.position) < 0.6f)
                {
                    make = false; // ВЫКЛЮЧАЕМ ТАЙМЕР ДЛЯ СЕРЫХ ОБЪЕКТОВ
                    ml_list[image.GetComponent<InpImage>().id].transform.GetChild(0).gameObject.SetActive(false);// ВЫКЛЮЧАЕМ ШАБЛОН
                    ml_list[image.GetComponent<InpImage>().id].GetComponent<SpriteRenderer>().enabled = true; // ВКЛЮЧАЕМ ЖЕЛТЫЙ ОБЪЕКТ
                    Destroy(image.gameObject);
                    image = null;
                    count_listok++;

                    command_zvuk.PlayOneShot(ml_good_bed[0]);

                    // count_listok only increases, so Win starts once: on the placement that first
                    // makes it equal ml_list.Count.
                    if (count_listok == ml_list.Count)
                    {
                        StartCoroutine(Win());
                    }
                }
                else
                {
                    command_zvuk.PlayOneShot(ml_good_bed[1]);
                }
            }
            // Resets play_s after each judged drop.
            play_s = false;
        }
        // Runs every frame while make is true. make and image are passed by reference, so
        // f_returnToStart can clear them and reopen input.
        if (make) image.f_returnToStart(ref make, play_s, ref image);
    }


    /// <summary>
    /// Starts the particle effect on child 0 of mv_particle and plays mv_particle's AudioSource. It
    /// then shows the second prompt, waits out the command clip, and shows mv_canvas.
    /// </summary>
    private IEnumerator Win()
    {
        mv_particle.transform.GetChild(0).gameObject.SetActive(true);
        mv_particle.transform.GetChild(0).GetComponent<ParticleSystem>().Play();
        mv_particle.GetComponent<AudioSource>().Play();
        C_AudioController.f_AlexanderBuildSimpleHouse(command_zvuk);
        command.text = ml_keys_text[1];
        C_LanguageController.f_SetText(command);
        yield return new WaitForSeconds(command_zvuk.clip.length);
        mv_canvas.SetActive(true);
        command.text = string.Empty;
        yield break;
    }

    /// <summary>
    /// Hides the outline child of every target in both lists, not just the one tied to the held
    /// piece.
    /// </summary>
    private void f_Reset()
    {
        for (int i = 0; i < ml_list.Count; i++)
        {
            ml_list[i].transform.GetChild(0).gameObject.SetActive(false);
        }
        for (int i = 0; i < ml_bambuk.Count; i++)
        {
            ml_bambuk[i].transform.GetChild(0).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Swaps the banner to the 320x50 type, shows a fullscreen ad, and loads Scene4.
    /// </summary>
    public void f_Next()
    {
        ManagerGoogle.Instance.DestroyBannerAd();
        ManagerGoogle.Instance.LoadBannerAd(AdmobAd.BannerAdType.Universal_Banner_320x50,
            AdmobAd.AdLayout.Bottom_Centered);
        ManagerGoogle.Instance.ShowFullscreenBanner();
        Application.LoadLevel("Scene4");
    }

    public void f_Return()
    {
        StartCoroutine(f_ReturnCorr());
    }

    /// <summary>
    /// Each call is one walk leg: wait 1 s, pick a random point, and tween there linearly at 2
    /// units per second. It then either starts a fresh call of itself or does a final run.
    /// </summary>
    private IEnumerator f_AlexandrControll()
    {
        yield return new WaitForSeconds(1.0f);
        mv_Alexsander.GetComponent<Animator>().SetInteger("walk", 1);
        int speed = 2;
        var position = new Vector3(Random.Range(-9.0f, 9.0f), Random.Range(-2.5f, -3.9f),
            mv_Alexsander.transform.position.z);
        // Duration is distance divided by speed, so a 6-unit leg at speed 2 takes 3 seconds,
        // matching the wait below.
        var time = (Vector3.Distance(mv_Alexsander.transform.position, position) / speed);
        // Flipping the sign of localScale.x makes the sprite face the way it moves: negative when
        // heading left, positive when heading right.
        if (mv_Alexsander.transform.position.x > position.x)
        {
            if (mv_Alexsander.transform.localScale.x > 0)
                mv_Alexsander.transform.localScale = new Vector3(-mv_Alexsander.transform.localScale.x,
                    mv_Alexsander.transform.localScale.y, mv_Alexsander.transform.localScale.z);
        }
        else
        {
            if (mv_Alexsander.transform.localScale.x < 0)
                mv_Alexsander.transform.localScale = new Vector3(-mv_Alexsander.transform.localScale.x,
                    mv_Alexsander.transform.localScale.y, mv_Alexsander.transform.localScale.z);
        }

        // The tween's completion callback sets walk back to 0 when the move ends.
        mv_Alexsander.transform.DOMove(position, time)
            .SetEase(Ease.Linear).OnComplete(() => { mv_Alexsander.GetComponent<Animator>().SetInteger("walk", 0); });

        yield return new WaitForSeconds(time);

        // The win is checked only between legs, so the final run can start up to one full leg
        // after the last ml_list piece is placed.
        if (count_listok != ml_list.Count)
        {
            StartCoroutine(f_AlexandrControll());
        }
        else
        {
            mv_Alexsander.GetComponent<Animator>().SetInteger("run", 1);
            speed = 3;
            // The run goes to a fixed point at speed 3 and ends the loop.
            position = new Vector3(-0.2f, -3.4f,
              mv_Alexsander.transform.position.z);
            time = (Vector3.Distance(mv_Alexsander.transform.position, position) / speed);
            if (mv_Alexsander.transform.position.x > position.x)
            {
                if (mv_Alexsander.transform.localScale.x > 0)
                    mv_Alexsander.transform.localScale = new Vector3(-mv_Alexsander.transform.localScale.x,
                        mv_Alexsander.transform.localScale.y, mv_Alexsander.transform.localScale.z);
            }
            else
            {
                if (mv_Alexsander.transform.localScale.x < 0)
                    mv_Alexsander.transform.localScale = new Vector3(-mv_Alexsander.transform.localScale.x,
                        mv_Alexsander.transform.localScale.y, mv_Alexsander.transform.localScale.z);
            }

            mv_Alexsander.transform.DOMove(position, time)
                .SetEase(Ease.Linear).OnComplete(() => { mv_Alexsander.GetComponent<Animator>().SetInteger("run", 0); });
            yield break;
        }
    }

    /// <summary>
    /// Shows the replay prompt from a literal key rather than ml_keys_text and waits for the replay
    /// audio. It then shows a fullscreen ad and reloads Scene3.
    /// </summary>
    private IEnumerator f_ReturnCorr()
    {
        command.text = "KEY_OKLETSPLAY";
        C_LanguageController.f_SetText(command);
        C_AudioController.f_OkReplay(command_zvuk);
        yield return new WaitForSeconds(command_zvuk.clip.length);
        ManagerGoogle.Instance.ShowFullscreenBanner();
        Application.LoadLevel("Scene3");
    }
    /// <summary>
    /// Shows a fullscreen ad and loads the menu without changing the banner, unlike the Escape path
    /// in f_Click.
    /// </summary>
    public void f_menu()
    {
        ManagerGoogle.Instance.ShowFullscreenBanner();
        Application.LoadLevel("menu");
    }
}
