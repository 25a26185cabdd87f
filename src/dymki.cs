using UnityEngine;

public class dymki : MonoBehaviour
{
    bool e; //E naciśnięte od ostatniego kroku fizyki

    void Start ()
    {
		
	}
	
	void Update ()
    {
		if (Input.GetKeyDown(KeyCode.E)) e = true; //zapamiętaj naciśnięcie do kroku fizyki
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
            e = false; //E sprzed wejścia nie liczy się
        }
        
    }
    void OnTriggerStay(Collider kolizja)
    {
        // info is consumed by INFORMACJE on its next Update, one text per set.
        if(kolizja.gameObject.name == "dymek" && e) //kiedy naciśnięto E
        {
            kolizja.GetComponentInChildren<INFORMACJE>().info = true; //pokaż kolejny tekst, służy do tego zmienna info
            e = false; //naciśnięcie zużyte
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
