using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public class Program //start gry: robi to, co Unity, buduje poziomy i podaje klatki z klawiszami gracza
{
    public GameObject kamera, bohater, dymek, specjalny, licznik; //obiekty poziomu "gra"
    bool ziemia = true, w_dymku, do_dymku; //bohater na ziemi, w wyzwalaczu dymka, idzie do niego
    float vy; //prędkość pionowa bohatera

    public static void Main()
    {
        var start = new Program(); //uruchom grę
        // Reading stops at end of input, where ReadLine gives null. Each line, even an empty one,
        // runs at least one frame.
        for (string l; (l = Console.ReadLine()) != null;) //jedna linia to jedna klatka
        {
            Console.WriteLine(start.linia(l)); //pokaż, co widzi gracz
        }
    }

    public Program()
    {
        Engine.Reset(); //nowe uruchomienie silnika
        Engine.sceneLoader = poziom; //poziomy budowane w kodzie zamiast scen
        // This is created before the first load, so its Start runs in the startup frame, ahead of
        // the load at that frame's end, and DontDestroyOnLoad keeps it.
        new GameObject("reklamy").AddComponent<reklamy>(); //schowek na reklamy, tworzony raz
        // This only records the name. poziom builds the level at the end of the next engine frame.
        Application.LoadLevel("menu"); //pierwszy poziom
        Engine.Frame(null, null); //klatka startowa
    }

    void poziom(string nazwa) //buduje obiekty wczytanego poziomu
    {
        // The load has removed the old objects. With bohater null, klatka, fizyka and widok skip
        // the hero, and w_dymku false lets a later enter send OnTriggerEnter again.
        bohater = null; w_dymku = do_dymku = false; //nowy poziom, bohater poza dymkiem
        if (nazwa == "menu" || nazwa == "end")
        {
            new GameObject("gra").AddComponent<gra>(); //logika menu i ekranu końcowego
        }
        // Only "gra" builds the hero and the bubbles. Any other level shows just its name.
        if (nazwa != "gra") return;
        kamera = new GameObject("kamera"); //główna kamera
        kamera.transform.position = new Vector3(0, 2, -10);
        bohater = new GameObject("bohater");
        bohater.AddComponent<Animator>().state = "KASSIA_RIG|IDLE_OFF"; //animacja bez walki
        bohater.AddComponent<CharacterController>();
        var a = bohater.AddComponent<animacje>();
        a.miecz_idle = miecz("miecz_idle");
        a.miecz_atak = miecz("miecz_atak");
        bohater.AddComponent<dymki>();
        dymek = new GameObject("dymek"); //wyzwalacz dymka
        dymek.AddComponent<Collider>();
        dymek.transform.position = new Vector3(3, 2, 5);
        var chmurka = new GameObject("chmurka"); //dymek z obrazkiem
        chmurka.transform.parent = dymek.transform;
        chmurka.transform.position = dymek.transform.position;
        chmurka.AddComponent<SpriteRenderer>();
        var info = chmurka.AddComponent<INFORMACJE>();
        info.go = kamera;
        info.tekst1 = "Naciśnij E";
        info.teksty = new[] { "Witaj, wędrowcze!", "Weź oba miecze." };
        var napis = new GameObject("napis"); //tekst dymka
        napis.transform.parent = chmurka.transform;
        napis.AddComponent<TextMesh>();
        napis.AddComponent<MeshRenderer>();
        specjalny = new GameObject("specjalny"); //dymek specjalny
        specjalny.AddComponent<SpriteRenderer>();
        specjalny.AddComponent<SPECJALNE>().go = kamera;
        licznik = new GameObject("fps"); //licznik FPS
        licznik.AddComponent<fps>().guiText = licznik.AddComponent<Text>();
    }

    GameObject miecz(string nazwa) //miecz w ręku bohatera
    {
        var m = new GameObject(nazwa);
        m.transform.parent = bohater.transform;
        m.AddComponent<MeshRenderer>();
        return m;
    }

    public string linia(string l) //jedna klatka z wejściem gracza, zwraca widok
    {
        float czekaj = 0; //sekundy klatek bez wejścia
        var klik = new List<string>(); //naciśnięte przyciski
        foreach (var s in l.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            // The limit of 2 keeps any further '=' in the value. A word that needs a value but has
            // no '=' fails on c[1] and is reported below, and so is state= before the hero exists.
            var c = s.Split('=', 2);
            try
            {
                float x() => float.Parse(c[1], CultureInfo.InvariantCulture); //wartość liczbowa słowa
                switch (c[0])
                {
                    case "Vertical": case "Horizontal": Input.axes[c[0]] = x(); break;
                    case "ground": ziemia = x() != 0; break;
                    case "vy": vy = x(); break;
                    case "state": bohater.GetComponent<Animator>().state = c[1]; break;
                    case "enter": do_dymku = true; break;
                    case "exit": do_dymku = false; break;
                    case "dt": Time.deltaTime = x(); break;
                    case "wait": czekaj = x(); break;
                    case "click": klik.Add(c[1]); break;
                    default:
                        // The letter check keeps numeric words such as "1" out, since
                        // Enum.TryParse would turn them into a KeyCode by value.
                        if (!char.IsLetter(s[0]) || !Enum.TryParse(s, out KeyCode k)) throw new FormatException();
                        Input.keys.Add(k); //klawisz wciśnięty w tej klatce
                        break;
                }
            }
            catch (Exception)
            {
                Console.WriteLine("nieznane słowo: " + s);
            }
        }
        // Clicks run only in the first frame, after Update. A level they load is built at the end
        // of that frame.
        klatka(() => przyciski(klik));
        // Extra frames = round(wait / deltaTime). For example, 0.5 / (1/60) = 30. 0.5 / 0.2 = 2.5
        // gives 2, because MathF.Round rounds halves to even.
        for (int i = (int)MathF.Round(czekaj / Time.deltaTime); i > 0; i--) klatka(null);
        return widok();
    }

    void klatka(Action przyciski) //klatka silnika z kontrolerem bohatera
    {
        if (bohater != null)
        {
            var k = bohater.GetComponent<CharacterController>();
            // ziemia and vy keep their last values across lines and are written before every
            // frame, including wait frames.
            k.isGrounded = ziemia;
            k.velocity = new Vector3(0, vy, 0);
        }
        Engine.Frame(fizyka, przyciski);
    }

    void fizyka() //krok fizyki: wiadomości wyzwalacza dymka dla bohatera
    {
        if (bohater == null) return;
        var kolizja = dymek.GetComponent<Collider>();
        // Each physics step sends one message: Enter on the first step after enter, Exit on the
        // first step after exit, and Stay while inside. A frame may hold no physics step, so the
        // message can come a frame later.
        if (do_dymku && !w_dymku) bohater.SendMessage("OnTriggerEnter", kolizja);
        else if (!do_dymku && w_dymku) bohater.SendMessage("OnTriggerExit", kolizja);
        else if (w_dymku) bohater.SendMessage("OnTriggerStay", kolizja);
        // This is updated after the message, so each change sends Enter or Exit only once.
        w_dymku = do_dymku;
    }

    void przyciski(List<string> klik) //przyciski poziomu wywołują publiczne metody gra
    {
        foreach (var k in klik)
        {
            var c = k.Split(':', 2);
            var g = UnityEngine.Object.FindObjectOfType<gra>();
            var m = typeof(gra).GetMethod(c[0]);
            // The parameter count must match the text after ':'. "zmien_poziom:gra" passes one
            // string and "login" passes none.
            if (g == null || m == null || m.GetParameters().Length != c.Length - 1) Console.WriteLine("brak przycisku: " + k);
            else m.Invoke(g, c.Length > 1 ? new object[] { c[1] } : null);
        }
    }

    string widok() //co widzi gracz
    {
        var w = Application.loadedLevelName;
        if (bohater == null) return w;
        var an = bohater.GetComponent<Animator>();
        var napis = dymek.GetComponentInChildren<TextMesh>();
        var t = licznik.GetComponent<Text>();
        var kolor = t.color == Color.red ? "red" : t.color == Color.yellow ? "yellow" : t.color == Color.green ? "green" : "-";
        w += $" | dymek: {dymek.GetComponentInChildren<SpriteRenderer>().enabled}, napis: {dymek.GetComponentInChildren<MeshRenderer>().enabled} \"{napis.text}\" {napis.characterSize}"
            + $" | specjalny: {specjalny.GetComponent<SpriteRenderer>().enabled}"
            + $" | miecz: {(bohater.GetComponent<animacje>().miecz_atak.GetComponent<Renderer>().enabled ? "atak" : "idle")}"
            + $" | MODE={an.bools.GetValueOrDefault("MODE")} GROUNDED={an.bools.GetValueOrDefault("GROUNDED")}"
            + $" speed={an.floats.GetValueOrDefault("speed")} FORCE={an.floats.GetValueOrDefault("FORCE")}"
            + $" | wyzwalacze: {string.Join(",", an.triggers)} | fps: \"{t.text}\" {kolor}";
        // Triggers are cleared after each view, so a line shows only the triggers fired during its
        // own frames.
        an.triggers.Clear();
        return w;
    }
}
