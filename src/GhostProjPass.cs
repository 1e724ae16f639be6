/*
 * A projectile surface effect that, while enabled, lets the projectile hit the unit that fired it
 * and makes its trail ignore one frame.
 */
using UnityEngine;
using UnityEngine.Events;
public class GhostProjPass : ProjectileSurfaceEffect
{
    public ParticleSystem part;

    public UnityEvent events;

    public override bool DoEffect(HitData hit, GameObject projectile)
    {
        if (!enabled)
        {
            return false;
        }
        projectile.GetComponent<ProjectileHit>().canHitOrgUnit = true;
        projectile.GetComponent<RaycastTrail>().ignoredFrames = 1;
        return true;
    }
}
