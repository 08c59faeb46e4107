/*
 * Drives a Mirror networked ship. Only the owning client's instance reads input, applies rotation
 * and thrust, and wraps the ship across screen edges. Pressing Space fires a bullet prefab at the
 * ship's position and rotation. The bullet then launches itself along that facing, because it
 * pushes along its own up direction.
 */
using Mirror;
using UnityEngine;

public class PlayerBehavior : NetworkBehaviour
{
    public float accelerationSpeed;
    public float rotateSpeed;
    public GameObject bullet;
    private Rigidbody2D rb;
    private Camera mainCam;

    /// <summary>
    /// Defaults set at construction; values saved on the component in the scene replace them.
    /// </summary>
    public PlayerBehavior()
    {
        accelerationSpeed = 2f;
        rotateSpeed = 0.1f;
    }

    private void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        mainCam = Camera.main;
    }

    private void FixedUpdate()
    {
        // Remote copies of the ship skip this, so each client moves and wraps only its own ship.
        if (isLocalPlayer) {
            ShipMovement();
            CheckPosition();
        }
    }

    private void Update()
    {
        // Key presses are read in Update, since FixedUpdate can skip or repeat frames and lose a
        // GetKeyDown.
        if (isLocalPlayer && Input.GetKeyDown(KeyCode.Space)) { ShootBullet(); }
    }

    private void ShootBullet()
    {
        Instantiate(bullet, new Vector2(transform.position.x, transform.position.y), transform.rotation);
    }

    private void ShipMovement()
    {
        // The raw axis gives -1, 0 or 1, so the turn is 0.1 degrees per physics step. The sign is
        // flipped so that right turns clockwise.
        float x = Input.GetAxisRaw("Horizontal") * rotateSpeed;
        transform.Rotate(0, 0, -x);
        float y = Input.GetAxis("Vertical");
        rb.AddRelativeForce(Vector3.up * accelerationSpeed * y);
    }

    public void CheckPosition() {
        float ySize = mainCam.orthographicSize * 2f; float xSize = ySize * mainCam.aspect;
        float xLimit = xSize / 2f; float xLimitMin = xLimit * -1; float yLimit = ySize / 2f; float yLimitMin = yLimit * -1;
        // The ship wraps to exactly the opposite edge once it is 0.75 outside the view. With
        // xLimit 8, passing 8.75 lands it at -8, which sits inside the -8.75 threshold, so it is
        // not wrapped again.
        if (transform.position.x > xLimit + 0.75) { transform.position = new Vector2(xLimitMin, transform.position.y); }
        if (transform.position.x < xLimitMin - 0.75) { transform.position = new Vector2(xLimit, transform.position.y); }
        if (transform.position.y > yLimit + 0.75) { transform.position = new Vector2(transform.position.x, yLimitMin); }
        if (transform.position.y < yLimitMin - 0.75) { transform.position = new Vector2(transform.position.x, yLimit); }
    }
}
