/*
 * Sets the ground type of a Footsteps component that enters this trigger, chosen from this
 * object's own tag: grassFloor, woodFloor or concreteFloor.
 */
using System;
using UnityEngine;

[Serializable]
public class FootstepsTrigger : MonoBehaviour
{
    public virtual void OnTriggerEnter(UnityEngine.Collider other)
    {
        // This is null when the entering collider has no Footsteps. In that case the surface name
        // is still printed but nothing is set, and other tags do nothing at all.
        Footsteps footsteps = other.GetComponent<Footsteps>();
        if (this.tag == "grassFloor")
        {
            if (footsteps != null)
            {
                footsteps.groundType = 1;
            }
            UnityEngine.MonoBehaviour.print("Grass");
        }
        else
        {
            if (this.tag == "woodFloor")
            {
                if (footsteps != null)
                {
                    footsteps.groundType = 2;
                }
                UnityEngine.MonoBehaviour.print("Wood");
            }
            else
            {
                if (this.tag == "concreteFloor")
                {
                    if (footsteps != null)
                    {
                        footsteps.groundType = 3;
                    }
                    UnityEngine.MonoBehaviour.print("Concrete");
                }
            }
        }
    }
}
