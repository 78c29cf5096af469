/*
 * Runs a staged drag-and-drop scene in Unity. At the end of each stage a coroutine voices a
 * prompt, waits for its clip, then opens the next stage. Update pulses an ml_for_podskazka object
 * after three idle seconds and calls f_Click each frame; f_Click picks up a tagged item by
 * raycast, drags it, and on release dispatches on its InpImage element, checking distance to
 * targets and raising per-stage counters. The order is kaska and masterok for the ml_persons, then
 * water, cement and pesok into mv_betonomeshalka, a click on the object tagged mixed, beton on
 * mv_castle, five kirpich lines with a masterok2 step between lines, the four mv_line6_obj parts,
 * and coloring with the kistochka. active_build_line, need_masterok and mv_podskazka gate which
 * drops count and what pulses; when f_CheckAllPainter counts five palette matches, the colors go
 * to PlayerPrefs and mv_canvas opens, whose public handlers move on or reload the scene.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class C_Scene6Controll : MonoBehaviour
{
    /// <summary>
    /// Item currently dragged, as returned by f_ScaleUp; null while nothing is held, which the drag
    /// and release checks rely on.
    /// </summary>
    private InpImage image;
    /// <summary>
    /// Set when a held item is released; while true no new item can be picked, and the end of
    /// f_Click passes it by reference to f_returnToStartQuick.
    /// </summary>
    public bool make;
    /// <summary>
    /// The release handler in f_Click runs only while this is false, and sets it false again when
    /// done.
    /// </summary>
    public bool play_s;
    /// <summary>
    /// True only while a kirpich line waits for its masterok2 step; set by f_Line2 to f_Line5 and
    /// cleared when a masterok2 drop starts the next Animator parameter.
    /// </summary>
    public bool need_masterok;

    /// <summary>
    /// Shown by f_Win, hidden again by f_Next and f_Return.
    /// </summary>
    public GameObject mv_canvas;

    /// <summary>
    /// Shown at the very end of f_GoInHouse.
    /// </summary>
    public GameObject mv_canvas_next_scene;

    /// <summary>
    /// Camera for the pick raycast; its children are the item panels that
    /// f_SetPropertyForResolution places and whose entries f_LeaveScreen tweens away.
    /// </summary>
    public GameObject mv_camera;

    /// <summary>
    /// Each coroutine waits command_zvuk.clip.length after a C_AudioController call, so a pause
    /// lasts as long as whatever clip the source then holds.
    /// </summary>
    public Text command;
    public AudioSource command_zvuk;

    public GameObject mv_betonomeshalka;

    /// <summary>
    /// Child 0 takes the beton, child 1 holds the lines revealed one by one, child 2 carries the
    /// masterok Animator and the objects f_Line2 to f_Line6 hide, child 3 is used in the ending.
    /// </summary>
    public GameObject mv_castle;

    /// <summary>
    /// Child 1 is the drop target and child 0 the placed piece that replaces it; child 0's color
    /// also counts in f_CheckAllPainter.
    /// </summary>
    public GameObject mv_krilco;
    /// <summary>
    /// Its child 0 sprite carries the picked palette color.
    /// </summary>
    public GameObject mv_kistochka;

    /// <summary>
    /// 0 to 4 select ml_kirpichi_line1 to ml_kirpichi_line5; 5 enables the final parts and coloring
    /// branches of f_Click.
    /// </summary>
    private int active_build_line;

    /// <summary>
    /// Both reaching 3 starts f_MakeBeton; mv_count_kaska is raised inside OverrideAllChildren,
    /// mv_count_masterok directly in f_Click.
    /// </summary>
    private int mv_count_kaska;
    private int mv_count_masterok;

    /// <summary>
    /// Ingredients dropped into mv_betonomeshalka; f_CheckRastvor acts only when it reaches 3.
    /// </summary>
    private int mv_count_rastvor;

    /// <summary>
    /// Placed pieces per line, compared with fixed totals 6, 4, 5, 5, 4 and 4; the first total also
    /// includes the krilco.
    /// </summary>
    private int mv_count_line1;
    private int mv_count_line2;
    private int mv_count_line3;
    private int mv_count_line4;
    private int mv_count_line5;
    private int mv_count_line6;

    /// <summary>
    /// Recomputed from zero on every f_CheckAllPainter call.
    /// </summary>
    private int mv_count_paint;

    /// <summary>
    /// Stage from 0 to 8 that f_Podskazka maps to the ml_for_podskazka entry it pulses.
    /// </summary>
    private int mv_podskazka;
    /// <summary>
    /// Last time a press, drag or pulse happened; the next pulse waits until period seconds past
    /// it.
    /// </summary>
    private float time;
    private float period = 3f;

    /// <summary>
    /// Keys used at indices 0 to 8 in stage order, each handed to C_LanguageController.f_SetText.
    /// </summary>
    public List<string> ml_keys_text = new List<string>();

    public List<GameObject> ml_persons = new List<GameObject>();
    /// <summary>
    /// f_Podskazka reads indices 0 to 14, so at least 15 entries are needed.
    /// </summary>
    public List<GameObject> ml_for_podskazka = new List<GameObject>();
    /// <summary>
    /// Markers paired by index with the camera's panel children.
    /// </summary>
    public List<GameObject> ml_positions = new List<GameObject>();

    /// <summary>
    /// Played for water, cement and pesok at indices 0, 1 and 2.
    /// </summary>
    public List<GameObject> ml_bet_particles = new List<GameObject>();

    /// <summary>
    /// In each slot child 0 is the piece shown on a hit and child 1 is hidden at the same moment.
    /// </summary>
    public List<GameObject> ml_kirpichi_line1 = new List<GameObject>();
    public List<GameObject> ml_kirpichi_line2 = new List<GameObject>();
    public List<GameObject> ml_kirpichi_line3 = new List<GameObject>();
    public List<GameObject> ml_kirpichi_line4 = new List<GameObject>();
    public List<GameObject> ml_kirpichi_line5 = new List<GameObject>();

    /// <summary>
    /// By index: 0 rama, whose colored sprite is child 0's child 1, 1 krisha, 2 truba, 3 dveri;
    /// child 1 of each is the drop target and child 0 the placed piece.
    /// </summary>
    public List<GameObject> mv_line6_obj = new List<GameObject>();

    /// <summary>
    /// Entry i pairs with ml_color_panel[i]; f_CheckAllPainter only counts colors found here.
    /// </summary>
    public List<Color> ml_colors = new List<Color>();
    public List<GameObject> ml_color_panel = new List<GameObject>();

    /// <summary>
    /// Index 0 plays on a good drop, index 1 on a miss.
    /// </summary>
    public List<AudioClip> ml_good_bed = new List<AudioClip>();

    /// <summary>
    /// Stores Scene6 under CurrentLevel in PlayerPrefs, logs the screen, starts the idle timer at
    /// stage 0 and runs the opening prompt.
    /// </summary>
    void Start()
    {
        PlayerPrefs.SetString("CurrentLevel", "Scene6");
        GoogleAnalytics.Instance.LogScreen("Scene6");
        time = Time.time;

        mv_podskazka = 0;

        StartCoroutine(f_SetProretries());
    }

    /// <summary>
    /// Gives the kistochka the first palette color and places panel 0, then after one second plays
    /// prompt 0 and clears the text when its clip ends.
    /// </summary>
    private IEnumerator f_SetProretries()
    {
        mv_kistochka.transform.GetChild(0).GetComponent<SpriteRenderer>().color = ml_colors[0];
        f_SetPropertyForResolution(0);
        yield return new WaitForSeconds(1f);
        C_AudioController.f_NotReadyForWork(command_zvuk);

        // The key is written into the Text and then handed to C_LanguageController.f_SetText;
        // every prompt below follows this pattern.
        command.text = ml_keys_text[0];
        C_LanguageController.f_SetText(command);
        yield return new WaitForSeconds(command_zvuk.clip.length);
        command.text = string.Empty;
    }

    /// <summary>
    /// A pulse fires only after period seconds without a press or drag, since f_Click resets time
    /// on both; e.g. a last press at 10 s pulses just after 13 s and again near 16 s.
    /// </summary>
    void Update()
    {
        if(Time.time > (time + period))
        {
            f_Podskazka(mv_podskazka);
            time = Time.time;
        }

        f_Click();
    }

    /// <summary>
    /// Handles one frame of input in the order quit, pick, drag, release, return; the release part
    /// reads image and make as set by earlier steps in the same frame.
    /// </summary>
    void f_Click()
    {
        print(make + "   2");
        // Escape shows a full-screen ad, reloads the bottom banner and loads the menu scene.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            ManagerGoogle.Instance.ShowFullscreenBanner();
            ManagerGoogle.Instance.DestroyBannerAd();
            ManagerGoogle.Instance.LoadBannerAd(AdmobAd.BannerAdType.Universal_Banner_320x50, AdmobAd.AdLayout.Bottom_Centered);
            Application.LoadLevel("menu");
        }
        // Any press restarts the idle timer.
        if(Input.GetMouseButtonDown(0))
        {
            time = Time.time;
        }
        // Picking is blocked while make is set, so a released item must be returned first.
        if(Input.GetMouseButtonDown(0) && make == false)
        {
            // A zero-direction 2D raycast acts as a point test at the touched world position.
            RaycastHit2D hit = Physics2D.Raycast(mv_camera.GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit.collider)
            {
                if (hit.collider.tag == "item")
                {
                    // The item's position goes into the static InpImage.toStart before f_ScaleUp
                    // returns the component kept in image.
                    InpImage.toStart = hit.collider.transform.position;
                    image = hit.collider.GetComponent<InpImage>().f_ScaleUp();
                }
                else if (hit.collider.tag == "mixed")
                {
                    // The clicked object is deactivated at once, so its collider cannot be hit
                    // again while f_MixedBeton runs the 1.97-second mixed animation.
                    mv_betonomeshalka.GetComponent<AudioSource>().Play();
                    hit.collider.gameObject.SetActive(false);
                    StartCoroutine(f_MixedBeton(1.97f));
                }
            }
        }
        // While held the item follows the pointer and the idle timer keeps resetting.
        if(Input.GetMouseButton(0) && image != null && make == false)
        {
            time = Time.time;

            image.f_Move();
            if(image.GetComponent<InpImage>().element == C_Enums.Scene6.kistochka)
            {
                // Touching a panel within 0.5 units picks its color. Every panel parent is first
                // reset to 0.39, then the touched one grows by a tenth, 0.39 to 0.429; the reset
                // runs each frame, so hovering never compounds the growth.
                for(int i = 0; i < ml_color_panel.Count; i++)
                {
                    if(Vector3.Distance(image.transform.position, ml_color_panel[i].transform.position) < 0.5f)
                    {
                        for (int j = 0; j < ml_color_panel.Count; j++)
                        {
                            ml_color_panel[j].transform.parent.transform.localScale = new Vector3(0.39f, 0.39f, 1f);
                        }
                        if (ml_color_panel[i].transform.parent.transform.localScale.x == 0.39f)
                        {
                            ml_color_panel[i].transform.parent.transform.localScale += ml_color_panel[i].transform.parent.transform.localScale * 0.1f;
                        }
                        // Colors the kistochka tip with the palette entry paired with this panel.
                        image.transform.GetChild(0).GetComponent<SpriteRenderer>().color = ml_colors[i];
                    }
                }
            }
        }
        // Release marks a held item for return; the handler below checks where it landed.
        if(Input.GetMouseButtonUp(0) && image != null)
        {
            make = true;
        }
        if(Input.GetMouseButtonUp(0) && make == true && play_s == false)
        {
            // The first person whose child 0 lies within 1.5 units takes the kaska; a person who
            // already has one plays the already-have prompt and the loop moves on to the others.
            if(image.GetComponent<InpImage>().element == C_Enums.Scene6.kaska)
            {
                for(int i = 0; i < ml_persons.Count; i++)
                {
                    if(Vector3.Distance(image.transform.position, ml_persons[i].transform.GetChild(0).transform.position) < 1.5f)
                    {
                        if(ml_persons[i].GetComponent<C_Person>().mv_have_kaska == false)
                        {
                            ml_persons[i].GetComponent<C_Person>().mv_have_kaska = true;
                            f_ActiveKaska(ml_persons[i]);
                            // mv_count_kaska is already raised here, since StartCoroutine runs
                            // OverrideAllChildren up to its first yield at once. Whichever of
                            // kaska or masterok reaches 3 second starts f_MakeBeton: e.g. kaska
                            // hits 3 first and waits, then the third masterok sees mv_count_kaska
                            // == 3.
                            if(mv_count_kaska == 3)
                            {
                                f_LeaveScreen(0, 0, true);
                                if(mv_count_masterok == 3)
                                {
                                    StartCoroutine(f_MakeBeton());
                                }
                            }
                            // On success the item returns and the loop stops, so one drop serves
                            // one person.
                            image.f_returnToStartQuick(ref make, play_s, ref image);
                            break;
                        }
                        else
                        {
                            C_AudioController.f_AlreadyHave(command_zvuk);
                        }
                    }
                }
            }
            else if(image.GetComponent<InpImage>().element == C_Enums.Scene6.masterok)
            {
                // Same flow for masterok, but the count rises here and the person plays joy for
                // 0.7 seconds.
                for (int i = 0; i < ml_persons.Count; i++)
                {
                    if (Vector3.Distance(image.transform.position, ml_persons[i].transform.GetChild(0).transform.position) < 1.5f)
                    {
                        if (ml_persons[i].GetComponent<C_Person>().mv_have_masterok == false)
                        {
                            ml_persons[i].GetComponent<C_Person>().mv_have_masterok = true;
                            f_ActiveMasterok(ml_persons[i]);
                            mv_count_masterok++;
                            command_zvuk.PlayOneShot(ml_good_bed[0]);
                            if (mv_count_masterok == 3)
                            {
                                f_LeaveScreen(0, 1, true);
                                if (mv_count_kaska == 3)
                                {
                                    StartCoroutine(f_MakeBeton());
                                }
                            }
                            image.f_returnToStartQuick(ref make, play_s, ref image);
                            StartCoroutine(f_Animation(ml_persons[i], "joy", 0.7f, 1));
                            break;
                        }
                        else
                        {
                            C_AudioController.f_AlreadyHave(command_zvuk);
                        }
                    }
                }
            }
            else if(image.GetComponent<InpImage>().element == C_Enums.Scene6.water)
            {
                // water, cement and pesok each count when dropped within 1.5 units of
                // mv_betonomeshalka, play their effect and tween their panel entry to the left;
                // only the third starts f_CheckRastvor's prompt.
                if(Vector3.Distance(image.transform.position, mv_betonomeshalka.transform.position) < 1.5f)
                {
                    mv_count_rastvor++;
                    command_zvuk.PlayOneShot(ml_good_bed[0]);
                    ml_bet_particles[0].GetComponent<ParticleSystem>().Play();
                    f_LeaveScreen(1, 0, false);
                    StartCoroutine(f_CheckRastvor());
                }
                else
                {
                    command_zvuk.PlayOneShot(ml_good_bed[1]);
                }
            }
            else if(image.GetComponent<InpImage>().element == C_Enums.Scene6.cement)
            {
                if (Vector3.Distance(image.transform.position, mv_betonomeshalka.transform.position) < 1.5f)
                {
                    mv_count_rastvor++;
                    command_zvuk.PlayOneShot(ml_good_bed[0]);
                    ml_bet_particles[1].GetComponent<ParticleSystem>().Play();
                    f_LeaveScreen(1, 1, false);
                    StartCoroutine(f_CheckRastvor());
                }
                else
                {
                    command_zvuk.PlayOneShot(ml_good_bed[1]);
                }
            }
            else if(image.GetComponent<InpImage>().element == C_Enums.Scene6.pesok)
            {
                if (Vector3.Distance(image.transform.position, mv_betonomeshalka.transform.position) < 1.5f)
                {
                    mv_count_rastvor++;
                    command_zvuk.PlayOneShot(ml_good_bed[0]);
                    ml_bet_particles[2].GetComponent<ParticleSystem>().Play();
                    f_LeaveScreen(1, 2, false);
                    StartCoroutine(f_CheckRastvor());
                }
                else
                {
                    command_zvuk.PlayOneShot(ml_good_bed[1]);
                }
            }
            else if(image.GetComponent<InpImage>().element == C_Enums.Scene6.beton)
            {
                print(Vector3.Distance(image.transform.position, mv_castle.transform.GetChild(0).transform.position));

                if (Vector3.Distance(image.transform.position, mv_castle.transform.GetChild(0).transform.position) < 1f)
                {
                    StartCoroutine(f_AnimationBeton(mv_castle.transform.GetChild(0).gameObject, "zaliv", 3.48f));
                    mv_castle.transform.GetChild(0).gameObject.GetComponent<AudioSource>().Play();
                    f_LeaveScreen(2, 0, true);
                }
                else
                {
                    command_zvuk.PlayOneShot(ml_good_bed[1]);
                }
            }
            else if(image.GetComponent<InpImage>().element == C_Enums.Scene6.kirpich)
            {
                print(Vector3.Distance(image.transform.position, mv_castle.transform.GetChild(0).transform.position));

                // Only the line named by active_build_line accepts a kirpich. The loop has no
                // break, so a drop within 0.7 units of two empty slots fills both and counts
                // twice.
                switch(active_build_line)
                {
                    case 0:
                        for (int i = 0; i < ml_kirpichi_line1.Count; i++)
                        {
                            if(Vector3.Distance(image.transform.position, ml_kirpichi_line1[i].transform.position) < 0.7f)
                            {
                                // A slot whose child 0 is already active is skipped, so repeat
                                // drops count nothing.
                                if(!ml_kirpichi_line1[i].transform.GetChild(0).gameObject.activeSelf)
                                {
                                    ml_kirpichi_line1[i].transform.GetChild(0).gameObject.SetActive(true);
                                    ml_kirpichi_line1[i].transform.GetChild(1).gameObject.SetActive(false);
                                    mv_count_line1++;
                                    command_zvuk.PlayOneShot(ml_good_bed[0]);

                                    if(mv_count_line1 == 6)
                                    {
                                        StartCoroutine(f_Line2());
                                    }
                                }
                            }
                        }
                        break;
                    case 1:
                        for (int i = 0; i < ml_kirpichi_line2.Count; i++)
                        {
                            if (Vector3.Distance(image.transform.position, ml_kirpichi_line2[i].transform.position) < 0.7f)
                            {
                                if (!ml_kirpichi_line2[i].transform.GetChild(0).gameObject.activeSelf)
                                {
                                    ml_kirpichi_line2[i].transform.GetChild(0).gameObject.SetActive(true);
                                    ml_kirpichi_line2[i].transform.GetChild(1).gameObject.SetActive(false);
                                    mv_count_line2++;
                                    command_zvuk.PlayOneShot(ml_good_bed[0]);

                                    if (mv_count_line2 == 4)
                                    {
                                        f_Line3();
                                    }
                                }
                            }
                        }
                        break;
                    case 2:
                        for (int i = 0; i < ml_kirpichi_line3.Count; i++)
                        {
                            if (Vector3.Distance(image.transform.position, ml_kirpichi_line3[i].transform.position) < 0.7f)
                            {
                                if (!ml_kirpichi_line3[i].transform.GetChild(0).gameObject.activeSelf)
                                {
                                    ml_kirpichi_line3[i].transform.GetChild(0).gameObject.SetActive(true);
                                    ml_kirpichi_line3[i].transform.GetChild(1).gameObject.SetActive(false);
                                    mv_count_line3++;
                                    command_zvuk.PlayOneShot(ml_good_bed[0]);
                                    if (mv_count_line3 == 5)
                                    {
                                        f_Line4();
                                    }
                                }
                            }
                        }
                        break;
                    case 3:
                        for (int i = 0; i < ml_kirpichi_line4.Count; i++)
                        {
                            if (Vector3.Distance(image.transform.position, ml_kirpichi_line4[i].transform.position) < 0.7f)
                            {
                                if (!ml_kirpichi_line4[i].transform.GetChild(0).gameObject.activeSelf)
                                {
                                    ml_kirpichi_line4[i].transform.GetChild(0).gameObject.SetActive(true);
                                    ml_kirpichi_line4[i].transform.GetChild(1).gameObject.SetActive(false);
                                    mv_count_line4++;
                                    command_zvuk.PlayOneShot(ml_good_bed[0]);
                                    if (mv_count_line4 == 5)
                                    {
                                        f_Line5();
                                    }
                                }
                            }
                        }
                        break;
                    case 4:
                        for (int i = 0; i < ml_kirpichi_line5.Count; i++)
                        {
                            if (Vector3.Distance(image.transform.position, ml_kirpichi_line5[i].transform.position) < 0.7f)
                            {
                                if (!ml_kirpichi_line5[i].transform.GetChild(0).gameObject.activeSelf)
                                {
                                    ml_kirpichi_line5[i].transform.GetChild(0).gameObject.SetActive(true);
                                    ml_kirpichi_line5[i].transform.GetChild(1).gameObject.SetActive(false);
                                    mv_count_line5++;
                                    command_zvuk.PlayOneShot(ml_good_bed[0]);
                                    // The last line at 4 tweens panel 2 entry 1 away and opens the
                                    // final stage through f_Line6.
                                    if (mv_count_line5 == 4)
                                    {
                                        f_LeaveScreen(2, 1, true);
                                        StartCoroutine(f_Line6());
                                    }
                                }
                            }
                        }
                        break;
                }
            }
            else if(image.GetComponent<InpImage>().element == C_Enums.Scene6.krilco)
            {
                print(Vector3.Distance(image.transform.position, mv_krilco.transform.GetChild(1).transform.position));

                if (Vector3.Distance(image.transform.position, mv_krilco.transform.GetChild(1).transform.position) < 1f)
                {
                    if(!mv_krilco.transform.GetChild(0).gameObject.activeSelf)
                    {
                        f_LeaveScreen(2, 3, true);
                        mv_krilco.transform.GetChild(0).gameObject.SetActive(true);
                        mv_krilco.transform.GetChild(1).gameObject.SetActive(false);
                        mv_count_line1++;
                        command_zvuk.PlayOneShot(ml_good_bed[0]);
                        if (mv_count_line1 == 6)
                        {
                            StartCoroutine(f_Line2());
                        }
                    }
                }
                else
                {
                    command_zvuk.PlayOneShot(ml_good_bed[1]);
                }
            }
            else if(image.GetComponent<InpImage>().element == C_Enums.Scene6.masterok2)
            {
                // masterok2 does nothing unless a line is waiting for it; it must land within 4
                // units of castle child 2's child 0.
                if(need_masterok == true)
                {
                    if (Vector3.Distance(image.transform.position, mv_castle.transform.GetChild(2).transform.GetChild(0).transform.position) < 4f)
                    {
                        // Each line clears the previous line's parameter and starts its own; the
                        // fourth also tweens its panel entry away. active_build_line is not
                        // changed here, so exactly one branch runs.
                        if (active_build_line == 1)
                        {
                            StartCoroutine(f_AnimationCement(mv_castle.transform.GetChild(2).gameObject, "masterok1", 0.9f));
                            need_masterok = false;
                        }
                        if (active_build_line == 2)
                        {
                            mv_castle.transform.GetChild(2).gameObject.GetComponent<Animator>().SetInteger("masterok1", 0);
                            StartCoroutine(f_AnimationCement(mv_castle.transform.GetChild(2).gameObject, "masterok2", 0.9f));
                            need_masterok = false;
                        }
                        if (active_build_line == 3)
                        {
                            mv_castle.transform.GetChild(2).gameObject.GetComponent<Animator>().SetInteger("masterok2", 0);
                            StartCoroutine(f_AnimationCement(mv_castle.transform.GetChild(2).gameObject, "masterok3", 0.9f));
                            need_masterok = false;
                        }
                        if (active_build_line == 4)
                        {
                            mv_castle.transform.GetChild(2).gameObject.GetComponent<Animator>().SetInteger("masterok3", 0);
                            StartCoroutine(f_AnimationCement(mv_castle.transform.GetChild(2).gameObject, "masterok4", 0.9f));
                            need_masterok = false;
                            f_LeaveScreen(2, 2, true);
                        }
                    }
                    else
                    {
                        command_zvuk.PlayOneShot(ml_good_bed[1]);
                    }
                }
            }
            else if(active_build_line == 5)
            {
                // Reached only for elements not handled above, and only in stage 5.
                if(image.GetComponent<InpImage>().element == C_Enums.Scene6.dveri)
                {
                    // dveri targets mv_line6_obj[3]; rama, truba and krisha below target entries
                    // 0, 2 and 1, krisha with a wider 1.5-unit radius. Whichever part is placed
                    // fourth starts f_PaintHouse.
                    if(Vector3.Distance(image.transform.position, mv_line6_obj[3].transform.GetChild(1).transform.position) < 1f)
                    {
                        if(!mv_line6_obj[3].transform.GetChild(0).gameObject.activeSelf)
                        {
                            f_LeaveScreen(3, 0, false);
                            mv_line6_obj[3].transform.GetChild(0).gameObject.SetActive(true);
                            mv_line6_obj[3].transform.GetChild(1).gameObject.SetActive(false);
                            mv_count_line6++;
                            command_zvuk.PlayOneShot(ml_good_bed[0]);
                            if(mv_count_line6 == 4)
                            {
                                StartCoroutine(f_PaintHouse());
                            }
                        }
                    }
                    else
                    {
                        command_zvuk.PlayOneShot(ml_good_bed[1]);
                    }
                }
                else if(image.GetComponent<InpImage>().element == C_Enums.Scene6.rama)
                {
                    if(Vector3.Distance(image.transform.position, mv_line6_obj[0].transform.GetChild(1).transform.position) < 1f)
                    {
                        if(!mv_line6_obj[0].transform.GetChild(0).gameObject.activeSelf)
                        {
                            f_LeaveScreen(3, 1, false);
                            mv_line6_obj[0].transform.GetChild(0).gameObject.SetActive(true);
                            mv_line6_obj[0].transform.GetChild(1).gameObject.SetActive(false);
                            mv_count_line6++;
                            command_zvuk.PlayOneShot(ml_good_bed[0]);
                            if (mv_count_line6 == 4)
                            {
                                StartCoroutine(f_PaintHouse());
                            }
                        }
                    }
                    else
                    {
                        command_zvuk.PlayOneShot(ml_good_bed[1]);
                    }
                }
                else if(image.GetComponent<InpImage>().element == C_Enums.Scene6.truba)
                {
                    if(Vector3.Distance(image.transform.position, mv_line6_obj[2].transform.GetChild(1).transform.position) < 1f)
                    {
                        if(!mv_line6_obj[2].transform.GetChild(0).gameObject.activeSelf)
                        {
                            f_LeaveScreen(3, 2, false);
                            mv_line6_obj[2].transform.GetChild(0).gameObject.SetActive(true);
                            mv_line6_obj[2].transform.GetChild(1).gameObject.SetActive(false);
                            mv_count_line6++;
                            command_zvuk.PlayOneShot(ml_good_bed[0]);
                            if (mv_count_line6 == 4)
                            {
                                StartCoroutine(f_PaintHouse());
                            }
                        }
                    }
                    else
                    {
                        command_zvuk.PlayOneShot(ml_good_bed[1]);
                    }
                }
                else if(image.GetComponent<InpImage>().element == C_Enums.Scene6.krisha)
                {
                    if(Vector3.Distance(image.transform.position, mv_line6_obj[1].transform.GetChild(1).transform.position) < 1.5f)
                    {
                        if(!mv_line6_obj[1].transform.GetChild(0).gameObject.activeSelf)
                        {
                            f_LeaveScreen(3, 3, false);
                            mv_line6_obj[1].transform.GetChild(0).gameObject.SetActive(true);
                            mv_line6_obj[1].transform.GetChild(1).gameObject.SetActive(false);
                            mv_count_line6++;
                            command_zvuk.PlayOneShot(ml_good_bed[0]);
                            if (mv_count_line6 == 4)
                            {
                                StartCoroutine(f_PaintHouse());
                            }
                        }
                    }
                    else
                    {
                        command_zvuk.PlayOneShot(ml_good_bed[1]);
                    }
                }
                else if(image.GetComponent<InpImage>().element == C_Enums.Scene6.kistochka)
                {
                    // Coloring tests the kistochka tip, child 0: entries from index 2 match by
                    // drop target, krisha by its placed sprite, rama by its target with the color
                    // going to child 0's child 1, krilco by its placed sprite. Each hit rechecks
                    // with f_CheckAllPainter.
                    for(int i = 2; i < mv_line6_obj.Count; i++)
                    {
                        if(Vector3.Distance(image.transform.GetChild(0).transform.position, mv_line6_obj[i].transform.GetChild(1).transform.position) < 1f)
                        {
                            mv_line6_obj[i].transform.GetChild(0).GetComponent<SpriteRenderer>().color = image.transform.GetChild(0).GetComponent<SpriteRenderer>().color;
                            f_CheckAllPainter();
                        }
                    }
                    if (Vector3.Distance(image.transform.GetChild(0).transform.position, mv_line6_obj[1].transform.GetChild(0).transform.position) < 1f)
                    {
                        mv_line6_obj[1].transform.GetChild(0).GetComponent<SpriteRenderer>().color = image.transform.GetChild(0).GetComponent<SpriteRenderer>().color;
                        f_CheckAllPainter();
                    }
                    if (Vector3.Distance(image.transform.GetChild(0).transform.position, mv_line6_obj[0].transform.GetChild(1).transform.position) < 1f)
                    {
                        mv_line6_obj[0].transform.GetChild(0).transform.GetChild(1).GetComponent<SpriteRenderer>().color = image.transform.GetChild(0).GetComponent<SpriteRenderer>().color;
                        f_CheckAllPainter();
                    }
                    if (Vector3.Distance(image.transform.GetChild(0).transform.position, mv_krilco.transform.GetChild(0).transform.position) < 1f)
                    {
                        mv_krilco.transform.GetChild(0).GetComponent<SpriteRenderer>().color = image.transform.GetChild(0).GetComponent<SpriteRenderer>().color;
                        f_CheckAllPainter();
                    }
                }
            }

            // play_s is set false after every handled release.
            play_s = false;
        }
        // Any item still marked, misses included, is sent back to its start.
        if(make == true)
        {
            image.f_returnToStartQuick(ref make, play_s, ref image);
        }
    }

    /// <summary>
    /// Counts, over every palette color, the sprites equal to it: mv_line6_obj from index 1, rama's
    /// inner sprite and krilco's child 0. With four mv_line6_obj entries that is five sprites, so 5
    /// means each wears a palette color; one sprite left uncolored keeps the total at 4, and a
    /// color listed twice in ml_colors counts twice.
    /// </summary>
    private void f_CheckAllPainter()
    {
        mv_count_paint = 0;
        for (int j = 0; j < ml_colors.Count; j++)
        {
            for (int i = 1; i < mv_line6_obj.Count; i++)
            {
                if (mv_line6_obj[i].transform.GetChild(0).GetComponent<SpriteRenderer>().color == ml_colors[j])
                {
                    mv_count_paint++;
                }
            }
            if (mv_line6_obj[0].transform.GetChild(0).transform.GetChild(1).GetComponent<SpriteRenderer>().color == ml_colors[j])
            {
                mv_count_paint++;
            }
            if (mv_krilco.transform.GetChild(0).GetComponent<SpriteRenderer>().color == ml_colors[j])
            {
                mv_count_paint++;
            }
        }

        if (mv_count_paint == 5)
        {
            f_SaveHouse();
            f_Win();
        }
    }

    /// <summary>
    /// Writes alpha first, then red, green, blue, with invariant culture so the decimal point never
    /// clashes with the comma separators; e.g. Color(1, 0.5, 0, 1) gives 1,1,0.5,0.
    /// </summary>
    public static string Serialize(Color color)
    {
        return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0},{1},{2},{3}",
            color.a,
            color.r,
            color.g,
            color.b);
    }

    /// <summary>
    /// mv_line6_obj[i] from index 1 is saved under names[i], that is krisha, truba and door for
    /// indices 1 to 3; rama's inner sprite goes under okno and krilco under krilco.
    /// </summary>
    private void f_SaveHouse()
    {
        string[] names = {"okno", "krisha", "truba", "door", "krilco"};
        for(int i = 1; i < mv_line6_obj.Count; i++)
        {
            PlayerPrefs.SetString(names[i], Serialize(mv_line6_obj[i].transform.GetChild(0).GetComponent<SpriteRenderer>().color));
        }
        PlayerPrefs.SetString(names[0], Serialize(mv_line6_obj[0].transform.GetChild(0).transform.GetChild(1).GetComponent<SpriteRenderer>().color));
        PlayerPrefs.SetString(names[4], Serialize(mv_krilco.transform.GetChild(0).GetComponent<SpriteRenderer>().color));
    }

    /// <summary>
    /// Earlier calls end at once; only the third ingredient plays prompt 2, then shows the last
    /// child of mv_betonomeshalka and sets stage 2.
    /// </summary>
    private IEnumerator f_CheckRastvor()
    {
        if(mv_count_rastvor == 3)
        {
            C_AudioController.f_MixedAll(command_zvuk);

            command.text = ml_keys_text[2];
            C_LanguageController.f_SetText(command);
            yield return new WaitForSeconds(command_zvuk.clip.length);
            mv_betonomeshalka.transform.GetChild(mv_betonomeshalka.transform.childCount - 1).gameObject.SetActive(true);
            mv_podskazka = 2;
            command.text = string.Empty;
        }
    }

    /// <summary>
    /// Reveals castle child 1's first child with prompt 4; the stage stays at 4 as set by
    /// f_AnimationBeton.
    /// </summary>
    private IEnumerator f_Line1()
    {
        C_AudioController.f_WellDone(command_zvuk);

        command.text = ml_keys_text[4];
        C_LanguageController.f_SetText(command);

        mv_castle.transform.GetChild(1).transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(command_zvuk.clip.length);
        command.text = string.Empty;
    }

    private IEnumerator f_Line2()
    {
        for (int j = 0; j < mv_castle.transform.GetChild(2).gameObject.transform.GetChild(2).childCount; j++)
        {
            mv_castle.transform.GetChild(2).gameObject.transform.GetChild(2).transform.GetChild(j).gameObject.SetActive(false);
        }
        active_build_line = 1;

        C_AudioController.f_LayerCement(command_zvuk);

        command.text = ml_keys_text[5];
        C_LanguageController.f_SetText(command);
        yield return new WaitForSeconds(command_zvuk.clip.length);
        need_masterok = true;
        command.text = string.Empty;
        mv_podskazka = 5;
    }

    private void f_Line3()
    {
        for (int j = 0; j < mv_castle.transform.GetChild(2).gameObject.transform.GetChild(2).childCount; j++)
        {
            mv_castle.transform.GetChild(2).gameObject.transform.GetChild(2).transform.GetChild(j).gameObject.SetActive(false);
        }
        active_build_line = 2;
        need_masterok = true;
        mv_podskazka = 5;
    }

    private void f_Line4()
    {
        for (int j = 0; j < mv_castle.transform.GetChild(2).gameObject.transform.GetChild(2).childCount; j++)
        {
            mv_castle.transform.GetChild(2).gameObject.transform.GetChild(2).transform.GetChild(j).gameObject.SetActive(false);
        }
        active_build_line = 3;
        need_masterok = true;
        mv_podskazka = 5;
    }

    private void f_Line5()
    {
        for (int j = 0; j < mv_castle.transform.GetChild(2).gameObject.transform.GetChild(2).childCount; j++)
        {
            mv_castle.transform.GetChild(2).gameObject.transform.GetChild(2).transform.GetChild(j).gameObject.SetActive(false);
        }
        active_build_line = 4;
        need_masterok = true;
        mv_podskazka = 5;
    }

    /// <summary>
    /// active_build_line 5 enables the part and coloring branches of f_Click at once, while castle
    /// child 1's child 5 and stage 6 wait for the prompt to end.
    /// </summary>
    private IEnumerator f_Line6()
    {
        for (int j = 0; j < mv_castle.transform.GetChild(2).gameObject.transform.GetChild(2).childCount; j++)
        {
            mv_castle.transform.GetChild(2).gameObject.transform.GetChild(2).transform.GetChild(j).gameObject.SetActive(false);
        }
        active_build_line = 5;

        C_AudioController.f_ZdorovoKrisha(command_zvuk);

        command.text = ml_keys_text[7];
        C_LanguageController.f_SetText(command);
        yield return new WaitForSeconds(command_zvuk.clip.length);
        mv_castle.transform.GetChild(1).transform.GetChild(active_build_line).gameObject.SetActive(true);
        command.text = string.Empty;
        mv_podskazka = 6;
    }

    /// <summary>
    /// After the mixed animation the camera tweens to x 0 over 2 seconds, panels 2 and 3 are
    /// placed, and stage 3 starts after the prompt.
    /// </summary>
    private IEnumerator f_MixedBeton(float duration)
    {
        StartCoroutine(f_Animation(mv_betonomeshalka, "mixed", duration, 1));
        yield return new WaitForSeconds(duration);
        mv_camera.transform.DOMoveX(0f, 2f);
        C_AudioController.f_CanBuild(command_zvuk);
        command.text = ml_keys_text[3];
        C_LanguageController.f_SetText(command);
        f_SetPropertyForResolution(2);
        f_SetPropertyForResolution(3);
        yield return new WaitForSeconds(command_zvuk.clip.length);
        command.text = string.Empty;
        mv_podskazka = 3;
    }

    /// <summary>
    /// Enables every descendant named kaska; the counter and feedback come from
    /// OverrideAllChildren.
    /// </summary>
    private void f_ActiveKaska(GameObject gmo)
    {
        StartCoroutine(OverrideAllChildren(gmo.transform, "kaska"));
    }

    private void f_ActiveMasterok(GameObject gmo)
    {
        StartCoroutine(OverrideAllChildren(gmo.transform, "masterok"));
    }

    /// <summary>
    /// Tweens the camera to x 9.5 over 2 seconds, places panel 1 and plays prompt 1; stage 1 starts
    /// only after the clip.
    /// </summary>
    private IEnumerator f_MakeBeton()
    {
        mv_camera.transform.DOMoveX(9.5f, 2f);
        f_SetPropertyForResolution(1);
        C_AudioController.f_MakeBeton(command_zvuk);

        command.text = ml_keys_text[1];
        C_LanguageController.f_SetText(command);
        yield return new WaitForSeconds(command_zvuk.clip.length);
        command.text = string.Empty;
        mv_podskazka = 1;
    }

    /// <summary>
    /// Places panels 4 and 5 and sets stage 7 after prompt 8.
    /// </summary>
    private IEnumerator f_PaintHouse()
    {
        f_SetPropertyForResolution(4);
        f_SetPropertyForResolution(5);
        C_AudioController.f_PaintHouse(command_zvuk);

        command.text = ml_keys_text[8];
        C_LanguageController.f_SetText(command);
        yield return new WaitForSeconds(command_zvuk.clip.length);
        command.text = string.Empty;
        mv_podskazka = 7;
    }

    /// <summary>
    /// Walks the subtree depth first; nested StartCoroutine calls run their loops at once, so the
    /// whole tree is done in the calling frame. Each child named name gets its sprite enabled,
    /// plays the good clip and makes the grandparent of its holder play joy; each kaska match
    /// raises mv_count_kaska by one.
    /// </summary>
    public IEnumerator OverrideAllChildren(Transform pTransform, string name)
    {
        foreach (Transform child in pTransform)
        {
            if (child.name == name)
            {
                child.GetComponent<SpriteRenderer>().enabled = true;
                if (name == "kaska")
                {
                    mv_count_kaska++;
                }
                command_zvuk.PlayOneShot(ml_good_bed[0]);
                StartCoroutine(f_Animation(pTransform.parent.gameObject.transform.parent.gameObject, "joy", 0.7f, 1));
            }
            if (HasChildren(child))
            {
                StartCoroutine(OverrideAllChildren(child, name));
            }
        }
        // The only yield follows the loop, so nothing waits between children.
        yield return true;
    }

    /// <summary>
    /// Same walk, disabling the sprite of each child named name; f_GoInHouse uses it for kaska and
    /// masterok.
    /// </summary>
    public IEnumerator HideAllChildren(Transform pTransform, string name)
    {
        foreach (Transform child in pTransform)
        {
            if (child.name == name)
            {
                child.GetComponent<SpriteRenderer>().enabled = false;
            }
            if (HasChildren(child))
            {
                StartCoroutine(HideAllChildren(child, name));
            }
        }
        yield return true;
    }

    /// <summary>
    /// Enumerates the children and returns true if there is at least one, the same result as
    /// childCount &gt; 0.
    /// </summary>
    public bool HasChildren(Transform pTransform)
    {
        int count = 0;
        foreach (Transform transform in pTransform)
        {
            count++;
        }

        if (count > 0)
            return true;

        return false;
    }

    /// <summary>
    /// Moves camera child index to the world position of ml_positions[index].
    /// </summary>
    private void f_SetPropertyForResolution(int index)
    {
        mv_camera.transform.GetChild(index).transform.position = ml_positions[index].transform.position;
    }

    /// <summary>
    /// Tweens entry element_index of panel panel_index to world x 20 when side is true or -20
    /// otherwise, over 1 second.
    /// </summary>
    private void f_LeaveScreen(int panel_index, int element_index, bool side)
    {
        if(side)
        {
            mv_camera.transform.GetChild(panel_index).transform.GetChild(element_index).transform.DOMoveX(20f, 1f);
        }
        else
        {
            mv_camera.transform.GetChild(panel_index).transform.GetChild(element_index).transform.DOMoveX(-20f, 1f);
        }
    }

    /// <summary>
    /// Sets the integer parameter to 1, waits duration times times seconds, then sets it to 0;
    /// every call here passes times 1.
    /// </summary>
    private IEnumerator f_Animation(GameObject gmo, string name, float duration, int times)
    {
        gmo.GetComponent<Animator>().SetInteger(name, 1);
        yield return new WaitForSeconds(duration * times);
        gmo.GetComponent<Animator>().SetInteger(name, 0);
    }

    private IEnumerator f_AnimationBeton(GameObject gmo, string name, float duration)
    {
        gmo.GetComponent<Animator>().SetInteger(name, 1);
        yield return new WaitForSeconds(duration);
        mv_podskazka = 4;
        StartCoroutine(f_Line1());
    }

    private IEnumerator f_AnimationCement(GameObject gmo, string name, float duration)
    {
        gmo.GetComponent<Animator>().SetInteger(name, 1);
        yield return new WaitForSeconds(duration);
        if(active_build_line == 1)
        {
            C_AudioController.f_LayerKirpichi(command_zvuk);

            command.text = ml_keys_text[6];
            C_LanguageController.f_SetText(command);
            yield return new WaitForSeconds(command_zvuk.clip.length);
            command.text = string.Empty;
            mv_castle.transform.GetChild(1).transform.GetChild(1).gameObject.SetActive(true);
        }
        else
        {
            mv_castle.transform.GetChild(1).transform.GetChild(active_build_line).gameObject.SetActive(true);
        }
        mv_podskazka = 8;
    }

    /// <summary>
    /// Tweens panel 4 entry 0 to the right and panel 5's four entries to the left, then opens
    /// mv_canvas.
    /// </summary>
    private void f_Win()
    {
        f_LeaveScreen(4, 0, true);
        f_LeaveScreen(5, 0, false);
        f_LeaveScreen(5, 1, false);
        f_LeaveScreen(5, 2, false);
        f_LeaveScreen(5, 3, false);

        mv_canvas.SetActive(true);
    }

    /// <summary>
    /// Closes mv_canvas and plays the ending through f_NextCorr.
    /// </summary>
    public void f_Next()
    {
        mv_canvas.SetActive(false);
        StartCoroutine(f_NextCorr());
    }

    /// <summary>
    /// Shows a full-screen ad, then loads Scene7.
    /// </summary>
    public void f_Next2()
    {
        ManagerGoogle.Instance.ShowFullscreenBanner();
        Application.LoadLevel("Scene7");
    }

    /// <summary>
    /// Integer Random.Range excludes its upper bound, so stage 0 picks entry 0 or 1, stage 1
    /// entries 2 to 4, stage 4 entry 7 or 8 and stage 6 entries 10 to 13; stage 8 reuses entry 7.
    /// </summary>
    private void f_Podskazka(int index)
    {
        switch(index)
        {
            case 0:
                ml_for_podskazka[Random.Range(0, 2)].transform.DOPunchScale(new Vector3(0.1f, 0.1f, 0.1f), 1f, 10, 1f);
                break;
            case 1:
                ml_for_podskazka[Random.Range(2, 5)].transform.DOPunchScale(new Vector3(0.1f, 0.1f, 0.1f), 1f, 10, 1f);
                break;
            case 2:
                ml_for_podskazka[5].transform.DOPunchScale(new Vector3(0.1f, 0.1f, 0.1f), 1f, 10, 1f);
                break;
            case 3:
                ml_for_podskazka[6].transform.DOPunchScale(new Vector3(0.1f, 0.1f, 0.1f), 1f, 10, 1f);
                break;
            case 4:
                ml_for_podskazka[Random.Range(7, 9)].transform.DOPunchScale(new Vector3(0.1f, 0.1f, 0.1f), 1f, 10, 1f);
                break;
            case 5:
                ml_for_podskazka[9].transform.DOPunchScale(new Vector3(0.1f, 0.1f, 0.1f), 1f, 10, 1f);
                break;
            case 6:
                ml_for_podskazka[Random.Range(10, 14)].transform.DOPunchScale(new Vector3(0.1f, 0.1f, 0.1f), 1f, 10, 1f);
                break;
            case 7:
                ml_for_podskazka[14].transform.DOPunchScale(new Vector3(0.1f, 0.1f, 0.1f), 1f, 10, 1f);
                break;
            case 8:
                ml_for_podskazka[7].transform.DOPunchScale(new Vector3(0.1f, 0.1f, 0.1f), 1f, 10, 1f);
                break;
        }
    }

    /// <summary>
    /// Fades an Image in, rearranges mv_castle and ml_persons behind it, fades back out, then walks
    /// the persons over and plays castle child 3 before showing mv_canvas_next_scene.
    /// </summary>
    private IEnumerator f_GoInHouse()
    {
        // About 100 steps of 0.01 alpha, each waiting at least one frame, so at 60 fps the fade
        // takes near 1.7 seconds rather than 1.
        for(float i = 0; i < 1f; i += 0.01f)
        {
            command.transform.parent.transform.GetChild(0).GetComponent<Image>().color = new Color(0, 0, 0, i);
            yield return new WaitForSeconds(0.01f);
        }
        mv_castle.transform.parent.transform.localScale = Vector3.one;
        mv_castle.transform.parent.transform.position = new Vector3(mv_castle.transform.parent.transform.position.x, mv_castle.transform.parent.transform.position.y - 0.3f, 0);
        // Lines the persons up from x -7.5 in 1.5-unit steps, -7.5, -6, -4.5 and so on, all at y
        // -2.3.
        ml_persons[0].transform.position = new Vector3(-7.5f, -2.3f, 0f);
        for(int i = 1; i < ml_persons.Count; i++)
        {
            ml_persons[i].transform.position = new Vector3(ml_persons[i - 1].transform.position.x + 1.5f, ml_persons[i - 1].transform.position.y, ml_persons[i - 1].transform.position.z);
        }
        // Hides kaska and masterok sprites and shrinks each person by 30%, e.g. scale 1 to 0.7.
        for (int i = 0; i < ml_persons.Count; i++)
        {
            StartCoroutine(HideAllChildren(ml_persons[i].transform, "masterok"));
            StartCoroutine(HideAllChildren(ml_persons[i].transform, "kaska"));
            ml_persons[i].transform.localScale -= ml_persons[i].transform.localScale * 0.3f;
        }
        for (float i = 1f; i > 0; i -= 0.01f)
        {
            command.transform.parent.transform.GetChild(0).GetComponent<Image>().color = new Color(0, 0, 0, i);
            yield return new WaitForSeconds(0.01f);
        }
        // Walk targets start at x 1.9 and step by 1.5, giving 1.9, 3.4, 4.9 and so on at y -2,
        // reached over 5 seconds while walk is held for the same time.
        float k = 2f;
        for (int i = 0; i < ml_persons.Count; i++)
        {
            StartCoroutine(f_Animation(ml_persons[i], "walk", 5f, 1));
            ml_persons[i].transform.DOMove(new Vector3(k - 0.1f, -2f, 0f), 5f);
            k+= 1.5f;
        }
        // Castle child 3 takes dveri's color; the placed dveri is hidden 0.8 s later and shown
        // again 3.5 s after that, once child 3's open parameter is cleared.
        mv_castle.transform.GetChild(3).transform.GetChild(0).GetComponent<SpriteRenderer>().color = mv_line6_obj[3].transform.GetChild(0).GetComponent<SpriteRenderer>().color;
        mv_castle.transform.GetChild(3).gameObject.SetActive(true);
        yield return new WaitForSeconds(0.8f);
        mv_line6_obj[3].transform.GetChild(0).gameObject.SetActive(false);
        yield return new WaitForSeconds(3f);
        mv_castle.transform.GetChild(3).GetComponent<Animator>().SetInteger("open", 0);
        yield return new WaitForSeconds(0.5f);
        mv_line6_obj[3].transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        // One second later the next-scene canvas appears.
        mv_canvas_next_scene.SetActive(true);
    }

    /// <summary>
    /// Plays the closing prompt from a literal key, then starts f_GoInHouse once its clip ends.
    /// </summary>
    private IEnumerator f_NextCorr()
    {
        command.text = "KEY_THEHOUSEIS";
        C_LanguageController.f_SetText(command);

        C_AudioController.f_GoodHouse(command_zvuk);
        yield return new WaitForSeconds(command_zvuk.clip.length);
        command.text = string.Empty;

        StartCoroutine(f_GoInHouse());
    }

    /// <summary>
    /// Closes mv_canvas and reloads this scene after a prompt.
    /// </summary>
    public void f_Return()
    {
        mv_canvas.SetActive(false);
        StartCoroutine(f_ReturnCorr());
    }

    private IEnumerator f_ReturnCorr()
    {
        command.text = "KEY_OKLETSPLAY";
        C_LanguageController.f_SetText(command);

        C_AudioController.f_OkReplay(command_zvuk);
        yield return new WaitForSeconds(command_zvuk.clip.length);
        ManagerGoogle.Instance.ShowFullscreenBanner();
        // Reloading Scene6 starts the scene over, so no counters are reset here.
        Application.LoadLevel("Scene6");
    }
}
