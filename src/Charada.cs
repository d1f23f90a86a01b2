/*
 * Shows one of five riddle sprites on this object's SpriteRenderer. The sprite is picked by
 * charadaEscolhida, which mudarCharada sets when the hero enters a riddle trigger.
 */
using UnityEngine;

public class Charada : MonoBehaviour
{

    public int charadaEscolhida;

    public Sprite charada1;
    public Sprite charada2;
    public Sprite charada3;
    public Sprite charada4;
    public Sprite charada5;


    void Start()
    {
       

    }

   
    void Update()
    {
        // This runs every frame, so a change to charadaEscolhida shows on the next frame. Any
        // value outside 1 to 5, including the initial 0, matches no case and leaves the current
        // sprite in place.
        switch (charadaEscolhida)
        {
            case 1:
                this.gameObject.GetComponent<SpriteRenderer>().sprite = charada1;
                break;
            case 2:
                this.gameObject.GetComponent<SpriteRenderer>().sprite = charada2;
                break;
            case 3:
                this.gameObject.GetComponent<SpriteRenderer>().sprite = charada3;
                break;
            case 4:
                this.gameObject.GetComponent<SpriteRenderer>().sprite = charada4;
                break;
            case 5:
                this.gameObject.GetComponent<SpriteRenderer>().sprite = charada5;
                break;
        }

    }
}
