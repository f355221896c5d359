// Does the engine's part: builds one scene in code, then runs a frame of 0.1 s for each line of
// standard input. A line holds the KeyCode names held in that frame and these words:
// "hit TAG" (the Player's controller touches a surface tagged TAG), "enter TAG" (the Player walks
// into a FootstepsTrigger zone tagged TAG) and "at X Z" (the Walker stands at X, Z).
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

new GameObject("Camera") { tag = "MainCamera" }.AddComponent<Camera>();

GameObject player = new GameObject("Player");
PlayerStatSystem sheet = player.AddComponent<PlayerStatSystem>();
sheet.myClass = args.Length > 0 ? args[0] : "None";
sheet.stats = new[] { 10, 10, 10, 10, 10, 10, 10 };
sheet.bloodNeedPerLv = new[] { 250, 250, 250, 250, 250 };
player.AddComponent<AudioSource>();
player.AddComponent<AudioSource>();
Footsteps footsteps = player.AddComponent<Footsteps>();
footsteps.stepGrass = Clips("grass");
footsteps.stepWood = Clips("wood");
footsteps.stepConcrete = Clips("concrete");
Collider playerCollider = player.AddComponent<Collider>();

// A 100 by 100 terrain whose alphamap has five columns of cells, layer n heaviest in column n.
TerrainData terrainData = new TerrainData { size = new Vector3(100, 0, 100), alphamapResolution = 5 };
float[,,] weights = new float[5, 5, 5];
for (int y = 0; y < 5; y++)
    for (int x = 0; x < 5; x++)
        weights[y, x, x] = 1;
terrainData.SetAlphamaps(0, 0, weights);
new GameObject("Terrain").AddComponent<Terrain>().terrainData = terrainData;

GameObject walker = new GameObject("Walker");
walker.transform.position = new Vector3(50, 0, 50);
TerrainSurface surface = walker.AddComponent<TerrainSurface>();
surface.audioSource = walker.AddComponent<AudioSource>();
surface.stepGrass = Clips("grass");
surface.stepWood = Clips("wood");
surface.stepConcrete = Clips("concrete");

string line;
while ((line = Console.ReadLine()) != null)
{
    List<KeyCode> keys = new List<KeyCode>();
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    for (int i = 0; i < words.Length; i++)
    {
        if (words[i] == "hit")
            player.SendMessage("OnControllerColliderHit", new ControllerColliderHit { gameObject = new GameObject("Surface") { tag = words[++i] } });
        else if (words[i] == "enter")
        {
            GameObject zone = new GameObject("Zone") { tag = words[++i] };
            zone.AddComponent<FootstepsTrigger>();
            zone.SendMessage("OnTriggerEnter", playerCollider);
        }
        else if (words[i] == "at")
            walker.transform.position = new Vector3(float.Parse(words[++i], CultureInfo.InvariantCulture), 0, float.Parse(words[++i], CultureInfo.InvariantCulture));
        else
            keys.Add(Enum.Parse<KeyCode>(words[i]));
    }
    Engine.Frame(0.1F, keys.ToArray());
}

Console.WriteLine($"class {sheet.myClass}, stats {string.Join(" ", sheet.stats)}, healthMax {sheet.healthMax}, level {sheet.levelCur}, blood {sheet.bloodCur}, groundType {footsteps.groundType}");

static AudioClip[] Clips(string set) => new[] { new AudioClip { name = set + "1" }, new AudioClip { name = set + "2" } };
