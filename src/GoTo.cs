/*
 * Handles pressing and releasing the mouse on this object to aim a move. A press closes any open
 * hint or win panel and lends the four neighbour objects to the Toleft component of each of the
 * four probes. It also restarts or plays the marker effect and puts the probes 2.56 around the
 * pressed world point at y 10. A release takes the references back, resets the marker's size,
 * lifts the probes to y 100 around the same press point and schedules the effect pause.
 */
using UnityEngine;
using System.Collections;

public class GoTo : MonoBehaviour {
    public Vector3 pos2;
    public bool go;
    public GameObject toright;
    public GameObject toleft;
    public GameObject toup;
    public GameObject todown;
    public GameObject right;
    public GameObject left;
    public GameObject up;
    public GameObject down;
    GameObject Sphere_shot;


    /// <summary>
    /// All eight objects are found by name once here, and GameObject.Find returns a single match
    /// for each name.
    /// </summary>
    void Start() {
        toright = GameObject.Find("toright");
        toleft = GameObject.Find("toleft");
        toup = GameObject.Find("toup");
        todown = GameObject.Find("todown");
        right = GameObject.Find("right");
        left = GameObject.Find("left");
        up = GameObject.Find("up");
        down = GameObject.Find("down");
        go = false;
    }

    void OnMouseDown() {
        // This cancels a pause still pending from the last release.
        StopCoroutine("pause");
        if (GameObject.Find("hint")!=null)//проверка на открытый hint
        {
            if (GameObject.Find("hint").GetComponent<HintButton>().ShowHint ==true)
            {
                GameObject.Find("hint").GetComponent<HintButton>().SendMessage("HideHintButtons");
            }
            
            if (GameObject.Find("hint").GetComponent<HintButton>().win ==true)//проверка на открытый Win
            {
                GameObject.Find("closeu").GetComponent<DestroyObj>().SendMessage("WinClose");
            }
        }
        
       
        /* Отправка всем обьектам*/
        toright.GetComponent<Toleft>().right = right;
        // These sixteen references stay set only until OnMouseUp sets them all back to null.
        toright.GetComponent<Toleft>().left = left;
        toright.GetComponent<Toleft>().up = up;
        toright.GetComponent<Toleft>().down = down;
        toleft.GetComponent<Toleft>().right = right;
        toleft.GetComponent<Toleft>().left = left;
        toleft.GetComponent<Toleft>().up = up;
        toleft.GetComponent<Toleft>().down = down;
        toup.GetComponent<Toleft>().right = right;
        toup.GetComponent<Toleft>().left = left;
        toup.GetComponent<Toleft>().up = up;
        toup.GetComponent<Toleft>().down = down;
        todown.GetComponent<Toleft>().right = right;
        todown.GetComponent<Toleft>().left = left;
        todown.GetComponent<Toleft>().up = up;
        todown.GetComponent<Toleft>().down = down;
        
        
        if (GameObject.Find("hint")!=null && GameObject.Find("hint").GetComponent<HintButton>().win==true)
        {
            GameObject.Find("closeu").GetComponent<DestroyObj>().SendMessage("WinClose");
        }
        // With fewer than 2 counted objects, the effect is stopped and then played, which restarts
        // it; otherwise Play just continues it.
        if (GameObject.Find("GLOBAL").GetComponent<Global>().countobject < 2)
        {
            GameObject.Find("Sphere_shot").GetComponent<ParticleSystem>().Stop(); //если первый
        }
        GameObject.Find("Sphere_shot").GetComponent<ParticleSystem>().Play(); //проигрывание эффекта шарика
        GameObject.Find("Sphere2").GetComponent<Center>().SendMessage("ChekWoon",false);
        go = true;
        GameObject.Find("but_invent").GetComponent<InventButton>().SendMessage("PanelUp");
        // Example: a press at world x 1, z 3 puts toright at (3.56, 10, 3) and toup at (1, 10,
        // 5.56).
        pos2 = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        toright.transform.position = new Vector3(pos2.x + 2.56f, 10, pos2.z);
        toleft.transform.position = new Vector3(pos2.x - 2.56f, 10, pos2.z);
        toup.transform.position = new Vector3(pos2.x, 10, pos2.z + 2.56f);
        todown.transform.position = new Vector3(pos2.x, 10, pos2.z - 2.56f);
  
    }

    void OnMouseUp() {
        toright.GetComponent<Toleft>().right = null;
        toright.GetComponent<Toleft>().left = null;
        toright.GetComponent<Toleft>().up = null;
        toright.GetComponent<Toleft>().down = null;
        toleft.GetComponent<Toleft>().right = null;
        toleft.GetComponent<Toleft>().left = null;
        toleft.GetComponent<Toleft>().up = null;
        toleft.GetComponent<Toleft>().down = null;
        toup.GetComponent<Toleft>().right = null;
        toup.GetComponent<Toleft>().left = null;
        toup.GetComponent<Toleft>().up = null;
        toup.GetComponent<Toleft>().down = null;
        todown.GetComponent<Toleft>().right = null;
        todown.GetComponent<Toleft>().left = null;
        todown.GetComponent<Toleft>().up = null;
        todown.GetComponent<Toleft>().down = null;
        // Global.stars is reset on every release.
        GameObject.Find("GLOBAL").GetComponent<Global>().stars = 0;
        // Random.Range with float arguments returns a value from 0.3 to 0.6, both ends included.
        GameObject.Find("Sphere_shot").GetComponent<ParticleSystem>().startSize = Random.Range(0.3f, 0.6f); //размер партикла
        GameObject.Find("Sphere_shot").transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        // The probes use pos2 saved at the press, not the point where the mouse is released.
        toright.transform.position = new Vector3(pos2.x + 2.56f, 100, pos2.z);
        toleft.transform.position = new Vector3(pos2.x - 2.56f, 100, pos2.z);
        toup.transform.position = new Vector3(pos2.x, 100, pos2.z + 2.56f);
        todown.transform.position = new Vector3(pos2.x, 100, pos2.z - 2.56f);
        // The marker effect keeps playing for 2.4 s after release and is then paused, unless a new
        // press comes first; go is false by then.
        StartCoroutine("pause");
        go = false;
    }
    public IEnumerator pause()
    {
        yield return new WaitForSeconds(2.4f);
        GameObject.Find("Sphere_shot").GetComponent<ParticleSystem>().Pause();
    }
}
