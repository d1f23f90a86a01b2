/*
 * Displays a plate's symbol. Placas writes a code into placa, and Update maps that code to a
 * sprite every frame: 1 is folha, 2 is lua, 3 is agua and 4 is padrao. Any other value, such as
 * the initial 0, keeps the current sprite.
 */
using UnityEngine;

public class mudarSprite : MonoBehaviour {

    public Sprite folha;
    public Sprite agua;
    public Sprite lua;
    public Sprite padrao;

    public int placa;

	void Start ()
    {
       

    }

   
    void Update()
    {

        switch (placa)
        {
            case 1:
                this.gameObject.GetComponent<SpriteRenderer>().sprite = folha;
                break;
            case 2:
                this.gameObject.GetComponent<SpriteRenderer>().sprite =lua;
                break;
            case 3:
                this.gameObject.GetComponent<SpriteRenderer>().sprite = agua;
                break;
            case 4:
                this.gameObject.GetComponent<SpriteRenderer>().sprite = padrao;
                break;
        }

    }
}
