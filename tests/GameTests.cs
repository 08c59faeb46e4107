/*
 * Checks the ship, bullet and asteroid behaviours through the example scene. Each test rebuilds
 * the static scene with BuildScene, then drives frames with Play or sets positions directly. It
 * then compares formatted positions, rotations and velocities.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests
{
    private static Transform Of(string name) => GameObject.Find(name).transform;

    [Fact]
    public void LocalShipTurnsThrustsAndWrapsWhileTheOtherStaysPut()
    {
        Example.BuildScene();
        Example.Play(1, 0, false, 900);
        Example.Play(0, 1, false, 10);
        Assert.Equal("(-4.96, -3.00) (5.00, -3.00)", $"{Of("LocalShip").position} {Of("OtherShip").position}");
        Of("LocalShip").position = new Vector2(9.6f, -5.8f);
        Example.Play(0, 0, false, 1);
        // Starting from y -5.8, one frame is expected to wrap the ship to y 5.00, while x only
        // drifts from 9.6 to 9.61.
        Assert.Equal("(9.61, 5.00)", Of("LocalShip").position.ToString());
    }

    [Fact]
    public void SpaceSpawnsOneBulletAtTheLocalShipWithItsRotation()
    {
        Example.BuildScene();
        Example.Play(1, 0, false, 10);
        Example.Play(0, 0, true, 1);
        var bullet = Assert.Single(Scene.objects, o => o.name == "Bullet").transform;
        Assert.Equal((Of("LocalShip").position, Of("LocalShip").rotation), (bullet.position, bullet.rotation));
    }

    [Fact]
    public void BulletCoastsAlongItsFacingAndDiesAtAnEdgeOrOnTouch()
    {
        Example.BuildScene();
        // At -90 degrees the stub Quaternion turns up (0, 1) into (1, 0), since sin is -1 and cos
        // is 0, so the bullet's velocity is expected along +x.
        Of("LocalShip").rotation.angle = -90;
        Example.Play(0, 0, true, 5);
        Assert.Equal(7, GameObject.Find("Bullet").GetComponent<Rigidbody2D>().velocity.x, 3);
        Of("Bullet").position = new Vector2(8.8f, 0);
        Example.Play(0, 0, false, 2);
        Assert.Null(GameObject.Find("Bullet"));
        Example.Play(0, 0, true, 1);
        // With the centres 0 apart, the distance is under the radii sum of 0.1 + 0.5, so the next
        // frame sends the collision message.
        Of("Bullet").position = Of("Asteroid").position;
        Example.Play(0, 0, false, 1);
        Assert.Null(GameObject.Find("Bullet"));
    }

    [Fact]
    public void AsteroidGetsALoggedRandomVelocityAndWraps()
    {
        Example.BuildScene();
        var stdout = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        Example.Play(0, 0, false, 1);
        Console.SetOut(stdout);
        var body = GameObject.Find("Asteroid").GetComponent<Rigidbody2D>();
        Assert.NotEqual(0, body.velocity.x);
        // The first frame's only log line should be the velocity in two-decimal form.
        Assert.Equal(body.velocity + Environment.NewLine, log.ToString());
        body.velocity = default;
        Of("Asteroid").position = new Vector2(-10.8f, 7.1f);
        Example.Play(0, 0, false, 1);
        Assert.Equal("(-10.80, -6.25)", Of("Asteroid").position.ToString());
    }
}
