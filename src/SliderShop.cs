using UnityEngine;

/// <summary>
/// Shop pager: unlike Slider there is no dead zone, so any horizontal movement while held turns a
/// page, and pages are reached by relative 24.48-unit steps.
/// </summary>
public class SliderShop : MonoBehaviour
{
    public GameObject obj;
    public Vector3 pos;
    public Vector3 pos2;
    public float pos3;
    public float x;
    public bool go;
    private float cam;
    public int count;
    public int Maxcount;
    public int i;

    void Start()
    {
        go = true;
    }


    void Update()
    {

        if (Input.GetMouseButtonDown(0))
        {
            pos2 = Camera.main.ScreenToWorldPoint(Input.mousePosition); // присваиваем переменной pos2
            cam = Camera.main.transform.position.x; //и текущее положение камеры
        }

        pos = Camera.main.ScreenToWorldPoint(Input.mousePosition); //присваиваем поз координаты мыши
        if (go)
        {
            pos3 = pos.x - pos2.x; //pos3 =  управлению по оси х(т.к. если бы планшет был двигающимся, поведение было бы не столь логичное( мышь-х) 
        }
        x = pos3; //присваиваем х пройтому пути



        if (Input.GetMouseButton(0))
        {
            if (go && pos3 < 0 && count != 0)
            {
                count--;
                i--;
                go = false;
                pos3 = 0;
                // Relative moves assume obj is at rest on a page when each one starts.
                iTween.MoveBy(obj, iTween.Hash("x", -24.48f, "time", 1f, "easetype", iTween.EaseType.easeInOutCubic, "OnComplete", "goon"));
                audio.Play();
            }
            if (go && pos3 > 0 && count < Maxcount)
            {
                count++;
                go = false;
                pos3 = 0;
                iTween.MoveBy(obj, iTween.Hash("x", 24.48f, "time", 1f, "easetype", iTween.EaseType.easeInOutCubic, "OnComplete", "goon"));
                audio.Play();

            }

        }

    }

    /// <summary>
    /// iTween calls this by name when a move ends; it re-arms dragging.
    /// </summary>
    void goon()
    {
        go = true;
        pos3 = 0;
    }
}
