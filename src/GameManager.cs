/*
 * Keeps the puzzle state on the hero object. Touching objects on the Sinais layer counts up sinal,
 * and Placas records in registroPlaca1 to 3 which symbol was stepped on at each count. Two seconds
 * after sinal reaches 3, Eventos checks the three records. A known combination plays the success
 * sound and brings night, the cave and moved portal, or the Portal (1) sprite; any other
 * combination plays the failure sound. Other layers show the riddle panel, teleport the hero or
 * load the Fim scene.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

    public int sinal;
    public float cronometroEvento;

    public int registroPlaca1;
    public int registroPlaca2;
    public int registroPlaca3;

    public AudioClip sucesso;
    public AudioClip falha;
    public AudioClip etapa;

    public GameObject spriteNoite;
    public GameObject spriteCharadas;
    public GameObject spriteCaverna;
    public GameObject spritePortal;

    public GameObject portal;

    /// <summary>
    /// Only the alpha differs: 0 hides a sprite, 0.6 gives the night overlay and 1 shows the sprite
    /// fully.
    /// </summary>
    private Color transparente = new Color(1f, 1f, 1f, 0f);
    private Color noturno = new Color(1f, 1f, 1f, 0.6f);
    private Color visivel = new Color(1f, 1f, 1f, 1f);

    public bool ativaCronometroCharada;
    public float cronometroCharada;

    private Vector3 posicaoFinalPortal = new Vector3(-0.88f, -5.02f, 0f);

    public bool ativaCaverna;
    public bool ativaNoite;
    
    private Vector3 portalPrimario = new Vector3(3.611269f, -2.657825f, 0f);
    private Vector3 portalSecundario = new Vector3(-0.69f, -6.53f, 0f);

    void OnTriggerEnter2D(Collider2D collision)
    {

        // Each contact is routed by the name of the other object's layer, and a layer not listed
        // below is ignored.
        var Trigger_Layer = LayerMask.LayerToName(collision.gameObject.layer);

        if (Trigger_Layer == "Sinais")
        {
            // Stops at 3, so a signal touched while the check is pending changes nothing.
            if (sinal < 3)
            {
                sinal++;
                AudioSource.PlayClipAtPoint(etapa,this.transform.position);
            }
        }
        else if (Trigger_Layer == "Charadas")
        {
            spriteCharadas.GetComponent<SpriteRenderer>().color = visivel;
            // Touching another riddle while one is showing restarts the four seconds.
            ativaCronometroCharada = true;
            cronometroCharada = 0;
        }
        else if (Trigger_Layer == "Portal")
        {
            this.transform.position = portalPrimario;
        }
        else if (Trigger_Layer == "Portal 2")
        {
            this.transform.position = portalSecundario;
        }else if(Trigger_Layer == "Fim"){
			Application.LoadLevel ("Fim");
		}
    }

    void Start()
    {
        // LimpaInterface is what finds Noite, Charadas and Portal (1) by name, so it must run
        // before EtapaEventos or Eventos read those fields.
        LimpaInterface();
        portal = GameObject.Find("Portal");
        
    }

    void Update()
    {
        EtapaEventos();
    }

    public void LimpaInterface()
    {
        spriteNoite = GameObject.Find("Noite");
        spriteNoite.GetComponent<SpriteRenderer>().color = transparente;

        spriteCharadas = GameObject.Find("Charadas");
        spriteCharadas.GetComponent<SpriteRenderer>().color = transparente;

		spritePortal = GameObject.Find ("Portal (1)");
		spritePortal.GetComponent<SpriteRenderer> ().color = transparente;



    }

    public void EtapaEventos()
    {

        // The two-second wait starts once the third signal is counted. Eventos then runs once, and
        // setting sinal back to 0 makes Placas wipe the plate records on its next Update.
        if (sinal == 3)
        {
            cronometroEvento += Time.deltaTime;

            if (cronometroEvento > 2)
            {
                Eventos();
                sinal = 0;
                cronometroEvento = 0;
            }

        }

        if (ativaCronometroCharada)
        {
            cronometroCharada += Time.deltaTime;

            if (cronometroCharada > 4)
            {
                spriteCharadas.GetComponent<SpriteRenderer>().color = transparente;
                ativaCronometroCharada = false;
                cronometroCharada = 0;
            }

        }



    }

    public void Eventos()
    {
        // All three records are compared together. For example, 2,2,2 gives night, 3,1,3 gives the
        // cave, and 1,3,2 counts only once ativaNoite is set; without night it plays the failure
        // sound.
        if ((registroPlaca1 == 2 && registroPlaca2 == 2 && registroPlaca3 == 2) ||
            (registroPlaca1 == 3 && registroPlaca2 == 1 && registroPlaca3 == 3)||
            (ativaNoite && registroPlaca1 == 1 && registroPlaca2 == 3 && registroPlaca3 == 2) )
        {
            //Noite
            if (registroPlaca1 == 2 && registroPlaca2 == 2 && registroPlaca3 == 2)
            {

                AudioSource.PlayClipAtPoint(sucesso, this.transform.position);
                eventoAnoitecer();
                // ativaNoite stays set after a night result, which is what later lets 1,3,2
                // succeed.
                ativaNoite = true;
            }

            //Caverna
            if (registroPlaca1 == 3 && registroPlaca2 == 1 && registroPlaca3 == 3)
            {
                AudioSource.PlayClipAtPoint(sucesso, this.transform.position);
                eventoCaverna();
            }
			if (ativaNoite && registroPlaca1 == 1 && registroPlaca2 == 3 && registroPlaca3 == 2) {
				AudioSource.PlayClipAtPoint(sucesso, this.transform.position);
				spritePortal.GetComponent<SpriteRenderer> ().color = visivel;
			}
			
		} 
		
		else
        {
            AudioSource.PlayClipAtPoint(falha, this.transform.position);
        }
    }

    public void eventoAnoitecer()
    {
        spriteNoite.GetComponent<SpriteRenderer>().color = noturno;
    }

    public void eventoCaverna()
    {
        ativaCaverna = true;
        // mudarMontanha polls ativaCaverna and swaps its own sprite to the cave.
        portal.transform.position = posicaoFinalPortal;

    }
}
