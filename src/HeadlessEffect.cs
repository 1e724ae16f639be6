/*
 * A unit effect that, on each application, knocks the unit with forces and damage, suspends its
 * gravity for a randomized stun, and tints its colour while a timer runs from 0 to 0.35.
 */
using UnityEngine;
using Landfall.TABS;
public class HeadlessEffect : UnitEffectBase
{
    private float currentTime = 1f;

    private float speed = 1f;

    public float stunDelay = 0f;

    public float stunTime = 0.5f;

    public float damage = 100f;

    public float force = 0f;
    public float forceUp = 0f;
    public float scalingForce = 0f;

    public UnitColorInstance color;

    public Gradient gradient;

    public AnimationCurve colorCurve;

    private float currentColorValue;
    private Rigidbody[] rigs;
    private Rigidbody mainRig;
    private HealthHandler health;
    private UnitColorHandler colorHandler;
    private ParticleSystem[] part;
    /// <summary>
    /// Multipliers are randomized in place, so repeated DoEffect calls compound: speed 1 scaled by
    /// 1.2 then 1.4 becomes 1.68. Components are cached here before Ping uses them.
    /// </summary>
    public override void DoEffect()
    {
        speed *= Random.Range(0.85f, 1.5f);
        stunTime *= Random.Range(0.85f, 1.5f);
        stunDelay *= Random.Range(0.85f, 1.5f);
        force *= Random.Range(0.5f, 3f);
        forceUp *= Random.Range(0.5f, 3f);
        scalingForce *= Random.Range(0.5f, 3f);
        colorHandler = transform.root.GetComponentInChildren<UnitColorHandler>();
        part = GetComponentsInChildren<ParticleSystem>();
        rigs = transform.root.GetComponentsInChildren<Rigidbody>();
        mainRig = transform.root.GetComponent<Unit>().data.mainRig;
        health = transform.root.GetComponent<Unit>().data.healthHandler;
        Ping();
    }

    public override void Ping()
    {
        for (int i = 0; i < part.Length; i++)
        {

            part[i].transform.position = mainRig.transform.position;
            part[i].Play();
        }
        // Stopping the running DoStun first means a repeat Ping restarts the stun, and the new run
        // re-enables gravity at its end. Setting currentTime to 0 restarts the colour window.
        StopAllCoroutines();
        StartCoroutine(DoStun());
        currentTime = 0f;
    }

    private System.Collections.IEnumerator DoStun()
    {
        mainRig.AddForceAtPosition(transform.forward * force + Vector3.up * forceUp, mainRig.position + Random.insideUnitSphere * 0.3f, ForceMode.VelocityChange);
        mainRig.AddForceAtPosition(transform.forward * scalingForce, mainRig.position + Random.insideUnitSphere * 0.3f, ForceMode.Impulse);
        health.TakeDamage(damage, transform.forward);
        yield return new WaitForSeconds(stunDelay);

        health.GetComponent<GravityHandler>().enabled = false;
        health.GetComponent<DataHandler>().fallTime = 0.5f;
        // Checked after TakeDamage and stunDelay: units at 200 health or less also get extra drag
        // and upward velocity on their rigidbodies.
        if (transform.root.GetComponent<Unit>().data.health <= 200)
        {
            for (int i = 0; i < rigs.Length; i++)
            {
                rigs[i].drag += 10f;
                rigs[i].velocity += Vector3.up * 20f;
                rigs[0].transform.localScale = Vector3.zero;
            }

        }
        mainRig.drag += 10f;
        mainRig.velocity += Vector3.up * 10f;
        yield return new WaitForSeconds(stunTime);
        health.GetComponent<GravityHandler>().enabled = true;
    }

    private void Start()
    {

    }
    /// <summary>
    /// currentTime starts at 1, so no tint is applied until Ping resets it; with speed 1.2 the tint
    /// lasts about 0.35 / 1.2 ≈ 0.29 seconds.
    /// </summary>
    void Update()
    {
        currentTime += Time.deltaTime * speed;
        currentColorValue = Mathf.Lerp(currentColorValue, colorCurve.Evaluate(currentTime), Time.deltaTime * 5f);
        if (colorHandler && currentTime < 0.35f)
        {
            color.color = gradient.Evaluate(currentTime);
            colorHandler.SetColor(color, colorCurve.Evaluate(currentTime));
        }
    }
}
