using UnityEngine;

public class dymki : MonoBehaviour
{

    void Start ()
    {
		
	}
	
	void Update ()
    {
		
	}
    /// <summary>
    /// Matches only objects named exactly "dymek". GetComponentInChildren also searches the object
    /// itself.
    /// </summary>
    void OnTriggerEnter (Collider kolizja)
    {
        if(kolizja.gameObject.name == "dymek") //kiedy jest znacznik dymka
        {
            kolizja.GetComponentInChildren<SpriteRenderer>().enabled = true; //włącz dymka/dymki
        }
        
    }
    void OnTriggerStay(Collider kolizja)
    {
        // info is consumed by INFORMACJE on its next Update, one text per set.
        if(kolizja.gameObject.name == "dymek" && Input.GetKeyDown(KeyCode.E)) //kiedy naciśnięto E
        {
            kolizja.GetComponentInChildren<INFORMACJE>().info = true; //pokaż kolejny tekst, służy do tego zmienna info
        }
    }
    void OnTriggerExit (Collider kolizja)
    {
        if(kolizja.gameObject.name == "dymek") //kiedy to dymek
        {
            kolizja.GetComponentInChildren<SpriteRenderer>().enabled = false; //ukryj dymka
            // Resets the bubble to its default text and to the first entry for the next visit.
            kolizja.GetComponentInChildren<INFORMACJE>().restart = true; //zrestartuj zawartość
        }
    }
}
