/*
 * When the weapon hits a unit on another team than its wielder, it parents itself to that unit. It
 * then copies that unit's max and current health onto the Unit at its own new root.
 */
using UnityEngine;

public class MeleeWeaponStickGhost : CollisionWeaponEffect
{
    private Weapon weapon;

    private void Start()
    {
        weapon = GetComponent<Weapon>();
    }

    public override void DoEffect(Transform hitTransform, Collision collision)
    {
        HoldingHandler componentInChildren = hitTransform.transform.root.GetComponentInChildren<HoldingHandler>();
        if (componentInChildren != null)
        {
            Unit componentInParent = componentInChildren.GetComponentInParent<Unit>();
            // connectedData links the weapon to its wielder's team; with no wielder, no Unit or no
            // Weapon found, the hit does nothing.
            if (componentInParent && weapon && weapon.connectedData && componentInParent.Team != weapon.connectedData.team)
            {
                DataHandler componentInParent2 = collision.gameObject.GetComponentInParent<DataHandler>();


                gameObject.transform.parent = componentInChildren.GetComponentInParent<Unit>().gameObject.transform;

                // This runs after the reparenting, so transform.root here is the root above the
                // struck unit, not the root of the weapon's former holder.
                base.gameObject.transform.root.GetComponent<Unit>().data.maxHealth = componentInChildren.GetComponentInParent<Unit>().data.maxHealth;
                base.gameObject.transform.root.GetComponent<Unit>().data.health = componentInChildren.GetComponentInParent<Unit>().data.health;


            }
        }
    }
}
