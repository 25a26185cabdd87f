using UnityEngine;

public class animacje : MonoBehaviour
{
    Animator anim; //zewnętrzny dostęp do Animator bohatera
    public GameObject miecz_idle; //odnośnik do miecza podczas biegania
    public GameObject miecz_atak; //odnośnik do miecza podczas ataku
    CharacterController kontrola; //dostęp do kontrolera bohatera
    bool walka; //znacznik walki bohatera
    /// <summary>
    /// Hashes are computed once. Each string must match an Animator parameter name exactly.
    /// </summary>
    int AT1_Hash = Animator.StringToHash("AT1"); //animacja ataku
    int JUMP_IDLE_Hash = Animator.StringToHash("JUMP_IDLE"); //animacja skoku
    int SLIDE_Hash = Animator.StringToHash("SLIDE"); //animacja zsunięcia się
    int S1_Hash = Animator.StringToHash("S1"); //animacja ze skillem
    int S2_Hash = Animator.StringToHash("S2");
    int S3_Hash = Animator.StringToHash("S3");
    int S4_Hash = Animator.StringToHash("S4");
    int S5_Hash = Animator.StringToHash("S5");

    void Start ()
    {
        anim = GetComponent<Animator>(); //przypisanie do zmiennej komponentu Animator obiektu
        kontrola = GetComponent<CharacterController>(); //przypisanie do zmiennej kontrolera bohatera
    }

    void Update ()
    {
        if (Input.GetKeyDown(KeyCode.Tab)) //kiedy naciśnięto tabulator na klawiaturze
        {
            walka = !walka; //przełącz znacznik
            anim.SetBool("MODE", walka); //przekazanie animatorowi trybu walki
        }
        // isGrounded reflects the controller's last Move call, so jump and slide only start from
        // the ground.
        if (Input.GetKeyDown(KeyCode.Space) && kontrola.isGrounded) //kiedy bohater stoi na ziemi i naciśnięto spację
        {
            anim.SetTrigger(JUMP_IDLE_Hash); //włącz animację skoku
        }
        if (Input.GetKeyDown(KeyCode.LeftShift) && kontrola.isGrounded) //kiedy bohater stoi na ziemi i naciśnięto shift
        {
            anim.SetTrigger(SLIDE_Hash); //włącz animację zsunięcia się w dół
        }
        if(Input.GetKeyDown(KeyCode.Alpha1)) //kiedy naciśnięto 1 na klawiaturze
        {
            // A skill starts only while layer 0 is in exactly this state. In any other state the
            // key press is ignored and no trigger is queued.
            if (anim.GetCurrentAnimatorStateInfo (0).IsName("KASSIA_RIG|IDLE_OFF")) //kiedy aktywna jest animacja bez walki
            {
                anim.SetTrigger(S1_Hash); //animacja specjalna
            }
        }

        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            if (anim.GetCurrentAnimatorStateInfo(0).IsName("KASSIA_RIG|IDLE_OFF"))
            {
                anim.SetTrigger(S2_Hash);
            }
        }

        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            if (anim.GetCurrentAnimatorStateInfo(0).IsName("KASSIA_RIG|IDLE_OFF"))
            {
                anim.SetTrigger(S3_Hash);
            }
        }

        if (Input.GetKeyDown(KeyCode.Alpha4))
        {
            if (anim.GetCurrentAnimatorStateInfo(0).IsName("KASSIA_RIG|IDLE_OFF"))
            {
                anim.SetTrigger(S4_Hash);
            }
        }

        if (Input.GetKeyDown(KeyCode.Alpha5))
        {
            if (anim.GetCurrentAnimatorStateInfo(0).IsName("KASSIA_RIG|IDLE_OFF"))
            {
                anim.SetTrigger(S5_Hash);
            }
        }

        // Swords are swapped every frame from walka, and attack clicks count only in combat mode.
        if(walka) //kiedy pojawiła się walka
        {
            miecz_idle.GetComponent<Renderer>().enabled = false; //wyłącz renderowanie miecza biegowego
            miecz_atak.GetComponent<Renderer>().enabled = true; //włącz renderowanie miecza atakującego
            if (Input.GetMouseButtonDown(0)) //kiedy naciśnięto klawisz lewy myszy
            {
                anim.SetTrigger(AT1_Hash); //włącz animację uderzenia
            }
        }
        else
        {
            miecz_idle.GetComponent<Renderer>().enabled = true; //włącz renderowanie miecza biegowego
            miecz_atak.GetComponent<Renderer>().enabled = false; //wyłącz renderowanie miecza atakującego
        }
        if (kontrola.isGrounded) //kiedy bohater na ziemi
        {
            anim.SetBool("GROUNDED", true); //włącz animatorowi status bohatera na ziemi
        }
        else
        {
            anim.SetBool("GROUNDED", false); //wyłącz animatorowi status, że bohater znajduje się na ziemi
        }
        // Sums absolute axes, giving a range of 0 to 2. A full diagonal gives 1 + 1 = 2, not the
        // vector length of 1.41, so speed thresholds must allow for that.
        float movement = Mathf.Abs(Input.GetAxis("Vertical")) + Mathf.Abs(Input.GetAxis("Horizontal")); //oblicz wartość wektora poruszenia się bohatera
        anim.SetFloat("speed", movement); //przypisz animatorowi obliczoną wartość
        // Positive while rising, negative while falling.
        anim.SetFloat("FORCE", kontrola.velocity.y); //przypisz animatorowi prędkość w pionie
    }
}
