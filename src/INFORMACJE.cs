using UnityEngine;
using GooglePlayGames;


public class INFORMACJE : MonoBehaviour
{
    public GameObject go; //obiekt głównej kamery
    public string tekst1; //domyślny napis
    public string[] teksty; //tablica tekstów
    int n; //obecny numer w tablicy tekstu
    public bool info, restart; //zmienne odpowiedzialne za uruchommienie animacji

    void Start ()
    {
        GetComponentInChildren<TextMesh>().text = tekst1; //przemiana tekstu dymka
        GetComponent<SpriteRenderer>().enabled = false; //wyłącz renderowanie dymka

    }

    void Update ()
    {
        // Wraps before indexing, so after the last text the next press shows the first. With an
        // empty teksty, setting info would index past the end.
        if (n == teksty.Length) //kiedy n doszło do końca tablicy
        {
            n = 0; //zerowanie licznika
        }
        transform.LookAt(go.transform); //kierunek od dymku na gracza
        // The text mesh follows the bubble sprite, whose visibility dymki or SPECJALNE sets.
        if (GetComponent<SpriteRenderer>().enabled == true) //kiedy dymek jest włączony
        {
            GetComponentInChildren<MeshRenderer>().enabled = true; //włącz renderowanie tekstu dymka
        }
        else
        {
            GetComponentInChildren<MeshRenderer>().enabled = false; //wyłącz renderowanie tekstu dymka
        }
        if (info) //kiedy ustawiono zmienną info
        {
            GetComponentInChildren<TextMesh>().characterSize = 0.08f; //ustaw wielkość czcionki
            GetComponentInChildren<TextMesh>().text = teksty[n]; //wstaw kolejny tekst z tablicy
            n++; //dodaj +1 do licznika tablicy
            info = false; //wyłącz dalsze przełączanie
        }
        // When both flags are set in the same frame, restart runs last, so the default text wins.
        if (restart) //kiedy aktywna będzie zmienna restart
        {
            GetComponentInChildren<TextMesh>().characterSize = 0.15f; //ustaw rozmiar czcionki
            n = 0; //zeruj licznik tablicy
            GetComponentInChildren<TextMesh>().text = tekst1; //przypisz domyślny tekst
            restart = false; //blokuj dalsze przypisanie
        }
    }
}
