/*
 * Configures mod units as they spawn by comparing each unit's UModName with the ModNamify result
 * for a fixed name and applying that unit's changes. CodeOnSpawn attaches bundle models and
 * effects and reworks colliders, mounts and movement. CodeAfterSpawn mostly hides bodies, sets
 * gravity and lifetimes, rescales rigs and draws random weapons. Both methods reach parts through
 * GetComponentInChildren and index RigidbodyHolder.AllRigs directly, so a missing component or a
 * short rig array throws. Most attached effects sit under a rig and are destroyed by a die action
 * registered on the unit's health handler.
 */
using System;
using UModLoader;
using System.Linq;
using System.Collections.Generic;
using Landfall.TABS;
using UnityEngine;

namespace UMods
{
    public partial class UManager
    {
        /// <summary>
        /// Each name check is a separate if statement, so every check runs and a block applies only
        /// when the unit's UModName equals the ModNamify result for that name.
        /// </summary>
        public void CodeOnSpawn(Unit unit, LandfallUnitDatabase db)
        {
           
               
            if ((unit.Entity).UModName == UModLoader.UFunctions.ModNamify("Medusa"))

            {

                // Creates an empty holder and parents it to rig 0, then copies that rig's world
                // rotation and position so the holder sits exactly on the rig.
                GameObject medusaHead = new GameObject();
                medusaHead.transform.localScale *= 1f;
                medusaHead.transform.parent = unit.gameObject.GetComponentInChildren<RigidbodyHolder>().AllRigs[0].transform;
                medusaHead.transform.rotation =unit.gameObject.GetComponentInChildren<RigidbodyHolder>().AllRigs[0].transform.rotation;
                medusaHead.transform.position = new Vector3(unit.gameObject.GetComponentInChildren<RigidbodyHolder>().AllRigs[0].transform.position.x + 0, unit.gameObject.GetComponentInChildren<RigidbodyHolder>().AllRigs[0].transform.position.y + 0, unit.gameObject.GetComponentInChildren<RigidbodyHolder>().AllRigs[0].transform.position.z + 0);
                // Loads the head model into the holder, passing 100 as the float argument and (0,
                // -1.7, 0) as the second vector.
                medusaHead.SetBundleObject(directory + "/heads/Medusa Head", 100f, new Vector3?(new Vector3(0f, 0f, 0f)), new Vector3?(new Vector3(0f, -1.7f, 0f)), "Medusa head");


            }
            #region German Plane
            if ((unit.Entity).UModName == UModLoader.UFunctions.ModNamify("German Plane"))
            {
                // Hides the eyes and keeps the unit running without stopping. The loops below
                // disable every sphere and capsule collider and every skinned mesh on the unit.
                unit.gameObject.GetComponentInChildren<EyeSpawner>().SetEyesVisable(false);
                unit.gameObject.GetComponentInChildren<Unit>().neverStopRunning = true;
                foreach (SphereCollider sphereCollider in unit.GetComponentsInChildren<SphereCollider>())
                {
                    sphereCollider.enabled = false;
                }
                foreach (CapsuleCollider capsuleCollider in unit.GetComponentsInChildren<CapsuleCollider>())
                {
                    capsuleCollider.enabled = false;
                }
                foreach (SkinnedMeshRenderer skinnedMesh in unit.gameObject.GetComponent<Unit>().GetComponentsInChildren<SkinnedMeshRenderer>())
                {
                    skinnedMesh.enabled = false;
                }
                // Mount settings: the rider is never released, arm colliders are removed, and both
                // joint strengths are multiplied by 5 (for example, 100 becomes 500). The unit is
                // also set grounded.
                unit.gameObject.GetComponentInChildren<MountPos>().neverLetGo = true;
                unit.gameObject.GetComponentInChildren<MountPos>().removeArmColliders = true;
                unit.gameObject.GetComponentInChildren<MountPos>().angularJointStrength *= 5;
                unit.gameObject.GetComponentInChildren<MountPos>().jointStrength *= 5;
                unit.gameObject.GetComponentInChildren<MountPos>().setGrounded = true;
                // Movement uses a lerpSpeed of 0.1 and no longer stops for turns.
                unit.gameObject.GetComponentInChildren<MovementHandler>().lerpSpeed = 0.1f;
                unit.gameObject.GetComponentInChildren<MovementHandler>().stopForTurns = false;
                // Switches off hip, leg and knee animation on the mount and sets mountType to the
                // enum member with value 0.
                unit.gameObject.GetComponentInChildren<MountPos>().mountAnimation.animateHip = false;
                unit.gameObject.GetComponentInChildren<MountPos>().mountAnimation.animateLeftLeg = false;
                unit.gameObject.GetComponentInChildren<MountPos>().mountAnimation.animateLeftKnee = false;
                unit.gameObject.GetComponentInChildren<MountPos>().mountAnimation.animateRightKnee = false;
                unit.gameObject.GetComponentInChildren<MountPos>().mountAnimation.animateRightLeg = false;
                unit.gameObject.GetComponentInChildren<MountPos>().mountType = (MountPos.MountType)0;
                // The plane holder takes the unit root's localPosition values as its world
                // position and the root's rotation. Assigning rig 1 as the parent afterwards keeps
                // that world pose.
                GameObject gameObject = new GameObject();
                gameObject.transform.position = new Vector3(unit.gameObject.transform.localPosition.x, unit.gameObject.transform.localPosition.y, unit.gameObject.transform.localPosition.z);
                gameObject.transform.rotation = unit.gameObject.transform.rotation;
                gameObject.transform.parent = unit.gameObject.GetComponentInChildren<RigidbodyHolder>().AllRigs[1].transform;
                gameObject.transform.localScale *= 1f;

                // The holder gets HideAndDontSave flags and is activated before the model is
                // loaded into it.
                gameObject.SetHideFlags(HideFlags.HideAndDontSave);

                gameObject.SetActive(true);

                gameObject.SetBundleObject(directory + "/misc/german plane", 1.0f, new Vector3?(new Vector3(0f, 0f, 0f)), new Vector3?(new Vector3(0f, 0f, 0f)), "hereliesdorito");
                // Expects the loaded plane to contain children named fire before crash and
                // FX_Fire_Embers_01, and starts their particle renderers disabled.
                gameObject.transform.FindChildRecursive("fire before crash").GetComponentInChildren<ParticleSystemRenderer>().enabled = false;
                gameObject.transform.FindChildRecursive("FX_Fire_Embers_01").GetComponentInChildren<ParticleSystemRenderer>().enabled = false;
                var mountPosition = gameObject.transform.FindChildRecursive("posforMount").gameObject;
                // The MountPos object is moved to the plane's position plus (-0.7, 5.5, 0) on
                // world axes and then reparented to the plane. Because the parent setter keeps
                // world position, the offset survives and the mount follows the plane from then
                // on. Its rotation is matched last.
                unit.gameObject.GetComponentInChildren<MountPos>().gameObject.transform.position = gameObject.transform.position + new Vector3(-0.7f, 5.5f, 0f);
                unit.gameObject.GetComponentInChildren<MountPos>().gameObject.transform.parent = gameObject.transform;
                unit.gameObject.GetComponentInChildren<MountPos>().gameObject.transform.rotation = gameObject.transform.rotation;

            }
            #endregion

            #region German Pilot
            if ((unit.Entity).UModName == UModLoader.UFunctions.ModNamify("German Pilot"))
            {
                // Disables every collider in the unit's hierarchy. Because includeInactive is not
                // passed, only colliders on active objects are returned.
                foreach(Collider col in unit.GetComponentsInChildren<Collider>())
                {
                    col.enabled = false;
                }
            }
            #endregion
            if ((unit.Entity).UModName == UModLoader.UFunctions.ModNamify("Zeus ++"))
            {
                // Same attach pattern as the plane: an empty holder under rig 1 that is hidden,
                // activated and then filled with the cloud effect.
                GameObject gameObject = new GameObject();
                gameObject.transform.position = new Vector3(unit.gameObject.transform.localPosition.x, unit.gameObject.transform.localPosition.y, unit.gameObject.transform.localPosition.z);
                gameObject.transform.rotation = unit.gameObject.transform.rotation;
                gameObject.transform.parent = unit.gameObject.GetComponentInChildren<RigidbodyHolder>().AllRigs[1].transform;
                gameObject.transform.localScale *= 1f;

                gameObject.SetHideFlags(HideFlags.HideAndDontSave);

                gameObject.SetActive(true);

                gameObject.SetBundleObject(directory + "/particlesmthology/cloud", 1.0f, new Vector3?(new Vector3(0f, 180f, 0f)), new Vector3?(new Vector3(0f, 0f, 0f)), "/weapons/dori");
                // The die action captures the holder, so the cloud is destroyed when the unit dies
                // instead of staying on the body.
                unit.data.healthHandler.AddDieAction(delegate
                {
                    UnityEngine.Object.Destroy(gameObject);
                });
                // Stops the RigidbodyHolder from randomizing rigidbody sizes for this unit.
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;

            }
            #region Poseidon
            // Follows the Zeus pattern with the larger water cloud and also sets up the explosion
            // spawners inside it.
            if ((unit.Entity).UModName == UModLoader.UFunctions.ModNamify("Poseidon"))
            {
                GameObject gameObject = new GameObject();
                gameObject.transform.position = new Vector3(unit.gameObject.transform.localPosition.x, unit.gameObject.transform.localPosition.y, unit.gameObject.transform.localPosition.z);
                gameObject.transform.parent = unit.gameObject.GetComponentInChildren<RigidbodyHolder>().AllRigs[1].transform;
                gameObject.transform.rotation = unit.gameObject.transform.rotation;
                gameObject.transform.localScale *= 1f;

                gameObject.SetHideFlags(HideFlags.HideAndDontSave);

                gameObject.SetActive(true);

                // The returned object is the loaded effect. Its nine children, GameObject and
                // GameObject (1) through GameObject (8), each get a SpawnWaterExplosion. Each
                // one's water field comes from its own pool GetObject call under the key
                // Poseidon1.
                var waterCloud = gameObject.SetBundleObject(directory + "/particlesmthology/watercloudfinal", 1.0f, new Vector3?(new Vector3(0f, 180f, 0f)), new Vector3?(new Vector3(0f, 0f, 0f)), "/weapons/dori");
                waterCloud.transform.localScale *= 1f;
                waterCloud.transform.FindChildRecursive("GameObject").gameObject.AddComponent<SpawnWaterExplosion>().water = UModLoader.UPool.MyPool.GetObject("Poseidon1");
                waterCloud.transform.FindChildRecursive("GameObject (1)").gameObject.AddComponent<SpawnWaterExplosion>().water = UModLoader.UPool.MyPool.GetObject("Poseidon1");
                waterCloud.transform.FindChildRecursive("GameObject (2)").gameObject.AddComponent<SpawnWaterExplosion>().water = UModLoader.UPool.MyPool.GetObject("Poseidon1");
                waterCloud.transform.FindChildRecursive("GameObject (3)").gameObject.AddComponent<SpawnWaterExplosion>().water = UModLoader.UPool.MyPool.GetObject("Poseidon1");
                waterCloud.transform.FindChildRecursive("GameObject (4)").gameObject.AddComponent<SpawnWaterExplosion>().water = UModLoader.UPool.MyPool.GetObject("Poseidon1");
                waterCloud.transform.FindChildRecursive("GameObject (5)").gameObject.AddComponent<SpawnWaterExplosion>().water = UModLoader.UPool.MyPool.GetObject("Poseidon1");
                waterCloud.transform.FindChildRecursive("GameObject (6)").gameObject.AddComponent<SpawnWaterExplosion>().water = UModLoader.UPool.MyPool.GetObject("Poseidon1");
                waterCloud.transform.FindChildRecursive("GameObject (7)").gameObject.AddComponent<SpawnWaterExplosion>().water = UModLoader.UPool.MyPool.GetObject("Poseidon1");
                waterCloud.transform.FindChildRecursive("GameObject (8)").gameObject.AddComponent<SpawnWaterExplosion>().water = UModLoader.UPool.MyPool.GetObject("Poseidon1");

                unit.data.healthHandler.AddDieAction(delegate
                {
                    UnityEngine.Object.Destroy(gameObject);
                });
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;

            }
            #endregion

        }

        /// <summary>
        /// Second pass with the same kind of independent name checks. These blocks edit renderers,
        /// gravity, lifetimes, rig scale and blueprint weapons.
        /// </summary>
        public void CodeAfterSpawn(Unit unit, LandfallUnitDatabase db)
        {
            if ((unit.Entity).UModName == UModLoader.UFunctions.ModNamify("Poseidon's Trident"))
            {
                // Makes the unit invisible by disabling its skinned meshes and eyes, sets its
                // gravity value to 100, and adds a KillAfterSeconds with seconds set to 15.
                foreach (SkinnedMeshRenderer skinnedMesh in unit.gameObject.GetComponent<Unit>().GetComponentsInChildren<SkinnedMeshRenderer>())
                {
                    skinnedMesh.enabled = false;
                }
                unit.gameObject.GetComponentInChildren<GravityHandler>().gravityData.gravity = 100f;
                unit.gameObject.GetComponentInChildren<EyeSpawner>().SetEyesVisable(false);
                unit.gameObject.AddComponent<KillAfterSeconds>().seconds = 15;
            }

            // Same setup as the trident. It also attaches a small water cloud under rig 1 with the
            // second vector (0, 0.2, 0), which a die action destroys.
            if ((unit.Entity).UModName == UModLoader.UFunctions.ModNamify("Poseidon's Water"))
            {
                foreach (SkinnedMeshRenderer skinnedMesh in unit.gameObject.GetComponent<Unit>().GetComponentsInChildren<SkinnedMeshRenderer>())
                {
                    skinnedMesh.enabled = false;
                }
                unit.gameObject.GetComponentInChildren<GravityHandler>().gravityData.gravity = 100f;
                unit.gameObject.GetComponentInChildren<EyeSpawner>().SetEyesVisable(false);
                unit.gameObject.AddComponent<KillAfterSeconds>().seconds = 15;
                GameObject gameObject = new GameObject();
                gameObject.transform.position = new Vector3(unit.gameObject.transform.localPosition.x, unit.gameObject.transform.localPosition.y, unit.gameObject.transform.localPosition.z);
                gameObject.transform.rotation = unit.gameObject.transform.rotation;
                gameObject.transform.parent = unit.gameObject.GetComponentInChildren<RigidbodyHolder>().AllRigs[1].transform;
                gameObject.transform.localScale *= 1f;

                gameObject.SetHideFlags(HideFlags.HideAndDontSave);

                gameObject.SetActive(true);

                gameObject.SetBundleObject(directory + "/particlesmthology/watercloudsmall", 1.0f, new Vector3?(new Vector3(0f, 180f, 0f)), new Vector3?(new Vector3(0f, 0.2f, 0f)), "/weapons/dori");
                unit.data.healthHandler.AddDieAction(delegate
                {
                    UnityEngine.Object.Destroy(gameObject);
                });
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;
            }
            if ((unit.Entity).UModName == UModLoader.UFunctions.ModNamify("Ghost"))
            {
                // Builds one transparent Standard material. It is white at alpha 0.6, uses mode 3,
                // source-alpha blending and the alpha-blend keyword, and sits at render queue
                // 3000, which together give the Standard shader's transparent setup.
                Material ghostmat = new Material(Shader.Find("Standard"));
                ghostmat.SetColor("_Color", new Color(1, 1, 1, 0.6f));
                ghostmat.SetFloat("_Mode", 3);
                ghostmat.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
                ghostmat.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
                ghostmat.EnableKeyword("_ALPHABLEND_ON");
                ghostmat.renderQueue = 3000;

                // Every renderer found, including any weapons present at this point, is assigned
                // the one ghostmat instance created above.
                foreach(Renderer rend in unit.gameObject.GetComponentsInChildren<Renderer>())
                {
                    rend.material = ghostmat;
                }
                // Adds a GhostProjPass to the GameObject of each collider, so an object holding
                // several colliders receives one component per collider.
                foreach (Collider col in unit.gameObject.GetComponentsInChildren<Collider>())
                {
                    col.gameObject.AddComponent<GhostProjPass>();
                }
                // ToggleGhostcolor is added to the root only after the material is in place. The
                // targeting priority multiplier is then set to 1.
                unit.gameObject.AddComponent<ToggleGhostcolor>();
                unit.gameObject.GetComponentInChildren<Unit>().targetingPriorityMultiplier = 1;
            }
            #region Cyclops
            if ((unit.Entity).UModName == UModLoader.UFunctions.ModNamify("Cyclops"))
            {
                // Rigs 0 to 2 are scaled relative to their current scale, so a rig at 1 becomes
                // 1.2, 1.15 and 1.35. Rigs 3 to 6 are set outright to (1.5, 1.5, 1), discarding
                // any earlier scale. The unit needs at least seven rigs, or the indexing throws.
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().AllRigs[0].transform.localScale *= 1.2f;
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().AllRigs[1].transform.localScale *= 1.15f;
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().AllRigs[2].transform.localScale *= 1.35f;
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().AllRigs[3].transform.localScale = new Vector3(1.5f, 1.5f, 1);
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().AllRigs[4].transform.localScale = new Vector3(1.5f, 1.5f, 1);
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().AllRigs[5].transform.localScale = new Vector3(1.5f, 1.5f, 1);
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().AllRigs[6].transform.localScale = new Vector3(1.5f, 1.5f, 1);
                // Turns off falling for this unit through its data.
                unit.gameObject.GetComponentInChildren<Unit>().data.canFall = false;

            }
            #endregion

            #region EternalFlame

            if ((unit.Entity).UModName == UModLoader.UFunctions.ModNamify("Eternal Flame"))
            {
                // Gives the unit a hidden body and zero targeting priority, and attaches a flame
                // effect on rig 1.
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;
                unit.gameObject.GetComponentInChildren<EyeSpawner>().SetEyesVisable(false);
                unit.targetingPriorityMultiplier = 0f;
                foreach (SkinnedMeshRenderer skinnedMesh in unit.GetComponent<Unit>().GetComponentsInChildren<SkinnedMeshRenderer>())
                {
                    skinnedMesh.enabled = false;
                }

                // The holder is parented to rig 1 first and then given that rig's world rotation
                // and position, so it sits exactly on the rig.
                GameObject gameObject = new GameObject();
                gameObject.transform.localScale *= 1f;
                gameObject.transform.parent = unit.gameObject.GetComponentInChildren<RigidbodyHolder>().AllRigs[1].transform;
                gameObject.transform.rotation = unit.gameObject.GetComponentInChildren<RigidbodyHolder>().AllRigs[1].transform.rotation;
                gameObject.transform.position = new Vector3(unit.gameObject.GetComponentInChildren<RigidbodyHolder>().AllRigs[1].transform.position.x - 0, unit.gameObject.GetComponentInChildren<RigidbodyHolder>().AllRigs[1].transform.position.y + 0, unit.gameObject.GetComponentInChildren<RigidbodyHolder>().AllRigs[1].transform.position.z + 0);
                gameObject.SetBundleObject(directory + "/particlesmthology/eternalflame", 1f, new Vector3?(new Vector3(0f, 0f, 0f)), new Vector3?(new Vector3(0f, 0f, 0f)), "Athenhelmet");
                // On death the flame is destroyed and the unit's root scale is multiplied by 0,
                // which collapses everything under the root to zero size.
                unit.data.healthHandler.AddDieAction(delegate
                {
                    UnityEngine.Object.Destroy(gameObject);
                    unit.transform.localScale *= 0f;
                });

                // Every rigidbody on the unit gets a mass of 0.69, whatever its previous mass was.
                foreach (Rigidbody rig in unit.GetComponent<Unit>().GetComponentsInChildren<Rigidbody>())
                {
                    rig.mass = .69f;
                }
            }
            #endregion

            #region Arrow
            // Arrow1 to Arrow4 share one setup: hidden meshes and eyes, a gravity value of 100,
            // and a KillAfterSeconds with seconds set to 2.
            if ((unit.Entity).UModName == UModLoader.UFunctions.ModNamify("Arrow1"))
            {

                foreach (SkinnedMeshRenderer skinnedMesh in unit.gameObject.GetComponent<Unit>().GetComponentsInChildren<SkinnedMeshRenderer>())
                {
                    skinnedMesh.enabled = false;

                }
                unit.gameObject.GetComponentInChildren<GravityHandler>().gravityData.gravity = 100f;
                unit.gameObject.GetComponentInChildren<EyeSpawner>().SetEyesVisable(false);
                unit.gameObject.AddComponent<KillAfterSeconds>().seconds = 2;
            }

            if ((unit.Entity).UModName == UModLoader.UFunctions.ModNamify("Arrow2"))
            {

                foreach (SkinnedMeshRenderer skinnedMesh in unit.gameObject.GetComponent<Unit>().GetComponentsInChildren<SkinnedMeshRenderer>())
                {
                    skinnedMesh.enabled = false;

                }
                unit.gameObject.GetComponentInChildren<GravityHandler>().gravityData.gravity = 100f;
                unit.gameObject.GetComponentInChildren<EyeSpawner>().SetEyesVisable(false);
                unit.gameObject.AddComponent<KillAfterSeconds>().seconds = 2;
            }

            if ((unit.Entity).UModName == UModLoader.UFunctions.ModNamify("Arrow3"))
            {

                foreach (SkinnedMeshRenderer skinnedMesh in unit.gameObject.GetComponent<Unit>().GetComponentsInChildren<SkinnedMeshRenderer>())
                {
                    skinnedMesh.enabled = false;

                }
                unit.gameObject.GetComponentInChildren<GravityHandler>().gravityData.gravity = 100f;
                unit.gameObject.GetComponentInChildren<EyeSpawner>().SetEyesVisable(false);
                unit.gameObject.AddComponent<KillAfterSeconds>().seconds = 2;
            }

            if ((unit.Entity).UModName == UModLoader.UFunctions.ModNamify("Arrow4"))
            {

                foreach (SkinnedMeshRenderer skinnedMesh in unit.gameObject.GetComponent<Unit>().GetComponentsInChildren<SkinnedMeshRenderer>())
                {
                    skinnedMesh.enabled = false;

                }
                unit.gameObject.GetComponentInChildren<GravityHandler>().gravityData.gravity = 100f;
                unit.gameObject.GetComponentInChildren<EyeSpawner>().SetEyesVisable(false);
                unit.gameObject.AddComponent<KillAfterSeconds>().seconds = 2;
            }
            #endregion
            #region Succubus

            // Turns off size randomization and scales rigs 2 and 1 by 1.2 from their current
            // scale, so a rig at 1 becomes 1.2.
            if ((unit.Entity).UModName == UModLoader.UFunctions.ModNamify("Succubus"))
            {
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().AllRigs[2].transform.localScale *= 1.2f;
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().AllRigs[1].transform.localScale *= 1.2f;

            }
            #endregion

            #region Pegasus

            // Mount tuning: falling is enabled and the balance force multiplier is 1. Both joint
            // strengths are doubled, legs are locked and mountType is set to value 0. The rider is
            // never released and arm colliders are removed.
            if ((unit.Entity).UModName == UModLoader.UFunctions.ModNamify("Pegasus"))
            {
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;
                unit.gameObject.GetComponentInChildren<Unit>().data.canFall = true;
                unit.gameObject.GetComponentInChildren<Balance>().forceMultiplier = 1f;
                unit.gameObject.GetComponentInChildren<MountPos>().angularJointStrength *= 2.0f;
                unit.gameObject.GetComponentInChildren<MountPos>().jointStrength *= 2.0f;
                unit.gameObject.GetComponentInChildren<MountPos>().LockedLegs = true;
                unit.gameObject.GetComponentInChildren<MountPos>().mountType = (MountPos.MountType)0;
                unit.gameObject.GetComponentInChildren<MountPos>().neverLetGo = true;
                unit.gameObject.GetComponentInChildren<MountPos>().removeArmColliders = true;

            }
            #endregion


            // Applies exactly the same settings as Pegasus under a different unit name.
            if ((unit.Entity).UModName == UModLoader.UFunctions.ModNamify("Apollo's Pegasus"))
            {
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;
                unit.gameObject.GetComponentInChildren<Unit>().data.canFall = true;
                unit.gameObject.GetComponentInChildren<Balance>().forceMultiplier = 1f;
                unit.gameObject.GetComponentInChildren<MountPos>().angularJointStrength *= 2.0f;
                unit.gameObject.GetComponentInChildren<MountPos>().jointStrength *= 2.0f;
                unit.gameObject.GetComponentInChildren<MountPos>().LockedLegs = true;
                unit.gameObject.GetComponentInChildren<MountPos>().mountType = (MountPos.MountType)0;
                unit.gameObject.GetComponentInChildren<MountPos>().neverLetGo = true;
                unit.gameObject.GetComponentInChildren<MountPos>().removeArmColliders = true;

            }
            #region Valkyrie Champ 

            if ((unit.Entity).UModName == UModLoader.UFunctions.ModNamify("Valkyrie Champion"))
            {
                // Entries are positions in the database's Weapons collection. Random.Range with
                // int bounds excludes the upper bound, so with these 28 entries it returns an
                // index from 0 to 27, each equally likely.
                List<int> valkweapons = new List<int>
                {
                    2,
                    7,
                    40,
                    47,
                    48,
                    79,
                    80,
                    82,
                    86,
                    100,
                    99,
                    102,
                    131,
                    141,
                    160,
                    161,
                    162,
                    166,
                    167,
                    174,
                    196,
                    198,
                    203,
                    261,
                    259,
                    268,
                    269,
                    275,
                };
                // Overwrites the blueprint's right weapon with the drawn entry, fetching the
                // database through GetDatabase.
                unit.unitBlueprint.RightWeapon = LandfallUnitDatabase.GetDatabase().Weapons[valkweapons[UnityEngine.Random.Range(0, valkweapons.Count)]];
            }
            #endregion

            #region lichs summons
            if ((unit.Entity).UModName == UModLoader.UFunctions.ModNamify("Lich summons"))
            {
                // Sets a 20-second lifetime. destroyRoot is set on the KillAfterSeconds found by
                // GetComponentInChildren, whose search starts at the root where the new component
                // was added.
                unit.gameObject.AddComponent<KillAfterSeconds>().seconds = 20;
                unit.gameObject.GetComponentInChildren<KillAfterSeconds>().destroyRoot = true;
                // This list has 26 entries, so each draw below yields an index from 0 to 25.
                List<int> lichWeapons = new List<int>
                {
                    4,	
                    21,
                    22,
                    24,
                    25,
                    26,
                    27,
                    30,
                    31,
                    56,
                    57,
                    59,
                    60,
                    61,
                    62,
                    63,
                    64,
                    71,
                    79,
                    80,
                    122,
                    127,
                    131,
                    132,
                    138,
                    139,
                };
                // sizeMultiplier is a float drawn between 1 and 2, with both ends possible. The
                // right and left weapons are drawn independently, so both hands can end up with
                // the same weapon. scaleWeapons is turned on as well.
                unit.unitBlueprint.sizeMultiplier = UnityEngine.Random.Range(1f, 2f);
                unit.unitBlueprint.RightWeapon = LandfallUnitDatabase.GetDatabase().Weapons[lichWeapons[UnityEngine.Random.Range(0, lichWeapons.Count)]];
                unit.unitBlueprint.LeftWeapon = LandfallUnitDatabase.GetDatabase().Weapons[lichWeapons[UnityEngine.Random.Range(0, lichWeapons.Count)]];
                unit.unitBlueprint.scaleWeapons = true;

            }
            #endregion
        }
    }
}
