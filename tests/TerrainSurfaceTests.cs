/*
 * Checks TerrainSurface against a terrain with a two by two alphamap of three layers. It tests
 * which layer GetMainTexture picks at a point, which clip set walking plays on the walker's single
 * AudioSource, and the step timings that LeftShift switches.
 */
using UnityEngine;
using Xunit;

public class TerrainSurfaceTests
{
    /// <summary>A 100 by 100 terrain at (100, 0, 100) with two by two cells of three layers each.</summary>
    static TerrainSurface Walker()
    {
        Engine.Clear();
        TerrainData terrainData = new TerrainData { size = new Vector3(100, 0, 100), alphamapResolution = 2 };
        terrainData.SetAlphamaps(0, 0, new float[,,]
        {
            { { 0.2F, 0.5F, 0.3F }, { 0.4F, 0.2F, 0.4F } },
            { { 0.1F, 0.1F, 0.8F }, { 0, 0, 0 } },
        });
        Terrain terrain = new GameObject("Terrain").AddComponent<Terrain>();
        terrain.terrainData = terrainData;
        terrain.transform.position = new Vector3(100, 0, 100);
        GameObject walker = new GameObject("Walker");
        walker.transform.position = new Vector3(110, 0, 110);
        TerrainSurface surface = walker.AddComponent<TerrainSurface>();
        surface.audioSource = walker.AddComponent<AudioSource>();
        surface.stepGrass = new[] { new AudioClip { name = "grass1" } };
        surface.stepWood = new[] { new AudioClip { name = "wood1" } };
        surface.stepConcrete = new[] { new AudioClip { name = "concrete1" } };
        return surface;
    }

    [Theory]
    [InlineData(110, 110, 1)]
    [InlineData(160, 110, 0)]
    [InlineData(110, 160, 2)]
    public void TheMainTextureIsTheHeaviestLayerAndTheLowerOnATie(float x, float z, int layer)
    {
        Walker();
        Assert.Equal(layer, TerrainSurface.GetMainTexture(new Vector3(x, 0, z)));
    }

    [Theory]
    [InlineData(160, 110, "grass1")]
    [InlineData(110, 110, "wood1")]
    [InlineData(110, 160, "concrete1")]
    public void WalkingPlaysTheMainTexturesStepsOnTheOneAudioSource(float x, float z, string clip)
    {
        Walker().transform.position = new Vector3(x, 0, z);
        string[] played = FootstepsTests.Played(() => FootstepsTests.Walk(10, KeyCode.W));
        Assert.Equal(2, played.Length);
        Assert.All(played, line => Assert.StartsWith("Walker plays " + clip, line));
    }

    [Fact]
    public void LeftShiftRunsAndItsReleaseWalks()
    {
        TerrainSurface surface = Walker();
        surface.runningSpeed = 0.3F;
        // While LeftShift is held, both timings must equal runningSpeed. In the frame after it is
        // released, both must read 0.45.
        Engine.Frame(0.1F, KeyCode.LeftShift);
        Assert.Equal(0.3F, surface.delayBetweenSteps);
        Assert.Equal(0.3F, surface.audioStepLength);
        Engine.Frame(0.1F);
        Assert.Equal(0.45F, surface.delayBetweenSteps);
        Assert.Equal(0.45F, surface.audioStepLength);
    }
}
