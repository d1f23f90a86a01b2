/*
 * Sits on each floor plate. When the hero steps on it, the plate writes its symbol code
 * (placaEscolhida, 1 to 3) into the slot that matches how many signals have been touched. The code
 * goes both into the matching GameManager record and into the mudarSprite display of Placa 1, 2 or
 * 3. While sinal is 0, every plate keeps resetting the three displays to the default sprite and
 * the records to 0.
 */
using UnityEngine;

public class Placas : MonoBehaviour {

    public Sprite folha;
    public Sprite agua;
    public Sprite lua;

    public GameObject player;
    public GameObject placa1;   
    public GameObject placa2;
    public GameObject placa3;

    public int placaEscolhida;
    void OnTriggerEnter2D(Collider2D collision)
    {

        var Trigger_Layer = LayerMask.LayerToName(collision.gameObject.layer);
        // These components are looked up on every contact, so the hero must carry a GameManager
        // and each Placa object a mudarSprite.
        GameManager aux = player.GetComponent<GameManager>();
        mudarSprite placa1Aux = placa1.GetComponent<mudarSprite>();
        mudarSprite placa2Aux = placa2.GetComponent<mudarSprite>();
        mudarSprite placa3Aux = placa3.GetComponent<mudarSprite>();


        if (Trigger_Layer == "Heroi")
        {
            // When sinal is 0, stepping on a plate does nothing.
            switch (aux.sinal)
            {
                // The record and the display get the same code, so GameManager checks exactly the
                // symbol that mudarSprite shows.
                case 1:
                    if (placaEscolhida == 1)
                    {
                        placa1Aux.placa = 1;
                        aux.registroPlaca1 = 1;
                    }
                    else if (placaEscolhida == 2)
                    {
                        placa1Aux.placa = 2;
                        aux.registroPlaca1 = 2;
                    }
                    else if (placaEscolhida == 3)
                    {
                        placa1Aux.placa = 3;
                        aux.registroPlaca1 = 3;
                    }
                    break;
                // For example, after two signals sinal is 2, and stepping on a plate with
                // placaEscolhida 3 sets Placa 2 and registroPlaca2 to 3. Stepping on another plate
                // before the next signal overwrites that slot.
                case 2:
                    
                        if (placaEscolhida == 1)
                        {
                            placa2Aux.placa = 1;
                            aux.registroPlaca2 = 1;
                        }
                        else if (placaEscolhida == 2)
                        {
                            placa2Aux.placa = 2;
                            aux.registroPlaca2 = 2;
                        }
                        else if (placaEscolhida == 3)
                        {
                            placa2Aux.placa = 3;
                            aux.registroPlaca2 = 3;
                        }
                    
                    break;
                case 3:
                    
                        if (placaEscolhida == 1)
                        {
                            placa3Aux.placa = 1;
                            aux.registroPlaca3 = 1;
                        }
                        else if (placaEscolhida == 2)
                        {
                            placa3Aux.placa = 2;
                            aux.registroPlaca3 = 2;
                        }
                        else if (placaEscolhida == 3)
                        {
                            placa3Aux.placa = 3;
                            aux.registroPlaca3 = 3;
                        }
                    
                    break;
                        

            }
            
        }

    }

    void Start ()
    {
        // These objects are found by name, so the scene needs objects named exactly Heroi, Placa
        // 1, Placa 2 and Placa 3.
        player = GameObject.Find("Heroi");

        placa1 = GameObject.Find("Placa 1");
        placa2 = GameObject.Find("Placa 2");
        placa3 = GameObject.Find("Placa 3");
    }
	
	
	void Update ()
    {
        GameManager aux = player.GetComponent<GameManager>(); 


        // This runs every frame while sinal is 0, so the state at start and after each check stays
        // blank.
        if (aux.sinal == 0)
        {
            Reboot();  
        }

     

    }

    public void Reboot()
    {
        GameManager aux = player.GetComponent<GameManager>();
        mudarSprite placa1Aux = placa1.GetComponent<mudarSprite>();
        mudarSprite placa2Aux = placa2.GetComponent<mudarSprite>();
        mudarSprite placa3Aux = placa3.GetComponent<mudarSprite>();

        // Code 4 selects the padrao sprite in mudarSprite.
        placa1Aux.placa = 4;
        placa2Aux.placa = 4;
        placa3Aux.placa = 4;

        aux.registroPlaca1 = 0;
        aux.registroPlaca2 = 0;
        aux.registroPlaca3 = 0;

    }
}
