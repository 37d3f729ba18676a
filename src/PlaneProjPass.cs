/*
 * Surface-hit effect for plane projectiles: when the projectile hitting a surface is named "Gun
 * Plane", its RaycastTrail is set to ignore one frame.
 */
using UnityEngine;
using UnityEngine.Events;

public class PlaneProjPass : ProjectileSurfaceEffect
{
    public ParticleSystem part;

    public UnityEvent events;

    public override bool DoEffect(HitData hit, GameObject projectile)
    {
        // A disabled component reports no effect and leaves the projectile untouched.
        if (!enabled)
        {
            return false;
        }
        // Exact name match only; any other projectile still returns true but keeps its trail
        // settings.
        if(projectile.name == "Gun Plane")
        {
            projectile.GetComponent<RaycastTrail>().ignoredFrames = 1;
        }
        return true;
    }
}
