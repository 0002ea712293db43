/*
 * Turns horizontal mouse drags into a paged slider for the level map. While the button is held,
 * obj follows the drag; once the drag passes 2 world units, count steps one page, obj tweens to
 * xpos[count], and the "Back_night" alpha is set from the page's parity. The flag go gates this:
 * it is cleared when a page change starts and set again on mouse release, or one second after
 * Start through goon2. On the map scene, Start restores the saved page from "LevelCountSel", and
 * goon stores it again after every step.
 */
using UnityEngine;
using System.Collections;

public class Slider : MonoBehaviour
{
    public GameObject obj; //ссылка на объект

    /// <summary>
    /// World point under the cursor, refreshed every frame.
    /// </summary>
    public Vector3 pos; //текущее положение указателя
    /// <summary>
    /// World point where the current press began; drag distance is measured from it.
    /// </summary>
    public Vector3 pos2; //положение курсора в 1 октадре
    /// <summary>
    /// Horizontal drag distance; negative means a drag to the left.
    /// </summary>
    public float pos3;  //пройденый путь мыши
    public float x;   //дистанция перемещения мыши
    /// <summary>
    /// True while a drag may move obj and change the page.
    /// </summary>
    public bool go;
    private float cam; //текущее положение камеры по х
    public int count;
    /// <summary>
    /// Highest page index that count may reach.
    /// </summary>
    public int Maxcount;
    public int i;
    public GameObject but1;
    public GameObject but2;
    public GameObject global;
    public bool Achivments;
    public bool press;
    /// <summary>
    /// x of obj at the moment of the press, so obj follows the drag from there.
    /// </summary>
    public float objxpos;

    /// <summary>
    /// Target x of obj for each page, indexed by count; it needs at least Maxcount + 1 entries.
    /// </summary>
    public float[] xpos;
    public GameObject[] rull;

    void Start()
    {

        Debug.Log("COUNT" + PlayerPrefs.GetInt("LevelCountSel"));

        if (GameObject.Find("MainMenuMusic") == null)
        {
            GameObject music = Instantiate(Resources.Load("prefabs/MainMenuMusic")) as GameObject;
            // Music 1 mutes and 2 plays at full volume; any other stored value leaves the volume
            // as it is.
            if (PlayerPrefs.GetInt("Music") == 1)
            {
                music.GetComponent<AudioSource>().audio.volume = 0;
            }
            if (PlayerPrefs.GetInt("Music") == 2)
            {
                music.GetComponent<AudioSource>().audio.volume = 1;
            }

            music.name = "MainMenuMusic";
        }

        Debug.Log(PlayerPrefs.GetInt("CountLevel") + "|||" + PlayerPrefs.GetInt("CountLevelNight") + "||" + PlayerPrefs.GetInt("Achivka3"));
        if (Application.loadedLevelName == "map")
        {
            if (!Achivments)
            {
                go = false;
                // Relative move from where obj starts, 24.48 units per page; for example, a saved
                // page 3 moves it 73.44 to the right.
                iTween.MoveBy(obj, iTween.Hash("x", PlayerPrefs.GetInt("LevelCountSel") * 24.48f, "time", 1f, "delay", 0.5f, "easetype", iTween.EaseType.easeOutElastic, "OnComplete", "goon"));
                count = PlayerPrefs.GetInt("LevelCountSel");
                i = PlayerPrefs.GetInt("LevelCountSel");

                // Even pages fade "Back_night" to alpha 0 and odd pages to alpha 1; for example,
                // page 2 is 0 and page 3 is 1.
                if (count % 2 == 0)
                {
                    iTween.ColorTo(GameObject.Find("Back_night"), iTween.Hash("a", 0, "time", 1f, "delay", 0.2f));
                }
                if (count % 2 != 0)
                {
                    iTween.ColorTo(GameObject.Find("Back_night"), iTween.Hash("a", 1, "time", 1f, "delay", 0.2f));
                }
                // Sound 1 mutes this object's AudioSource and 2 sets it to full volume.
                if (PlayerPrefs.GetInt("Sound") == 1)
                {
                    audio.volume = 0;
                }
                if (PlayerPrefs.GetInt("Sound") == 2)
                {
                    audio.volume = 1;
                }

                StartCoroutine(goon2());
            }
            else
            {

                go = true;
            }

        }
        // This coroutine runs in every scene, so go turns true one second after start even outside
        // the map.
        StartCoroutine(goon2());
    }

    /// <summary>
    /// After one second, gives but1 its collider and full scale and takes the collider from but2.
    /// </summary>
    public IEnumerator ButBigger()
    {
        yield return new WaitForSeconds(1f);
        but1.GetComponent<SphereCollider>().enabled = true;
        but2.GetComponent<SphereCollider>().enabled = false;
        iTween.ScaleTo(but1, iTween.Hash("x", 1f, "y", 1f, "z", 1f, "time", 0.3f, "easetype", iTween.EaseType.easeOutElastic));
    }
    /// <summary>
    /// Mirror of ButBigger with but2 and but1 swapped.
    /// </summary>
    public IEnumerator ButBigger2()
    {
        yield return new WaitForSeconds(1f);
        but2.GetComponent<SphereCollider>().enabled = true;
        but1.GetComponent<SphereCollider>().enabled = false;
        iTween.ScaleTo(but2, iTween.Hash("x", 1f, "y", 1f, "z", 1f, "time", 0.3f, "easetype", iTween.EaseType.easeOutElastic));
    }

    void Update()
    {

        if (Input.GetMouseButtonDown(0))
        {
            objxpos = obj.transform.position.x;
            press = true;
            pos2 = Camera.main.ScreenToWorldPoint(Input.mousePosition); // присваиваем переменной pos2
            cam = Camera.main.transform.position.x; //и текущее положение камеры
        }

        else
        {
            press = false;
        }


        pos = Camera.main.ScreenToWorldPoint(Input.mousePosition); //присваиваем поз координаты мыши
        if (go)
        {
            // Updates only while go is set, so after a page change the distance stays at the 0 it
            // was reset to until release; for example, a press at x 1 dragged to -1.5 gives -2.5.
            pos3 = pos.x - pos2.x; //pos3 =  управлению по оси х(т.к. если бы планшет был двигающимся, поведение было бы не столь логичное( мышь-х) 
        }
        x = pos3; //присваиваем х пройтому пути



        if (Input.GetMouseButton(0))
        {
            if (go)
            {
                // obj tracks the drag; y and z are forced to 0.
                obj.transform.position = new Vector3(objxpos + x, 0, 0);

                // The left step runs first and clears go, so the right-step check below cannot
                // fire in the same frame.
                if (pos3 < -2 && count != 0)
                {
                    go = false;
                    count--;
                    i--;

                   
                    if (count % 2 == 0)
                    {
                        iTween.ColorTo(GameObject.Find("Back_night"), iTween.Hash("a", 0, "time", 1f, "delay", 0.2f));
                    }
                    if (count % 2 != 0)
                    {
                        iTween.ColorTo(GameObject.Find("Back_night"), iTween.Hash("a", 1, "time", 1f, "delay", 0.2f));
                    }
                   
                    // Absolute move to the new page's stored x, unlike the relative move in Start.
                    iTween.MoveTo(obj, iTween.Hash("x", xpos[count], "time", 1f, "easetype", iTween.EaseType.easeOutQuad, "OnComplete", "goon"));
                 
                    pos3 = 0;
                    if (PlayerPrefs.GetInt("Sound") == 1)
                    {
                        audio.volume = 0;
                    }
                    if (PlayerPrefs.GetInt("Sound") == 2)
                    {
                        audio.volume = 1;
                    }
                    // Plays the slide sound after the volume is applied.
                    audio.Play();
                    StartCoroutine(goon());
                }
                // At the first page, or below at the last page, a drag past the threshold only
                // snaps obj back, and count stays the same.
                if (pos3 < -2 && count == 0)
                {
                    iTween.MoveTo(obj, iTween.Hash("x", xpos[count], "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic, "OnComplete", "goon"));
                }


                if (pos3 > 2 && count == Maxcount)
                {
                    iTween.MoveTo(obj, iTween.Hash("x", xpos[count], "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic, "OnComplete", "goon"));
                }

            }
            // Right step; it runs only when go is still set, so no left step happened in this
            // frame.
            if (go && pos3 > 2 && count < Maxcount)
            {

                count++;
               
                if (count % 2 == 0)
                {
                    iTween.ColorTo(GameObject.Find("Back_night"), iTween.Hash("a", 0, "time", 1f, "delay", 0.2f));
                }
                if (count % 2 != 0)
                {
                    iTween.ColorTo(GameObject.Find("Back_night"), iTween.Hash("a", 1, "time", 1f, "delay", 0.2f));
                }
              
                iTween.MoveTo(obj, iTween.Hash("x", xpos[count], "time", 1f, "easetype", iTween.EaseType.easeOutQuad, "OnComplete", "goon"));
                
                go = false;
                pos3 = 0;

                if (PlayerPrefs.GetInt("Sound") == 1)
                {
                    audio.volume = 0;
                }
                if (PlayerPrefs.GetInt("Sound") == 2)
                {
                    audio.volume = 1;
                }
                audio.Play();
                StartCoroutine(goon());

            }
        }

        // Release re-arms paging; any nonzero drag shorter than 2 units snaps obj back to the
        // current page.
        if (Input.GetMouseButtonUp(0))
        {
            go = true;
            if (pos3 > 0 && pos3 < 2)
            {

                iTween.MoveTo(obj, iTween.Hash("x", xpos[count], "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic, "OnComplete", "goon"));

            }
            if (pos3 < 0 && pos3 > -2)
            {
                iTween.MoveTo(obj, iTween.Hash("x", xpos[count], "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic, "OnComplete", "goon"));
            }
        }

    }


    IEnumerator goon2()
    {
       // Saves the page at once, then allows dragging after one second.
       if (Application.loadedLevelName == "map" && !Achivments) PlayerPrefs.SetInt("LevelCountSel", count);
        yield return new WaitForSeconds(1);
        go = true;
    }
    IEnumerator goon()
    {
        // Stores the page just reached so that the map reopens on it; one second later it clears
        // the drag distance.
        if (Application.loadedLevelName == "map" && !Achivments) PlayerPrefs.SetInt("LevelCountSel", count);
        Debug.Log(PlayerPrefs.GetInt("LevelCountSel"));
        yield return new WaitForSeconds(1f);
        pos3 = 0;
        x = 0;
    }
}
