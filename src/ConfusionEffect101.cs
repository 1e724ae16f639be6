/*
 * An effect on a unit. DoEffect caches the root unit's data and health, so it must run before
 * Ping. Each Ping then deals damage and holds fallTime at stunTime for that many seconds.
 */
using UnityEngine;
using Landfall.TABS;
public class ConfusionEffect101 : UnitEffectBase
{
    public float stunTime = 1f;

    public float damage = 10f;

    private HealthHandler health;
    private DataHandler data;
    public override void DoEffect()
    {
        data = transform.root.GetComponent<Unit>().data;
        health = data.healthHandler;
        Ping();
    }

    public override void Ping()
    {
        health.TakeDamage(damage, transform.forward);
        // Restarting the stun stops an earlier coroutine from zeroing fallTime part-way through
        // the new stun.
        StopAllCoroutines();
        StartCoroutine(DoStun());
    }

    private System.Collections.IEnumerator DoStun()
    {
        data.fallTime = stunTime;
        yield return new WaitForSeconds(stunTime);
        data.fallTime = 0f;
    }
}
