/*
 * Moves the hero each frame by translating its transform from the horizontal and vertical input
 * axes, scaled by velo and Time.deltaTime so that velo is a speed per second.
 */
using UnityEngine;

public class Heroi : MonoBehaviour {

    Rigidbody2D rb2d;
    public float velo;

	void Start () {
        rb2d = GetComponent<Rigidbody2D>();
    }
	
	void Update () {
        transform.Translate(Input.GetAxis("Horizontal") * velo * Time.deltaTime,
                            Input.GetAxis("Vertical") * velo * Time.deltaTime, 0f);
    }

    void FixedUpdate()
    {
        float movh = Input.GetAxis("Horizontal");
        float movv = Input.GetAxis("Vertical");

        Vector2 mov = new Vector2(movh, movv);

    }

}
