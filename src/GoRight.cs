/*
 * Decides whether a move to the right is open and makes that move. OnTriggerEnter gathers all
 * contacts at one tile into flower and trigdetect. The first contact at a new Time.time resets
 * both, and named blockers clear flower. When go and flower are both true, ToRight hops pers and
 * the marker onto the right neighbour and shifts share and all four neighbours 2.56 in +x. It also
 * blocks the up and down neighbours for 0.3 s and advances the five-flower achievement in Global.
 */
using UnityEngine;
using System.Collections;

public class GoRight : MonoBehaviour {

    public bool go;
    public GameObject right;
    public GameObject left;
    public GameObject up;
    public GameObject down;
    public GameObject share;
    public GameObject share_shot;
    public GameObject flowertriger;
    /// <summary>
    /// flower is true while the right tile is free.
    /// </summary>
    public bool flower;
    /// <summary>
    /// trigdetect is 1 after a Cube or NoRight-group contact and 0 after a reset.
    /// </summary>
    public int trigdetect;
    public GameObject pers;
    public GameObject callpers;
    public string collname;
    public string GameObjectName;
    public GameObject global;
    /// <summary>
    /// While Collide is true, OnTriggerEnter only records collname.
    /// </summary>
    public bool Collide=false;
    // The time of the last trigger taken; the triggers of one tile all come at the same time.
    float enteredAt = -1;
    void Start() {
        
        flower = true;
        trigdetect = 0;
        StartCoroutine("Shot", 0.3F);
        global = GameObject.Find("GLOBAL");
    }

    IEnumerator Shot() {
        yield return new WaitForSeconds(0.5f);
        share_shot = GameObject.Find("Sphere_shot");
    }

    void OnTriggerEnter(Collider coll)
    {
        collname = coll.name; //имя колайдера, с которым столепулся обьект
        if (!Collide)
        {
            // Only the first trigger of a tile resets both values, so every blocker on the tile
            // clears flower, whatever order the triggers come in. The checks that follow can only
            // clear flower, never set it again.
            if ((coll.gameObject.name == "Cube"))
            {
                flower = false;
                trigdetect = 1;
            }
            else if (Time.time != enteredAt)
            {
                flower = true; //иначе все норм
                trigdetect = 0;
            }
            enteredAt = Time.time;
            if ((coll.gameObject.name == "kamen"))
            {
                flower = false;
            }

            //получение имени обьекта, с которым столкнулся игровой обьект
            if ((coll.gameObject.name == "NoRight") || (coll.gameObject.name == "NoDownNoRight") || (coll.gameObject.name == "NoUpNoRight") || (coll.gameObject.name == "NoRightNoLeft") || (coll.gameObject.name == "NoLeftUpRight") || (coll.gameObject.name == "NoLeftRightDown") || (coll.gameObject.name == "NoLeftRightUp") || (coll.gameObject.name == "NoUpDownRight"))
            {
                flower = false;
                trigdetect = 1;
            }
            // These names clear flower but leave trigdetect unchanged, unlike the Cube and NoRight
            // groups.
            if ((coll.gameObject.name == "reka") || (coll.gameObject.name == "MNoRight") || (coll.gameObject.name == "MNoDownNoRight") || (coll.gameObject.name == "MNoUpNoRight") || (coll.gameObject.name == "MNoRightNoLeft"))
            {
                flower = false;
            }
            if (coll.name == "Frog")
            {
                flower = false;
            }
            Debug.Log("Right=" + coll.gameObject.name);
        }
    }

    /// <summary>
    /// up and down must carry GoUp and GoDown components, and nothing happens while go is false.
    /// </summary>
    void ToRight()
    {
        if (go)
        {
            up.GetComponent<GoUp>().go = false;
            down.GetComponent<GoDown>().go = false;
            // goon gives go back to the up and down neighbours after 0.3 s, the same time as the
            // pers tween, so neither can start a move during the hop.
            StartCoroutine(goon());
            if (flower)
            {
                share_shot = GameObject.Find("Sphere_shot");
                iTween.MoveTo(pers, iTween.Hash("position", new Vector3(right.transform.localPosition.x, 8, right.transform.localPosition.z), "time", 0.3, "easetype", iTween.EaseType.easeOutBack)); //двжиение стелбика
                share.transform.localPosition = new Vector3(share.transform.localPosition.x + 2.56f, share.transform.localPosition.y, share.transform.localPosition.z);
                // Unlike the tweened pers, the marker jumps straight to the entered tile; both
                // read right before it is shifted by 2.56.
                share_shot.transform.localPosition = new Vector3(right.transform.localPosition.x, 4, right.transform.localPosition.z);
                right.transform.localPosition = new Vector3(right.transform.localPosition.x + 2.56f, 2, right.transform.localPosition.z);
                left.transform.localPosition = new Vector3(left.transform.localPosition.x + 2.56f, 2, left.transform.localPosition.z);
                down.transform.localPosition = new Vector3(down.transform.localPosition.x + 2.56f, 2, down.transform.localPosition.z);
                up.transform.localPosition = new Vector3(up.transform.localPosition.x + 2.56f, 2, up.transform.localPosition.z);
                pers.GetComponent<AnimatedTextureUV>().rowNumber = 1;
                pers.GetComponent<AnimatedTextureUV>().fps = 15;
                // SendMessage calls a method named pers, with argument 3, on every script attached
                // to the pers object.
                pers.GetComponent<AnimatedTextureUV>().SendMessage("pers", 3f);
                // PlayerPrefs.GetInt returns 0 for a missing key, so this counting runs until
                // Achivka5 is stored as 1, even across sessions.
                if (PlayerPrefs.GetInt("Achivka5") == 0)
                {
                    // flowernumber 0 to 4 maps to flowernumberstate 1 to 5; any other value leaves
                    // the state as it is.
                    if (global.GetComponent<Global>().flowernumber == 0)
                    {
                        global.GetComponent<Global>().flowernumberstate = 1; //1 цветок
                    }
                    if (global.GetComponent<Global>().flowernumber == 1)
                    {
                        global.GetComponent<Global>().flowernumberstate = 2; // 2 цветка;
                    }
                    if (global.GetComponent<Global>().flowernumber == 2)
                    {
                        global.GetComponent<Global>().flowernumberstate = 3; // 3 цветка
                    }
                    if (global.GetComponent<Global>().flowernumber == 3)
                    {
                        global.GetComponent<Global>().flowernumberstate = 4;
                    }
                    if (global.GetComponent<Global>().flowernumber == 4)
                    {
                        global.GetComponent<Global>().flowernumberstate = 5;
                        // Storing 1 ends this block for good; Achivka[4] stays 1 only when a
                        // window is already shown, meaning AchivWin is true.
                        PlayerPrefs.SetInt("Achivka5", 1);
                        Debug.Log("5CVETKOV");
                        GameObject.Find("GLOBAL").GetComponent<Global>().Achivka[4] = 1; //ачивка 5 цветков
                        if (!GameObject.Find("GLOBAL").GetComponent<Global>().AchivWin)
                        {
                            GameObject window = Instantiate(Resources.Load("prefabs/achivment/AchiWin5")) as GameObject;
                              GameObject.Find("GLOBAL").GetComponent<Global>().Achivka[4] = 0;
                               GameObject.Find("GLOBAL").GetComponent<Global>().AchivWin = true;
                               // Sound 1 mutes the window and 2 sets full volume; any other value
                               // keeps the prefab's volume.
                               if (PlayerPrefs.GetInt("Sound") == 1)
                               {
                                   window.GetComponent<AudioSource>().audio.volume = 0;
                               }
                               if (PlayerPrefs.GetInt("Sound") == 2)
                               {
                                   window.GetComponent<AudioSource>().audio.volume = 1;
                               }
                               window.GetComponent<AudioSource>().Play();
                               // The window grows to scale 1 over 0.5 s.
                               iTween.ScaleTo(window, iTween.Hash("x", 1, "y", 1, "z", 1, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic));                     
                        }
                    }
                }
            }
        }
    }

    public IEnumerator goon()
    {
        yield return new WaitForSeconds(0.3f);
        up.GetComponent<GoUp>().go = true;
        down.GetComponent<GoDown>().go = true;
    }

    void Update()
    {

    }
}
