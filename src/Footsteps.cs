/*
 * Plays alternating footstep sounds while movement input is held, choosing grass, wood or concrete
 * clips by the current ground type. Update stores how long the Horizontal or Vertical button has
 * been held in isPlayerWalking. OnControllerColliderHit, or a FootstepsTrigger, sets groundType
 * from a floor tag. The Start coroutine polls both fields forever. Once input has been held for
 * 0.2 seconds on a known ground, it plays one step on the first AudioSource and one on the second,
 * then waits before the next pair.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Footsteps : MonoBehaviour
{
    public AudioClip[] stepWood;
    public AudioClip[] stepGrass;
    public AudioClip[] stepConcrete;
    public AudioSource footSource1;
    public AudioSource footSource2;
    public float delayBeforeSteps;
    public float delayBetweenSteps;
    public float audioStepLength;
    /// <summary>
    /// 1 is grass, 2 wood and 3 concrete. It starts at 0, so no steps play until a tagged floor or
    /// trigger sets it, and any other value keeps the coroutine idle.
    /// </summary>
    public int groundType;
    /// <summary>
    /// Seconds of continuous movement input. It is reset to 0 whenever no movement button is held.
    /// </summary>
    public float isPlayerWalking;
    public float footAudioRandomness;
    public float soundEffectPitchRandomness;

    public Footsteps()
    {
        // With these defaults one pair of steps takes 0.2 + 0.45 + 0.6 = 1.25 seconds.
        this.delayBeforeSteps = 0.2F;
        this.delayBetweenSteps = 0.45F;
        this.audioStepLength = 0.6F;
        this.footAudioRandomness = 0.1F;
        this.soundEffectPitchRandomness = 0.05F;
    }

    public virtual IEnumerator Start()
    {
        UnityEngine.Ray ray1 = Camera.main.ScreenPointToRay(Input.mousePosition);
        // The GameObject needs at least two AudioSource components, because the first two are
        // taken by index and fewer would throw.
        Component[] sources = GetComponents(typeof(UnityEngine.AudioSource));
        UnityEngine.AudioSource firstSource = (UnityEngine.AudioSource)sources[0];
        UnityEngine.AudioSource secondSource = (UnityEngine.AudioSource)sources[1];
        while (true)
        {
            // The three branches use the same 0.2-second threshold and differ only in ground type
            // and clip array.
            if ((this.isPlayerWalking >= 0.2F) && (this.groundType == 1))
            {
                yield return new UnityEngine.WaitForSeconds(this.delayBeforeSteps);
                // Random.Range with int bounds excludes the upper bound, which keeps the index
                // inside the array. An empty clip array still makes this indexing throw.
                firstSource.clip = this.stepGrass[UnityEngine.Random.Range(0, this.stepGrass.Length)];
                // With footAudioRandomness at 0.1 the volume lands between 0.3 and 0.5. With the
                // pitch randomness at 0.05 the pitch lands between 0.95 and 1.05.
                firstSource.volume = UnityEngine.Random.Range((0.4F - this.footAudioRandomness), (0.4F + this.footAudioRandomness));
                firstSource.pitch = UnityEngine.Random.Range((1F - this.soundEffectPitchRandomness), (1F + this.soundEffectPitchRandomness));
                firstSource.Play();
                // If input was released during the first wait, the second step is skipped and the
                // loop restarts after one frame.
                if (0 == this.isPlayerWalking)
                {
                    yield return null;
                    continue;
                }
                yield return new UnityEngine.WaitForSeconds(this.delayBetweenSteps);
                secondSource.clip = this.stepGrass[UnityEngine.Random.Range(0, this.stepGrass.Length)];
                secondSource.volume = UnityEngine.Random.Range((0.4F - this.footAudioRandomness), (0.4F + this.footAudioRandomness));
                secondSource.pitch = UnityEngine.Random.Range((1F - this.soundEffectPitchRandomness), (1F + this.soundEffectPitchRandomness));
                secondSource.Play();
                // Waits out the step length before the loop checks the walking state for the next
                // pair.
                yield return new UnityEngine.WaitForSeconds(this.audioStepLength);
                // The loop continues either way, so this only delays the next check by one frame.
                if (0 == this.isPlayerWalking)
                {
                    yield return null;
                }
            }
            else
            {
                if ((this.isPlayerWalking >= 0.2F) && (this.groundType == 2))
                {
                    yield return new UnityEngine.WaitForSeconds(this.delayBeforeSteps);
                    firstSource.clip = this.stepWood[UnityEngine.Random.Range(0, this.stepWood.Length)];
                    firstSource.volume = UnityEngine.Random.Range((0.4F - this.footAudioRandomness), (0.4F + this.footAudioRandomness));
                    firstSource.pitch = UnityEngine.Random.Range((1F - this.soundEffectPitchRandomness), (1F + this.soundEffectPitchRandomness));
                    firstSource.Play();
                    if (0 == this.isPlayerWalking)
                    {
                        yield return null;
                        continue;
                    }
                    yield return new UnityEngine.WaitForSeconds(this.delayBetweenSteps);
                    secondSource.clip = this.stepWood[UnityEngine.Random.Range(0, this.stepWood.Length)];
                    secondSource.volume = UnityEngine.Random.Range((0.4F - this.footAudioRandomness), (0.4F + this.footAudioRandomness));
                    secondSource.pitch = UnityEngine.Random.Range((1F - this.soundEffectPitchRandomness), (1F + this.soundEffectPitchRandomness));
                    secondSource.Play();
                    yield return new UnityEngine.WaitForSeconds(this.audioStepLength);
                    if (0 == this.isPlayerWalking)
                    {
                        yield return null;
                    }
                }
                else
                {
                    // Reached when the input threshold is not met or the ground type is not 1, 2
                    // or 3. Yielding a frame keeps the endless loop from blocking the game.
                    if ((this.isPlayerWalking < 0.2F) || (this.groundType != 3))
                    {
                        yield return null;
                        continue;
                    }
                    yield return new UnityEngine.WaitForSeconds(this.delayBeforeSteps);
                    firstSource.clip = this.stepConcrete[UnityEngine.Random.Range(0, this.stepConcrete.Length)];
                    firstSource.volume = UnityEngine.Random.Range((0.4F - this.footAudioRandomness), (0.4F + this.footAudioRandomness));
                    firstSource.pitch = UnityEngine.Random.Range((1F - this.soundEffectPitchRandomness), (1F + this.soundEffectPitchRandomness));
                    firstSource.Play();
                    if (0 == this.isPlayerWalking)
                    {
                        yield return null;
                        continue;
                    }
                    yield return new UnityEngine.WaitForSeconds(this.delayBetweenSteps);
                    secondSource.clip = this.stepConcrete[UnityEngine.Random.Range(0, this.stepConcrete.Length)];
                    secondSource.volume = UnityEngine.Random.Range((0.4F - this.footAudioRandomness), (0.4F + this.footAudioRandomness));
                    secondSource.pitch = UnityEngine.Random.Range((1F - this.soundEffectPitchRandomness), (1F + this.soundEffectPitchRandomness));
                    secondSource.Play();
                    yield return new UnityEngine.WaitForSeconds(this.audioStepLength);
                    if (0 == this.isPlayerWalking)
                    {
                        yield return null;
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// The CharacterController calls this when it touches a collider during a move. A surface with
    /// any other tag leaves groundType unchanged.
    /// </summary>
    public virtual void OnControllerColliderHit(UnityEngine.ControllerColliderHit hit)
    {
        if (hit.gameObject.tag == "grassFloor")
        {
            this.groundType = 1;
            UnityEngine.MonoBehaviour.print("Grass");
        }
        else
        {
            if (hit.gameObject.tag == "woodFloor")
            {
                this.groundType = 2;
                UnityEngine.MonoBehaviour.print("Wood");
            }
            else
            {
                if (hit.gameObject.tag == "concreteFloor")
                {
                    this.groundType = 3;
                    UnityEngine.MonoBehaviour.print("Concrete");
                }
            }
        }
    }
    
    public virtual void Update()
    {
        // Adding deltaTime on each held frame turns the value into a running duration, so a tap
        // shorter than 0.2 seconds plays no step.
        if ((Input.GetButton("Horizontal") || Input.GetButton("Vertical")))
        {
            this.isPlayerWalking += Time.deltaTime;
        }
        else
        {
            this.isPlayerWalking = 0;
        }
    }
}
