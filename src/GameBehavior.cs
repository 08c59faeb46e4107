/*
 * Sets the object named "Asteroid" moving with a random velocity at start. Each physics step it
 * then wraps the asteroids object to the opposite edge once it drifts past a margin outside the
 * camera's view. The view bounds come from the orthographic size and aspect, recomputed every
 * step.
 */
using UnityEngine;

public class GameBehavior : MonoBehaviour
{
    public float asteroidSpeed;
    public GameObject asteroids;
    private Camera mainCam;
    private Rigidbody2D rb;

    /// <summary>
    /// Default set at construction; a value saved on the component in the scene replaces it.
    /// </summary>
    public GameBehavior()
    {
        asteroidSpeed = 0.5f;
    }

    private void Start()
    {
        mainCam = Camera.main;
        AsteroidMovement();
    }

    private void FixedUpdate()
    {
        CheckPosition();
    }

    private void AsteroidMovement() {
        // The lookup is by object name, so the scene needs an object called "Asteroid" with a
        // Rigidbody2D.
        rb = GameObject.Find("Asteroid").GetComponent<Rigidbody2D>();
        rb.velocity = RandomVector(-5, 5);
        Debug.Log(rb.velocity);
    }

    public void CheckPosition()
    {
        float ySize = mainCam.orthographicSize * 2f; float xSize = ySize * mainCam.aspect;
        float xLimit = xSize / 2f; float xLimitMin = xLimit * -1; float yLimit = ySize / 2f; float yLimitMin = yLimit * -1;
        // The object is placed 1.25 beyond the far edge, inside the 2 margin, so it isn't wrapped
        // straight back. With xLimit 8, passing 10 moves it to -9.25, which is above the -10
        // threshold.
        if (asteroids.transform.position.x > xLimit + 2) { asteroids.transform.position = new Vector2(xLimitMin - 1.25f, asteroids.transform.position.y); }
        if (asteroids.transform.position.x < xLimitMin - 2) { asteroids.transform.position = new Vector2(xLimit + 1.25f, asteroids.transform.position.y); }
        if (asteroids.transform.position.y > yLimit + 2) { asteroids.transform.position = new Vector2(asteroids.transform.position.x, yLimitMin - 1.25f); }
        if (asteroids.transform.position.y < yLimitMin - 2) { asteroids.transform.position = new Vector2(asteroids.transform.position.x, yLimit + 1.25f); }
    }

    /// <summary>
    /// Unity's float Random.Range includes both ends, so each component falls in [min, max]. Called
    /// with -5 and 5, this gives speeds up to about 7 diagonally.
    /// </summary>
    private Vector2 RandomVector(float min, float max)
    {
        float x = Random.Range(min, max);
        float y = Random.Range(min, max);
        return new Vector2(x, y);
    }
}
