/*
 * Adjusts one newly equipped weapon based on which unit holds it and in which hand. It does this
 * by comparing the unit's mod name with a fixed series of names. Each matching block edits fields
 * on the melee or ranged component and on components found under the weapon, adds new components
 * such as grab joints, on-hit spawners, effect appliers, trails and lights, and can swap the
 * weapon model through PinaCollada using a path joined onto directory. Reference values are copied
 * from stock weapons, explosions and effects fetched through ULoader.VDic, or from objects
 * returned by UPool.MyPool. Many blocks also register a death action on the unit's health handler,
 * so that after death the weapon is removed first and the unit a second later.
 */
using System;
using Landfall.TABS;
using UnityEngine;
using UModLoader;

namespace UMods
{
    public partial class UManager
    {
        /// <summary>
        /// Called once per weapon and hand, and returns nothing; every result is a side effect on
        /// weapon, melee, range or unit. The checks are separate ifs rather than an else chain, so
        /// every block whose name test and hand test pass is applied in order. A block with no hand
        /// test applies to both hands. Each block that touches melee or range relies on that
        /// parameter being non-null. Each GetComponentInChildren call relies on the component
        /// existing under weapon, because Unity returns null when it is absent and the member
        /// access that follows would then throw.
        /// </summary>
        public void EditWeapons(GameObject weapon, HoldingHandler.HandType hand, Team team, Unit unit, MeleeWeapon melee, RangeWeapon range, LandfallUnitDatabase db)
        {
            // Applies to both hands. Redirects every force animation to the left-hand rig and aims
            // it along the eye direction, zeroes curve force, and makes every dodge move push all
            // of the unit's rigidbodies.
            if (unit.Entity.UModName == UModLoader.UFunctions.ModNamify("Test Plane"))

            {
                // The DodgeMove edited here is the first one found under weapon; the loop below
                // fetches that same component again to reach its moves.
                weapon.GetComponentInChildren<DodgeMove>().minRange = 5;

                weapon.GetComponentInChildren<WeaponForceAnimation>().upwardsModifier = 50;
                // The loop bound and every assignment fetch WeaponForceAnimation again. Each call
                // returns the same first match under weapon, so all entries of one animations
                // array are edited. An empty array leaves only the upwardsModifier change above.
                for (int i = 0; i < weapon.GetComponentInChildren<WeaponForceAnimation>().animations.Length; i++)

                {
                    weapon.GetComponentInChildren<WeaponForceAnimation>().animations[i].setDirectionContinious = false;
                    weapon.GetComponentInChildren<WeaponForceAnimation>().animations[i].animationRig = SpellAnimation.AnimationRig.LeftHand;
                    weapon.GetComponentInChildren<WeaponForceAnimation>().animations[i].animationDirection = RangeWeapon.SpawnRotation.TowardEyeDirection;
                    weapon.GetComponentInChildren<WeaponForceAnimation>().animations[i].rigAnimationForce = 50;
                }

                // Multiplying by zero gives 0 whatever the starting value, for example 12 becomes
                // 0. The result is the same as a plain assignment of 0.
                melee.curveForce *= 0;

                // Every dodge move gets force 20 and moves all rigidbodies. An empty moves
                // collection changes nothing.
                foreach (var d in weapon.GetComponentInChildren<DodgeMove>().moves)

                {
                    d.force = 20;
                    d.rigidbodyToMove = CombatMoveDataInstance.RigidBodyToMove.All;
                }
            }

            // Applies to both hands. Makes the weapon deal 50 damage on contact outside of swings,
            // with internalCooldown 0.25, and ignore teammates. It also adds the ghost stick and
            // the pooled Ghostcontrol effect, spawns the pooled Poseidon2 object through a
            // MeleeWeaponSpawn, and attaches grab joints whose settings are copied from the
            // Spear_Vlad weapon.
            if (unit.Entity.UModName == UFunctions.ModNamify("Poseidon's Water"))

            {
                melee.canDealDamageOutSideOfSwing = true;
                melee.internalCooldown = 0.25f;
                weapon.GetComponentInChildren<CollisionWeapon>().damage = 50;
                weapon.GetComponentInChildren<CollisionWeapon>().ignoreTeamMates = true;
                weapon.AddComponent<MeleeWeaponStickGhost>();
                // Only the first UnitEffectBase under the pooled Ghostcontrol object becomes the
                // effect prefab. If that object carries none, EffectPrefab is simply set to null.
                weapon.AddComponent<MeleeWeaponAddEffect>().EffectPrefab = UPool.MyPool.GetObject("Ghostcontrol").GetComponentInChildren<UnitEffectBase>();

                // Impact force is zeroed, while impactMultiplier is set to 5 a few lines down. The
                // collision sound is disabled here rather than destroyed, so the component stays
                // on the weapon.
                weapon.GetComponentInChildren<CollisionWeapon>().onImpactForce = 0;
                weapon.GetComponentInChildren<CollisionSound>().enabled = false;

                weapon.AddComponent<MeleeWeaponSpawn>().objectToSpawn = UPool.MyPool.GetObject("Poseidon2");
                weapon.GetComponentInChildren<CollisionWeapon>().impactMultiplier = 5;

                // The lambda captures weapon and unit and runs when the unit dies. It first sets
                // this weapon's damage to 0 so the body can no longer hurt anyone, then schedules
                // the weapon for removal after 1 second and the unit after 2 seconds. The weapon
                // therefore always disappears before its owner.
                unit.data.healthHandler.AddDieAction(() => {
                    weapon.GetComponentInChildren<CollisionWeapon>().damage = 0;
                    weapon.AddComponent<RemoveAfterSeconds>().seconds = 1;
                    unit.gameObject.AddComponent<RemoveAfterSeconds>().seconds = 2;
                });

                // Builds a grab. The new stick copies joint, stickEvent, otherRigidbody,
                // downwardsForceOnStuckRig and fixPositionAmount from the MeleeWeaponStick on the
                // root of the Spear_Vlad weapon; the source is looked up again for each field.
                // GetComponent is used on the source, not GetComponentInChildren, so that stick
                // must sit on the prefab root. The stick then hard-sticks only to other teams, for
                // time 10 and with break force 20000.
                MeleeWeaponStick meleeWeaponStick = weapon.AddComponent<MeleeWeaponStick>();
                meleeWeaponStick.breakForce = 20000f;

                meleeWeaponStick.joint = ((GameObject)ULoader.VDic["weapons"]["Spear_Vlad"]).GetComponent<MeleeWeaponStick>().joint;
                meleeWeaponStick.stickEvent = ((GameObject)ULoader.VDic["weapons"]["Spear_Vlad"]).GetComponent<MeleeWeaponStick>().stickEvent;
                meleeWeaponStick.otherRigidbody = ((GameObject)ULoader.VDic["weapons"]["Spear_Vlad"]).GetComponent<MeleeWeaponStick>().otherRigidbody;
                meleeWeaponStick.downwardsForceOnStuckRig = ((GameObject)ULoader.VDic["weapons"]["Spear_Vlad"]).GetComponent<MeleeWeaponStick>().downwardsForceOnStuckRig;
                meleeWeaponStick.fixPositionAmount = ((GameObject)ULoader.VDic["weapons"]["Spear_Vlad"]).GetComponent<MeleeWeaponStick>().fixPositionAmount;
                meleeWeaponStick.hardStick = true;
                meleeWeaponStick.onlyOtherTeam = true;
                meleeWeaponStick.time = 10;
                meleeWeaponStick.walkBackwardsWhenStuck = false;
                meleeWeaponStick.enabled = true;
                // The StickPosition beside the stick is enabled with rotation locked and radius
                // 20.
                StickPosition stickPosition = weapon.AddComponent<StickPosition>();
                stickPosition.enabled = true;
                stickPosition.lockRotation = true;
                stickPosition.radius = 20f;


                // A second stick and StickPosition pair is added with exactly the same settings as
                // the first, so the weapon ends up carrying two of each.
                MeleeWeaponStick secondMeleeWeaponStick = weapon.AddComponent<MeleeWeaponStick>();
                secondMeleeWeaponStick.breakForce = 20000f;

                secondMeleeWeaponStick.joint = ((GameObject)ULoader.VDic["weapons"]["Spear_Vlad"]).GetComponent<MeleeWeaponStick>().joint;
                secondMeleeWeaponStick.stickEvent = ((GameObject)ULoader.VDic["weapons"]["Spear_Vlad"]).GetComponent<MeleeWeaponStick>().stickEvent;
                secondMeleeWeaponStick.otherRigidbody = ((GameObject)ULoader.VDic["weapons"]["Spear_Vlad"]).GetComponent<MeleeWeaponStick>().otherRigidbody;
                secondMeleeWeaponStick.downwardsForceOnStuckRig = ((GameObject)ULoader.VDic["weapons"]["Spear_Vlad"]).GetComponent<MeleeWeaponStick>().downwardsForceOnStuckRig;
                secondMeleeWeaponStick.fixPositionAmount = ((GameObject)ULoader.VDic["weapons"]["Spear_Vlad"]).GetComponent<MeleeWeaponStick>().fixPositionAmount;
                secondMeleeWeaponStick.hardStick = true;
                secondMeleeWeaponStick.onlyOtherTeam = true;
                secondMeleeWeaponStick.time = 10;
                secondMeleeWeaponStick.walkBackwardsWhenStuck = false;
                secondMeleeWeaponStick.enabled = true;
                StickPosition secondStickPosition = weapon.AddComponent<StickPosition>();
                secondStickPosition.enabled = true;
                secondStickPosition.lockRotation = true;
                secondStickPosition.radius = 20f;
            }


            // Applies to both hands. Swaps in the trident model and makes the weapon count as
            // always swinging and able to hit outside of swings. It deals 500 damage with
            // cooldowns of 0.01 on both the collision weapon and the melee component.
            if (unit.Entity.UModName == UFunctions.ModNamify("Poseidon's Trident"))

            {
                // The box colliders are collected before the model swap, so the list holds only
                // colliders that existed before SetBundleObject runs. Unity destroys them at the
                // end of the frame, not at once.
                foreach (BoxCollider t in weapon.GetComponentsInChildren<BoxCollider>())
                {
                    UnityEngine.Object.Destroy(t);
                }


                // The model is replaced through PinaCollada.SetBundleObject with a path under
                // directory, the number 2, two vectors and a second path. The arrow blocks call it
                // the same way but pass 3 and a (0, 90, 0) vector.
                PinaCollada.SetBundleObject(weapon, directory + "/myth/posiedon's trident", 2f, new Vector3(90, 0, 0), new Vector3(0, 0, 0), $"/guns/ClaymoreAP");
                // impactMultiplier is scaled from whatever the base weapon had, for example 1
                // becomes 1000, so the final value depends on the stock weapon.
                weapon.GetComponentInChildren<CollisionWeapon>().impactMultiplier *= 1000;
                melee.canDealDamageOutSideOfSwing = true;
                melee.isSwinging = true;
                melee.setDirectionContinious = true;

                weapon.GetComponentInChildren<CollisionWeapon>().ignoreTeamMates = true;
                weapon.GetComponentInChildren<CollisionWeapon>().damage = 500;
                // Doubling is relative to the base value as well, for example 30 becomes 60.
                weapon.GetComponentInChildren<CollisionWeapon>().onImpactForce *= 2;

                // selfDamageMultiplier is set to 0.25 here, while the arrow blocks below use 50.
                weapon.GetComponentInChildren<CollisionWeapon>().selfDamageMultiplier = 0.25f;
                weapon.GetComponentInChildren<CollisionWeapon>().cooldown = 0.01f;
                melee.internalCooldown = 0.01f;
                // Every dodge move gets force 40, twice the Test Plane value, and moves all
                // rigidbodies.
                foreach (var d in weapon.GetComponentInChildren<DodgeMove>().moves)

                {
                    d.force = 40;
                    d.rigidbodyToMove = CombatMoveDataInstance.RigidBodyToMove.All;
                }

                // Same death cleanup as above: damage is set to 0, the weapon is removed after 1
                // second and the unit after 2 seconds.
                unit.data.healthHandler.AddDieAction(() => {
                    weapon.GetComponentInChildren<CollisionWeapon>().damage = 0;
                    weapon.AddComponent<RemoveAfterSeconds>().seconds = 1;
                    unit.gameObject.AddComponent<RemoveAfterSeconds>().seconds = 2;
                });
            }
                // Right hand only. Here SetBundleObject targets range.objectToSpawn, the
                // projectile, not the weapon, so the trident model goes onto what is fired.
                if (unit.Entity.UModName == UFunctions.ModNamify("Poseidon") && hand == HoldingHandler.HandType.Right)
            {
                PinaCollada.SetBundleObject(range.objectToSpawn, directory + "/myth/posiedon's trident", 2f, new Vector3(90, 0, 0), new Vector3(0, 0, 0), $"/particlesystems/exampleEffect_Fire");

                // internalCooldown 10 with randomCooldown enabled and maxRange 20. Charge rises by
                // 15 percent, for example 20 becomes 23.
                range.internalCooldown = 10;
                range.maxRange = 20;
                range.randomCooldown = true;
                range.charge *= 1.15f;


            }

            // Left hand only. Hides the weapon and turns it into a spawner of the pooled
            // Poseidonwater object, with internalCooldown 20 and maxRange 10.
            if (unit.Entity.UModName == UFunctions.ModNamify("Poseidon") && hand == HoldingHandler.HandType.Left)
            {
                // WeaponForceAnimation is searched upward through the weapon and its parents here,
                // unlike the child searches used elsewhere. Unity removes the component at the end
                // of the frame.
                UnityEngine.Object.Destroy(weapon.GetComponentInParent<WeaponForceAnimation>());
                melee.curveForce = 0;
                // Scaling by 0 shrinks the weapon to zero size on every axis, so it is not seen,
                // but its components keep running.
                weapon.transform.localScale *= 0f;
                melee.internalCooldown = 20;
                melee.maxRange = 10;
                weapon.GetComponentInChildren<SpawnObject>().objectToSpawn = UPool.MyPool.GetObject("Poseidonwater");

            }

            // Applies to both hands. internalCooldown 5 with randomCooldown, maxRange 300 and
            // spread 7.5. Charge is multiplied by 1.5, for example 10 becomes 15.
            if (unit.Entity.UModName == UFunctions.ModNamify("Zeus ++"))
            {
                range.internalCooldown = 5f;
                range.randomCooldown = true;
                range.maxRange = 300;
                range.charge *= 1.5f;
                range.spread = 7.5f;

                // The ShowProjectile transform is scaled five times on every axis, relative to its
                // current scale.
                weapon.GetComponentInChildren<ShowProjectile>().transform.localScale *= 5;
            }

            // Right hand only. This block matches the left-hand Ghost block below except that the
            // weapon sits 0.25 units down instead of 0.5. It deals 1 damage with
            // selfDamageMultiplier -50, adds the ghost stick and Ghostcontrol effect as in
            // Poseidon's Water, and grabs with joint settings copied from MinoTaurGrab.
            if (unit.Entity.UModName == UFunctions.ModNamify("Ghost") && hand == HoldingHandler.HandType.Right)
            {
                // relativePosition becomes (0, -0.25, 0), replacing any earlier offset.
                weapon.GetComponentInChildren<Holdable>().holdableData.relativePosition = Vector3.down * 0.25f;
                melee.canDealDamageOutSideOfSwing = true;
                melee.internalCooldown = 0.25f;
                weapon.GetComponentInChildren<CollisionWeapon>().damage = 1;
                weapon.GetComponentInChildren<CollisionWeapon>().selfDamageMultiplier = -50;

                weapon.GetComponentInChildren<CollisionWeapon>().ignoreTeamMates = true;
                weapon.AddComponent<MeleeWeaponStickGhost>();
                weapon.AddComponent<MeleeWeaponAddEffect>().EffectPrefab = UPool.MyPool.GetObject("Ghostcontrol").GetComponentInChildren<UnitEffectBase>();

                weapon.GetComponentInChildren<CollisionWeapon>().onImpactForce = 0;
                weapon.GetComponentInChildren<CollisionWeapon>().impactMultiplier = 5;

                // Same death cleanup: damage is set to 0, the weapon is removed after 1 second and
                // the unit after 2 seconds.
                unit.data.healthHandler.AddDieAction(() => {
                    weapon.GetComponentInChildren<CollisionWeapon>().damage = 0;
                    weapon.AddComponent<RemoveAfterSeconds>().seconds = 1;
                    unit.gameObject.AddComponent<RemoveAfterSeconds>().seconds = 2;
                });

                // The grab settings are copied from the root MeleeWeaponStick of MinoTaurGrab, so
                // that stick must be on the prefab root. It hard-sticks only to other teams for
                // time 10, with break force 20000.
                MeleeWeaponStick meleeWeaponStick = weapon.AddComponent<MeleeWeaponStick>();
                meleeWeaponStick.breakForce = 20000f;

                meleeWeaponStick.joint = ((GameObject)ULoader.VDic["weapons"]["MinoTaurGrab"]).GetComponent<MeleeWeaponStick>().joint;
                meleeWeaponStick.stickEvent = ((GameObject)ULoader.VDic["weapons"]["MinoTaurGrab"]).GetComponent<MeleeWeaponStick>().stickEvent;
                meleeWeaponStick.otherRigidbody = ((GameObject)ULoader.VDic["weapons"]["MinoTaurGrab"]).GetComponent<MeleeWeaponStick>().otherRigidbody;
                meleeWeaponStick.downwardsForceOnStuckRig = ((GameObject)ULoader.VDic["weapons"]["MinoTaurGrab"]).GetComponent<MeleeWeaponStick>().downwardsForceOnStuckRig;
                meleeWeaponStick.fixPositionAmount = ((GameObject)ULoader.VDic["weapons"]["MinoTaurGrab"]).GetComponent<MeleeWeaponStick>().fixPositionAmount;
                meleeWeaponStick.hardStick = true;
                meleeWeaponStick.onlyOtherTeam = true;
                meleeWeaponStick.time = 10;
                meleeWeaponStick.walkBackwardsWhenStuck = false;
                meleeWeaponStick.enabled = true;
                StickPosition stickPosition = weapon.AddComponent<StickPosition>();
                stickPosition.enabled = true;
                stickPosition.lockRotation = true;
                stickPosition.radius = 20f;
            }


            // Left hand only. Everything matches the right-hand Ghost block except the hold
            // offset, (0, -0.5, 0).
            if (unit.Entity.UModName == UFunctions.ModNamify("Ghost") && hand == HoldingHandler.HandType.Left)
            {
                weapon.GetComponentInChildren<Holdable>().holdableData.relativePosition = Vector3.down * 0.5f;
                melee.canDealDamageOutSideOfSwing = true;
                melee.internalCooldown = 0.25f;
                weapon.GetComponentInChildren<CollisionWeapon>().damage = 1;
                weapon.GetComponentInChildren<CollisionWeapon>().selfDamageMultiplier = -50;

                weapon.GetComponentInChildren<CollisionWeapon>().ignoreTeamMates = true;
                weapon.AddComponent<MeleeWeaponStickGhost>();
                weapon.AddComponent<MeleeWeaponAddEffect>().EffectPrefab = UPool.MyPool.GetObject("Ghostcontrol").GetComponentInChildren<UnitEffectBase>();

                weapon.GetComponentInChildren<CollisionWeapon>().onImpactForce = 0;
                weapon.GetComponentInChildren<CollisionWeapon>().impactMultiplier = 5;

                // Same death cleanup as the right-hand weapon. Each hand registers its own action,
                // so both weapons are disabled and removed when the unit dies.
                unit.data.healthHandler.AddDieAction(() => {
                    weapon.GetComponentInChildren<CollisionWeapon>().damage = 0;
                    weapon.AddComponent<RemoveAfterSeconds>().seconds = 1;
                    unit.gameObject.AddComponent<RemoveAfterSeconds>().seconds = 2;
                });

                MeleeWeaponStick meleeWeaponStick = weapon.AddComponent<MeleeWeaponStick>();
                meleeWeaponStick.breakForce = 20000f;

                meleeWeaponStick.joint = ((GameObject)ULoader.VDic["weapons"]["MinoTaurGrab"]).GetComponent<MeleeWeaponStick>().joint;
                meleeWeaponStick.stickEvent = ((GameObject)ULoader.VDic["weapons"]["MinoTaurGrab"]).GetComponent<MeleeWeaponStick>().stickEvent;
                meleeWeaponStick.otherRigidbody = ((GameObject)ULoader.VDic["weapons"]["MinoTaurGrab"]).GetComponent<MeleeWeaponStick>().otherRigidbody;
                meleeWeaponStick.downwardsForceOnStuckRig = ((GameObject)ULoader.VDic["weapons"]["MinoTaurGrab"]).GetComponent<MeleeWeaponStick>().downwardsForceOnStuckRig;
                meleeWeaponStick.fixPositionAmount = ((GameObject)ULoader.VDic["weapons"]["MinoTaurGrab"]).GetComponent<MeleeWeaponStick>().fixPositionAmount;
                meleeWeaponStick.hardStick = true;
                meleeWeaponStick.onlyOtherTeam = true;
                meleeWeaponStick.time = 10;
                meleeWeaponStick.walkBackwardsWhenStuck = false;
                meleeWeaponStick.enabled = true;
                StickPosition stickPosition = weapon.AddComponent<StickPosition>();
                stickPosition.enabled = true;
                stickPosition.lockRotation = true;
                stickPosition.radius = 20f;
            }

            // Right hand only. Every value is changed relative to the base weapon except
            // onImpactForce (500), maxRange (3.5) and damage (300). impactMultiplier is tripled,
            // curveForce is multiplied by 2.5 (4 becomes 10), and internalCooldown is halved (2
            // becomes 1).
            if (unit.Entity.UModName == UFunctions.ModNamify("Cyclops") && hand == HoldingHandler.HandType.Right)
            {
                weapon.GetComponentInChildren<CollisionWeapon>().impactMultiplier *= 3;
                weapon.GetComponentInChildren<CollisionWeapon>().onImpactForce = 500;
                melee.curveForce = melee.curveForce * 2.5f;
                melee.internalCooldown *= 0.5f;
                melee.maxRange = 3.5f;
                weapon.GetComponentInChildren<CollisionWeapon>().damage = 300;
                // localScale is assigned outright, not multiplied, so any earlier scale is
                // replaced by (2.5, 4, 2.5).
                weapon.transform.localScale = new Vector3(2.5f, 4, 2.5f);
                // Assigning inertiaTensor stops Unity from deriving it from the colliders, so the
                // enlarged weapon turns with a fixed (10, 10, 10) tensor.
                weapon.GetComponentInChildren<Rigidbody>().inertiaTensor = new Vector3(10, 10, 10);
                // The weapon is held half a unit below the hand, (0, -0.5, 0).
                weapon.GetComponentInChildren<Holdable>().holdableData.relativePosition = Vector3.down * 0.5f;
            }



            // Right hand only. The block writes both range and melee, so this weapon must provide
            // both components. The ranged part fires the pooled Anubisstaff object with
            // internalCooldown 3 and maxRange 50. The melee part borrows swingAction,
            // swingDirection and impactMultiplier from the first MeleeWeapon and CollisionWeapon
            // found under KingSword.
            if (unit.Entity.UModName == UFunctions.ModNamify("Anubis") && hand == HoldingHandler.HandType.Right)
            {
                range.objectToSpawn = UPool.MyPool.GetObject("Anubisstaff");
                range.internalCooldown = 3;
                range.maxRange = 50;
                melee.internalCooldown = 1;
                melee.swingAction = ((GameObject)ULoader.VDic["weapons"]["KingSword"]).GetComponentInChildren<MeleeWeapon>().swingAction;
                melee.swingDirection = ((GameObject)ULoader.VDic["weapons"]["KingSword"]).GetComponentInChildren<MeleeWeapon>().swingDirection;
                weapon.GetComponentInChildren<CollisionWeapon>().impactMultiplier = ((GameObject)ULoader.VDic["weapons"]["KingSword"]).GetComponentInChildren<CollisionWeapon>().impactMultiplier;
                // onImpactForce is multiplied by 5, relative to the base weapon.
                weapon.GetComponentInChildren<CollisionWeapon>().onImpactForce *= 5;
                // The spawner is given E_ExplosionIceGiant from the explosions group.
                weapon.AddComponent<MeleeWeaponSpawn>().objectToSpawn = ((GameObject)ULoader.VDic["explosions"]["E_ExplosionIceGiant"]);

            }
            // Left hand only. A tripled-size thrower with internalCooldown 20 that fires one
            // pooled Anubisfireball with spread 100 and speed spread 25.
            if (unit.Entity.UModName == UFunctions.ModNamify("Anubis") && hand == HoldingHandler.HandType.Left)
            {
                weapon.transform.localScale *= 3f;
                range.numberOfObjects = 1;
                range.internalCooldown = 20f;
                range.randomPosition = 1.5f;
                range.maxRange = 50;
                range.spread = 100f;
                range.projectileSpeedSpread = 25;
                range.spawnDelay = 0.1f;
                range.objectToSpawn = UPool.MyPool.GetObject("Anubisfireball");
                // The shoot action makes this a one-use weapon. After a shot, the hand lets go of
                // the weapon, the weapon is destroyed at the end of the frame, and the left hand's
                // activity is set to SwitchWeapon. Releasing comes before Destroy, so the handler
                // drops a weapon that still exists.
                range.AddShootAction(()=> {
                    unit.holdingHandler.LetGoOfWeapon(weapon);
                    UnityEngine.Object.Destroy(weapon);
                    unit.holdingHandler.leftHandActivity = HoldingHandler.HandActivity.SwitchWeapon;
                });

            }

            // Applies to both hands. Makes a grabbing weapon that deals 10 damage outside of
            // swings, with cooldown 1 on both the melee and collision sides. It also spawns the
            // pooled EternalFlameexp object, reshaped with the fire boom model, every 0.1 at the
            // weapon position.
            if (unit.Entity.UModName == UFunctions.ModNamify("Eternal Flame"))
            {
                melee.canDealDamageOutSideOfSwing = true;
                melee.internalCooldown = 1f;
              weapon.GetComponentInChildren<CollisionWeapon>().damage = 10;


                // The grab settings are copied from the root stick of MinoTaurGrab, with the same
                // hard-stick, other-team-only, time 10 and break force 20000 as the other grab
                // blocks.
                MeleeWeaponStick meleeWeaponStick = weapon.AddComponent<MeleeWeaponStick>();
                meleeWeaponStick.breakForce = 20000f;

                meleeWeaponStick.joint = ((GameObject)ULoader.VDic["weapons"]["MinoTaurGrab"]).GetComponent<MeleeWeaponStick>().joint;
                meleeWeaponStick.stickEvent = ((GameObject)ULoader.VDic["weapons"]["MinoTaurGrab"]).GetComponent<MeleeWeaponStick>().stickEvent;
                meleeWeaponStick.otherRigidbody = ((GameObject)ULoader.VDic["weapons"]["MinoTaurGrab"]).GetComponent<MeleeWeaponStick>().otherRigidbody;
                meleeWeaponStick.downwardsForceOnStuckRig = ((GameObject)ULoader.VDic["weapons"]["MinoTaurGrab"]).GetComponent<MeleeWeaponStick>().downwardsForceOnStuckRig;
                meleeWeaponStick.fixPositionAmount = ((GameObject)ULoader.VDic["weapons"]["MinoTaurGrab"]).GetComponent<MeleeWeaponStick>().fixPositionAmount;
                meleeWeaponStick.hardStick = true;
                meleeWeaponStick.onlyOtherTeam = true;
                meleeWeaponStick.time = 10;
                meleeWeaponStick.walkBackwardsWhenStuck = false;
                meleeWeaponStick.enabled = true;
                StickPosition stickPosition = weapon.AddComponent<StickPosition>();
                stickPosition.enabled = true;
                stickPosition.lockRotation = true;
                stickPosition.radius = 20f;
                // eternalFlameExplosion is taken from UPool.MyPool and given its model through
                // SetBundleObject before the spawner below is pointed at it.
                var eternalFlameExplosion = UPool.MyPool.GetObject("EternalFlameexp");
                eternalFlameExplosion.transform.localScale *= 1f;
                PinaCollada.SetBundleObject(eternalFlameExplosion, directory + "/particlesmthology/fire boom", 1f, new Vector3(0, 0, 0), new Vector3(0, 0, 0), $"/guns/ClaymoreAP");
                // Impact force drops to a fifth of the base value, for example 50 becomes 10.
                weapon.GetComponentInChildren<CollisionWeapon>().onImpactForce *= 0.2f;
                weapon.GetComponentInChildren<CollisionWeapon>().cooldown = 1;
                // CollisionSound is destroyed here, whereas Poseidon's Water only disables it.
                UnityEngine.Object.Destroy(weapon.GetComponentInChildren<CollisionSound>());
                // AddComponent puts the spawner on the weapon root. GetComponentInChildren checks
                // the root before the children, so the three lines below reach this spawner unless
                // the root already had one.
                weapon.AddComponent<MeleeWeaponSpawn>().cd = 0.1f;
                weapon.GetComponentInChildren<MeleeWeaponSpawn>().objectToSpawn = eternalFlameExplosion;
                weapon.GetComponentInChildren<MeleeWeaponSpawn>().pos = MeleeWeaponSpawn.Pos.Weapon;
                weapon.GetComponentInChildren<MeleeWeaponSpawn>().rot = MeleeWeaponSpawn.Rot.Null;
                unit.data.healthHandler.AddDieAction(() => {
                    weapon.GetComponentInChildren<CollisionWeapon>().damage = 0;
                    weapon.AddComponent<RemoveAfterSeconds>().seconds = 1;
                    unit.gameObject.AddComponent<RemoveAfterSeconds>().seconds = 2;
                });
            }


            // Applies to both hands. Turns the weapon into a glowing arrow: the arrow1 model, 200
            // contact damage with 0.01 cooldowns, impactMultiplier scaled by 1000, an
            // E_Angel_Explosion spawner, dodge force 50, a short trail and a point light that all
            // use one color value.
            if (unit.Entity.UModName == UFunctions.ModNamify("Arrow1"))
            {
                foreach (BoxCollider t in weapon.GetComponentsInChildren<BoxCollider>())
                {
                    UnityEngine.Object.Destroy(t);
                }
                PinaCollada.SetBundleObject(weapon, directory + "/arrows/arrow1", 3f, new Vector3(0, 90, 0), new Vector3(0, 0, -0), $"/guns/ClaymoreAP");
                weapon.GetComponentInChildren<CollisionWeapon>().impactMultiplier *= 1000;
                // Every MeshRenderer under the weapon at this point is queued for destruction. The
                // TrailRenderer and Light added further down are not MeshRenderers, so they are
                // unaffected.
                foreach (MeshRenderer t in weapon.GetComponentsInChildren<MeshRenderer>())
                {
                    UnityEngine.Object.Destroy(t);
                }
                melee.canDealDamageOutSideOfSwing = true;
                melee.isSwinging = true;
                melee.setDirectionContinious = true;

                weapon.GetComponentInChildren<CollisionWeapon>().ignoreTeamMates = true;
                weapon.GetComponentInChildren<CollisionWeapon>().damage = 200;
                weapon.GetComponentInChildren<CollisionWeapon>().onImpactForce *= 2;

                // selfDamageMultiplier is set to 50, the same in all four arrow blocks.
                weapon.GetComponentInChildren<CollisionWeapon>().selfDamageMultiplier = 50f;
                weapon.GetComponentInChildren<CollisionWeapon>().cooldown = 0.01f;
                melee.internalCooldown = 0.01f;
                weapon.AddComponent<MeleeWeaponSpawn>().objectToSpawn = ((GameObject)ULoader.VDic["explosions"]["E_Angel_Explosion"]);
                foreach (var d in weapon.GetComponentInChildren<DodgeMove>().moves)

                {
                    d.force = 50;
                    d.rigidbodyToMove = CombatMoveDataInstance.RigidBodyToMove.All;
                }

                // Same death cleanup: damage is set to 0, the weapon is removed after 1 second and
                // the unit after 2 seconds.
                unit.data.healthHandler.AddDieAction(() => {
                    weapon.GetComponentInChildren<CollisionWeapon>().damage = 0;
                    weapon.AddComponent<RemoveAfterSeconds>().seconds = 1;
                    unit.gameObject.AddComponent<RemoveAfterSeconds>().seconds = 2;
                });



                // The trail is added to the root, and the following GetComponentInChildren calls
                // reach it because the root is checked first. Its time of 0.05 and widths of 0.05
                // give a short, thin streak. autodestruct false keeps the GameObject when the
                // trail stops emitting.
                weapon.AddComponent<TrailRenderer>();
                weapon.GetComponentInChildren<TrailRenderer>().autodestruct = false;
                weapon.GetComponentInChildren<TrailRenderer>().endWidth = 0.05f;
                weapon.GetComponentInChildren<TrailRenderer>().time = 0.05f;
                weapon.GetComponentInChildren<TrailRenderer>().startWidth = 0.05f;
                // The same color is written to the start, the end and the material. Reading
                // material through a Renderer gives that renderer its own material instance, so
                // the change does not touch a shared asset.
                weapon.GetComponentInChildren<TrailRenderer>().startColor = new Color(0.9056604f, 0.7261716f, 0.03417584f);
                weapon.GetComponentInChildren<TrailRenderer>().endColor = new Color(0.9056604f, 0.7261716f, 0.03417584f);
                weapon.GetComponentInChildren<TrailRenderer>().material.color = new Color(0.9056604f, 0.7261716f, 0.03417584f);

                weapon.GetComponentInChildren<TrailRenderer>().emitting = true;
                weapon.GetComponentInChildren<TrailRenderer>().enabled = true;

                // The trail receives no shadows but casts them. View alignment turns it toward the
                // camera, and minVertexDistance 0.5 places a new point only after half a unit of
                // movement.
                weapon.GetComponentInChildren<TrailRenderer>().receiveShadows = false;
                weapon.GetComponentInChildren<TrailRenderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                weapon.GetComponentInChildren<TrailRenderer>().allowOcclusionWhenDynamic = true;
                weapon.GetComponentInChildren<TrailRenderer>().motionVectorGenerationMode = MotionVectorGenerationMode.Object;
                weapon.GetComponentInChildren<TrailRenderer>().rendererPriority = 0;
                weapon.GetComponentInChildren<TrailRenderer>().minVertexDistance = 0.5f;
                weapon.GetComponentInChildren<TrailRenderer>().alignment = LineAlignment.View;
                weapon.GetComponentInChildren<TrailRenderer>().shadowBias = 0.5f;
                weapon.GetComponentInChildren<TrailRenderer>().lightProbeUsage = UnityEngine.Rendering.LightProbeUsage.BlendProbes;

                // A point light with range 20 and intensity 20 uses the trail's color, with color
                // temperature 100 enabled on top of it.
                weapon.AddComponent<Light>().type = LightType.Point;
                weapon.GetComponentInChildren<Light>().range = 20;
                weapon.GetComponentInChildren<Light>().color = new Color(0.9056604f, 0.7261716f, 0.03417584f);
                weapon.GetComponentInChildren<Light>().colorTemperature = 100;
                weapon.GetComponentInChildren<Light>().useColorTemperature = true;
                weapon.GetComponentInChildren<Light>().intensity = 20f;

                weapon.AddComponent<LightCurve>();
                // EaseInOut(0, 1, 1, 1) goes from value 1 at time 0 to value 1 at time 1, so the
                // curve stays at 1 across its whole span.
                weapon.GetComponentInChildren<LightCurve>().curve = AnimationCurve.EaseInOut(0f, 1f, 1f, 1f);



            }

            // Applies to both hands. Matches Arrow1 except for the arrow2 model, the 12_DragonFire
            // explosion and its own color value shared by the trail and the light.
            if (unit.Entity.UModName == UFunctions.ModNamify("Arrow2"))
            {
                foreach (BoxCollider t in weapon.GetComponentsInChildren<BoxCollider>())
                {
                    UnityEngine.Object.Destroy(t);
                }
                PinaCollada.SetBundleObject(weapon, directory + "/arrows/arrow2", 3f, new Vector3(0, 90, 0), new Vector3(0, 0, -0), $"/guns/ClaymoreAP");
                weapon.GetComponentInChildren<CollisionWeapon>().impactMultiplier *= 1000;
                foreach (MeshRenderer t in weapon.GetComponentsInChildren<MeshRenderer>())
                {
                    UnityEngine.Object.Destroy(t);
                }
                melee.canDealDamageOutSideOfSwing = true;
                melee.isSwinging = true;
                melee.setDirectionContinious = true;

                weapon.GetComponentInChildren<CollisionWeapon>().ignoreTeamMates = true;
                weapon.GetComponentInChildren<CollisionWeapon>().damage = 200;
                weapon.GetComponentInChildren<CollisionWeapon>().onImpactForce *= 2;

                weapon.GetComponentInChildren<CollisionWeapon>().selfDamageMultiplier = 50f;
                weapon.GetComponentInChildren<CollisionWeapon>().cooldown = 0.01f;
                melee.internalCooldown = 0.01f;
                foreach (var d in weapon.GetComponentInChildren<DodgeMove>().moves)

                {
                    d.force = 50;
                    d.rigidbodyToMove = CombatMoveDataInstance.RigidBodyToMove.All;
                }

                weapon.AddComponent<MeleeWeaponSpawn>().objectToSpawn = ((GameObject)ULoader.VDic["explosions"]["12_DragonFire"]);

                // Same death cleanup: damage is set to 0, the weapon is removed after 1 second and
                // the unit after 2 seconds.
                unit.data.healthHandler.AddDieAction(() => {
                    weapon.GetComponentInChildren<CollisionWeapon>().damage = 0;
                    weapon.AddComponent<RemoveAfterSeconds>().seconds = 1;
                    unit.gameObject.AddComponent<RemoveAfterSeconds>().seconds = 2;
                });

                // The trail and light setup matches Arrow1 apart from the color.
                weapon.AddComponent<TrailRenderer>();
                weapon.GetComponentInChildren<TrailRenderer>().autodestruct = false;
                weapon.GetComponentInChildren<TrailRenderer>().endWidth = 0.05f;
                weapon.GetComponentInChildren<TrailRenderer>().time = 0.05f;
                weapon.GetComponentInChildren<TrailRenderer>().startWidth = 0.05f;
                weapon.GetComponentInChildren<TrailRenderer>().startColor = new Color(0.6037736f, 0f, 0f);
                weapon.GetComponentInChildren<TrailRenderer>().endColor = new Color(0.6037736f, 0f, 0f);
                weapon.GetComponentInChildren<TrailRenderer>().material.color = new Color(0.6037736f, 0f, 0f);

                weapon.GetComponentInChildren<TrailRenderer>().emitting = true;
                weapon.GetComponentInChildren<TrailRenderer>().enabled = true;

                weapon.GetComponentInChildren<TrailRenderer>().receiveShadows = false;
                weapon.GetComponentInChildren<TrailRenderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                weapon.GetComponentInChildren<TrailRenderer>().allowOcclusionWhenDynamic = true;
                weapon.GetComponentInChildren<TrailRenderer>().motionVectorGenerationMode = MotionVectorGenerationMode.Object;
                weapon.GetComponentInChildren<TrailRenderer>().rendererPriority = 0;
                weapon.GetComponentInChildren<TrailRenderer>().minVertexDistance = 0.5f;
                weapon.GetComponentInChildren<TrailRenderer>().alignment = LineAlignment.View;
                weapon.GetComponentInChildren<TrailRenderer>().shadowBias = 0.5f;
                weapon.GetComponentInChildren<TrailRenderer>().lightProbeUsage = UnityEngine.Rendering.LightProbeUsage.BlendProbes;

                weapon.AddComponent<Light>().type = LightType.Point;
                weapon.GetComponentInChildren<Light>().range = 20;
                weapon.GetComponentInChildren<Light>().color = new Color(0.6037736f, 0f, 0f);
                weapon.GetComponentInChildren<Light>().colorTemperature = 100;
                weapon.GetComponentInChildren<Light>().useColorTemperature = true;
                weapon.GetComponentInChildren<Light>().intensity = 20f;

                weapon.AddComponent<LightCurve>();
                weapon.GetComponentInChildren<LightCurve>().curve = AnimationCurve.EaseInOut(0f, 1f, 1f, 1f);
            }


            // Applies to both hands. Matches Arrow1 except for the arrow3 model, the
            // E_CrescentExplosion explosion and its own trail and light color.
            if (unit.Entity.UModName == UFunctions.ModNamify("Arrow3"))
            {
                foreach (BoxCollider t in weapon.GetComponentsInChildren<BoxCollider>())
                {
                    UnityEngine.Object.Destroy(t);
                }
                PinaCollada.SetBundleObject(weapon, directory + "/arrows/arrow3", 3f, new Vector3(0, 90, 0), new Vector3(0, 0, -0), $"/guns/ClaymoreAP");
                weapon.GetComponentInChildren<CollisionWeapon>().impactMultiplier *= 1000;
                foreach (MeshRenderer t in weapon.GetComponentsInChildren<MeshRenderer>())
                {
                    UnityEngine.Object.Destroy(t);
                }
                melee.canDealDamageOutSideOfSwing = true;
                melee.isSwinging = true;
                melee.setDirectionContinious = true;

                weapon.GetComponentInChildren<CollisionWeapon>().ignoreTeamMates = true;
                weapon.GetComponentInChildren<CollisionWeapon>().damage = 200;
                weapon.GetComponentInChildren<CollisionWeapon>().onImpactForce *= 2;

                weapon.GetComponentInChildren<CollisionWeapon>().selfDamageMultiplier = 50f;
                weapon.GetComponentInChildren<CollisionWeapon>().cooldown = 0.01f;
                melee.internalCooldown = 0.01f;
                foreach (var d in weapon.GetComponentInChildren<DodgeMove>().moves)

                {
                    d.force = 50;
                    d.rigidbodyToMove = CombatMoveDataInstance.RigidBodyToMove.All;
                }

                weapon.AddComponent<MeleeWeaponSpawn>().objectToSpawn = ((GameObject)ULoader.VDic["explosions"]["E_CrescentExplosion"]);

                // Same death cleanup as the other arrows.
                unit.data.healthHandler.AddDieAction(() => {
                    weapon.GetComponentInChildren<CollisionWeapon>().damage = 0;
                    weapon.AddComponent<RemoveAfterSeconds>().seconds = 1;
                    unit.gameObject.AddComponent<RemoveAfterSeconds>().seconds = 2;
                });
                // The trail and light setup matches Arrow1 apart from the color.
                weapon.AddComponent<TrailRenderer>();
                weapon.GetComponentInChildren<TrailRenderer>().autodestruct = false;
                weapon.GetComponentInChildren<TrailRenderer>().endWidth = 0.05f;
                weapon.GetComponentInChildren<TrailRenderer>().time = 0.05f;
                weapon.GetComponentInChildren<TrailRenderer>().startWidth = 0.05f;
                weapon.GetComponentInChildren<TrailRenderer>().startColor = new Color(0f, 0.2088695f, 0.735849f);
                weapon.GetComponentInChildren<TrailRenderer>().endColor = new Color(0f, 0.2088695f, 0.735849f);
                weapon.GetComponentInChildren<TrailRenderer>().material.color = new Color(0f, 0.2088695f, 0.735849f);

                weapon.GetComponentInChildren<TrailRenderer>().emitting = true;
                weapon.GetComponentInChildren<TrailRenderer>().enabled = true;

                weapon.GetComponentInChildren<TrailRenderer>().receiveShadows = false;
                weapon.GetComponentInChildren<TrailRenderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                weapon.GetComponentInChildren<TrailRenderer>().allowOcclusionWhenDynamic = true;
                weapon.GetComponentInChildren<TrailRenderer>().motionVectorGenerationMode = MotionVectorGenerationMode.Object;
                weapon.GetComponentInChildren<TrailRenderer>().rendererPriority = 0;
                weapon.GetComponentInChildren<TrailRenderer>().minVertexDistance = 0.5f;
                weapon.GetComponentInChildren<TrailRenderer>().alignment = LineAlignment.View;
                weapon.GetComponentInChildren<TrailRenderer>().shadowBias = 0.5f;
                weapon.GetComponentInChildren<TrailRenderer>().lightProbeUsage = UnityEngine.Rendering.LightProbeUsage.BlendProbes;

                weapon.AddComponent<Light>().type = LightType.Point;
                weapon.GetComponentInChildren<Light>().range = 20;
                weapon.GetComponentInChildren<Light>().color = new Color(0f, 0.2088695f, 0.735849f);
                weapon.GetComponentInChildren<Light>().colorTemperature = 100;
                weapon.GetComponentInChildren<Light>().useColorTemperature = true;
                weapon.GetComponentInChildren<Light>().intensity = 20f;

                weapon.AddComponent<LightCurve>();
                weapon.GetComponentInChildren<LightCurve>().curve = AnimationCurve.EaseInOut(0f, 1f, 1f, 1f);
            }



            // Applies to both hands. Matches the other arrows except for the arrow4 model, the
            // E_WitchPoof explosion and its own color. Unlike them, it leaves impactMultiplier at
            // the base weapon's value.
            if (unit.Entity.UModName == UFunctions.ModNamify("Arrow4"))
            {
                foreach (BoxCollider t in weapon.GetComponentsInChildren<BoxCollider>())
                {
                    UnityEngine.Object.Destroy(t);
                }
                PinaCollada.SetBundleObject(weapon, directory + "/arrows/arrow4", 3f, new Vector3(0, 90, 0), new Vector3(0, 0, -0), $"/guns/ClaymoreAP");
                foreach (MeshRenderer t in weapon.GetComponentsInChildren<MeshRenderer>())
                {
                    UnityEngine.Object.Destroy(t);
                }
                melee.canDealDamageOutSideOfSwing = true;
                melee.isSwinging = true;
                melee.setDirectionContinious = true;

                weapon.GetComponentInChildren<CollisionWeapon>().ignoreTeamMates = true;
                weapon.GetComponentInChildren<CollisionWeapon>().damage = 200;
                weapon.GetComponentInChildren<CollisionWeapon>().onImpactForce *= 2;

                weapon.GetComponentInChildren<CollisionWeapon>().selfDamageMultiplier = 50f;
                weapon.GetComponentInChildren<CollisionWeapon>().cooldown = 0.01f;
                melee.internalCooldown = 0.01f;
                foreach (var d in weapon.GetComponentInChildren<DodgeMove>().moves)

                {
                    d.force = 50;
                    d.rigidbodyToMove = CombatMoveDataInstance.RigidBodyToMove.All;
                }
                weapon.AddComponent<MeleeWeaponSpawn>().objectToSpawn = ((GameObject)ULoader.VDic["explosions"]["E_WitchPoof"]);

                // Same death cleanup as the other arrows.
                unit.data.healthHandler.AddDieAction(() => {
                    weapon.GetComponentInChildren<CollisionWeapon>().damage = 0;
                    weapon.AddComponent<RemoveAfterSeconds>().seconds = 1;
                    unit.gameObject.AddComponent<RemoveAfterSeconds>().seconds = 2;
                });

                // The trail and light setup matches Arrow1 apart from the color.
                weapon.AddComponent<TrailRenderer>();
                weapon.GetComponentInChildren<TrailRenderer>().autodestruct = false;
                weapon.GetComponentInChildren<TrailRenderer>().endWidth = 0.05f;
                weapon.GetComponentInChildren<TrailRenderer>().time = 0.05f;
                weapon.GetComponentInChildren<TrailRenderer>().startWidth = 0.05f;
                weapon.GetComponentInChildren<TrailRenderer>().startColor = new Color(0.3170757f, 0f, 0.5f);
                weapon.GetComponentInChildren<TrailRenderer>().endColor = new Color(0.3170757f, 0f, 0.5f);
                weapon.GetComponentInChildren<TrailRenderer>().material.color = new Color(0.3170757f, 0f, 0.5f);

                weapon.GetComponentInChildren<TrailRenderer>().emitting = true;
                weapon.GetComponentInChildren<TrailRenderer>().enabled = true;

                weapon.GetComponentInChildren<TrailRenderer>().receiveShadows = false;
                weapon.GetComponentInChildren<TrailRenderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                weapon.GetComponentInChildren<TrailRenderer>().allowOcclusionWhenDynamic = true;
                weapon.GetComponentInChildren<TrailRenderer>().motionVectorGenerationMode = MotionVectorGenerationMode.Object;
                weapon.GetComponentInChildren<TrailRenderer>().rendererPriority = 0;
                weapon.GetComponentInChildren<TrailRenderer>().minVertexDistance = 0.5f;
                weapon.GetComponentInChildren<TrailRenderer>().alignment = LineAlignment.View;
                weapon.GetComponentInChildren<TrailRenderer>().shadowBias = 0.5f;
                weapon.GetComponentInChildren<TrailRenderer>().lightProbeUsage = UnityEngine.Rendering.LightProbeUsage.BlendProbes;

                weapon.AddComponent<Light>().type = LightType.Point;
                weapon.GetComponentInChildren<Light>().range = 20;
                weapon.GetComponentInChildren<Light>().color = new Color(0.3170757f, 0f, 0.5f);
                weapon.GetComponentInChildren<Light>().colorTemperature = 100;
                weapon.GetComponentInChildren<Light>().useColorTemperature = true;
                weapon.GetComponentInChildren<Light>().intensity = 20f;

                weapon.AddComponent<LightCurve>();
                weapon.GetComponentInChildren<LightCurve>().curve = AnimationCurve.EaseInOut(0f, 1f, 1f, 1f);
            }



            // Right hand only. A volley bow: 10 objects per shot with internalCooldown 5, maxRange
            // 100, spread 100, speed spread 25, random position offset 1.5 and spawn delay 0.1.
            if (unit.Entity.UModName == UFunctions.ModNamify("Apollo") && hand == HoldingHandler.HandType.Right)
            {
                
                range.numberOfObjects = 10;
                range.internalCooldown = 5f;
                range.randomPosition = 1.5f;
                range.maxRange = 100;
                range.spread = 100f;
                range.projectileSpeedSpread = 25;
                range.spawnDelay = 0.1f;
                // The projectile comes from the first RangeWeapon found under the stock Bow.
                range.objectToSpawn = ((GameObject)ULoader.VDic["weapons"]["Bow"]).GetComponentInChildren<RangeWeapon>().objectToSpawn;
                // The holding animation is taken from the Musket, so the hold pose comes from that
                // weapon.
                weapon.GetComponentInChildren<HoldingAnimation>().animationHoldingData = ((GameObject)ULoader.VDic["weapons"]["Musket"]).GetComponentInChildren<HoldingAnimation>().animationHoldingData;
                // A fixed (20, 20, 20) inertia tensor replaces the one Unity would compute from
                // the colliders.
                weapon.GetComponentInChildren<Rigidbody>().inertiaTensor = new Vector3(20f, 20f, 20f);
            }



            // Left hand only. A faster melee weapon with internalCooldown 0.5 and doubled curve
            // force (6 becomes 12). It deals 25 damage outside of swings, ignores teammates, has
            // selfDamageMultiplier -2, and carries five MeleeWeaponAddEffect components that all
            // point at the same soul siphon damage prefab.
            if (unit.Entity.UModName == UFunctions.ModNamify("Succubus") && hand == HoldingHandler.HandType.Left)
            {
                melee.internalCooldown = 0.5f;
                melee.curveForce = melee.curveForce * 2f;
                melee.canDealDamageOutSideOfSwing = true;
                weapon.AddComponent<MeleeWeaponAddEffect>().EffectPrefab = ((GameObject)ULoader.VDic["effects"]["E_Necromancer_SoulSiphon_Damage"]).GetComponentInChildren<UnitEffectBase>();
                weapon.AddComponent<MeleeWeaponAddEffect>().EffectPrefab = ((GameObject)ULoader.VDic["effects"]["E_Necromancer_SoulSiphon_Damage"]).GetComponentInChildren<UnitEffectBase>();
                weapon.AddComponent<MeleeWeaponAddEffect>().EffectPrefab = ((GameObject)ULoader.VDic["effects"]["E_Necromancer_SoulSiphon_Damage"]).GetComponentInChildren<UnitEffectBase>();
                weapon.AddComponent<MeleeWeaponAddEffect>().EffectPrefab = ((GameObject)ULoader.VDic["effects"]["E_Necromancer_SoulSiphon_Damage"]).GetComponentInChildren<UnitEffectBase>();
                weapon.AddComponent<MeleeWeaponAddEffect>().EffectPrefab = ((GameObject)ULoader.VDic["effects"]["E_Necromancer_SoulSiphon_Damage"]).GetComponentInChildren<UnitEffectBase>();
                
                weapon.GetComponentInChildren<CollisionWeapon>().selfDamageMultiplier = -2f;
                weapon.GetComponentInChildren<CollisionWeapon>().damage = 25;



                // This edits an existing MeleeWeaponStick rather than adding one, so the base
                // weapon must already carry a stick under it; otherwise the call returns null and
                // the assignment throws.
                weapon.GetComponentInChildren<MeleeWeaponStick>().time = 10;
                weapon.GetComponentInChildren<CollisionWeapon>().ignoreTeamMates = true;
            }

            // Right hand only. Hides the weapon with zero scale and sets its explosion to push
            // outward within radius 5 while ignoring teammates. The explosion applies the pooled
            // Succubus seduce effect, and the dodge move is disabled. A MinoTaurGrab-style grab is
            // added as in the other grab blocks.
            if (unit.Entity.UModName == UFunctions.ModNamify("Succubus") && hand == HoldingHandler.HandType.Right)
            {
                weapon.transform.localScale *= 0f;
                weapon.GetComponentInChildren<CollisionWeapon>().damage = 25;
                weapon.GetComponentInChildren<CollisionWeapon>().selfDamageMultiplier = -2f;
                weapon.GetComponentInChildren<Explosion>().ignoreTeamMates = true;
                weapon.GetComponentInChildren<Explosion>().onlyTeamMates = false;
                weapon.GetComponentInChildren<Explosion>().forceDirection = Explosion.ForceDirection.Outwards;
                weapon.GetComponentInChildren<Explosion>().radius = 5;

                weapon.GetComponentInChildren<DodgeMove>().enabled = false;

                weapon.GetComponentInChildren<ExplosionAddEffect>().EffectPrefab= UPool.MyPool.GetObject("Succubus seduce").GetComponentInChildren<UnitEffectBase>();

                // The grab settings are copied from the root stick of MinoTaurGrab, with the same
                // values used in the other grab blocks.
                MeleeWeaponStick meleeWeaponStick = weapon.AddComponent<MeleeWeaponStick>();
                meleeWeaponStick.breakForce = 20000f;

                meleeWeaponStick.joint = ((GameObject)ULoader.VDic["weapons"]["MinoTaurGrab"]).GetComponent<MeleeWeaponStick>().joint;
                meleeWeaponStick.stickEvent = ((GameObject)ULoader.VDic["weapons"]["MinoTaurGrab"]).GetComponent<MeleeWeaponStick>().stickEvent;
                meleeWeaponStick.otherRigidbody = ((GameObject)ULoader.VDic["weapons"]["MinoTaurGrab"]).GetComponent<MeleeWeaponStick>().otherRigidbody;
                meleeWeaponStick.downwardsForceOnStuckRig = ((GameObject)ULoader.VDic["weapons"]["MinoTaurGrab"]).GetComponent<MeleeWeaponStick>().downwardsForceOnStuckRig;
                meleeWeaponStick.fixPositionAmount = ((GameObject)ULoader.VDic["weapons"]["MinoTaurGrab"]).GetComponent<MeleeWeaponStick>().fixPositionAmount;
                meleeWeaponStick.hardStick = true;
                meleeWeaponStick.onlyOtherTeam = true;
                meleeWeaponStick.time = 10;
                meleeWeaponStick.walkBackwardsWhenStuck = false;
                meleeWeaponStick.enabled = true;
                StickPosition stickPosition = weapon.AddComponent<StickPosition>();
                stickPosition.enabled = true;
                stickPosition.lockRotation = true;
                stickPosition.radius = 20f;



            }


            // Right hand only. The only change is firing 10 objects per shot.
            if (unit.Entity.UModName == UFunctions.ModNamify("Medusa") && hand == HoldingHandler.HandType.Right)
            {
                range.numberOfObjects = 10;

            }

            // Left hand only. Same hidden outward explosion as the right-hand Succubus weapon, but
            // it applies the pooled Medusaeffect and adds no damage change or grab.
            if (unit.Entity.UModName == UFunctions.ModNamify("Medusa") && hand == HoldingHandler.HandType.Left)
            {
                weapon.transform.localScale *= 0f;

                weapon.GetComponentInChildren<Explosion>().ignoreTeamMates = true;
                weapon.GetComponentInChildren<Explosion>().onlyTeamMates = false;
                weapon.GetComponentInChildren<Explosion>().forceDirection = Explosion.ForceDirection.Outwards;
                weapon.GetComponentInChildren<Explosion>().radius = 5;
                weapon.GetComponentInChildren<DodgeMove>().enabled = false;

                weapon.GetComponentInChildren<ExplosionAddEffect>().EffectPrefab = UPool.MyPool.GetObject("Medusaeffect").GetComponentInChildren<UnitEffectBase>();
            }

            // Right hand only. Scale is set to (2, 2, 3), curveForce and the whip force are both
            // multiplied by 1.5 (8 becomes 12), the explosion ignores teammates, the object effect
            // becomes the pooled Darknecropower effect, and internalCooldown is 2.
            if (unit.Entity.UModName == UFunctions.ModNamify("Dark Necromancer") && hand == HoldingHandler.HandType.Right)
            {
                weapon.transform.localScale = new Vector3(2, 2, 3);
                
                melee.curveForce = melee.curveForce * 1.5f;
                weapon.GetComponentInChildren<Whip>().force *= 1.5f;
                weapon.GetComponentInChildren<Explosion>().ignoreTeamMates = true;


                weapon.GetComponentInChildren<AddObjectEffect>().EffectPrefab = UPool.MyPool.GetObject("Darknecropower").GetComponentInChildren<UnitEffectBase>();
                melee.internalCooldown = 2;


            }
          
            // Left hand only. A slow volley: 10 objects, at most 1 per frame through
            // maxProjectilesPerFrane, spread 1, charge 1, internalCooldown 30, and a range 1.5
            // times the base, for example 40 becomes 60.
            if (unit.Entity.UModName == UFunctions.ModNamify("Darkprojpower") && hand == HoldingHandler.HandType.Left)
            {
                range.spread = 1;
                range.charge = 1;
                range.internalCooldown = 30;
                range.maxProjectilesPerFrane = 1;
                range.numberOfObjects = 10;
                range.maxRange *= 1.5f;

            }

            // Left hand only. The weapon is stretched to 1.25 along y, with x and z reset to 1.
            if (unit.Entity.UModName == UFunctions.ModNamify("Valkyrie Champion") && hand == HoldingHandler.HandType.Left)
            {

                weapon.transform.localScale = new Vector3(1f, 1.25f,1f);
                // A kinematic rigidbody is not moved by forces or collisions, so the held object
                // follows only changes to its transform.
                weapon.GetComponentInChildren<Holdable>().rig.isKinematic = true;

            }





            // Applies to both hands. A quarter-size grabbing weapon with internalCooldown 1 that
            // deals 5 damage outside of swings, with selfDamageMultiplier -5.
            if (unit.Entity.UModName == UFunctions.ModNamify("Harpy"))
            {
                weapon.transform.localScale *= 0.25f;
                // The offset adds one unit forward and half a unit down, giving (0, -0.5, 1).
                weapon.GetComponentInChildren<Holdable>().holdableData.relativePosition = Vector3.forward * 1 + Vector3.down * 0.5f;
                melee.internalCooldown = 1f;
                melee.canDealDamageOutSideOfSwing = true;

                weapon.GetComponentInChildren<CollisionWeapon>().selfDamageMultiplier = -5f;
                weapon.GetComponentInChildren<CollisionWeapon>().damage = 5;

                // The grab settings are copied from the root stick of MinoTaurGrab, with hard
                // stick, other team only, time 10, break force 20000 and a locked StickPosition of
                // radius 20.
                MeleeWeaponStick meleeWeaponStick = weapon.AddComponent<MeleeWeaponStick>();
                meleeWeaponStick.breakForce = 20000f;

                meleeWeaponStick.joint = ((GameObject)ULoader.VDic["weapons"]["MinoTaurGrab"]).GetComponent<MeleeWeaponStick>().joint;
                meleeWeaponStick.stickEvent = ((GameObject)ULoader.VDic["weapons"]["MinoTaurGrab"]).GetComponent<MeleeWeaponStick>().stickEvent;
                meleeWeaponStick.otherRigidbody = ((GameObject)ULoader.VDic["weapons"]["MinoTaurGrab"]).GetComponent<MeleeWeaponStick>().otherRigidbody;
                meleeWeaponStick.downwardsForceOnStuckRig = ((GameObject)ULoader.VDic["weapons"]["MinoTaurGrab"]).GetComponent<MeleeWeaponStick>().downwardsForceOnStuckRig;
                meleeWeaponStick.fixPositionAmount = ((GameObject)ULoader.VDic["weapons"]["MinoTaurGrab"]).GetComponent<MeleeWeaponStick>().fixPositionAmount;
                meleeWeaponStick.hardStick = true;
                meleeWeaponStick.onlyOtherTeam = true;
                meleeWeaponStick.time = 10;
                meleeWeaponStick.walkBackwardsWhenStuck = false;
                meleeWeaponStick.enabled = true;
                StickPosition stickPosition = weapon.AddComponent<StickPosition>();
                stickPosition.enabled = true;
                stickPosition.lockRotation = true;
                stickPosition.radius = 20f;

            }
        }
    }
}
