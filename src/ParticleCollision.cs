/*
 * When particles hit another object, checks each collision with that object and calls Extinguish
 * on any collided component whose GameObject has an ExtinguishableFire.
 */
using System.Collections.Generic;
using UnityEngine;

public class ParticleCollision : MonoBehaviour
{
    ParticleSystem m_ParticleSystem;
    List<ParticleCollisionEvent> m_CollisionEvents = new List<ParticleCollisionEvent>();

    void Start()
    {
        m_ParticleSystem = GetComponent<ParticleSystem>();
    }

    void OnParticleCollision(GameObject other)
    {
        // The list is reused between calls; only the first numCollisionEvents entries belong to
        // this collision.
        int numCollisionEvents = m_ParticleSystem.GetCollisionEvents(other, m_CollisionEvents);

        for (int i = 0; i < numCollisionEvents; ++i)
        {
            ExtinguishableFire collisionFire = m_CollisionEvents[i].colliderComponent.GetComponent<ExtinguishableFire>();
            if (collisionFire != null)
                collisionFire.Extinguish();
        }
    }
}
