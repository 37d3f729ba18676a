/*
 * Customizes the combat moves of named custom units by editing each move's components in place.
 * EditCombatMoves compares the unit's UModName with names passed through UFunctions.ModNamify, and
 * also checks the move's index; each block that matches rewrites settings on that move. These
 * settings cover Wings flight, DodgeMove and BlockMove values, bite and collision damage, and
 * spawned effects. Many blocks copy animation, mask and torque fields from the Wings found on the
 * "CrowWingsBig" object in ULoader.VDic["moves"], so that entry must be loaded before any such
 * move is edited. The blocks are plain ifs, not else-ifs, so every name check runs on each call.
 */
using UnityEngine;
using Landfall.TABS;
using UModLoader;

namespace UMods
{
    public partial class UManager
    {
        /// <summary>
        /// Rewrites one move of one unit and returns nothing; index selects which of the unit's
        /// numbered moves is being edited. A unit name that matches no block, or a matching name
        /// with an index that no block lists, leaves the move unchanged.
        /// </summary>
        public void EditCombatMoves(GameObject move, int index, Unit unit, LandfallUnitDatabase db)
        {


            #region Crow
            // A curve with a single Keyframe(40f, 2f) evaluates to 2 at every time, because a
            // one-key AnimationCurve is constant; it replaces whatever curve the prefab had.
            if (unit.Entity.UModName == UFunctions.ModNamify("Test Plane") && index == 0)
            {
                move.GetComponent<Wings>().flightCurve = new AnimationCurve(new Keyframe(40f, 2f));
                // Each of these lines looks up the template in ULoader.VDic["moves"] again, casts
                // it to GameObject and reads one field from the first Wings on it or its children.
                // The move's own Wings must sit on move itself, because GetComponent does not
                // search children; otherwise the assignment throws.
                move.GetComponent<Wings>().animator1 = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().animator1;
                move.GetComponent<Wings>().animator2 = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().animator2;
                move.GetComponent<Wings>().deadPowerDecay = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().deadPowerDecay;
                move.GetComponent<Wings>().headM = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().headM;
                move.GetComponent<Wings>().legForceMultiplier = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().legForceMultiplier;
                move.GetComponent<Wings>().mask = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().mask;
                move.GetComponent<Wings>().rotationTorque = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().rotationTorque;
                move.GetComponent<Wings>().setUnitMainRigKinematic = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().setUnitMainRigKinematic;
                move.GetComponent<Wings>().useWings = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().useWings;
                move.GetComponent<Wings>().useWingsInPlacement = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().useWingsInPlacement;
                // AddComponent puts TogglePlaneCurve on move itself, and GetComponentInChildren
                // checks the object before its children, so the next lines reach this new
                // component. The add must therefore come first; if move already had one, that
                // earlier component may be returned instead.
                move.AddComponent<TogglePlaneCurve>().wingsup = 20f;
                move.GetComponentInChildren<TogglePlaneCurve>().wingsupcurve = 2f;
                // Only this unit sets Maxdistance; the German Plane block below leaves it at the
                // component's default.
                move.GetComponentInChildren<TogglePlaneCurve>().Maxdistance = 20;
                move.GetComponentInChildren<TogglePlaneCurve>().wingsdown = 6;
                move.GetComponentInChildren<TogglePlaneCurve>().wingsdowncurve = 2;
            }
            if (unit.Entity.UModName == UFunctions.ModNamify("Test Plane") && index == 1)
            {
                // This is a relative edit: a prefab speed of 1.0 becomes 0.85, so the dodge plays
                // about 15% slower. Running this twice on the same object would compound the speed
                // to 0.7225.
                move.GetComponentInChildren<DodgeMove>().animationSpeed *= 0.85f;
                // moves must have at least one entry or this throws IndexOutOfRangeException; only
                // the first entry changes, and any later entries keep their prefab settings.
                move.GetComponentInChildren<DodgeMove>().moves[0].forceDirection = CombatMoveDataInstance.ForceDirection.Back;
                move.GetComponentInChildren<DodgeMove>().moves[0].rigidbodyToMove = CombatMoveDataInstance.RigidBodyToMove.All;

            }
            #endregion
            #region ME109
            // Uses the same template copy as the Test Plane block, but the constant curve value 2
            // is keyed at time 30 instead of 40.
            if (unit.Entity.UModName == UFunctions.ModNamify("German Plane") && index == 0)
            {
                move.GetComponent<Wings>().flightCurve = new AnimationCurve(new Keyframe(30f, 2f));
                move.GetComponent<Wings>().animator1 = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().animator1;
                move.GetComponent<Wings>().animator2 = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().animator2;
                move.GetComponent<Wings>().deadPowerDecay = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().deadPowerDecay;
                move.GetComponent<Wings>().headM = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().headM;
                move.GetComponent<Wings>().legForceMultiplier = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().legForceMultiplier;
                move.GetComponent<Wings>().mask = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().mask;
                move.GetComponent<Wings>().rotationTorque = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().rotationTorque;
                move.GetComponent<Wings>().setUnitMainRigKinematic = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().setUnitMainRigKinematic;
                move.GetComponent<Wings>().useWings = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().useWings;
                move.GetComponent<Wings>().useWingsInPlacement = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().useWingsInPlacement;
                move.AddComponent<TogglePlaneCurve>().wingsup = 20f;
                move.GetComponentInChildren<TogglePlaneCurve>().wingsupcurve = 2f;
                move.GetComponentInChildren<TogglePlaneCurve>().wingsdown = 6;
                move.GetComponentInChildren<TogglePlaneCurve>().wingsdowncurve = 2;
            }
            if (unit.Entity.UModName == UFunctions.ModNamify("German Plane") && index == 1)
            {
                // Speed is scaled relatively (1.0 becomes 1.25), while forceMultiplier is
                // overwritten with 1.25 whatever the prefab held.
                move.GetComponentInChildren<DodgeMove>().animationSpeed *= 1.25f;
                move.GetComponentInChildren<DodgeMove>().forceMultiplier = 1.25f;
                move.GetComponentInChildren<DodgeMove>().moves[0].forceDirection = CombatMoveDataInstance.ForceDirection.Randomize;
                // Needs at least one event holding at least one condition on the first
                // ConditionalEvent found, or the indexing throws.
                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].cooldownRange = 2.0f;

            }
            #endregion
            #region Poseidon's water
            if (unit.Entity.UModName == UFunctions.ModNamify("Poseidon's Water") && index == 0)
            {
                // Multiplying by zero collapses this transform and everything under it to zero
                // size; no later multiplication can restore it, since any value times zero stays
                // zero.
                move.transform.localScale *= 0f;
                // DodgeMove may sit on move or a child, while the Wings edits below need Wings on
                // move itself.
                move.GetComponentInChildren<DodgeMove>().forceMultiplier = 1;
                // This is a relative edit: a prefab flightForce of 8 would become 2.
                move.GetComponent<Wings>().flightForce *= 0.25f;
                move.GetComponent<Wings>().animator1 = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().animator1;
                move.GetComponent<Wings>().animator2 = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().animator2;
                move.GetComponent<Wings>().deadPowerDecay = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().deadPowerDecay;
                // Unlike the other copied fields, the flight curve comes from the "Wings"
                // template, not "CrowWingsBig".
                move.GetComponent<Wings>().flightCurve = ((GameObject)ULoader.VDic["moves"]["Wings"]).GetComponentInChildren<Wings>().flightCurve;
                move.GetComponent<Wings>().headM = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().headM;
                move.GetComponent<Wings>().legForceMultiplier = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().legForceMultiplier;
                move.GetComponent<Wings>().mask = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().mask;
                move.GetComponent<Wings>().rotationTorque = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().rotationTorque;
                move.GetComponent<Wings>().setUnitMainRigKinematic = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().setUnitMainRigKinematic;
                move.GetComponent<Wings>().useWings = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().useWings;
                move.GetComponent<Wings>().useWingsInPlacement = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().useWingsInPlacement;
            }
            #endregion
            #region Poseidon
            if (unit.Entity.UModName == UFunctions.ModNamify("Poseidon") && index == 0)
            {
                // Mirrors the Poseidon's Water block, but doubles the flight force instead of
                // quartering it (4 becomes 8) and keeps the scale.
                move.GetComponent<Wings>().flightForce *= 2f;
                move.GetComponent<Wings>().animator1 = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().animator1;
                move.GetComponent<Wings>().animator2 = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().animator2;
                move.GetComponent<Wings>().deadPowerDecay = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().deadPowerDecay;
                move.GetComponent<Wings>().flightCurve = ((GameObject)ULoader.VDic["moves"]["Wings"]).GetComponentInChildren<Wings>().flightCurve;
                move.GetComponent<Wings>().headM = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().headM;
                move.GetComponent<Wings>().legForceMultiplier = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().legForceMultiplier;
                move.GetComponent<Wings>().mask = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().mask;
                move.GetComponent<Wings>().rotationTorque = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().rotationTorque;
                move.GetComponent<Wings>().setUnitMainRigKinematic = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().setUnitMainRigKinematic;
                move.GetComponent<Wings>().useWings = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().useWings;
                move.GetComponent<Wings>().useWingsInPlacement = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().useWingsInPlacement;
                move.transform.localScale *= 1f;
                // Absolute values replace the prefab's height variance and variation speed; the
                // Ghost block sets the same pair.
                move.GetComponent<Wings>().heightVariance = 20f;
                move.GetComponent<Wings>().variationSpeed = 1.5f;
            }
            #endregion
            #region Zeus ++
            if (unit.Entity.UModName == UFunctions.ModNamify("Zeus ++") && index == 0)
            {
                // A constant curve of 5, keyed at time 10.
                move.GetComponent<Wings>().flightCurve = new AnimationCurve(new Keyframe(10f, 5f));
                move.transform.localScale *= 1f;
                // ZeusHover is added with its own default field values; nothing here configures
                // it.
                move.AddComponent<ZeusHover>();

            }
            #endregion
            #region Ghost
            if (unit.Entity.UModName == UFunctions.ModNamify("Ghost") && index == 0)
            {
                // Move 0 keeps its flight force and only gains height variation.
                move.GetComponent<Wings>().heightVariance = 20f;
                move.GetComponent<Wings>().variationSpeed = 1.5f;
            }
            if (unit.Entity.UModName == UFunctions.ModNamify("Ghost") && index == 1)
            {
                // The force is set to zero outright rather than scaled, so the prefab value no
                // longer matters.
                move.GetComponent<Wings>().flightForce = 0f;
                move.transform.localScale *= 0f;
            }
            if (unit.Entity.UModName == UFunctions.ModNamify("Ghost") && index == 3)
            {
                // Collision damage is zeroed, while the VapireBite below is given its own damage
                // of 2.0.
                move.GetComponentInChildren<CollisionWeapon>().damage = 0;
                // The bite colour is borrowed from the DamageOverTimeEffect on the
                // "2_E_CandleFirePush" entry in ULoader.VDic["effects"], so that entry must be
                // loaded.
                move.GetComponentInChildren<VapireBite>().color = ((GameObject)ULoader.VDic["effects"]["2_E_CandleFirePush"]).GetComponentInChildren<DamageOverTimeEffect>().color;
                move.GetComponentInChildren<VapireBite>().targetPoint = VapireBite.TargetPoint.closestPart;
                // All four bite values are absolute and replace the prefab's numbers rather than
                // scaling them.
                move.GetComponentInChildren<VapireBite>().damage = 2.0f;
                move.GetComponentInChildren<VapireBite>().dist = 0.05f;
                move.GetComponentInChildren<VapireBite>().rate = 0.1f;
                move.GetComponentInChildren<VapireBite>().bites = 1000;
                // Object.Destroy removes the component at the end of the frame, not at once; only
                // the first PlaySoundEffect found on move or its children is removed.
                Object.Destroy(move.GetComponentInChildren<PlaySoundEffect>());
            }
            #endregion
            #region Cyclops
            if (unit.Entity.UModName == UFunctions.ModNamify("Cyclops") && index == 0)
            {
                // objectToSpawn is a reference, so this adds components to the referenced object
                // itself, and later spawns from it carry them. The effect prefab here is fetched
                // from UPool.MyPool under the name "Cyclopseffect".
                move.GetComponentInChildren<SpawnObject>().objectToSpawn.GetComponentInChildren<Explosion>().gameObject.AddComponent<AddObjectEffect>().EffectPrefab = UPool.MyPool.GetObject("Cyclopseffect").GetComponentInChildren<UnitEffectBase>();
                // A second AddComponent call adds a separate AddObjectEffect rather than reusing
                // the first. The explosion object therefore holds two: one with the pooled effect
                // and one with the "E_Fear" effect from ULoader.VDic["effects"].
                move.GetComponentInChildren<SpawnObject>().objectToSpawn.GetComponentInChildren<Explosion>().gameObject.AddComponent<AddObjectEffect>().EffectPrefab = ((GameObject)ULoader.VDic["effects"]["E_Fear"]).GetComponentInChildren<UnitEffectBase>();
            }
            #endregion
            #region Arrow
            // The four Arrow units get identical edits, so a change meant for all of them has to
            // be repeated in each block.
            if (unit.Entity.UModName == UFunctions.ModNamify("Arrow1") && index == 0)
            {
                // includeWeapons is switched on for the first dodge entry only; the speed below
                // then rises by a quarter (1.0 becomes 1.25).
                move.GetComponentInChildren<DodgeMove>().moves[0].includeWeapons = true;
                move.GetComponentInChildren<DodgeMove>().animationSpeed *= 1.25f;
                move.GetComponent<Wings>().flightForce *= 1;
            }
            if (unit.Entity.UModName == UFunctions.ModNamify("Arrow2") && index == 0)
            {
                move.GetComponentInChildren<DodgeMove>().moves[0].includeWeapons = true;
                move.GetComponentInChildren<DodgeMove>().animationSpeed *= 1.25f;
                move.GetComponent<Wings>().flightForce *= 1;
            }
            if (unit.Entity.UModName == UFunctions.ModNamify("Arrow3") && index == 0)
            {
                move.GetComponentInChildren<DodgeMove>().moves[0].includeWeapons = true;
                move.GetComponentInChildren<DodgeMove>().animationSpeed *= 1.25f;
                move.GetComponent<Wings>().flightForce *= 1;
            }
            if (unit.Entity.UModName == UFunctions.ModNamify("Arrow4") && index == 0)
            {
                move.GetComponentInChildren<DodgeMove>().moves[0].includeWeapons = true;
                move.GetComponentInChildren<DodgeMove>().animationSpeed *= 1.25f;
                move.GetComponent<Wings>().flightForce *= 1;
            }
            #endregion
            #region Succubus
            if (unit.Entity.UModName == UFunctions.ModNamify("Succubus") && index == 0)
            {
                // A constant curve of 2, keyed at time 20.
                move.GetComponent<Wings>().flightCurve = new AnimationCurve(new Keyframe(20f, 2f));
                move.transform.localScale *= 0f;
                // This AddComponent must run before the three GetComponentInChildren calls, which
                // find the new ToggleWingsCurve on move itself.
                move.AddComponent<ToggleWingsCurve>();
                move.GetComponentInChildren<ToggleWingsCurve>().wingsup = 20f;
                move.GetComponentInChildren<ToggleWingsCurve>().wingsupcurve = 2f;
                // Distance 25 here, against 40 in the Pegasus block and the component default
                // elsewhere.
                move.GetComponentInChildren<ToggleWingsCurve>().distance = 25f;
                move.GetComponent<Wings>().animator1 = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().animator1;
                move.GetComponent<Wings>().animator2 = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().animator2;
                move.GetComponent<Wings>().deadPowerDecay = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().deadPowerDecay;
                move.GetComponent<Wings>().headM = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().headM;
                move.GetComponent<Wings>().legForceMultiplier = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().legForceMultiplier;
                move.GetComponent<Wings>().mask = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().mask;
                move.GetComponent<Wings>().rotationTorque = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().rotationTorque;
                move.GetComponent<Wings>().setUnitMainRigKinematic = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().setUnitMainRigKinematic;
                move.GetComponent<Wings>().useWings = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().useWings;
                move.GetComponent<Wings>().useWingsInPlacement = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().useWingsInPlacement;
            }
            #endregion
            #region Dark Necromancer
            // Moves 0, 2, 3, 4 and 5 get the same BlockMove settings, and each must carry a
            // BlockMove on itself or a child; move 1 is handled by the next block instead.
            if ((unit.Entity.UModName == UFunctions.ModNamify("Dark Necromancer") && index == 0) ||
                (unit.Entity.UModName == UFunctions.ModNamify("Dark Necromancer") && index == 2) ||
                (unit.Entity.UModName == UFunctions.ModNamify("Dark Necromancer") && index == 3) ||
                (unit.Entity.UModName == UFunctions.ModNamify("Dark Necromancer") && index == 4) ||
                (unit.Entity.UModName == UFunctions.ModNamify("Dark Necromancer") && index == 5)
                )
            {
                // All five values are absolute: a very large projectilesPerBlock and blockPower, a
                // near-zero impulse, a 0.005 gap between melee blocks, and reflect switched on.
                move.GetComponentInChildren<BlockMove>().projectilesPerBlock = 100000;
                move.GetComponentInChildren<BlockMove>().blockMoveImpulse = 0.01f;
                move.GetComponentInChildren<BlockMove>().reflect = true;
                move.GetComponentInChildren<BlockMove>().timeBetweenMeleeBlocks = 0.005f;
                move.GetComponentInChildren<BlockMove>().blockPower = 1000000;
            }

            if (unit.Entity.UModName == UFunctions.ModNamify("Dark Necromancer") && index == 1)
            {
                move.transform.localScale *= 0f;
                // Here Wings is found with GetComponentInChildren, so it may sit on a child of
                // move, unlike most blocks, which require it on move itself.
                move.GetComponentInChildren<Wings>().flightForce *= 2f;
                move.GetComponentInChildren<Wings>().heightVariance = 10;
                move.GetComponentInChildren<Wings>().variationSpeed = 1;
                move.GetComponentInChildren<Wings>().flightCurve = ((GameObject)ULoader.VDic["moves"]["Wings"]).GetComponentInChildren<Wings>().flightCurve;
            }
            // A separate unit name inside this region; it halves the flight force, so 6 becomes 3.
            if (unit.Entity.UModName == UFunctions.ModNamify("Lich summons") && index == 0)
            {
                move.GetComponent<Wings>().flightForce *= 0.5f;

            }
            #endregion
            #region Valkyrie Champ
            if (unit.Entity.UModName == UFunctions.ModNamify("Valkyrie Champion") && index == 1)
            {
                // Scaling by zero clears the force, and the new curve's only key, at time 0, has
                // value 0, so the curve evaluates to 0 everywhere as well.
                move.GetComponent<Wings>().flightForce *= 0f;
                move.GetComponent<Wings>().flightCurve = new AnimationCurve(new Keyframe(0, 0));
            }
            if (unit.Entity.UModName == UFunctions.ModNamify("Valkyrie Champion") && index == 2)
            {
                // GetComponentsInChildren returns a new array of the SpawnObject components on
                // move and its active children; inactive children are skipped by default.
                var spawners = move.GetComponentsInChildren<SpawnObject>();
                // Destroy is deferred to the end of the frame, so removals inside the loop do not
                // change the array being walked; an empty array just skips the loop.
                for (int i = 0; i < spawners.Length; i++)
                {
                    Object.Destroy(spawners[i]);
                }
            }
            #endregion
            #region Harpy
            if (unit.Entity.UModName == UFunctions.ModNamify("Harpy") && index == 0)
            {
                // Quarter scale: a localScale of (1,1,1) becomes (0.25,0.25,0.25).
                move.transform.localScale *= 0.25f;
                // Each Harpy move aims its GoToBodyPart at a different part: Leg1 here, Head for
                // move 1, Arm1 for move 3 and Arm2 for move 4.
                move.GetComponentInChildren<GoToBodyPart>().targetPart = GoToBodyPart.TargetPart.Leg1;
                move.GetComponentInChildren<GoToBodyPart>().useCenterOfMass = true;
                move.AddComponent<ToggleWingsCurve>();
                move.GetComponentInChildren<ToggleWingsCurve>().wingsup = 30f;
                move.GetComponentInChildren<ToggleWingsCurve>().wingsupcurve = 3f;
                // A constant curve of 3 keyed at time 30, the same pair of numbers given to
                // wingsup and wingsupcurve above.
                move.GetComponent<Wings>().flightCurve = new AnimationCurve(new Keyframe(30f, 3f));
            }
            if (unit.Entity.UModName == UFunctions.ModNamify("Harpy") && index == 1)
            {
                // Setting enabled to false stops Unity calling this Wings behaviour's per-frame
                // methods, while the component and its values stay on the object.
                move.GetComponent<Wings>().enabled = false;
                move.transform.localScale *= 0.25f;
                move.GetComponentInChildren<GoToBodyPart>().targetPart = GoToBodyPart.TargetPart.Head;
                move.GetComponentInChildren<GoToBodyPart>().useCenterOfMass = true;
            }
            if (unit.Entity.UModName == UFunctions.ModNamify("Harpy") && index == 2)
            {
                move.GetComponent<Wings>().enabled = false;
                // Collapses the move to zero size, like the other zero-scale blocks.
                move.transform.localScale *= 0f;
                move.GetComponent<Wings>().enabled = false;
            }
            if (unit.Entity.UModName == UFunctions.ModNamify("Harpy") && index == 3)
            {
                move.GetComponent<Wings>().enabled = false;
                move.transform.localScale *= 1f;
                // A scale factor of 1 keeps the size; only the target part changes, to Arm1.
                move.GetComponentInChildren<GoToBodyPart>().targetPart = GoToBodyPart.TargetPart.Arm1;
            }
            if (unit.Entity.UModName == UFunctions.ModNamify("Harpy") && index == 4)
            {
                move.GetComponent<Wings>().enabled = false;
                move.GetComponentInChildren<GoToBodyPart>().targetPart = GoToBodyPart.TargetPart.Arm2;
            }

            // Moves 5 to 7 match no Harpy block and keep their prefab values; move 8 needs both a
            // VapireBite and a CollisionWeapon on itself or a child.
            if (unit.Entity.UModName == UFunctions.ModNamify("Harpy") && index == 8)
            {
                move.GetComponentInChildren<VapireBite>().targetPoint = VapireBite.TargetPoint.closestPart;
                move.GetComponentInChildren<CollisionWeapon>().selfDamageMultiplier = -5;
                move.GetComponentInChildren<CollisionWeapon>().damage = 5;
            }
            #endregion
            #region Peg
            if (unit.Entity.UModName == UFunctions.ModNamify("Pegasus") && index == 0)
            {
                // A constant curve of 5 keyed at time 30; Wings here is looked up with
                // GetComponentInChildren, while the copies below need it on move itself.
                move.GetComponentInChildren<Wings>().flightCurve = new AnimationCurve(new Keyframe(30f, 5f));
                move.transform.localScale *= 1.5f;
                // Only distance is set on this ToggleWingsCurve, to 40; its wingsup values stay at
                // the component defaults.
                move.AddComponent<ToggleWingsCurve>();
                move.GetComponentInChildren<ToggleWingsCurve>().distance = 40f;
                // The dodge force is overwritten with 0.85 rather than scaled.
                move.GetComponentInChildren<DodgeMove>().forceMultiplier = 0.85f;
                move.GetComponent<Wings>().animator1 = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().animator1;
                move.GetComponent<Wings>().animator2 = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().animator2;
                move.GetComponent<Wings>().deadPowerDecay = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().deadPowerDecay;
                move.GetComponent<Wings>().headM = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().headM;
                move.GetComponent<Wings>().legForceMultiplier = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().legForceMultiplier;
                move.GetComponent<Wings>().mask = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().mask;
                move.GetComponent<Wings>().rotationTorque = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().rotationTorque;
                move.GetComponent<Wings>().setUnitMainRigKinematic = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().setUnitMainRigKinematic;
                move.GetComponent<Wings>().useWings = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().useWings;
                move.GetComponent<Wings>().useWingsInPlacement = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().useWingsInPlacement;
            }
            #endregion
            #region Apollo's peg
            if (unit.Entity.UModName == UFunctions.ModNamify("Apollo's Pegasus") && index == 0)
            {
                // Scales by 1.5, as the Pegasus block does: (1,1,1) becomes (1.5,1.5,1.5).
                move.transform.localScale *= 1.5f;
                // The dodge is disabled, not removed, so its settings remain on the object but
                // Unity stops calling its per-frame methods.
                move.GetComponentInChildren<DodgeMove>().enabled = false;
                // A sixfold flight force, so 5 becomes 30; this is the largest flight multiplier
                // in the method.
                move.GetComponent<Wings>().flightForce *= 6f;
                move.GetComponent<Wings>().animator1 = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().animator1;
                move.GetComponent<Wings>().animator2 = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().animator2;
                move.GetComponent<Wings>().deadPowerDecay = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().deadPowerDecay;
                move.GetComponent<Wings>().flightCurve = ((GameObject)ULoader.VDic["moves"]["Wings"]).GetComponentInChildren<Wings>().flightCurve;
                move.GetComponent<Wings>().headM = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().headM;
                move.GetComponent<Wings>().legForceMultiplier = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().legForceMultiplier;
                move.GetComponent<Wings>().mask = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().mask;
                move.GetComponent<Wings>().rotationTorque = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().rotationTorque;
                move.GetComponent<Wings>().setUnitMainRigKinematic = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().setUnitMainRigKinematic;
                move.GetComponent<Wings>().useWings = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().useWings;
                move.GetComponent<Wings>().useWingsInPlacement = ((GameObject)ULoader.VDic["moves"]["CrowWingsBig"]).GetComponentInChildren<Wings>().useWingsInPlacement;
                // Height variance 50 and speed 2 are the highest among the blocks that set this
                // pair: Poseidon and Ghost use 20 and 1.5, and the Dark Necromancer uses 10 and 1.
                move.GetComponent<Wings>().heightVariance = 50f;
                move.GetComponent<Wings>().variationSpeed = 2;
            }
            #endregion
        }
    }
}
