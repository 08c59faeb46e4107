// Plays Unity's part: the scene, the keyboard from standard input, the frames.
using System;
using System.Linq;
using UnityEngine;

public static class Example
{
    /// <summary>
    /// Must run before Play: it clears the static scene and sets Camera.main.
    /// </summary>
    public static void BuildScene()
    {
        Scene.objects.Clear();
        // Half-height 5 at 16:9 describes a view 10 units high and about 17.8 wide.
        Camera.main = new() { orthographicSize = 5, aspect = 16f / 9 };
        var asteroid = new GameObject("Asteroid");
        asteroid.AddComponent<Rigidbody2D>();
        asteroid.AddComponent<CircleCollider2D>();
        asteroid.AddComponent<GameBehavior>().asteroids = asteroid;
        var bullet = new GameObject("Bullet");
        // The constructor already added the bullet to the scene. Once removed, it stays a template
        // that gets no frame messages and is not printed, while its Instantiate copies join the
        // scene.
        Scene.objects.Remove(bullet);
        bullet.AddComponent<Rigidbody2D>();
        bullet.AddComponent<CircleCollider2D>().radius = 0.1f;
        bullet.AddComponent<BulletBehavior>();
        foreach (var local in new[] { true, false })
        {
            var ship = new GameObject(local ? "LocalShip" : "OtherShip");
            ship.transform.position = new Vector2(local ? -5 : 5, -3);
            ship.AddComponent<Rigidbody2D>();
            var player = ship.AddComponent<PlayerBehavior>();
            player.bullet = bullet;
            player.isLocalPlayer = local;
        }
    }

    public static void Play(float horizontal, float vertical, bool space, int frames)
    {
        Input.horizontal = horizontal;
        Input.vertical = vertical;
        for (int frame = 0; frame < frames; frame++)
        {
            // Space counts as pressed only on the first frame, so each call gives at most one key
            // press.
            Input.keyDown = space && frame == 0 ? KeyCode.Space : null;
            Scene.PlayFrame();
        }
    }

    public static void Main()
    {
        BuildScene();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Each line holds four numbers: horizontal, vertical, 1 for Space, and a frame count.
            // For example, "1 0 0 900" holds horizontal at 1 for 900 frames, and a line with fewer
            // than four numbers throws.
            var v = line.Split(' ').Select(float.Parse).ToArray();
            Play(v[0], v[1], v[2] == 1, (int)v[3]);
            foreach (var o in Scene.objects)
            {
                Console.WriteLine($"{o.name} {o.transform.position} {o.transform.rotation.angle:F1}");
            }
        }
    }
}
