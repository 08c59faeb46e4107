/*
 * Moves a fired projectile: it gets a single push along its facing at start, and each physics step
 * removes it once it leaves the camera's view. Any collision also removes it.
 */
using UnityEngine;

public class BulletBehavior : MonoBehaviour
{
    private Camera mainCam;

    private void Start()
    {
        GetComponent<Rigidbody2D>().AddForce(transform.up * 350);
        mainCam = Camera.main;
    }

    private void FixedUpdate()
    {
        CheckPosition();
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        Destroy(this.gameObject);
    }

    private void CheckPosition()
    {
        float ySize = mainCam.orthographicSize * 2f; float xSize = ySize * mainCam.aspect;
        // The bounds assume a camera centred on the origin. For example, size 5 at aspect 1.6
        // keeps the bullet within x in [-8, 8] and y in [-5, 5].
        float xLimit = xSize / 2f; float xLimitMin = xLimit * -1; float yLimit = ySize / 2f; float yLimitMin = yLimit * -1;
        if (transform.position.x < xLimitMin || transform.position.x > xLimit || transform.position.y > yLimit || transform.position.y < yLimitMin)
        {
            Destroy(gameObject);
        }
    }
}
