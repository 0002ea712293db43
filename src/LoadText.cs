/*
 * Fills the UI Text on this object with the phrase from Say.ShowSay(NumTextXML), followed by a
 * PlayerPrefs value stored under keyPrefs. Prefs selects whether that value is read as an int, a
 * string or a float. It runs at Start and again on every OnEnable, so reopening a panel shows the
 * current stored value.
 */
using UnityEngine;

public class LoadText : MonoBehaviour {
    public int NumTextXML;
    public string keyPrefs;
    /// <summary>
    /// Selects which PlayerPrefs getter ShowText uses.
    /// </summary>
    public enum texts {ints,str,floats}; 
    public texts Prefs;
    public bool cript;
    void Start () {

        ShowText();

    }

    void OnEnable()
    {

        ShowText();
    }

    public void ShowText() { 
        // An empty key shows the phrase alone. A null key is not equal to string.Empty, so it goes
        // into the switch.
        if (keyPrefs != string.Empty)
        {
            switch (Prefs)
            {
                case texts.ints:

                    // PlayerPrefs gives 0 for a missing key, so phrase "Score: " with nothing
                    // stored shows "Score: 0", and with 12 stored shows "Score: 12".
                    gameObject.GetComponent<UnityEngine.UI.Text>().text = Say.ShowSay(NumTextXML) + PlayerPrefs.GetInt(keyPrefs).ToString();


                    break;
                case texts.str:
                    gameObject.GetComponent<UnityEngine.UI.Text>().text = Say.ShowSay(NumTextXML) + PlayerPrefs.GetString(keyPrefs);

                    break;
                case texts.floats:

                    gameObject.GetComponent<UnityEngine.UI.Text>().text = Say.ShowSay(NumTextXML) + PlayerPrefs.GetFloat(keyPrefs).ToString();

                    break;
            }
        }
        else
        {
            gameObject.GetComponent<UnityEngine.UI.Text>().text = Say.ShowSay(NumTextXML);
        }
    }
    // Update is called once per frame
    void Update () {
	
	}
}
