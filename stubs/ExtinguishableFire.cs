// Stands in for ExtinguishableFire of Unity's Particle Pack sample, which cannot be had: the one
// member that ParticleCollision calls, which puts the fire out.
using UnityEngine;

public class ExtinguishableFire : MonoBehaviour
{
    /// <summary>Stops the particle systems of this fire.</summary>
    public void Extinguish()
    {
        foreach (ParticleSystem fire in GetComponentsInChildren<ParticleSystem>())
            fire.Stop();
    }
}
