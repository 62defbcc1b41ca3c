/*
 * xUnit tests drive a Host frame by frame and read its status line by word index: 1 left angle, 3
 * right angle, 5 bullets, 7 shots, 9 tutorial, 11 port1, 13 oven. Run repeats one input line and
 * returns the last status split on spaces; at 0.1 seconds per frame, 20 frames make two seconds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so these run one after another in one class.
public class HostTests
{
    /// <summary>
    /// Frames must be at least 1, or status stays null and Split throws a NullReferenceException.
    /// </summary>
    static string[] Run(Host host, string line, int frames)
    {
        string status = null;
        for (int i = 0; i < frames; i++)
            status = host.Frame(line);
        return status.Split(' ');
    }

    [Fact]
    public void ArmsTiltWithTheirKeysAndEaseBack()
    {
        var host = new Host();
        var status = Run(host, "right", 20);
        Assert.InRange(double.Parse(status[3]), -160, -130);
        Assert.Equal("-90", status[1]);
        Assert.InRange(double.Parse(Run(host, "", 40)[3]), -92, -88);
        Assert.InRange(double.Parse(Run(host, "left", 20)[1]), -50, -20);
    }

    [Fact]
    public void UpFiresTwoBulletsEachIntervalWhileThereAreBullets()
    {
        var host = new Host();
        Assert.Equal("0", Run(host, "up right", 5)[7]);
        // Taken before the sixth frame so the test can require the two bullet clones to carry
        // exactly these arm rotations.
        var rotations = new[] { host.left.transform.rotation, host.right.transform.rotation };
        Assert.Equal(new[] { "4", "shots", "2" }, Run(host, "up right", 1)[5..8]);
        var bullets = GameObject.scene.Where(go => go.name == "bullet(Clone)").Select(go => go.transform).ToList();
        Assert.Equal(new[] { -1f, 1f }, bullets.Select(bullet => bullet.position.x));
        Assert.Equal(rotations, bullets.Select(bullet => bullet.rotation));
        // From 4 bullets, the remaining 4 fire over these 30 frames, leaving 0 bullets and 6
        // clones in the scene.
        Assert.Equal(new[] { "0", "shots", "6" }, Run(host, "up", 30)[5..8]);
    }

    [Fact]
    public void TutorialShowsAfterTwoSecondsAndClosesAfterFivePresses()
    {
        var host = new Host();
        // 19 frames are 1.9 seconds, still short of the two seconds reached on the 20th frame.
        Assert.Equal("False", Run(host, "", 19)[9]);
        Assert.Equal(new[] { "True", "port1", "True" }, Run(host, "", 1)[9..12]);
        // A key held for two frames is one press.
        for (int i = 0; i < 4; i++)
        {
            Run(host, "a", 2);
            Assert.Equal("True", Run(host, "", 1)[9]);
        }
        Run(host, "a", 1);
        Assert.Equal(new[] { "False", "port1", "False" }, Run(host, "", 30)[9..12]);
    }

    [Fact]
    public void OvenTagOpensTheOvenDialog()
    {
        var host = new Host();
        Assert.Equal("False", Run(host, "Rock", 1)[13]);
        Assert.Equal("True", Run(host, "Oven", 1)[13]);
        Run(host, "a", 1);
        Assert.Equal("True", Run(host, "", 1)[13]);
        Assert.Equal("False", Run(host, "a", 1)[13]);
        // With zero health points, the Oven tag leaves the oven dialog closed.
        Assert.Equal("False", Run(new Host(6, 0), "Oven", 1)[13]);
    }
}
