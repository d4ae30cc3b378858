/*
 * Moves each hurdle along its local back axis every frame and destroys it when it touches anything
 * tagged "Destroyer".
 */
using UnityEngine;

public class HurdleMove : MonoBehaviour
{
    public float speed;

    void Update()
    {
        // The step is per frame rather than per second: speed times timeScale, so a pause stops
        // it.
        transform.Translate(Vector3.back * Time.timeScale * speed);

        if (Application.loadedLevelName == "MainMenu")
        {
            transform.LookAt(lookAt);
        }
    }

    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Destroyer")
        {
            Destroy(gameObject);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Destroyer")
        {
            Destroy(gameObject);
        }
    }

    public Transform lookAt;
}
