/*
 * Moves the player one tile of 2.56 units in a chosen direction when the marker touches this
 * object. OnTriggerEnter reacts only to the collider named Sphere2. It moves the four probe
 * objects away and starts one coroutine for each Go flag that is set. Each coroutine glides the
 * camera for 2 s while the neighbour colliders are off. It then tweens the marker and pers onto
 * the entered tile and shifts share and the four neighbour objects one tile the same way. Last, it
 * turns the colliders and the probes' go flags back on. The GameObject fields must be assigned
 * before a trigger fires, because the coroutines use them directly.
 */
using UnityEngine;
using System.Collections;

public class GoNext : MonoBehaviour {

    /// <summary>
    /// Only camera is moved with iTween.MoveBy, relative to where it is; every other object gets
    /// absolute local positions.
    /// </summary>
    public GameObject camera;
    /// <summary>
    /// The four neighbour objects sit one tile from share, and each move shifts all four by the
    /// same 2.56, so their spacing never changes.
    /// </summary>
    public GameObject right;
    public GameObject left;
    public GameObject up;
    public GameObject down;
    public GameObject share;
    /// <summary>
    /// share_shot is looked up by the name Sphere_shot in Shot, in OnTriggerEnter and in
    /// GoNextRight, so whatever is assigned in the Inspector is replaced.
    /// </summary>
    public GameObject share_shot;
    public GameObject pers;

    /// <summary>
    /// OnTriggerEnter starts a coroutine for every flag that is true, so two true flags start two
    /// moves at the same moment.
    /// </summary>
    public bool GoRight;
    public bool GoLeft;
    public bool GoUp;
    public bool GoDown;

    void Start() {
        // Shot fills share_shot half a second after the object starts.
        StartCoroutine("Shot", 0.3F);
    }

    IEnumerator Shot() {
        yield return new WaitForSeconds(0.5f);
        share_shot = GameObject.Find("Sphere_shot");
    }

    void OnTriggerEnter(Collider coll) {
        // Contacts with any collider other than Sphere2 are ignored.
        if (coll.name == "Sphere2")
        {
            // Global.countobject rises by one on each Sphere2 contact while this object's
            // BoxCollider is enabled; the move below runs either way.
            if (GetComponent<BoxCollider>().enabled)
            {
                GameObject.Find("GLOBAL").GetComponent<Global>().countobject++;
            }

            Vector3 pos2 = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            // y -100 keeps the probes off the board; GoTo puts them at y 10 while the mouse is
            // held and y 100 after release.
            GameObject.Find("toright").transform.position = new Vector3(pos2.x + 2.56f, -100, pos2.z);
            GameObject.Find("toleft").transform.position = new Vector3(pos2.x - 2.56f, -100, pos2.z);
            GameObject.Find("toup").transform.position = new Vector3(pos2.x, -100, pos2.z + 2.56f);
            GameObject.Find("todown").transform.position = new Vector3(pos2.x, -100, pos2.z - 2.56f);

            // The flower is planted after the Start lookup, so the marker is found again here.
            share_shot = GameObject.Find("Sphere_shot");
            // A coroutine runs up to its first yield right away, so the camera tween starts and
            // the colliders are off before the probes' go flags are cleared below.
            if (GoRight)
            {
                StartCoroutine(GoNextRight());
            }
            if (GoLeft)
            {
                StartCoroutine(GoNextLeft());
            }
            if (GoUp)
            {
                StartCoroutine(GoNextUp());
            }
            if (GoDown)
            {
                StartCoroutine(GoNextDown());
            }

            // go stays false until a started coroutine sets it true 2 s later; when no Go flag is
            // set, it stays false.
            GameObject.Find("toup").GetComponent<Toleft>().go = false;
            GameObject.Find("todown").GetComponent<Toleft>().go = false;
            GameObject.Find("toleft").GetComponent<Toleft>().go = false;
            GameObject.Find("toright").GetComponent<Toleft>().go = false;
        }

    }


    /// <summary>
    /// Moves the player one tile in +x and sets pers to texture row 1.
    /// </summary>
    public IEnumerator GoNextRight()
    {
        // MoveBy 20.48 (8 tiles of 2.56), relative to where the camera is, as in the other three
        // directions.
        iTween.MoveBy(camera, iTween.Hash("x", 20.48f, "time", 2f, "easetype", iTween.EaseType.easeOutQuad));
        pers.GetComponent<AnimatedTextureUV>().rowNumber = 1;
        // The neighbour colliders stay off for the 2 s glide, so they take no contacts at their
        // old places; they come back on after they are shifted.
        right.GetComponent<MeshCollider>().enabled = false;
        left.GetComponent<MeshCollider>().enabled = false;
        down.GetComponent<MeshCollider>().enabled = false;
        up.GetComponent<MeshCollider>().enabled = false; 
        // This coroutine looks the marker up again; the other three use the one found in
        // OnTriggerEnter.
        share_shot=GameObject.Find("Sphere_shot");
        yield return new WaitForSeconds(2f);
        // The marker and pers go to right's position as read before right is shifted, which is the
        // tile being entered. Example: right at x 5.12 sends both to x 5.12, then right moves to
        // 7.68.
        iTween.MoveTo(share_shot, iTween.Hash("position", new Vector3(right.transform.localPosition.x, 4f, right.transform.localPosition.z), "time", 0.3, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(pers, iTween.Hash("position", new Vector3(right.transform.localPosition.x, 8f, right.transform.localPosition.z), "time", 0.3, "easetype", iTween.EaseType.easeOutBack));
        // share keeps its own y, while the four neighbours have y forced to 2.
        share.transform.localPosition = new Vector3(share.transform.localPosition.x + 2.56f, share.transform.localPosition.y, share.transform.localPosition.z);
        right.transform.localPosition = new Vector3(right.transform.localPosition.x + 2.56f, 2, right.transform.localPosition.z);
        left.transform.localPosition = new Vector3(left.transform.localPosition.x + 2.56f, 2, left.transform.localPosition.z);
        down.transform.localPosition = new Vector3(down.transform.localPosition.x + 2.56f, 2, down.transform.localPosition.z);
        up.transform.localPosition = new Vector3(up.transform.localPosition.x + 2.56f, 2, up.transform.localPosition.z);
        right.GetComponent<MeshCollider>().enabled = true;
        left.GetComponent<MeshCollider>().enabled = true;
        down.GetComponent<MeshCollider>().enabled = true;
        up.GetComponent<MeshCollider>().enabled = true;
        // This re-arms the probes that were cleared at the end of OnTriggerEnter.
        GameObject.Find("toup").GetComponent<Toleft>().go = true;
        GameObject.Find("todown").GetComponent<Toleft>().go = true;
        GameObject.Find("toleft").GetComponent<Toleft>().go = true;
        GameObject.Find("toright").GetComponent<Toleft>().go = true;
    }

    /// <summary>
    /// These are the steps of GoNextRight mirrored toward -x, with texture row 0.
    /// </summary>
    public IEnumerator GoNextLeft()
    {
        iTween.MoveBy(camera, iTween.Hash("x", -20.48f, "time", 2f, "easetype", iTween.EaseType.easeOutQuad));
        pers.GetComponent<AnimatedTextureUV>().rowNumber = 0;
        right.GetComponent<MeshCollider>().enabled = false;
        left.GetComponent<MeshCollider>().enabled = false;
        down.GetComponent<MeshCollider>().enabled = false;
        up.GetComponent<MeshCollider>().enabled = false;

        yield return new WaitForSeconds(2f);
        iTween.MoveTo(share_shot, iTween.Hash("position", new Vector3(left.transform.localPosition.x, 4, left.transform.localPosition.z), "time", 0.3, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(pers, iTween.Hash("position", new Vector3(left.transform.localPosition.x, 8, left.transform.localPosition.z), "time", 0.3, "easetype", iTween.EaseType.easeOutBack));

        share.transform.localPosition = new Vector3(share.transform.localPosition.x - 2.56f, share.transform.localPosition.y, share.transform.localPosition.z);
        right.transform.localPosition = new Vector3(right.transform.localPosition.x - 2.56f, 2, right.transform.localPosition.z);
        left.transform.localPosition = new Vector3(left.transform.localPosition.x - 2.56f, 2, left.transform.localPosition.z);
        down.transform.localPosition = new Vector3(down.transform.localPosition.x - 2.56f, 2, down.transform.localPosition.z);
        up.transform.localPosition = new Vector3(up.transform.localPosition.x - 2.56f, 2, up.transform.localPosition.z);
        right.GetComponent<MeshCollider>().enabled = true;
        left.GetComponent<MeshCollider>().enabled = true;
        down.GetComponent<MeshCollider>().enabled = true;
        up.GetComponent<MeshCollider>().enabled = true;
        GameObject.Find("toup").GetComponent<Toleft>().go = true;
        GameObject.Find("todown").GetComponent<Toleft>().go = true;
        GameObject.Find("toleft").GetComponent<Toleft>().go = true;
        GameObject.Find("toright").GetComponent<Toleft>().go = true;
        // Renamed Cube, this object makes GoRight's trigger set flower false and trigdetect 1 on
        // contact.
        name = "Cube";

    }

    /// <summary>
    /// Vertical move with texture row 2: the camera moves 15.36 (6 tiles of 2.56) along y, while
    /// share and the neighbours move 2.56 along z.
    /// </summary>
    public IEnumerator GoNextUp()
    {
        iTween.MoveBy(camera, iTween.Hash("y", 15.36f, "time", 2f, "easetype", iTween.EaseType.easeOutQuad));
        pers.GetComponent<AnimatedTextureUV>().rowNumber = 2;
        right.GetComponent<MeshCollider>().enabled = false;
        left.GetComponent<MeshCollider>().enabled = false;
        down.GetComponent<MeshCollider>().enabled = false;
        up.GetComponent<MeshCollider>().enabled = false;

        yield return new WaitForSeconds(2f);
        iTween.MoveTo(share_shot, iTween.Hash("position", new Vector3(up.transform.localPosition.x, 4, up.transform.localPosition.z), "time", 0.3, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(pers, iTween.Hash("position", new Vector3(up.transform.localPosition.x, 8, up.transform.localPosition.z), "time", 0.3, "easetype", iTween.EaseType.easeOutBack));
        share.transform.localPosition = new Vector3(share.transform.localPosition.x, share.transform.localPosition.y, share.transform.localPosition.z + 2.56f);
        right.transform.localPosition = new Vector3(right.transform.localPosition.x, 2, right.transform.localPosition.z + 2.56f);
        left.transform.localPosition = new Vector3(left.transform.localPosition.x, 2, left.transform.localPosition.z + 2.56f);
        down.transform.localPosition = new Vector3(down.transform.localPosition.x, 2, down.transform.localPosition.z + 2.56f);
        up.transform.localPosition = new Vector3(up.transform.localPosition.x, 2, up.transform.localPosition.z + 2.56f);
        right.GetComponent<MeshCollider>().enabled = true;
        left.GetComponent<MeshCollider>().enabled = true;
        down.GetComponent<MeshCollider>().enabled = true;
        up.GetComponent<MeshCollider>().enabled = true;
        GameObject.Find("toup").GetComponent<Toleft>().go = true;
        GameObject.Find("todown").GetComponent<Toleft>().go = true;
        GameObject.Find("toleft").GetComponent<Toleft>().go = true;
        GameObject.Find("toright").GetComponent<Toleft>().go = true;
        // The object is renamed Cube here too, as in GoNextLeft.
        name = "Cube";
    }

    /// <summary>
    /// Mirror of GoNextUp toward -z, with texture row 3 and the camera moved -15.36 along y.
    /// </summary>
    public IEnumerator GoNextDown()
    {
        iTween.MoveBy(camera, iTween.Hash("y", -15.36f, "time", 2f, "easetype", iTween.EaseType.easeOutQuad));
        pers.GetComponent<AnimatedTextureUV>().rowNumber = 3;
        right.GetComponent<MeshCollider>().enabled = false;
        left.GetComponent<MeshCollider>().enabled = false;
        down.GetComponent<MeshCollider>().enabled = false;
        up.GetComponent<MeshCollider>().enabled = false;

        yield return new WaitForSeconds(2f);
        iTween.MoveTo(share_shot, iTween.Hash("position", new Vector3(down.transform.localPosition.x, 4, down.transform.localPosition.z), "time", 0.3, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(pers, iTween.Hash("position", new Vector3(down.transform.localPosition.x, 8, down.transform.localPosition.z), "time", 0.3, "easetype", iTween.EaseType.easeOutBack));
        share.transform.localPosition = new Vector3(share.transform.localPosition.x, share.transform.localPosition.y, share.transform.localPosition.z - 2.56f);
        right.transform.localPosition = new Vector3(right.transform.localPosition.x, 2, right.transform.localPosition.z - 2.56f);
        left.transform.localPosition = new Vector3(left.transform.localPosition.x, 2, left.transform.localPosition.z - 2.56f);
        down.transform.localPosition = new Vector3(down.transform.localPosition.x, 2, down.transform.localPosition.z - 2.56f);
        up.transform.localPosition = new Vector3(up.transform.localPosition.x, 2, up.transform.localPosition.z - 2.56f);
        right.GetComponent<MeshCollider>().enabled = true;
        left.GetComponent<MeshCollider>().enabled = true;
        down.GetComponent<MeshCollider>().enabled = true;
        up.GetComponent<MeshCollider>().enabled = true;
        GameObject.Find("toup").GetComponent<Toleft>().go = true;
        GameObject.Find("todown").GetComponent<Toleft>().go = true;
        GameObject.Find("toleft").GetComponent<Toleft>().go = true;
        GameObject.Find("toright").GetComponent<Toleft>().go = true;
    }

    void Update()
    {
    }
}
