/*
 * Checks the hero's GameManager each frame and swaps this object's sprite to caverna once
 * ativaCaverna is true.
 */
using UnityEngine;

public class mudarMontanha : MonoBehaviour {

    public GameObject player;
    public Sprite caverna;

	void Start ()
    {
        player = GameObject.Find("Heroi");
    }
	
	
	void Update ()
    {
        GameManager aux = player.GetComponent<GameManager>();


        if (aux.ativaCaverna)
        {
            this.gameObject.GetComponent<SpriteRenderer>().sprite = caverna;
        }

    }
}
