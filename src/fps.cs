using UnityEngine;
using UnityEngine.UI;

public class fps : MonoBehaviour
{
    float accum = 0; //akumulator FPSów
    int frames = 0; //w klatkach
    float timeleft; //ile czasu zostało
    public Text guiText; //tekst na ekranie
    float max = 0; //maksymalny FPS
    float min = float.MaxValue; //minimalny FPS, zaczyna od wysokiej wartości, żeby pierwszy pomiar ją obniżył
    float av; //wartość środka uśrednienia
    float score; //punktacja
    public float updateInterval = 0.5F;
    void koniec() //metoda końca gry
    {
        // Midpoint of the extremes, not the mean of all readings. For example, min 30 and max 60
        // give av 45 and score 90000.
        av = (min + max) / 2; //średnia z wartości najniższej i najwyższej
        score = av * 1000 * 2;
        PlayerPrefs.SetFloat("min", min); //zapisz wartość najniższą
        PlayerPrefs.SetFloat("max", max); //zapisz wartość najwyższą
        PlayerPrefs.SetFloat("av", av); //zapisz wartośc uśrednioną
        PlayerPrefs.SetFloat("score", score); //zapisz wynik
        Application.LoadLevel("end"); //załaduj ekran końcowy
    }

    void Start()
    {
        timeleft = updateInterval;
        // Invoke finds the method by its name, so renaming koniec breaks the end of the game.
        Invoke("koniec", 62); //odpal powyższą metodę po 60 sekundach właściwej gry plus 2 sekundy wstępu
    }

    void Update()
    {
        timeleft -= Time.deltaTime; //odejmij obecny czas od zliczanego
        // Each frame adds its instantaneous rate, e.g. 0.0166 s gives about 60. With timeScale 0
        // the frame adds 0.
        accum += Time.timeScale / Time.deltaTime; //zliczaj akumulator
        ++frames; //zliczaj klatki
        // Every updateInterval seconds the frames are averaged into one reading, which then
        // updates min and max.
        if (timeleft <= 0.0)
        {
            float fps = accum / frames;
            if(fps >max)
            {
                max = fps; //maksymalna wartość
            }
            if(fps < min)
            {
                min = fps; //minimalna wartość
            }
            string format = System.String.Format("{0:F2} FPS", fps);
            guiText.text = format;
            if (fps < 10) //kiedy FPS spada poniżej 10
            {
                guiText.color = Color.red; //wypisz w kolorze czerwonym
            }
            else if (fps < 30) //kiedy FPS spada poniżej 30
            {
                guiText.color = Color.yellow; //wypisz w kolorze żółtym
            }
            else //dla wartości stabilnych
            {
                guiText.color = Color.green; //wypisz w kolorze zielonym
            }
            timeleft = updateInterval; //uaktualnij czas zliczania
            accum = 0f;
            frames = 0;
        }
    }
}
