/*
 * Checks the Footsteps script on a player that Player builds. Holding W for a second must play two
 * clips of the current floor's set through the two AudioSources, with volume and pitch inside
 * narrow ranges, while a one-frame tap or groundType 0 plays nothing. A controller hit, or entry
 * into a FootstepsTrigger zone, sets groundType from the tag, and other tags leave it alone.
 * Played captures standard output and Walk runs frames of 0.1 s. Each test starts with
 * Engine.Clear, because the scene is static and would otherwise carry objects over from earlier
 * tests.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class FootstepsTests
{
    /// <summary>
    /// Adds the two AudioSources before Footsteps so that first and second are the sources in the
    /// order added. The walking test expects each of them to end up holding a clip of the floor's
    /// set.
    /// </summary>
    static Footsteps Player(out AudioSource first, out AudioSource second)
    {
        Engine.Clear();
        new GameObject("Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        GameObject player = new GameObject("Player");
        first = player.AddComponent<AudioSource>();
        second = player.AddComponent<AudioSource>();
        Footsteps footsteps = player.AddComponent<Footsteps>();
        footsteps.stepGrass = Clips("grass");
        footsteps.stepWood = Clips("wood");
        footsteps.stepConcrete = Clips("concrete");
        player.AddComponent<Collider>();
        return footsteps;
    }

    static AudioClip[] Clips(string set) => new[] { new AudioClip { name = set + "1" }, new AudioClip { name = set + "2" } };

    /// <summary>The lines that AudioSource.Play writes while run runs.</summary>
    internal static string[] Played(Action run)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            run();
        }
        finally
        {
            Console.SetOut(console);
        }
        // Keeping only lines that contain " plays " drops whatever Debug.Log or print writes,
        // leaving the lines from AudioSource.Play.
        return output.ToString().Split('\n').Where(line => line.Contains(" plays ")).ToArray();
    }

    internal static void Walk(int frames, params KeyCode[] keys)
    {
        for (int n = 0; n < frames; n++) Engine.Frame(0.1F, keys);
    }

    [Theory]
    [InlineData(1, "grass")]
    [InlineData(2, "wood")]
    [InlineData(3, "concrete")]
    public void WalkingPlaysAPairOfTheFloorsClips(int groundType, string set)
    {
        Footsteps footsteps = Player(out AudioSource first, out AudioSource second);
        footsteps.groundType = groundType;
        // Ten frames of 0.1 s with W held make one second of walking, and the test expects exactly
        // two plays in it.
        string[] played = Played(() => Walk(10, KeyCode.W));
        Assert.Equal(2, played.Length);
        Assert.All(played, line => Assert.StartsWith("Player plays " + set, line));
        foreach (AudioSource source in new[] { first, second })
        {
            Assert.StartsWith(set, source.clip.name);
            Assert.InRange(source.volume, 0.3F, 0.5F);
            Assert.InRange(source.pitch, 0.95F, 1.05F);
        }
    }

    [Fact]
    public void ATapOrNoFloorPlaysNothing()
    {
        Footsteps footsteps = Player(out _, out _);
        footsteps.groundType = 1;
        Assert.Empty(Played(() =>
        {
            // W is held for a single frame and then released for ten frames, and this tap must
            // play no step.
            Walk(1, KeyCode.W);
            Walk(10);
        }));
        // Walking the same second that gives two plays on floors 1 to 3 must stay silent with
        // groundType 0.
        footsteps.groundType = 0;
        Assert.Empty(Played(() => Walk(10, KeyCode.W)));
    }

    [Theory]
    [InlineData("grassFloor", 1)]
    [InlineData("woodFloor", 2)]
    [InlineData("concreteFloor", 3)]
    [InlineData("Untagged", 5)]
    public void ACollisionSetsTheFloorByTheSurfacesTag(string tag, int groundType)
    {
        Footsteps footsteps = Player(out _, out _);
        // The test starts from 5, which none of the listed tags gives, so the Untagged case proves
        // that an unknown tag leaves groundType as it was.
        footsteps.groundType = 5;
        footsteps.gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit { gameObject = new GameObject("Surface") { tag = tag } });
        Assert.Equal(groundType, footsteps.groundType);
    }

    [Theory]
    [InlineData("grassFloor", 1)]
    [InlineData("woodFloor", 2)]
    [InlineData("concreteFloor", 3)]
    [InlineData("Untagged", 5)]
    public void ATriggerZoneSetsTheFloorByItsOwnTag(string tag, int groundType)
    {
        Footsteps footsteps = Player(out _, out _);
        footsteps.groundType = 5;
        GameObject zone = new GameObject("Zone") { tag = tag };
        zone.AddComponent<FootstepsTrigger>();
        zone.SendMessage("OnTriggerEnter", footsteps.GetComponent<Collider>());
        Assert.Equal(groundType, footsteps.groundType);

        // Another object's collider entering the same zone must not change the floor that the
        // player's entry set.
        Collider stone = new GameObject("Stone").AddComponent<Collider>();
        zone.SendMessage("OnTriggerEnter", stone);
        Assert.Equal(groundType, footsteps.groundType);
    }
}
