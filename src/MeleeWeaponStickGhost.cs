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
        HoldingHandler holdingHandler = hitTransform.transform.root.GetComponentInChildren<HoldingHandler>();
        if (holdingHandler != null)
        {
            Unit hitUnit = holdingHandler.GetComponentInParent<Unit>();
            // connectedData links the weapon to its wielder's team; with no wielder, no Unit or no
            // Weapon found, the hit does nothing.
            if (hitUnit && weapon && weapon.connectedData && hitUnit.Team != weapon.connectedData.team)
            {


                gameObject.transform.parent = hitUnit.gameObject.transform;

                // This runs after the reparenting, so transform.root here is the root above the
                // struck unit, not the root of the weapon's former holder.
                base.gameObject.transform.root.GetComponent<Unit>().data.maxHealth = hitUnit.data.maxHealth;
                base.gameObject.transform.root.GetComponent<Unit>().data.health = hitUnit.data.health;


            }
        }
    }
}
