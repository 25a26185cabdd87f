/*
 * Drives the game through Program.linia, one input line per call, and checks the view string, the
 * components of the built level and the console output. Each test gets a new Program, whose
 * constructor resets the static Engine and loads the menu, and console output goes to log. Most
 * tests first click zmien_poziom:gra and send an empty line: the click asks for the level, which
 * is built when that frame ends, and the next frame runs Start on its scripts.
 */
using System;
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)] // silnik zastępczy jest statyczny

public class testy
{
    StringWriter log = new(); // Debug.Log, tablica i reklamy
    Program p;

    public testy()
    {
        Console.SetOut(log);
        p = new Program();
    }

    /// <summary>
    /// Each linia call runs widok, which also empties the animator's trigger list, so a trigger
    /// check sees only the frames of the last line.
    /// </summary>
    string graj(params string[] linie) // widok po ostatniej linii
    {
        string w = null;
        foreach (var l in linie) w = p.linia(l);
        return w;
    }

    INFORMACJE chmurka => p.dymek.GetComponentInChildren<INFORMACJE>();
    TextMesh napis => p.dymek.GetComponentInChildren<TextMesh>();
    Animator anim => p.bohater.GetComponent<Animator>();
    Text licznik => p.licznik.GetComponent<Text>();

    [Fact]
    public void dymek_pokazuje_kolejne_teksty_i_wraca_po_wyjsciu()
    {
        graj("click=zmien_poziom:gra", "", "enter");
        Assert.True(chmurka.GetComponent<SpriteRenderer>().enabled);
        Assert.True(p.dymek.GetComponentInChildren<MeshRenderer>().enabled);
        Assert.Equal(chmurka.tekst1, napis.text);
        // The camera at (0, 2, -10) minus chmurka at (3, 2, 5) gives (-3, 0, -15), which LookAt
        // normalizes.
        Assert.Equal(new Vector3(-3, 0, -15).normalized, chmurka.transform.forward); // w stronę kamery
        graj("E", ""); // E czeka na krok fizyki
        Assert.Equal((chmurka.teksty[0], 0.08f), (napis.text, napis.characterSize));
        graj("E", "", "E", "");
        Assert.Equal(chmurka.teksty[0], napis.text);
        graj("exit");
        Assert.False(chmurka.GetComponent<SpriteRenderer>().enabled);
        Assert.False(p.dymek.GetComponentInChildren<MeshRenderer>().enabled);
        Assert.Equal((chmurka.tekst1, 0.15f), (napis.text, napis.characterSize));
    }

    [Fact]
    public void E_poza_dymkiem_nic_nie_zmienia()
    {
        // E comes before enter, so no trigger is active yet; a characterSize of 1 is the TextMesh
        // default, meaning nothing wrote it.
        graj("click=zmien_poziom:gra", "", "E", "enter", "");
        Assert.Equal((chmurka.tekst1, 1f), (napis.text, napis.characterSize));
    }

    [Fact]
    public void Q_przelacza_dymek_specjalny()
    {
        graj("click=zmien_poziom:gra", "", "Q");
        Assert.True(p.specjalny.GetComponent<SpriteRenderer>().enabled);
        // specjalny sits at the origin, so the direction to the camera is (0, 2, -10) itself.
        Assert.Equal(new Vector3(0, 2, -10).normalized, p.specjalny.transform.forward);
        graj("Q");
        Assert.False(p.specjalny.GetComponent<SpriteRenderer>().enabled);
    }

    [Fact]
    public void bohater_walczy_skacze_i_uzywa_skilli()
    {
        graj("click=zmien_poziom:gra", "", "Tab");
        var a = p.bohater.GetComponent<animacje>();
        Assert.True(anim.bools["MODE"]);
        Assert.Equal((false, true), (a.miecz_idle.GetComponent<Renderer>().enabled, a.miecz_atak.GetComponent<Renderer>().enabled));
        // Every key is pressed in one frame, so the expected order of triggers comes from the
        // order of the scripts' Update calls, not from the order on the line.
        Assert.Contains("wyzwalacze: JUMP_IDLE,SLIDE,S1,S2,S3,S4,S5,AT1 |", graj("Mouse0 Space LeftShift Alpha1 Alpha2 Alpha3 Alpha4 Alpha5"));
        graj("Vertical=-1 Horizontal=0.5 ground=0 vy=-3");
        Assert.Equal((false, 1.5f, -3f), (anim.bools["GROUNDED"], anim.floats["speed"], anim.floats["FORCE"]));
        graj("Tab");
        Assert.False(anim.bools["MODE"]);
        Assert.Equal((true, false), (a.miecz_idle.GetComponent<Renderer>().enabled, a.miecz_atak.GetComponent<Renderer>().enabled));
    }

    [Fact]
    public void bez_walki_w_powietrzu_i_w_innym_stanie_nic_nie_odpala()
    {
        graj("click=zmien_poziom:gra", "");
        // MODE was never switched on by Tab, so Mouse0 should fire nothing; the other lines put
        // the controller in the air and the animator in another state.
        foreach (var l in new[] { "Mouse0", "ground=0 Space LeftShift", "ground=1 state=KASSIA_RIG|IDLE_ON Alpha1 Alpha5" })
        {
            Assert.Contains("wyzwalacze:  |", p.linia(l));
        }
    }

    [Fact]
    public void fps_pokazuje_pomiar_i_po_62_sekundach_konczy_gre()
    {
        // wait=0.5 adds round(0.5 / (1/60)) = 30 frames after the line's own frame.
        graj("click=zmien_poziom:gra", "wait=0.5");
        Assert.Equal(("60.00 FPS", Color.green, default(Color)), (licznik.text, licznik.color, licznik.material.color)); // wspólny materiał bez zmian
        graj("wait=62");
        Assert.Equal("end", Application.loadedLevelName);
        // Both expected scores, 120000 here at 60 frames per second and 500000 below at 250, are
        // 2000 times the frame rate.
        Assert.Equal(new[] { 60f, 60f, 60f, 120000f }, new[] { "min", "max", "av", "score" }.Select(k => MathF.Round(PlayerPrefs.GetFloat(k))));
    }

    [Fact]
    public void fps_kolory_ponizej_10_i_30()
    {
        // 0.5 / 0.2 rounds to 2, so three frames of 0.2 s run, and 1 / 0.2 gives the expected 5.00
        // FPS.
        graj("click=zmien_poziom:gra", "dt=0.2 wait=0.5");
        Assert.Equal(("5.00 FPS", Color.red), (licznik.text, licznik.color));
        graj("dt=0.05 wait=0.5");
        Assert.Equal(Color.yellow, licznik.color);
    }

    [Fact]
    public void fps_min_z_pierwszego_pomiaru_ponad_200()
    {
        // dt is set before the click on the same line, so the game level runs at 0.004 s, or 250
        // FPS, from its first frame.
        graj("dt=0.004 click=zmien_poziom:gra", "wait=62");
        Assert.Equal(250, PlayerPrefs.GetFloat("min"), 2);
        Assert.Contains("\n500000\n", log.ToString());
    }

    [Fact]
    public void ekran_koncowy_wysyla_wynik_i_pokazuje_reklame()
    {
        graj("click=zmien_poziom:gra", "wait=62", "click=tablica");
        Assert.EndsWith("\n120000\nad shown: INTERSTITIAL_ID\nleaderboard LEADERBOARD_ID: 120000\n", log.ToString());
    }

    [Fact]
    public void koniec_bez_logowania_gubi_wynik_a_reklama_bez_wczytania_sie_nie_pokazuje()
    {
        graj("click=zmien_poziom:gra", "wait=61");
        // A new platform starts with authenticated false and no boards.
        Social.Active = new PlayGamesPlatform(); // gracz wylogowany
        graj("wait=1", "click=tablica", "");
        Assert.EndsWith("leaderboard LEADERBOARD_ID: \n", log.ToString());
        Assert.Single(log.ToString().Split('\n'), l => l.StartsWith("ad shown")); // licznik 3 bez wczytanej reklamy
    }

    [Fact]
    public void przycisk_poziomu_wczytuje_poziom()
    {
        Assert.StartsWith("gra |", graj("", "click=zmien_poziom:gra"));
        Assert.Null(UnityEngine.Object.FindObjectOfType<gra>());
    }

    [Fact]
    public void logowanie_przy_starcie_i_przyciskiem()
    {
        graj("");
        Assert.True(Social.localUser.authenticated);
        graj("click=login");
        // Two success lines: one from the sign-in at start, one from the login button.
        Assert.Equal(2, log.ToString().Split('\n').Count(l => l == "You've successfully logged in"));
    }

    [Fact]
    public void reklama_wczytana_przy_1_pokazana_przy_3()
    {
        graj("");
        Assert.EndsWith("ad loaded: INTERSTITIAL_ID\n", log.ToString());
        graj("click=login", "");
        Assert.EndsWith("ad shown: INTERSTITIAL_ID\n", log.ToString());
    }
}
