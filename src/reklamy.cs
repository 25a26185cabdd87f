using UnityEngine;
using GoogleMobileAds.Api;

public class reklamy : MonoBehaviour
{
    InterstitialAd ekranowa; //reklama pełnoekranowa
    string id_ekranowa = "INTERSTITIAL_ID"; //identyfikator jednostki reklamowej

    void Start ()
    {
        DontDestroyOnLoad(gameObject); //schowek z reklamą przetrwa zmianę poziomu
    }
    public void wczytaj_ekranowa() //wczytanie reklamy pełnoekranowej
    {
        // This replaces any earlier ad.
        ekranowa = new InterstitialAd(id_ekranowa); //nowa reklama
        ekranowa.LoadAd(new AdRequest.Builder().Build()); //wyślij zapytanie o reklamę
    }
    public void pokaz_ekranowa() //wyświetlenie reklamy pełnoekranowej
    {
        // Nothing is shown before wczytaj_ekranowa has run or while the requested ad has not
        // loaded.
        if (ekranowa != null && ekranowa.IsLoaded()) //kiedy reklama jest wczytana
        {
            ekranowa.Show(); //pokaż reklamę
        }
    }
}
