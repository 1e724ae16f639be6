/*
 * While its unit is alive, this sets the unit's targeting priority multiplier to zero every frame,
 * overwriting any other value.
 */
using UnityEngine;
using Landfall.TABS;
public class SoulUntargeting : MonoBehaviour
{
    private Unit unit;

    private void Start()
    {
        unit = GetComponent<Unit>();
    }

    void Update()
    {
        if (!unit.data.Dead)
        {
            unit.targetingPriorityMultiplier = 0f;
        }
    }
}
