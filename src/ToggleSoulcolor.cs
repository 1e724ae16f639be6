/*
 * While the unit is alive, every interval seconds this flips all child renderers between the
 * colors read at Start and the same colors with alpha multiplied by fadedAlpha. ToggleGhostcolor
 * inherits this behaviour unchanged.
 */
using UnityEngine;
using Landfall.TABS;
public class ToggleSoulcolor : MonoBehaviour
{
    public float interval = 0.25f;

    public float fadedAlpha = 0.5f;

    private float counter;
    private bool faded;
    private Renderer[] renderers;
    private Color[] colors;
    private DataHandler data;

    private void Start()
    {
        data = GetComponent<Unit>().data;
        renderers = GetComponentsInChildren<Renderer>();
        colors = new Color[renderers.Length];
        for (int i = 0; i < renderers.Length; i++)
        {
            colors[i] = renderers[i].material.color;
        }
    }

    void Update()
    {
        counter += Time.deltaTime;
        if (data.Dead || counter < interval)
        {
            return;
        }
        counter = 0f;
        faded = !faded;
        for (int i = 0; i < renderers.Length; i++)
        {
            Color color = colors[i];
            // The alpha is always scaled from the stored color, so with the defaults an alpha of 1
            // becomes 0.5 on faded ticks and 1 again after, and never shrinks further.
            if (faded) color.a *= fadedAlpha;
            renderers[i].material.color = color;
        }
    }
}
