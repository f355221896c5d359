/*
 * Picks footstep clips from the dominant terrain texture under the object and plays them on one
 * AudioSource while movement input is held. Update samples the active terrain's splat map at the
 * object's position and picks a random clip for that layer. It also tracks how long input has been
 * held and sets step timing for walking or running with Left Shift. The Start coroutine reads
 * these shared fields in a loop and plays two steps per cycle with randomized volume and pitch.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class TerrainSurface : MonoBehaviour
{
    public AudioClip[] stepWood;
    public AudioClip[] stepGrass;
    public AudioClip[] stepConcrete;
    public float delayBeforeSteps;
    public float delayBetweenSteps;
    public float audioStepLength;
    public float isPlayerWalking;
    public float walkingSpeed;
    public float runningSpeed;
    public float footAudioRandomness;
    public float soundEffectPitchRandomness;
    public AudioSource audioSource;
    public AudioClip audioClip;
    public bool isRunning;
    
    public static float[] GetTextureMix(UnityEngine.Vector3 worldPos)
    {
        // An active terrain must exist, because this reads Terrain.activeTerrain rather than a
        // field.
        UnityEngine.Terrain terrain = UnityEngine.Terrain.activeTerrain;
        UnityEngine.TerrainData terrainData = terrain.terrainData;
        UnityEngine.Vector3 pos = terrain.transform.position;
        // The position is made relative to the terrain, scaled to alphamap cells and truncated by
        // the int cast. For example, a terrain at x 0 that is 100 units wide with a 512-wide
        // alphamap maps x 50 to cell 256.
        int mapX = ((int)((((worldPos.x - pos.x) / terrainData.size.x) * terrainData.alphamapWidth)));
        int mapZ = ((int)((((worldPos.z - pos.z) / terrainData.size.z) * terrainData.alphamapHeight)));
        float[,,] splatmapData = terrainData.GetAlphamaps(mapX, mapZ, 1, 1);
        // The third dimension of the 1×1 block holds one weight per terrain layer.
        float[] cellMix = new float[(splatmapData.GetUpperBound(2) + 1)];
        int n;
        for (n = 0; n < cellMix.Length; n++) cellMix[n] = splatmapData[0,0,n];
        return cellMix;
    }
    
    public static int GetMainTexture(UnityEngine.Vector3 worldPos)
    {
        float[] mix = GetTextureMix(worldPos);
        float maxMix = 0;
        int n = 0;
        int mixIndex = 0;
        // Keeps the first index with the largest weight. If every weight is 0 the result is 0,
        // which Update treats as grass.
        while (n < mix.Length)
        {
            if (mix[n] > maxMix)
            {
                mixIndex = n;
                maxMix = mix[n];
            }
            n++;
        }
        return mixIndex;
    }
    
    public virtual void Update()
    {
        int n = GetMainTexture(this.gameObject.transform.position);
        // Layers 0, 3 and 4 give grass, 1 gives wood and 2 gives concrete. Any other index keeps
        // the previous clip. A new clip is drawn every frame, so a step plays whichever clip was
        // drawn last.
        if (n == 0)
        {
            this.audioClip = this.stepGrass[UnityEngine.Random.Range(0, this.stepGrass.Length)];

        }
        if (n == 1)
        {
            this.audioClip = this.stepWood[UnityEngine.Random.Range(0, this.stepWood.Length)];

        }
        if (n == 2)
        {
            this.audioClip = this.stepConcrete[UnityEngine.Random.Range(0, this.stepConcrete.Length)];

        }
        if (n == 3)
        {
            this.audioClip = this.stepGrass[UnityEngine.Random.Range(0, this.stepGrass.Length)];

        }
        if (n == 4)
        {
            this.audioClip = this.stepGrass[UnityEngine.Random.Range(0, this.stepGrass.Length)];
        }
        if ((Input.GetButton("Horizontal") || Input.GetButton("Vertical")))
        {
            this.isPlayerWalking += Time.deltaTime;
        }
        else
        {
            this.isPlayerWalking = 0;
        }
        if (Input.GetKeyDown(KeyCode.LeftShift))
        {
            this.isRunning = true;
        }
        if (Input.GetKeyUp(KeyCode.LeftShift))
        {
            this.isRunning = false;
        }
        if (this.isRunning)
        {
            // Both waits use one interval: 0.225 when running and 0.45 when walking. A pair
            // therefore takes 0.2 + 0.225 + 0.225 = 0.65 seconds when running against 1.1 when
            // walking. Either branch overwrites the constructor's audioStepLength of 0.6 on every
            // frame.
            this.delayBetweenSteps = this.runningSpeed;

            this.audioStepLength = this.runningSpeed;

        }
        else
        {
            this.delayBetweenSteps = this.walkingSpeed;

            this.audioStepLength = this.walkingSpeed;
        }
    }
    
    public virtual IEnumerator Start()
    {
        while (true)
        {
            if (this.isPlayerWalking >= 0.2F)
            {
                yield return new UnityEngine.WaitForSeconds(this.delayBeforeSteps);
                // The delays are read at each wait, so a Shift change takes effect from the next
                // wait.
                this.audioSource.clip = this.audioClip;

                this.audioSource.volume = UnityEngine.Random.Range((0.4F - this.footAudioRandomness), (0.4F + this.footAudioRandomness));

                this.audioSource.pitch = UnityEngine.Random.Range((1F - this.soundEffectPitchRandomness), (1F + this.soundEffectPitchRandomness));
                this.audioSource.Play();

                // If input was released during the first wait, the second step is skipped and the
                // loop restarts after a frame.
                if (0 == this.isPlayerWalking)
                {
                    yield return null;
                    continue;
                }
                yield return new UnityEngine.WaitForSeconds(this.delayBetweenSteps);
                this.audioSource.clip = this.audioClip;
                this.audioSource.volume = UnityEngine.Random.Range((0.4F - this.footAudioRandomness), (0.4F + this.footAudioRandomness));
                this.audioSource.pitch = UnityEngine.Random.Range((1F - this.soundEffectPitchRandomness), (1F + this.soundEffectPitchRandomness));
                this.audioSource.Play();
                yield return new UnityEngine.WaitForSeconds(this.audioStepLength);
                if (0 == this.isPlayerWalking)
                {
                    yield return null;
                }
            }
            else
            {
                // Yielding a frame while idle keeps the endless loop from freezing the game.
                yield return null;
            }
        }
    }
    
    public TerrainSurface() 
    {
        this.delayBeforeSteps = 0.2F;
        this.delayBetweenSteps = 0.45F;
        this.audioStepLength = 0.6F;
        this.walkingSpeed = 0.45F;
        this.runningSpeed = 0.225F;
        this.footAudioRandomness = 0.1F;
        this.soundEffectPitchRandomness = 0.05F;
    }
}
