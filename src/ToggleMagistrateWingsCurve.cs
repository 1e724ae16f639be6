/*
 * Every interval seconds, this swaps the Wings' flight curve between the curve it had at Start and
 * a single-key curve at zero. With the default of 3, each curve lasts three seconds.
 */
using UnityEngine;
using Landfall.TABS;
public class ToggleMagistrateWingsCurve : MonoBehaviour
{
    public float interval = 3f;

    private float counter;
    private Wings wings;
    private AnimationCurve hoverCurve;
    private AnimationCurve flatCurve = new AnimationCurve(new Keyframe(0f, 0f));

    private void Start()
    {
        wings = GetComponent<Wings>();
        hoverCurve = wings.flightCurve;
    }

    void Update()
    {
        counter += Time.deltaTime;
        if (counter < interval)
        {
            return;
        }
        counter = 0f;
        wings.flightCurve = wings.flightCurve == hoverCurve ? flatCurve : hoverCurve;
    }
}
