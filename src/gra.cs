using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

/// <summary>
/// Counts button actions in licznik. Update preloads a full-screen ad when the count is 1, then
/// shows it and resets to 0 when the count is 3.
/// </summary>
public class gra : MonoBehaviour
{
    reklamy rk;
    string leaderboard = "LEADERBOARD_ID"; //tablica wyników
    int licznik; //zliczanie kliknięc przycisku
	void Start ()
    {
        rk = FindObjectOfType<reklamy>(); //odnajduje schowek na reklamy
        // Start raises the count to 1, so the first Update loads an ad and moves the count to 2.
        // The next counted action makes it 3 and shows that ad.
        licznik++; //dodaje do licznika
        if (Application.loadedLevelName == "end") //w widoku końcowym
        {
            rekord(); //uruchamia metodę rekordu
            rk.pokaz_ekranowa(); //wyświetla reklamę 
        }

        PlayGamesPlatform.Activate(); //uruchamia obsługę Google Play Games
        if (!Social.localUser.authenticated) //kiedy konto nie jest zalogowane
        {
            Social.localUser.Authenticate((bool success) => //przechwycenie informacji o konto w funkcji lambda
            {
                if (success) //sukces
                {
                    Debug.Log("You've successfully logged in"); //wyświetl w okienku debug
                }
                else
                {
                    Debug.Log("Login failed for some reason"); //wyświetla w okienku debug
                }
            });
        }
    }
    public void rekord() //metoda wysyłania rekordu
    {
        licznik++; // zliczanie kliknięć
        // PlayerPrefs returns 0 when "score" was never saved, so 0 is reported then.
        float a = PlayerPrefs.GetFloat("score"); //pobiera wynik z pamięci
        int b; //zmienna do przechowania wyniku
        // Rounds to the nearest whole number through text, e.g. 90000.6 becomes "90001" and then
        // 90001. int.Parse throws for values beyond int range.
        string s = a.ToString("0"); //zamiana na text
        b = int.Parse(s); //przemiana na wartość całkowitą
        Debug.Log(b); //wyświetl w okienku debug
        // When not signed in, the score is dropped and never retried.
        if (Social.localUser.authenticated)  //kiedy konto zalogowane
        {
            Social.ReportScore(b, leaderboard, (bool success) => //wysyłanie inforamcji o wyniku
            {
            });
        }
    }
    public void tablica() //otwieranie tablicy
    {
        licznik++; //dodaj do licznika
       ((PlayGamesPlatform)(Social.Active)).ShowLeaderboardUI(leaderboard); //otwórz tablicę liderów
    }
    public void zmien_poziom(string nazwa) //zmiana poziomu
    {
        licznik++; //zliczaj działania
        Application.LoadLevel(nazwa); //otwórz ekran o podanej nazwie
    }
    public void login() //logowanie
    {
        licznik++; //licz działanie
        Social.localUser.Authenticate((bool success) => //przechwytywanie wiadomości o logowaniu
        {
            if (success)
            {
                Debug.Log("You've successfully logged in");
            }
            else
            {
                Debug.Log("Login failed for some reason");
            }
        });
    }
    void Update()
    {
        if (licznik == 1) //kiedy zliczony został jeden klik
        {
            rk.wczytaj_ekranowa(); //wczytaj reklamę pełnoekranową 
            licznik++; //licz dalej
        }
        if(licznik == 3)
        {
            rk.pokaz_ekranowa(); //wyświetl reklamę
            licznik = 0; //zeruj licznik
        }
    }
}
