/*
 * Builds the in-level interface when the scene starts and later runs the end-of-level score tally.
 * Start spawns the interface prefab, labels the level, places buttons against the camera's visible
 * edges and applies the stored music and sound settings. Score counts the level's points into the
 * total, sets the prize tier, may open an achievement window and starts SetMoney. Both rely on the
 * Global component of the GLOBAL object and on PlayerPrefs keys, and Score uses objects that Start
 * looked up, so Start must have run first. Menu, reset, start and play all move and fade one
 * shared overlay, proigral, between heights 12, 15 and 25.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class interfeis : MonoBehaviour {
    public bool menu;
    public bool sounds;
    public bool musics;
    public AudioClip ButtonDown;
    public TextAsset Files;
    /// <summary>
    /// Coin count read in Start; Score compares it with the stored value to spot coins gained, and
    /// SetMoney counts it up toward that value.
    /// </summary>
    int money;
    public GameObject ochki;
    public GameObject Totalochki;
    GameObject restart_but;
    GameObject but_invent;
    GameObject monetka;
    GameObject hint;
    /// <summary>
    /// Running value of the count-up in Score; it starts from its inspector value and climbs to the
    /// level's points.
    /// </summary>
    public int flower;
    int countflower;
    public GameObject Global;
    public GameObject progress;
    public GameObject Pausa;
    public GameObject photo;
    public GameObject MoneyText;
    // Use this for initialization
    void Start() {
		money = PlayerPrefs.GetInt("money");
		countflower =  PlayerPrefs.GetInt("score");
		Global = GameObject.Find("GLOBAL");
        //позиция правого-верхнего угла в мировое пространство

		Vector3 point = Camera.main.ViewportToWorldPoint(new Vector3(1,1, Camera.main.nearClipPlane));
		float width = Screen.width / 100.0f;
		float height = Screen.height / 100.0f;
		float aspect = width / height * width;
		// point is the world position of the top-right viewport corner, so point.x - xpos sits a
		// fixed distance inside the right edge and -point.x + xpos mirrors that on the left.
		float xpos = 1.0f;
		float xpos2 = 2.7f;
		int startmargin=0;

		// From level 30 on the offsets grow to 3.4 and 5.14; with point.x at 8 the inventory
		// button moves from x 7 to 4.6.
		if (Global.GetComponent<Global>().LevelCount > 29) {
			xpos = 3.4f;
			xpos2 = 5.14f;
		}

	

		startmargin=2;


		//Создание интерфейса

		GameObject mainInterface = Instantiate(Resources.Load("prefabs/Interface")) as GameObject;
		mainInterface.name="MainInterface";
		// With only an alpha given, the level label fades to transparent over iTween's default
		// time while its text is set below.
		iTween.ColorTo	(	GameObject.Find("LevelText"), iTween.Hash(	"a",      0));
		
		// The label is the prefix from Say.ShowSay(91) plus LevelCount; the bonus scenes below
		// overwrite the number, and tutorial mode blanks the label last, so it overrides them all.
		GameObject.Find("LevelText").GetComponent<TextMesh>().text = Say.ShowSay(91) + Global.GetComponent<Global>().LevelCount;
		//начальное имя уровня
		string NameLvl = Application.loadedLevelName;
		//показывалка имени уровня
		if ( NameLvl == "bonus_0" || NameLvl == "bonus_1" || NameLvl == "bonus_2") {
			GameObject.Find("LevelText").GetComponent<TextMesh>().text = Say.ShowSay(91) + "5";
		}
		if ( NameLvl == "bonus_3" || NameLvl == "bonus_4" || NameLvl == "bonus_5") {
			GameObject.Find("LevelText").GetComponent<TextMesh>().text = Say.ShowSay(91) + "9";
		}
		if ( NameLvl == "bonus_6" ) {
			GameObject.Find("LevelText").GetComponent<TextMesh>().text = Say.ShowSay(91) + "14";
		}
		if ( NameLvl == "bonus_7" ) {
			GameObject.Find("LevelText").GetComponent<TextMesh>().text = Say.ShowSay(91) + "18";
		}
		if ( NameLvl == "bonus_8" ) {
			GameObject.Find("LevelText").GetComponent<TextMesh>().text = Say.ShowSay(91) + "20";
		}
		if ( NameLvl == "bonus_12" ) {
			GameObject.Find("LevelText").GetComponent<TextMesh>().text = Say.ShowSay(91) + "23";
		}
		if ( NameLvl == "bonus_13" ) {
			GameObject.Find("LevelText").GetComponent<TextMesh>().text = Say.ShowSay(91) + "27";
		}
		if ( NameLvl == "bonus_14" ) {
			GameObject.Find("LevelText").GetComponent<TextMesh>().text = Say.ShowSay(91) + "29";
		}
		if ( NameLvl == "bonus_9" ) {
			GameObject.Find("LevelText").GetComponent<TextMesh>().text = Say.ShowSay(91) + "33";
		}
		if ( NameLvl == "bonus_10" ) {
			GameObject.Find("LevelText").GetComponent<TextMesh>().text = Say.ShowSay(91) + "36";
		}
		if ( NameLvl == "bonus_11" ) {
			GameObject.Find("LevelText").GetComponent<TextMesh>().text = Say.ShowSay(91) + "39";
		}
		if ( NameLvl == "bonus_15" ) {
			GameObject.Find("LevelText").GetComponent<TextMesh>().text = Say.ShowSay(91) + "43";
		}
		if ( NameLvl == "bonus_16" ) {
			GameObject.Find("LevelText").GetComponent<TextMesh>().text = Say.ShowSay(91) + "46";
		}
		if ( NameLvl == "bonus_17" ) {
			GameObject.Find("LevelText").GetComponent<TextMesh>().text = Say.ShowSay(91) + "46";
		}
		if (Global.GetComponent<Global>().tutor) {
			GameObject.Find("LevelText").GetComponent<TextMesh>().text = string.Empty;
		}
		// Non-water levels spawn the inventory object and pin its button, hint and coin icon to
		// the right edge; the coin icon sits 3 units further left than the hint.
		if (!Global.GetComponent<Global>().WaterLevel ) {
			GameObject IObject = Instantiate(Resources.Load("prefabs/InventarObject"), new Vector3(0,25,25), Quaternion.Euler(0,0,0)) as GameObject;
			but_invent = GameObject.Find("but_invent");
			hint = GameObject.Find("hint");
			monetka = GameObject.Find("monetka");
		
			but_invent.transform.localPosition = new Vector3(point.x-xpos,but_invent.transform.localPosition.y,but_invent.transform.localPosition.z);
			hint.transform.localPosition = new Vector3(point.x-xpos2,hint.transform.localPosition.y,hint.transform.localPosition.z);
			monetka.transform.localPosition = new Vector3(point.x-(xpos2+3),monetka.transform.localPosition.y,monetka.transform.localPosition.z);
		}//инвентарь для уровней с водой прячем
		// Water levels hide the coin icon and the next-level button's visual, and switch off that
		// button's collider.
		if (Global.GetComponent<Global>().WaterLevel ) {
			GameObject.Find("monetka").renderer.enabled = false;
			GameObject.Find("but_nextlevel2").GetComponent<SphereCollider>().enabled = false;
			GameObject.Find("color_nl").renderer.enabled = false;
		}//кнопку след уровень прячем
		//вывод монет
		MoneyText = GameObject.Find("CountMoney");
		MoneyText.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("money").ToString();
		//назначаем объекты текста
		Totalochki = GameObject.Find("3dtextTotal");
		ochki = GameObject.Find("3dtext");
        Files = (TextAsset)Resources.Load("lang_en", typeof(TextAsset));
        //-------------
        //---------устаноавливаем пременные
        GameObject.Find("GLOBAL").GetComponent<Global>().text = ochki;
        Debug.Log(Screen.width);
        progress = GameObject.Find("progress");
        Pausa = GameObject.Find("pause_button");
        restart_but = GameObject.Find("restart_but");
        //устаноавливаем позиции кнопок
		Debug.Log(point);
        // Pause and restart are placed from the left edge; restart takes the pause button's y and
        // z, so the two share a row.
        Pausa.transform.localPosition = new Vector3(-point.x+xpos,Pausa.transform.localPosition.y,Pausa.transform.localPosition.z);
        restart_but.transform.localPosition = new Vector3(-point.x+xpos2, Pausa.transform.localPosition.y, Pausa.transform.localPosition.z);
        GameObject.Find("Sphere2").GetComponent<Center>().Progress = progress;
        //устанавливаем звуки
        if (PlayerPrefs.GetInt("Music") == 1)
        {
            musics = false;
        }
        // A stored 1 means off, and 0 or 2 mean on; an unset key reads as 0, so a first run starts
        // with music and sound on, and any other value leaves the inspector flag unchanged.
        if (PlayerPrefs.GetInt("Music") == 2 || PlayerPrefs.GetInt("Music")  == 0)
        {
            musics = true;
        }
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            sounds = false;
        }
        if (PlayerPrefs.GetInt("Sound") == 2 || PlayerPrefs.GetInt("Sound") == 0)
        {
            sounds = true;
        }
        // MusicClick and SoundClick apply the flags and store them back as 1 or 2, turning a
        // stored 0 into 2; start() then fades the proigral overlay out.
        MusicClick();
        StartCoroutine(SoundClick());
        StartCoroutine(start());
    }
    /// <summary>
    /// Shows the proigral overlay at half opacity at height 12 and turns back on the collider that
    /// start() switched off; OutArrow, when present, moves to the origin.
    /// </summary>
    public void Menu() {
        if(GameObject.Find("OutArrow")!=null){
            GameObject.Find("OutArrow").transform.position =new Vector3(0,0,0);
        }
        GameObject.Find("proigral").transform.position = new Vector3(GameObject.Find("proigral").transform.position.x, 12, GameObject.Find("proigral").transform.position.z);
        iTween.ColorTo	(	GameObject.Find("proigral"), iTween.Hash(	"a",     0.5,
		                                                              "time", 1));
         GameObject.Find("proigral").GetComponent<BoxCollider>().enabled = true;
    }
    /// <summary>
    /// After half a second, sets both the Sphere2 and Sound sources to the volume for the sound
    /// flag and saves the setting as 1 or 2.
    /// </summary>
    public IEnumerator SoundClick()
    {
        yield return new WaitForSeconds(0.5f);
        if (sounds == false)
        {
            GameObject.Find("Sphere2").GetComponent<AudioSource>().volume = 0;
            GameObject.Find("Sound").GetComponent<AudioSource>().volume = 0;
            PlayerPrefs.SetInt("Sound", 1);
        }
        if (sounds == true)
        {
            GameObject.Find("Sphere2").GetComponent<AudioSource>().volume = 1;
            GameObject.Find("Sound").GetComponent<AudioSource>().volume = 1;
            PlayerPrefs.SetInt("Sound", 2);
        }
        

        PlayerPrefs.Save();

    }
    /// <summary>
    /// Works like SoundClick for the Music source, but with no delay, so it takes effect during
    /// Start.
    /// </summary>
    void MusicClick()
    {
        if (musics == false)
        {
            GameObject.Find("Music").GetComponent<AudioSource>().volume = 0;
            PlayerPrefs.SetInt("Music", 1);
        }
        if (musics == true)
        {
            GameObject.Find("Music").GetComponent<AudioSource>().volume = 1;
            PlayerPrefs.SetInt("Music", 2);
        }

        PlayerPrefs.Save();

    }
    //вывод статистики уровня
    public IEnumerator Score()
    {
        // Prize tiers only rise, since each branch checks the stored tier first: 3 at or above
        // maxochki, 2 from a third of it, 1 for any positive score below a third. With maxochki
        // 300 and ochki 150, 150 is at least 100 and below 300, which gives 2. With maxochki 0,
        // even a score of 0 meets the first test.
        if (GameObject.Find("GLOBAL").GetComponent<Global>().ochki >= GameObject.Find("GLOBAL").GetComponent<Global>().maxochki && PlayerPrefs.GetInt(Application.loadedLevelName + "priz")<3)
        {
            PlayerPrefs.SetInt(Application.loadedLevelName + "priz", 3);
        }
        if (GameObject.Find("GLOBAL").GetComponent<Global>().ochki >= GameObject.Find("GLOBAL").GetComponent<Global>().maxochki/3 && GameObject.Find("GLOBAL").GetComponent<Global>().ochki < GameObject.Find("GLOBAL").GetComponent<Global>().maxochki && PlayerPrefs.GetInt(Application.loadedLevelName + "priz")<2)
        {
            PlayerPrefs.SetInt (Application.loadedLevelName + "priz", 2);

        }
        if (GameObject.Find("GLOBAL").GetComponent<Global>().ochki > 0 && GameObject.Find("GLOBAL").GetComponent<Global>().ochki < GameObject.Find("GLOBAL").GetComponent<Global>().maxochki / 3 && PlayerPrefs.GetInt(Application.loadedLevelName + "priz")<1)
        {
            PlayerPrefs.SetInt (Application.loadedLevelName + "priz", 1);
        }
        // The tally sound plays from an AudioSource added here; a Sound setting other than 1 or 2
        // leaves its volume at the default.
        gameObject.AddComponent<AudioSource>();
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            audio.volume = 0;
        }
        if (PlayerPrefs.GetInt("Sound") == 2)
        {
            audio.volume = 1;
        }
        audio.playOnAwake = false;
        audio.clip = (AudioClip)Resources.Load("Sounds/WaterDown_3");
        yield return new WaitForSeconds(0);
        GameObject MoneyText = GameObject.Find("CountMoney");
        float posl = Screen.height/2* 10/100;
        float post = Screen.height/2* 40/100;
		int fontSize=	Screen.width*4/100;
        // The step starts at 5 percent of the points in integer math, so below 20 points it is 0
        // until the checks in the loop set it to 1.
        int step = GameObject.Find("GLOBAL").GetComponent<Global>().ochki*5/100;
        int fs = 0;
        int flowers= GameObject.Find("GLOBAL").GetComponent<Global>().ochki;
        GameObject.Find("Flower_score").GetComponent<ParticleSystemRenderer>().mesh = GameObject.Find("Sphere_shot").GetComponent<ParticleSystemRenderer>().mesh;
        GameObject.Find("Flower_score").GetComponent<ParticleSystemRenderer>().renderer.sharedMaterial = GameObject.Find("Sphere_shot").GetComponent<ParticleSystemRenderer>().renderer.sharedMaterial;
        GameObject.Find("Flower_score").GetComponent<ParticleSystem>().Play();
		// PauseButton gets the level points before the loop counts Global.ochki down.
		GameObject.Find("pause_button").GetComponent<PauseButton>().flowers = flowers;
		// Coins animate only when the stored count has risen since Start.
		if(money < PlayerPrefs.GetInt("money")){
			StartCoroutine(SetMoney());

		}
        // Example with 1000 points and flower at 0: steps of 50 reach 950, which passes the 90
        // percent mark of 900 and drops the step to 10. The count then reaches 990, which passes
        // 980 and drops the step to 1, so it lands on exactly 1000 and sends priz once.
        while (flower < flowers)
        {
            flower = flower + step;
            if (flower > flowers-(flowers*10/100))
            {
                step = 10;
            }
            if (flower > flowers-20)
            {
                step = 1;
            }
            if (flower == flowers)
            {
                fs = 3;
                Debug.Log("Prizzzzzz +" + flowers);
                Pausa.GetComponent<PauseButton>().SendMessage("priz");
            }
            // Each tick raises the pitch slightly, waits 0.06 s, plays the clip and advances the
            // progress bar.
            audio.pitch = audio.pitch + 0.003f;
            yield return new WaitForSeconds(0.06f);
            audio.Play();
            progress.GetComponent<ProgressBar>().SendMessage("progress");
			// allflowers climbs toward the stored Score as flower nears flowers, while
			// Global.ochki counts the level's points down to 0. With Score 5000, flowers 1000 and
			// flower 400, the label shows 4400 and 600 points are left. The label prefix is XML
			// node 4, or node 47 at night.
			int allflowers = PlayerPrefs.GetInt("Score")- flowers+ flower;
            GameObject.Find("GLOBAL").GetComponent<Global>().ochki = flowers - flower;
            if (!GameObject.Find("GLOBAL").GetComponent<Global>().night)
            {
                Totalochki.GetComponent<TextMesh>().text = Camera.main.GetComponent<MyLoadXML>().nodeList[4].InnerText + allflowers;
            }
            else
            {
                Totalochki.GetComponent<TextMesh>().text = Camera.main.GetComponent<MyLoadXML>().nodeList[47].InnerText + allflowers;
            }
        }
        GameObject.Find("Flower_score").GetComponent<ParticleSystem>().Stop();
        // Achievement 7 unlocks once, when Score reaches 25000. If no achievement window is up,
        // one opens here, Achivka[6] goes back to 0 and AchivWin is set. Achivka[6] stays at 1
        // only when AchivWin was already true.
        if (PlayerPrefs.GetInt("Achivka7") == 0 && PlayerPrefs.GetInt("Score") >= 25000)
        {
            PlayerPrefs.SetInt("Achivka7", 1);
            GameObject.Find("GLOBAL").GetComponent<Global>().Achivka[6] = 1;
            if (GameObject.Find("GLOBAL").GetComponent<Global>().AchivWin == false)
            {
                GameObject win = Instantiate(Resources.Load("prefabs/achivment/AchiWin7")) as GameObject;
                GameObject.Find("GLOBAL").GetComponent<Global>().Achivka[6] = 0;
                GameObject.Find("GLOBAL").GetComponent<Global>().AchivWin = true;
                if (PlayerPrefs.GetInt("Sound") == 1)
                {
                    win.GetComponent<AudioSource>().audio.volume = 0;
                }
                if (PlayerPrefs.GetInt("Sound") == 2)
                {
                    win.GetComponent<AudioSource>().audio.volume = 1;
                }
                win.GetComponent<AudioSource>().Play();
                iTween.ScaleTo(win, iTween.Hash("x", 1, "y", 1, "z", 1, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic));
            }
        }
    }
    /// <summary>
    /// Counts the coin label from the Start value toward the stored one in 30 ticks of 0.06 s, then
    /// snaps to the exact value after 1.8 s. A gain of 100 moves 3 per tick for a total of 90, and
    /// any gain under 30 moves nothing until the snap.
    /// </summary>
    public IEnumerator SetMoney(){
		int gain=PlayerPrefs.GetInt("money")-money;
		for(int i =0; i<30; i++){
			money = money+(gain/30);
			MoneyText.GetComponent<TextMesh>().text = money.ToString();
			yield return new WaitForSeconds(0.06f);
		}
		yield return new WaitForSeconds(1.8f);
		money = PlayerPrefs.GetInt("money");
		MoneyText.GetComponent<TextMesh>().text = money.ToString();
	}
    /// <summary>
    /// Fades the proigral overlay fully in at height 12 and reloads the current scene after a
    /// second; the wons reset that follows LoadLevel still runs in the same step.
    /// </summary>
    IEnumerator reset()
    {
        GameObject.Find("proigral").transform.position = new Vector3(GameObject.Find("proigral").transform.position.x, 12, GameObject.Find("proigral").transform.position.z);
        iTween.ColorTo(GameObject.Find("proigral"), iTween.Hash("a", 1, "time", 1));
        yield return new WaitForSeconds(1);
        Application.LoadLevel(Application.loadedLevelName);
        PlayerPrefs.SetInt("wons", 0);
    }
    /// <summary>
    /// Fades the overlay out while its collider is on. Unless Global is paused, it then turns the
    /// collider off and a second later moves the overlay to height 15, but only outside menu mode
    /// and while Center on Sphere2 reports no fail.
    /// </summary>
    IEnumerator start()
    {
        GameObject.Find("proigral").GetComponent<BoxCollider>().enabled = true;
        yield return new WaitForSeconds(0.5f);
        iTween.ColorTo(GameObject.Find("proigral"), iTween.Hash("a", 0, "time", 1));
        yield return new WaitForSeconds(1);
        if (Global.GetComponent<Global>().paused == false)
        {
            GameObject.Find("proigral").GetComponent<BoxCollider>().enabled = false;
            yield return new WaitForSeconds(1);
            if (menu == false && GameObject.Find("Sphere2").GetComponent<Center>().fail == false)
            {
                GameObject.Find("proigral").transform.position = new Vector3(GameObject.Find("proigral").transform.position.x, 15, GameObject.Find("proigral").transform.position.z);
            }
        }
    }
    /// <summary>
    /// Moves OutArrow, when present, to y -1, fades the overlay out and parks it at height 25 once
    /// the fade ends.
    /// </summary>
    IEnumerator play()
    {
        if(GameObject.Find("OutArrow")!=null){
            GameObject.Find("OutArrow").transform.position =new Vector3(0,-1,0);
        }
        iTween.ColorTo(GameObject.Find("proigral"), iTween.Hash("a", 0, "time", 1));
        yield return new WaitForSeconds(1);
        GameObject.Find("proigral").transform.position = new Vector3(GameObject.Find("proigral").transform.position.x, 25, GameObject.Find("proigral").transform.position.z);
    }
}
