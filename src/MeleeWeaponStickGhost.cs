/*
 * Each frame, this moves the root unit's main rigidbody onto the rigidbody held by the first of
 * this object's MeleeWeaponStick components that holds one, so the unit follows what its weapon
 * has caught.
 */
using UnityEngine;
using Landfall.TABS;
public class MeleeWeaponStickGhost : MonoBehaviour
{
    private MeleeWeaponStick[] sticks;
    private Rigidbody mainRig;

    private void Start()
    {
        sticks = GetComponents<MeleeWeaponStick>();
        mainRig = transform.root.GetComponent<Unit>().data.mainRig;
    }

    void Update()
    {
        for (int i = 0; i < sticks.Length; i++)
        {
            if (sticks[i].otherRigidbody)
            {
                mainRig.position = sticks[i].otherRigidbody.position;
                return;
            }
        }
    }
}
