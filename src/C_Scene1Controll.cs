/*
 * Runs a find-the-character round. f_Init shows five of seven places in one of two spawn layouts,
 * puts one randomly chosen child in each, sets their animations and layers their sprites by
 * height. f_VoiceCommand then calls characters one at a time, enabling the collider only on the
 * child whose tag matches the call. A tap on it disables that collider, raises mv_count_find,
 * sends the child running off screen and starts the next call. When a run ends with the count at
 * 5, f_Win shows the end menu, and f_NextScene loads the cut scene.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;
using System.Collections.Generic;

public class C_Scene1Controll : MonoBehaviour
{
    public Text command;
    public AudioSource command_zvuk;
    public Camera camera;
    public GameObject end_level_menu;
    public Text text_button;

    /// <summary>
    /// Number of characters found so far, which also picks the next call; 5 ends the round.
    /// </summary>
    private int mv_count_find;
    /// <summary>
    /// f_Init needs two ml_spawn_points entries with at least five children each and seven
    /// ml_places entries; ml_keys_text and ml_layers need five entries each.
    /// </summary>
    public List<GameObject> ml_spawn_points = new List<GameObject>();
    public List<GameObject> ml_places = new List<GameObject>();
    public List<string> ml_keys_text = new List<string>();
    public List<int> ml_layers = new List<int>();

    private List<GameObject> ml_for_sort = new List<GameObject>();

    private List<int> ml_place_numbers = new List<int>();
    private List<int> ml_person_numbers = new List<int>();

    // Use this for initialization
    void Start()
    {
        ManagerGoogle.Instance.RepositionBanner(AdmobAd.AdLayout.Bottom_Right);
        GoogleAnalytics.Instance.LogScreen("scene1");
        PlayerPrefs.SetString("CurrentLevel", "Scene1");
        f_Init();
    }


    // Update is called once per frame
    void Update()
    {
        f_ButtonController();
    }
    /// <summary>
    /// Init scene(Set object not null)
    /// </summary>
    private void f_Init()
    {
        int num;

        // Draws five distinct indices from 0–6, because integer Random.Range excludes its maximum.
        while (ml_place_numbers.Count < 5)
        {
            num = Random.Range(0, 7);
            if (!ml_place_numbers.Contains(num))
                ml_place_numbers.Add(num);
        }

        // 0 or 1 picks the spawn layout, and chosen place i moves to that layout's child i.
        num = Random.Range(0, 2);
        for (int i = 0; i < ml_place_numbers.Count; i++)
        {
            ml_places[ml_place_numbers[i]].SetActive(true);
            ml_places[ml_place_numbers[i]].transform.position = ml_spawn_points[num].transform.GetChild(i).transform.position;
            ml_for_sort.Add(ml_places[ml_place_numbers[i]]);
        }

        // Each pass draws until exactly one new number is added, so the list ends as a shuffle of
        // 0–4, such as 3, 0, 4, 1, 2, and place i shows child ml_person_numbers[i].
        for (int i = 0; i < 5; i++)
        {
            int tmp = ml_person_numbers.Count;
            while (tmp == ml_person_numbers.Count)
            {
                num = Random.Range(0, 5);
                if (!ml_person_numbers.Contains(num))
                    ml_person_numbers.Add(num);
            }
        }
        for (int i = 0; i < ml_person_numbers.Count; i++)
        {
            ml_places[ml_place_numbers[i]].transform.GetChild(ml_person_numbers[i]).gameObject.SetActive(true);
        }
        f_SetStartAnimation();
        // Sorting must come first: OverrideAllChildren gives list position i the offset
        // ml_layers[i], so the lowest place gets ml_layers[0].
        f_BubbleSort(ml_for_sort);
        for (int i = 0; i < ml_for_sort.Count; i++)
        {
            StartCoroutine(OverrideAllChildren(ml_for_sort[i].transform, i));
        }
        StartCoroutine(f_VoiceCommand());
    }
    /// <summary>
    /// Controll touch
    /// </summary>
    private void f_ButtonController()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // A zero direction turns the raycast into a point test at the tapped world position,
            // and only enabled colliders can be hit.
            RaycastHit2D hit = Physics2D.Raycast(camera.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit.collider != null)
            {
                // Disabling the collider stops a repeat tap from counting twice. The count rises
                // before f_EndMotion starts, so its tween callback sees the new value; calls 1–4
                // follow, and none plays after the fifth find.
                hit.collider.GetComponent<BoxCollider2D>().enabled = false;
                mv_count_find++;
                StartCoroutine(f_EndMotion(hit.collider.gameObject));
                if (mv_count_find < 5)
                    StartCoroutine(f_VoiceCommand());
            }
        }
    }
    /// <summary>
    /// Eend anim and delete
    /// </summary>
    /// <param name="gmo">finder object</param>
    /// <returns></returns>
    private IEnumerator f_EndMotion(GameObject gmo)
    {
        gmo.GetComponent<Animator>().SetInteger("joy", 1);
        yield return new WaitForSeconds(0.5f);
        // The child faces the nearer side and runs off it: left of x = 0 its x scale is made
        // negative and it heads to x = -10, otherwise the scale is made positive and it heads to x
        // = 10, over 5 s.
        if (gmo.transform.position.x < 0)
        {
            if (gmo.transform.localScale.x > 0)
            {
                gmo.transform.localScale = new Vector3(-gmo.transform.localScale.x, gmo.transform.localScale.y, gmo.transform.localScale.z);
            }
            gmo.transform.DOMoveX(-10, 5f, false).OnComplete(() =>
            {
                // Every run checks the count when it ends, so a run still going after the fifth
                // tap also calls f_Win.
                if (mv_count_find == 5)
                    f_Win();
            });
        }
        else
        {
            if (gmo.transform.localScale.x < 0)
            {
                gmo.transform.localScale = new Vector3(-gmo.transform.localScale.x, gmo.transform.localScale.y, gmo.transform.localScale.z);
            }
            gmo.transform.DOMoveX(10, 5f, false).OnComplete(() =>
            {
                if (mv_count_find == 5)
                    f_Win();
            });
        }
        gmo.GetComponent<Animator>().SetInteger("run", 1);
    }
    /// <summary>
    /// Voice command for finded person
    /// </summary>
    /// <returns></returns>
    private IEnumerator f_VoiceCommand()
    {

        // Case n sets ml_keys_text[n] as a translation key, loads its voice line and searches only
        // the five shown children for the matching tag.
        switch (mv_count_find)
        {
            case 0:
                command.text = ml_keys_text[0];
                C_LanguageController.f_SetText(command);
                C_AudioController.f_SetFindLouie(command_zvuk);
                for (int i = 0; i < ml_person_numbers.Count; i++)
                {
                    if (ml_places[ml_place_numbers[i]].transform.GetChild(ml_person_numbers[i]).gameObject.tag == "rikki")
                        ml_places[ml_place_numbers[i]].transform.GetChild(ml_person_numbers[i]).gameObject.GetComponent<BoxCollider2D>().enabled = true;
                }
                break;
            case 1:
                command.text = ml_keys_text[1];
                C_LanguageController.f_SetText(command);
                C_AudioController.f_SetFindPeppa(command_zvuk);
                for (int i = 0; i < ml_person_numbers.Count; i++)
                {
                    if (ml_places[ml_place_numbers[i]].transform.GetChild(ml_person_numbers[i]).gameObject.tag == "peppa")
                        ml_places[ml_place_numbers[i]].transform.GetChild(ml_person_numbers[i]).gameObject.GetComponent<BoxCollider2D>().enabled = true;
                }
                break;
            case 2:
                command.text = ml_keys_text[2];
                C_LanguageController.f_SetText(command);
                C_AudioController.f_SetFindGeorge(command_zvuk);
                for (int i = 0; i < ml_person_numbers.Count; i++)
                {
                    if (ml_places[ml_place_numbers[i]].transform.GetChild(ml_person_numbers[i]).gameObject.tag == "george")
                        ml_places[ml_place_numbers[i]].transform.GetChild(ml_person_numbers[i]).gameObject.GetComponent<BoxCollider2D>().enabled = true;
                }
                break;
            case 3:
                command.text = ml_keys_text[3];
                C_LanguageController.f_SetText(command);
                C_AudioController.f_SetFindArchie(command_zvuk);
                for (int i = 0; i < ml_person_numbers.Count; i++)
                {
                    if (ml_places[ml_place_numbers[i]].transform.GetChild(ml_person_numbers[i]).gameObject.tag == "piggy")
                        ml_places[ml_place_numbers[i]].transform.GetChild(ml_person_numbers[i]).gameObject.GetComponent<BoxCollider2D>().enabled = true;
                }
                break;
            case 4:
                command.text = ml_keys_text[4];
                C_LanguageController.f_SetText(command);
                C_AudioController.f_SetFindMark(command_zvuk);
                for (int i = 0; i < ml_person_numbers.Count; i++)
                {
                    if (ml_places[ml_place_numbers[i]].transform.GetChild(ml_person_numbers[i]).gameObject.tag == "danny")
                        ml_places[ml_place_numbers[i]].transform.GetChild(ml_person_numbers[i]).gameObject.GetComponent<BoxCollider2D>().enabled = true;
                }
                break;
        }
        // The command text clears once the clip length has passed.
        yield return new WaitForSeconds(command_zvuk.clip.length);
        command.text = string.Empty;
    }
    /// <summary>
    /// set sortingorder to all childs
    /// </summary>
    /// <param name="pTransform"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    public IEnumerator OverrideAllChildren(Transform pTransform, int index)
    {
        // Adds ml_layers[index] to the sortingOrder of every nested SpriteRenderer below
        // pTransform rather than setting it, so a second run doubles the offset. Nested coroutines
        // run to their yield at once, so every order is set before this returns.
        foreach (Transform child in pTransform)
        {

            if (child.GetComponent<SpriteRenderer>())
                child.GetComponent<SpriteRenderer>().sortingOrder = child.GetComponent<SpriteRenderer>().sortingOrder + ml_layers[index];
            if (HasChildren(child))
            {
                StartCoroutine(OverrideAllChildren(child, index));
            }
        }
        yield return true;
    }
    /// <summary>
    /// return true if chils was controll this method
    /// </summary>
    /// <param name="pTransform">parent object</param>
    public bool HasChildren(Transform pTransform)
    {
        // Gives the same result as pTransform.childCount > 0.
        int pChildCount = 0;
        foreach (Transform child in pTransform)
            pChildCount++;
        if (pChildCount > 0) return true;

        return false;
    }
    /// <summary>
    /// add anim on start
    /// </summary>
    private void f_SetStartAnimation()
    {
        for (int i = 0; i < ml_person_numbers.Count; i++)
        {
            // Random.Range(1, 4) gives 1, 2 or 3 for the pryatki parameter.
            ml_places[ml_place_numbers[i]].transform.GetChild(ml_person_numbers[i]).gameObject.GetComponent<Animator>().SetInteger("pryatki", Random.Range(1, 4));
        }
    }
    /// <summary>
    /// Set height sorting layer
    /// </summary>
    /// <param name="ml_obj"></param>
    private void f_BubbleSort(List<GameObject> ml_obj)
    {
        // In-place exchange sort by ascending y: 1, -2, 0 becomes -2, 1, 0 after the first pass
        // and -2, 0, 1 after the second.
        for (int i = 0; i < ml_obj.Count - 1; i++)
        {
            for (int j = i + 1; j < ml_obj.Count; j++)
            {
                if (ml_obj[j].transform.position.y < ml_obj[i].transform.position.y)
                {
                    GameObject temp = ml_obj[i];
                    ml_obj[i] = ml_obj[j];
                    ml_obj[j] = temp;
                }
            }
        }
    }
    /// <summary>
    /// next scene
    /// </summary>
    public void f_NextScene()
    {
        ManagerGoogle.Instance.ShowFullscreenBanner();
        Application.LoadLevel("Scene1_CutScene");
    }
    /// <summary>
    /// End level methods
    /// </summary>
    private void f_Win()
    {
        // Translates the button key before the menu shows.
        C_LanguageController.f_SetText(text_button);
        end_level_menu.SetActive(true);
    }
}
