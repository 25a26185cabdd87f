using UnityEngine;
using UnityEngine.UI;

public class SPECJALNE : MonoBehaviour
{
    public GameObject go; //glówna kamera
    bool wybor; //znacznik

    void Start()
    {
        GetComponent<SpriteRenderer>().enabled = false; //ukryj dymka
    }

    void Update()
    {
        // Visibility is rewritten every frame from wybor, so a change made by another script lasts
        // at most one frame.
        if (Input.GetKeyDown(KeyCode.Q)) //kiedy naciśnięto Q
        {
            wybor = !wybor; //przełączenie znacznika
        }
        transform.LookAt(go.transform); //patrz na gracza
        if (wybor) //jeśli ustawiony jest znacznik
        {
            GetComponent<SpriteRenderer>().enabled = true; //włącz dymka
        }
        else
        {
            GetComponent<SpriteRenderer>().enabled = false; //w przeciwnym razie wyłącz dymka
        }
    }
}
