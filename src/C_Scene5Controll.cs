/*
 * Runs a drag-to-cart shopping minigame. After a spoken intro, it fills the shelf slots with
 * random copies of shop items, two of them drawn from the last ten children of the shop template.
 * Each frame, mouse input picks up an "item"-tagged collider and drags it. On release, the item's
 * need flag and its distance to the cart decide whether the drop counts. Every second counted drop
 * rebuilds the shelf, and the tenth ends the round. The make and image fields carry the held item
 * between frames. Buttons load the next scene or reload this one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class C_Scene5Controll : MonoBehaviour {

	//переменные отвечающие за перемещение объекта и за создание
	InpImage image;
	/// <summary>
	/// Set on mouse release while an item is held; while true, new pickups and dragging are
	/// blocked.
	/// </summary>
	public bool make;
	public bool play_s;
	//количество перемещённых предметов
	int count_elem;

	//стартовые переменные
	public GameObject mv_canvas, mv_camera, mv_shelve, mv_telega, mv_items;
	// текст голоса ведущего и голос ведущего
	public Text command;
	public AudioSource command_zvuk;
	//ключи перевода этапов
	public List<string> ml_keys_text = new List<string>();
	//объекты похожести и не похожести
	public List<GameObject> ml_estimate = new List<GameObject>();
	//список предметов для создания магазина и список создаваемых объектов
	public GameObject mv_shop_items;
	/// <summary>
	/// Indices drawn from the last ten shop children; only ever added to, so later draws skip
	/// earlier picks.
	/// </summary>
	public List<int> ml_need_items = new List<int>();
	/// <summary>
	/// Spawned items that are not in ml_need_items; they are destroyed when the shelf is next
	/// generated.
	/// </summary>
	public List<GameObject> ml_inst_obj = new List<GameObject>();

	#region Start, Update

	void Start()
	{
		//сохранение уровня
		PlayerPrefs.SetString("CurrentLevel", "Scene5");
		//реклама
		ManagerGoogle.Instance.RepositionBanner(AdmobAd.AdLayout.Bottom_Centered);
		GoogleAnalytics.Instance.LogScreen("Scene5");

		StartCoroutine (f_SetProretries ());
	}

	void Update()
	{
		//проверка нажатия кнопок
		f_Click ();
	}

	#endregion
	//Установка промежутков и генератора
	IEnumerator f_SetProretries()
	{
		//подождать вступления
		yield return new WaitForSeconds (2f);
		C_AudioController.f_BuildReallySolidHouse(command_zvuk);
		command.text = ml_keys_text[0];
		C_LanguageController.f_SetText(command);
		// Holds the text until the voice clip on command_zvuk has finished.
		yield return new WaitForSeconds (command_zvuk.clip.length);
		//обнуление и генерирование условий
		command.text = string.Empty;
		f_Generator ();
		mv_camera.transform.DOMove (new Vector3(-1, -2.3f, -10), 2f);

	}
	//генератор предметов
	void f_Generator()
	{
		int item = 0;
		List<int> items = new List<int> ();

		//удаление ранее созданных предметов
		for (int j = 0; j < ml_inst_obj.Count;j++) 
			Destroy (ml_inst_obj [j]);
		ml_inst_obj.Clear ();

		//генерация рандомных условий
		while (items.Count < 2) 
		{
			// The int Range excludes its maximum, so with 30 children this gives 20 to 29, the
			// last ten. Five generations (start, then at counts 2, 4, 6 and 8) use all ten.
			item = UnityEngine.Random.Range (mv_shop_items.transform.childCount - 10, mv_shop_items.transform.childCount);
			if (!ml_need_items.Contains (item))
			{
				items.Add (item);
				ml_need_items.Add (item);
			}
		}
		//генерация рандомных предметов из списка
		while (items.Count < mv_shelve.transform.childCount)
		{
			// Filler items come only from indices below the last ten, without duplicates, until
			// every shelf slot has an index.
			item = UnityEngine.Random.Range (0, mv_shop_items.transform.childCount - 10);
			if (!items.Contains (item))
				items.Add (item);
		}
		//перемешивание списка предметов
		System.Random rnd = new System.Random ();
		for (int i = items.Count - 1; i >= 0; i--)
		{
			// Next(i) returns 0 to i-1, so each position swaps with an earlier one; at i=0 Next(0)
			// returns 0 and nothing moves.
			int k = rnd.Next (i);
			int tmp = items [i];
			items [i] = items [k];
			items [k] = tmp;
		}
		//создание префабов
		GameObject g_shop = Instantiate(mv_shop_items);
		for (int i = 0; i < mv_shelve.transform.childCount; i++) 
		{
			GameObject g = Instantiate (g_shop.transform.GetChild (items [i]), mv_shelve.transform.GetChild (i).gameObject.transform.position, mv_shelve.transform.GetChild (i).gameObject.transform.rotation).gameObject;
			// Items from ml_need_items are left untracked, so they stay on the shelf when it is
			// rebuilt.
			if (!ml_need_items.Contains(items[i]))
				ml_inst_obj.Add (g);
		}
		Destroy (g_shop);
	}
	//проверка кликов
	void f_Click()
	{
		print (make+"   2");
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			ManagerGoogle.Instance.ShowFullscreenBanner ();
			Application.LoadLevel("menu");
		}
		//перемещение и маштабирование
		if (Input.GetMouseButtonDown(0)&&!make)
		{
			foreach (GameObject gr in ml_estimate)
				gr.SetActive (false);
			// A zero-direction raycast acts as a point test under the cursor in world space.
			RaycastHit2D hit2d = Physics2D.Raycast(mv_camera.GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

			if (hit2d.collider&&hit2d.collider.CompareTag("item"))
			{
				InpImage.toStart = hit2d.collider.transform.position;
				image = hit2d.collider.GetComponent<InpImage> ().f_ScaleUp ();
			} 


		}
		if (Input.GetMouseButton(0) && image != null&&!make)
			image.f_Move ();


		if (Input.GetMouseButtonUp(0) && image != null) 
		{
			make = true;
		}
		//сброз
		if (Input.GetMouseButtonUp (0) && make&&!play_s) 
		{
			if (image.GetComponent<InpImage> ().need) {
				print (Vector3.Distance (image.transform.localPosition, mv_telega.transform.localPosition));
				//проверка расстояние от предмета до телеги
				if (Vector3.Distance (image.transform.localPosition, mv_telega.transform.position) < 1.5f) {
					image.transform.GetComponent<BoxCollider2D> ().enabled = false;
					make = false;
					image = null;
					count_elem++;
					StartCoroutine (f_Estimate (true));
					//генерация в случае отсутствия в магазине условий
					if (count_elem == 2 || count_elem == 4 || count_elem == 6 || count_elem == 8) 
					{
						f_Generator ();
					}
					//если все собрали - то окончание игры
					else if (count_elem == 10) {
						print ("win");
						StartCoroutine(f_EndMotion ());
					}
				} else
					StartCoroutine (f_Estimate (false));

				play_s = false;
			} else
				StartCoroutine (f_Estimate (false));

		}
		//сброс позиции
		if (make)
			image.f_returnToStart (ref make, play_s, ref image);
	}
	//окончание сбора
	IEnumerator f_EndMotion()
	{
		mv_camera.transform.DOMove (new Vector3 (21.5f, -1f, -10), 1f);
		C_AudioController.f_ExcelentWeHaveAll(command_zvuk);
		command.text = ml_keys_text[1];
		C_LanguageController.f_SetText(command);
		yield return new WaitForSeconds (command_zvuk.clip.length);
		command.text = string.Empty;
	}
	//соответствие условию
	//вывод сообщения об соответствии 
	IEnumerator f_Estimate (bool estimate)
	{
		// Shows index 0 for a counted drop and index 1 otherwise, hiding the other one. It plays
		// that object's sound, then hides it after one second.
		if (estimate) 
		{
			ml_estimate [0].SetActive (true);
			ml_estimate [1].SetActive (false);
			ml_estimate [0].GetComponent<AudioSource> ().Play ();
			yield return new WaitForSeconds (1f);
			ml_estimate [0].SetActive (false);
		} else
		{
			ml_estimate [1].SetActive (true);
			ml_estimate [0].SetActive (false);
			ml_estimate [1].GetComponent<AudioSource> ().Play (); 
			yield return new WaitForSeconds (1f); 
			ml_estimate [1].SetActive (false);
		}
	}



	#region кнопки

	public void f_Next()
	{
		ManagerGoogle.Instance.ShowFullscreenBanner ();
		Application.LoadLevel("Scene6");
	}
	public void f_Return()
	{
		StartCoroutine (f_ReturnCorr ());
	}
	IEnumerator f_ReturnCorr()
	{
		command.text = "KEY_OKLETSPLAY";
		C_LanguageController.f_SetText(command);
		C_AudioController.f_OkReplay(command_zvuk);
		// Waits for the replay prompt to finish before reloading this scene.
		yield return new WaitForSeconds (command_zvuk.clip.length);
		ManagerGoogle.Instance.ShowFullscreenBanner ();
		Application.LoadLevel("Scene5");
	}

	#endregion
}
