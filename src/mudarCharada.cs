/*
 * Sits on a riddle trigger. When the hero enters, it sets the Charada component on the object
 * named Charadas to show riddle numeroCharada; a value outside 1 to 5 leaves that sprite
 * unchanged.
 */
using UnityEngine;

public class mudarCharada : MonoBehaviour {

    public GameObject objetoCharada;
    public int numeroCharada;

    void OnTriggerEnter2D(Collider2D collision)
    {

        var Trigger_Layer = LayerMask.LayerToName(collision.gameObject.layer);

        Charada aux = objetoCharada.GetComponent<Charada>();

        if (Trigger_Layer == "Heroi")
        {
            aux.charadaEscolhida = numeroCharada;
        }
    }
    void Start ()
    {
        objetoCharada = GameObject.Find("Charadas");

    }

    // Update is called once per frame
    void Update () {
	
	}
}
