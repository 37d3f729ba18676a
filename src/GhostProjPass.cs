/*
 * Lets a projectile pass through a surface. When enabled, it sets canHitOrgUnit on the projectile,
 * skips one raycast trail frame and returns true; when disabled, it returns false and changes
 * nothing.
 */
using UnityEngine;
using UnityEngine.Events;

public class GhostProjPass : ProjectileSurfaceEffect
{
    public ParticleSystem part;

    public UnityEngine.Events.UnityEvent events;

    public override bool DoEffect(HitData hit, GameObject projectile)
    {
        if (!base.enabled)
        {
            return false;
        }
        projectile.GetComponent<ProjectileHit>().canHitOrgUnit = true;
        projectile.GetComponent<RaycastTrail>().ignoredFrames = 1;
        return true;
    }
}
