/*
 * Waits one second, then loads the scene whose name is stored in PlayerPrefs under "lvl".
 */
using UnityEngine;
using System.Collections;  

public class Loader : MonoBehaviour {

    void Start () {

        StartCoroutine( LoadLevel());
        Debug.Log(PlayerPrefs.GetString("lvl"));
    }
    public IEnumerator LoadLevel()
    {

        yield return new WaitForSeconds(1);
        // The key is read again here, so a value written during the wait is the one loaded.
        Application.LoadLevel(PlayerPrefs.GetString("lvl"));
        Debug.Log(PlayerPrefs.GetString("lvl"));
    }



        // Update is called once per frame
        void Update () {
	
	}
}
