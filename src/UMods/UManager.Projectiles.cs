/*
 * Reconfigures a freshly fired projectile according to the custom unit that shot it, by comparing
 * the unit's UModName against names passed through UFunctions.ModNamify. Each matching block edits
 * components already on the projectile (MoveTransform, Compensation, RemoveAfterSeconds,
 * ProjectileHit) and adds new ones such as USpawner, TrailRenderer, Light and LightCurve. Unit
 * blueprints come from ULoader.MDic, vanilla weapon data from ULoader.VDic, and effect prefabs
 * from UPool.MyPool. The checks are separate ifs rather than else-ifs, so every name comparison
 * runs on every call. Changes are made in place and nothing is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Landfall.TABS;
using UModLoader;
using UnityEngine;
using UnityEngine.Rendering;

namespace UMods
{
    public partial class UManager
    {
        /// <summary>
        /// Each branch assumes the components it fetches with GetComponentInChildren exist on proj
        /// or its children. When one is missing, the lookup returns null and the property write
        /// that follows throws.
        /// </summary>
        public void EditProjectiles(GameObject proj, ProjectileHit projhit, Unit unit, LandfallUnitDatabase db)
        {
            // Poseidon's projectile only carries a summoned Poseidon's Trident. It deals no damage
            // itself and lives a very short time.
            if (unit.Entity.UModName == UFunctions.ModNamify("Poseidon"))
            {
               // The 0.11 s lifetime is just above the spawner's 0.1 s start delay set below, a
               // 0.01 s margin.
               proj.GetComponentInChildren<RemoveAfterSeconds>().seconds = 0.11f;
                proj.GetComponentInChildren<Compensation>().forwardCompensation = 0;
                projhit.damage = 0f;
                projhit.blockPoweredNeeded = 100;
                var spawner = proj.AddComponent<USpawner>();
                // Wraps the single blueprint fetched from this assembly's "blueprints" table in a
                // list and converts it to a one-element array. The explicit cast throws if the
                // stored object is not a UnitBlueprint.
                spawner.unitsToSpawn = new List<UnitBlueprint> { (UnitBlueprint)((ULoader.MDic[UFunctions.AssemName()])["blueprints"]["Poseidon's Trident"]) }.ToArray();
                spawner.u_numOfObjects = 1;
                spawner.u_startDelay = 0.1f;
                spawner.u_cd = 0f;
                // OnHit ties the summon to impact, unlike the Dark Necromancer branch, which uses
                // OnStart.
                spawner.u_triggerType = USpawner.TriggerType.OnHit;

            }


            // Zeus ++ becomes a large, heavy bolt. It is scaled up, given gravity 15 and has its
            // Compensation prediction values zeroed, then takes its hit behaviour from the vanilla
            // ballista arrow.
            if (unit.Entity.UModName == UFunctions.ModNamify("Zeus ++"))
            {
                // localScale is multiplied, not set, so a prefab scale of (1,1,1) becomes (5,5,5)
                // and any other existing scale is compounded.
                proj.transform.localScale *= 5;
                // Gravity 15 here contrasts with the Apollo branches, which set it to 0.
                proj.GetComponentInChildren<MoveTransform>().gravity = 15;
                // The three Compensation values zeroed here are the prediction and upward range
                // settings. forwardCompensation keeps whatever the prefab has.
                proj.GetComponentInChildren<Compensation>().positionPredictionAmount = 0;
                proj.GetComponentInChildren<Compensation>().upwardsRangeCompensation = 0;
                proj.GetComponentInChildren<Compensation>().velocityPrediction = 0;
                // Each of these lines repeats the same lookup: the BallistaArrow weapon from
                // ULoader.VDic, cast to GameObject, then its RangeWeapon's objectToSpawn prefab,
                // then that prefab's ProjectileHit, from which one field is copied onto projhit.
                // Any change to the lookup path has to be made on every line.
                projhit.disableProjectileEvent = (((((GameObject)ULoader.VDic["weapons"]["BallistaArrow"])).GetComponentInChildren<RangeWeapon>().objectToSpawn)).GetComponentInChildren<ProjectileHit>().disableProjectileEvent;
                projhit.deltaTime = (((((GameObject)ULoader.VDic["weapons"]["BallistaArrow"])).GetComponentInChildren<RangeWeapon>().objectToSpawn)).GetComponentInChildren<ProjectileHit>().deltaTime;
                projhit.hitEvents = (((((GameObject)ULoader.VDic["weapons"]["BallistaArrow"])).GetComponentInChildren<RangeWeapon>().objectToSpawn)).GetComponentInChildren<ProjectileHit>().hitEvents;
                projhit.lowMassCap = (((((GameObject)ULoader.VDic["weapons"]["BallistaArrow"])).GetComponentInChildren<RangeWeapon>().objectToSpawn)).GetComponentInChildren<ProjectileHit>().lowMassCap;
                projhit.moveToHitPoint = (((((GameObject)ULoader.VDic["weapons"]["BallistaArrow"])).GetComponentInChildren<RangeWeapon>().objectToSpawn)).GetComponentInChildren<ProjectileHit>().moveToHitPoint;
                projhit.onlyCallHitEventsOnRigsLessThan = (((((GameObject)ULoader.VDic["weapons"]["BallistaArrow"])).GetComponentInChildren<RangeWeapon>().objectToSpawn)).GetComponentInChildren<ProjectileHit>().onlyCallHitEventsOnRigsLessThan;
                // stopOnMapHit is forced to true instead of being copied from the ballista
                // projectile like its neighbours.
                projhit.stopOnMapHit = true;
                projhit.stopAditionalHitsOnArmor = (((((GameObject)ULoader.VDic["weapons"]["BallistaArrow"])).GetComponentInChildren<RangeWeapon>().objectToSpawn)).GetComponentInChildren<ProjectileHit>().stopAditionalHitsOnArmor;
                proj.GetComponentInChildren<RaycastTrail>().radius = 0.1f;
                // Object.Destroy removes the ChainLightning component at the end of the current
                // frame, not immediately.
                GameObject.Destroy(proj.GetComponentInChildren<ChainLightning>());
                // 500 damage is this projectile's own, unlike the zero-damage Poseidon and Apollo
                // projectiles.
                projhit.damage = 500f;
               // Replaces any existing spawn list with a single entry: the pooled "Zeusprojhit"
               // object, flagged destroy = true.
               projhit.objectsToSpawn = new ObjectToSpawn[]{new ObjectToSpawn(){objectToSpawn= UPool.MyPool.GetObject("Zeusprojhit"), destroy = true}};

                // The trail is added on proj and then fetched back with GetComponentInChildren for
                // every property write. The Light and LightCurve below follow the same pattern.
                proj.AddComponent<TrailRenderer>();
                // autodestruct false stops the TrailRenderer from destroying proj's GameObject
                // when the projectile stays still.
                proj.GetComponentInChildren<TrailRenderer>().autodestruct = false;
                proj.GetComponentInChildren<TrailRenderer>().endWidth = 1f;
                proj.GetComponentInChildren<TrailRenderer>().time = 0.3f;
                proj.GetComponentInChildren<TrailRenderer>().startWidth = 1f;
                // The blue component, 4.875, is above 1, outside the usual 0–1 range. The same
                // colour is used for both trail ends, the trail material and the light.
                proj.GetComponentInChildren<TrailRenderer>().startColor = new Color(0.528502f, 1f, 4.875f);
                proj.GetComponentInChildren<TrailRenderer>().endColor = new Color(0.528502f, 1f, 4.875f);
                // Renderer.material returns an instance of the material owned by this renderer, so
                // the colour change applies to this trail alone.
                proj.GetComponentInChildren<TrailRenderer>().material.color = new Color(0.528502f, 1f, 4.875f);
                proj.GetComponentInChildren<TrailRenderer>().emitting = true;
                proj.GetComponentInChildren<TrailRenderer>().enabled = true;
                proj.GetComponentInChildren<TrailRenderer>().receiveShadows = false;
                proj.GetComponentInChildren<TrailRenderer>().shadowCastingMode = ShadowCastingMode.On;
                proj.GetComponentInChildren<TrailRenderer>().allowOcclusionWhenDynamic = true;
                proj.GetComponentInChildren<TrailRenderer>().motionVectorGenerationMode = MotionVectorGenerationMode.Object;
                proj.GetComponentInChildren<TrailRenderer>().rendererPriority = 0;
                // A minVertexDistance of 4 is eight times the Apollo trails' 0.5, so this trail
                // adds a vertex only after the projectile has moved 4 units.
                proj.GetComponentInChildren<TrailRenderer>().minVertexDistance = 4f;
                proj.GetComponentInChildren<TrailRenderer>().alignment = LineAlignment.View;
                proj.GetComponentInChildren<TrailRenderer>().shadowBias = 0.5f;
                proj.GetComponentInChildren<TrailRenderer>().lightProbeUsage = LightProbeUsage.BlendProbes;

                // AddComponent returns the new Light, so its type is set directly on the result.
                // The other properties go through a GetComponentInChildren lookup.
                proj.AddComponent<Light>().type = LightType.Point;
                proj.GetComponentInChildren<Light>().range = 20f;
                proj.GetComponentInChildren<Light>().color = new Color(0.528502f, 1f, 4.875f);
                proj.GetComponentInChildren<Light>().colorTemperature = 100f;
                proj.GetComponentInChildren<Light>().useColorTemperature = true;
                proj.GetComponentInChildren<Light>().intensity = 20f;
                proj.AddComponent<LightCurve>();
                // EaseInOut(0,1,1,1) builds a curve from time 0 to time 1 whose start and end
                // values are both 1, so it stays flat at 1 across that span.
                proj.GetComponentInChildren<LightCurve>().curve = AnimationCurve.EaseInOut(0f, 1f, 1f, 1f);


            }
            // Apollo picks one of four arrow variants at random for each projectile. The four
            // blocks match except for the model path, the blueprint name (Arrow1 to Arrow4), the
            // trail width and the colour.
            if (unit.Entity.UModName == UFunctions.ModNamify("Apollo"))
            {
                // The int overload of Random.Range excludes its upper bound, so RNG is 0, 1, 2 or
                // 3. Exactly one block below runs, each with probability one in four.
                int RNG = UnityEngine.Random.Range(0, 4);
                if (RNG == 0)
                {
                    // Scale is reset to (1,1,1) rather than multiplied, so the model loaded next
                    // starts from a fixed size.
                    proj.transform.localScale = new Vector3(1f, 1f, 1f);
                    // Loads the arrow1 model from directory + "/arrows/arrow1" onto proj. It
                    // passes 3, a (0,90,0) vector, a zero vector and the fire particle system
                    // path; the other variants pass the same values with arrow2 to arrow4.
                    PinaCollada.SetBundleObject(proj, directory + "/arrows/arrow1", 3f, new Vector3?(new Vector3(0f, 90f, 0f)), new Vector3?(new Vector3(0f, 0f, 0f)), "/particlesystems/exampleEffect_Fire");
                    // Gravity, velocity and world impulse on MoveTransform are zeroed together, so
                    // none of the three movement inputs keeps its prefab value.
                    proj.GetComponentInChildren<MoveTransform>().gravity = 0;
                    proj.GetComponentInChildren<MoveTransform>().velocity = Vector3.zero;
                    proj.GetComponentInChildren<MoveTransform>().worldImpulse = Vector3.zero;
                    // An upwardsRangeCompensation of 200 goes the opposite way from Zeus ++, which
                    // zeroes it.
                    proj.GetComponentInChildren<Compensation>().upwardsRangeCompensation = 200;
                    // The 3.5 s lifetime outlasts the spawner's 3 s start delay by 0.5 s.
                    proj.GetComponentInChildren<RemoveAfterSeconds>().seconds = 3.5f;
                    proj.GetComponentInChildren<Compensation>().forwardCompensation = 0;
                    projhit.damage = 0f;
                    projhit.blockPoweredNeeded = 100;
                    var spawner = proj.AddComponent<USpawner>();
                    spawner.unitsToSpawn = new List<UnitBlueprint> { (UnitBlueprint)((ULoader.MDic[UFunctions.AssemName()])["blueprints"]["Arrow1"]) }.ToArray();
                    spawner.u_numOfObjects = 1;
                    spawner.u_startDelay = 3f;
                    spawner.u_cd = 0f;
                    spawner.u_triggerType = USpawner.TriggerType.OnHit;
                    proj.AddComponent<TrailRenderer>();
                    proj.GetComponentInChildren<TrailRenderer>().autodestruct = false;
                    // This first variant's trail is 0.1 wide at both ends, double the 0.05 used by
                    // the other three variants.
                    proj.GetComponentInChildren<TrailRenderer>().endWidth = 0.1f;
                    proj.GetComponentInChildren<TrailRenderer>().time =0.05f;
                    proj.GetComponentInChildren<TrailRenderer>().startWidth = 0.1f;
                    proj.GetComponentInChildren<TrailRenderer>().startColor = new Color(0.9056604f, 0.7261716f, 0.03417584f);
                    proj.GetComponentInChildren<TrailRenderer>().endColor = new Color(0.9056604f, 0.7261716f, 0.03417584f);
                    proj.GetComponentInChildren<TrailRenderer>().material.color = new Color(0.9056604f, 0.7261716f, 0.03417584f);
                    proj.GetComponentInChildren<TrailRenderer>().emitting = true;
                    proj.GetComponentInChildren<TrailRenderer>().enabled = true;
                    proj.GetComponentInChildren<TrailRenderer>().receiveShadows = false;
                    proj.GetComponentInChildren<TrailRenderer>().shadowCastingMode = ShadowCastingMode.On;
                    proj.GetComponentInChildren<TrailRenderer>().allowOcclusionWhenDynamic = true;
                    proj.GetComponentInChildren<TrailRenderer>().motionVectorGenerationMode = MotionVectorGenerationMode.Object;
                    proj.GetComponentInChildren<TrailRenderer>().rendererPriority = 0;
                    proj.GetComponentInChildren<TrailRenderer>().minVertexDistance = 0.5f;
                    proj.GetComponentInChildren<TrailRenderer>().alignment = LineAlignment.View;
                    proj.GetComponentInChildren<TrailRenderer>().shadowBias = 0.5f;
                    proj.GetComponentInChildren<TrailRenderer>().lightProbeUsage = LightProbeUsage.BlendProbes;
                    proj.AddComponent<Light>().type = LightType.Point;
                    // Range 10 and intensity 5 are half and a quarter of the Zeus ++ light's 20
                    // and 20.
                    proj.GetComponentInChildren<Light>().range = 10f;
                    proj.GetComponentInChildren<Light>().color = new Color(0.9056604f, 0.7261716f, 0.03417584f);
                    proj.GetComponentInChildren<Light>().colorTemperature = 100f;
                    proj.GetComponentInChildren<Light>().useColorTemperature = true;
                    proj.GetComponentInChildren<Light>().intensity = 5f;
                    proj.AddComponent<LightCurve>();
                    proj.GetComponentInChildren<LightCurve>().curve = AnimationCurve.EaseInOut(0f, 1f, 1f, 1f);
                }
                // Same setup as the RNG == 0 block, but with arrow2, blueprint Arrow2, a 0.05
                // trail and a red colour.
                if (RNG == 1)
                {
                    proj.transform.localScale = new Vector3(1f, 1f, 1f);
                    PinaCollada.SetBundleObject(proj, directory + "/arrows/arrow2", 3f, new Vector3?(new Vector3(0f, 90f, 0f)), new Vector3?(new Vector3(0f, 0f, 0f)), "/particlesystems/exampleEffect_Fire");
                    proj.GetComponentInChildren<MoveTransform>().gravity = 0;
                    proj.GetComponentInChildren<MoveTransform>().velocity = Vector3.zero;
                    proj.GetComponentInChildren<MoveTransform>().worldImpulse = Vector3.zero;
                    proj.GetComponentInChildren<Compensation>().upwardsRangeCompensation = 200;
                    proj.GetComponentInChildren<RemoveAfterSeconds>().seconds = 3.5f;
                    proj.GetComponentInChildren<Compensation>().forwardCompensation = 0;
                    projhit.damage = 0f;
                    projhit.blockPoweredNeeded = 100;
                    // Each block declares its own spawner variable; the name can repeat because
                    // each one lives in a separate brace scope.
                    var spawner = proj.AddComponent<USpawner>();
                    spawner.unitsToSpawn = new List<UnitBlueprint> { (UnitBlueprint)((ULoader.MDic[UFunctions.AssemName()])["blueprints"]["Arrow2"]) }.ToArray();
                    spawner.u_numOfObjects = 1;
                    spawner.u_startDelay = 3f;
                    spawner.u_cd = 0f;
                    spawner.u_triggerType = USpawner.TriggerType.OnHit;
                    proj.AddComponent<TrailRenderer>();
                    proj.GetComponentInChildren<TrailRenderer>().autodestruct = false;
                    proj.GetComponentInChildren<TrailRenderer>().endWidth = 0.05f;
                    proj.GetComponentInChildren<TrailRenderer>().time =0.05f;
                    proj.GetComponentInChildren<TrailRenderer>().startWidth = 0.05f;
                    proj.GetComponentInChildren<TrailRenderer>().startColor = new Color(0.6037736f, 0f, 0f);
                    proj.GetComponentInChildren<TrailRenderer>().endColor = new Color(0.6037736f, 0f, 0f);
                    proj.GetComponentInChildren<TrailRenderer>().material.color = new Color(0.6037736f, 0f, 0f);
                    proj.GetComponentInChildren<TrailRenderer>().emitting = true;
                    proj.GetComponentInChildren<TrailRenderer>().enabled = true;
                    proj.GetComponentInChildren<TrailRenderer>().receiveShadows = false;
                    proj.GetComponentInChildren<TrailRenderer>().shadowCastingMode = ShadowCastingMode.On;
                    proj.GetComponentInChildren<TrailRenderer>().allowOcclusionWhenDynamic = true;
                    proj.GetComponentInChildren<TrailRenderer>().motionVectorGenerationMode = MotionVectorGenerationMode.Object;
                    proj.GetComponentInChildren<TrailRenderer>().rendererPriority = 0;
                    proj.GetComponentInChildren<TrailRenderer>().minVertexDistance = 0.5f;
                    proj.GetComponentInChildren<TrailRenderer>().alignment = LineAlignment.View;
                    proj.GetComponentInChildren<TrailRenderer>().shadowBias = 0.5f;
                    proj.GetComponentInChildren<TrailRenderer>().lightProbeUsage = LightProbeUsage.BlendProbes;
                    proj.AddComponent<Light>().type = LightType.Point;
                    proj.GetComponentInChildren<Light>().range = 10f;
                    proj.GetComponentInChildren<Light>().color = new Color(0.6037736f, 0f, 0f);
                    proj.GetComponentInChildren<Light>().colorTemperature = 100f;
                    proj.GetComponentInChildren<Light>().useColorTemperature = true;
                    proj.GetComponentInChildren<Light>().intensity = 5f;
                    proj.AddComponent<LightCurve>();
                    proj.GetComponentInChildren<LightCurve>().curve = AnimationCurve.EaseInOut(0f, 1f, 1f, 1f);
                }


                // Same setup again, with arrow3, blueprint Arrow3 and colour (0, 0.2088695,
                // 0.735849).
                if (RNG == 2)
                {
                    proj.transform.localScale = new Vector3(1f, 1f, 1f);
                    PinaCollada.SetBundleObject(proj, directory + "/arrows/arrow3", 3f, new Vector3?(new Vector3(0f, 90f, 0f)), new Vector3?(new Vector3(0f, 0f, 0f)), "/particlesystems/exampleEffect_Fire");
                    proj.GetComponentInChildren<MoveTransform>().gravity = 0;
                    proj.GetComponentInChildren<MoveTransform>().velocity = Vector3.zero;
                    proj.GetComponentInChildren<MoveTransform>().worldImpulse = Vector3.zero;
                    proj.GetComponentInChildren<Compensation>().upwardsRangeCompensation = 200;
                    proj.GetComponentInChildren<RemoveAfterSeconds>().seconds = 3.5f;
                    proj.GetComponentInChildren<Compensation>().forwardCompensation = 0;
                    projhit.damage = 0f;
                    projhit.blockPoweredNeeded = 100;
                    var spawner = proj.AddComponent<USpawner>();
                    spawner.unitsToSpawn = new List<UnitBlueprint> { (UnitBlueprint)((ULoader.MDic[UFunctions.AssemName()])["blueprints"]["Arrow3"]) }.ToArray();
                    spawner.u_numOfObjects = 1;
                    spawner.u_startDelay = 3f;
                    spawner.u_cd = 0f;
                    spawner.u_triggerType = USpawner.TriggerType.OnHit;
                    proj.AddComponent<TrailRenderer>();
                    proj.GetComponentInChildren<TrailRenderer>().autodestruct = false;
                    proj.GetComponentInChildren<TrailRenderer>().endWidth = 0.05f;
                    proj.GetComponentInChildren<TrailRenderer>().time =0.05f;
                    proj.GetComponentInChildren<TrailRenderer>().startWidth = 0.05f;
                    proj.GetComponentInChildren<TrailRenderer>().startColor = new Color(0f, 0.2088695f, 0.735849f);
                    proj.GetComponentInChildren<TrailRenderer>().endColor = new Color(0f, 0.2088695f, 0.735849f);
                    proj.GetComponentInChildren<TrailRenderer>().material.color = new Color(0f, 0.2088695f, 0.735849f);
                    proj.GetComponentInChildren<TrailRenderer>().emitting = true;
                    proj.GetComponentInChildren<TrailRenderer>().enabled = true;
                    proj.GetComponentInChildren<TrailRenderer>().receiveShadows = false;
                    proj.GetComponentInChildren<TrailRenderer>().shadowCastingMode = ShadowCastingMode.On;
                    proj.GetComponentInChildren<TrailRenderer>().allowOcclusionWhenDynamic = true;
                    proj.GetComponentInChildren<TrailRenderer>().motionVectorGenerationMode = MotionVectorGenerationMode.Object;
                    proj.GetComponentInChildren<TrailRenderer>().rendererPriority = 0;
                    proj.GetComponentInChildren<TrailRenderer>().minVertexDistance = 0.5f;
                    proj.GetComponentInChildren<TrailRenderer>().alignment = LineAlignment.View;
                    proj.GetComponentInChildren<TrailRenderer>().shadowBias = 0.5f;
                    proj.GetComponentInChildren<TrailRenderer>().lightProbeUsage = LightProbeUsage.BlendProbes;
                    proj.AddComponent<Light>().type = LightType.Point;
                    proj.GetComponentInChildren<Light>().range = 10f;
                    proj.GetComponentInChildren<Light>().color = new Color(0f, 0.2088695f, 0.735849f);
                    proj.GetComponentInChildren<Light>().colorTemperature = 100f;
                    proj.GetComponentInChildren<Light>().useColorTemperature = true;
                    proj.GetComponentInChildren<Light>().intensity = 5f;
                    proj.AddComponent<LightCurve>();
                    proj.GetComponentInChildren<LightCurve>().curve = AnimationCurve.EaseInOut(0f, 1f, 1f, 1f);
                }
                // Last variant: arrow4, blueprint Arrow4 and colour (0.3170757, 0, 0.5).
                if (RNG == 3)
                {
                    proj.transform.localScale = new Vector3(1f, 1f, 1f);
                    PinaCollada.SetBundleObject(proj, directory + "/arrows/arrow4", 3f, new Vector3?(new Vector3(0f, 90f, 0f)), new Vector3?(new Vector3(0f, 0f, 0f)), "/particlesystems/exampleEffect_Fire");
                    proj.GetComponentInChildren<MoveTransform>().gravity = 0;
                    proj.GetComponentInChildren<MoveTransform>().velocity = Vector3.zero;
                    proj.GetComponentInChildren<MoveTransform>().worldImpulse = Vector3.zero;
                    proj.GetComponentInChildren<Compensation>().upwardsRangeCompensation = 200;
                    proj.GetComponentInChildren<RemoveAfterSeconds>().seconds = 3.5f;
                    proj.GetComponentInChildren<Compensation>().forwardCompensation = 0;
                    projhit.damage = 0f;
                    projhit.blockPoweredNeeded = 100;
                    var spawner = proj.AddComponent<USpawner>();
                    spawner.unitsToSpawn = new List<UnitBlueprint> { (UnitBlueprint)((ULoader.MDic[UFunctions.AssemName()])["blueprints"]["Arrow4"]) }.ToArray();
                    spawner.u_numOfObjects = 1;
                    spawner.u_startDelay = 3f;
                    spawner.u_cd = 0f;
                    spawner.u_triggerType = USpawner.TriggerType.OnHit;
                    proj.AddComponent<TrailRenderer>();
                    proj.GetComponentInChildren<TrailRenderer>().autodestruct = false;
                    proj.GetComponentInChildren<TrailRenderer>().endWidth = 0.05f;
                    proj.GetComponentInChildren<TrailRenderer>().time =0.05f;
                    proj.GetComponentInChildren<TrailRenderer>().startWidth = 0.05f;
                    proj.GetComponentInChildren<TrailRenderer>().startColor = new Color(0.3170757f, 0f, 0.5f);
                    proj.GetComponentInChildren<TrailRenderer>().endColor = new Color(0.3170757f, 0f, 0.5f);
                    proj.GetComponentInChildren<TrailRenderer>().material.color = new Color(0.3170757f, 0f, 0.5f);
                    proj.GetComponentInChildren<TrailRenderer>().emitting = true;
                    proj.GetComponentInChildren<TrailRenderer>().enabled = true;
                    proj.GetComponentInChildren<TrailRenderer>().receiveShadows = false;
                    proj.GetComponentInChildren<TrailRenderer>().shadowCastingMode = ShadowCastingMode.On;
                    proj.GetComponentInChildren<TrailRenderer>().allowOcclusionWhenDynamic = true;
                    proj.GetComponentInChildren<TrailRenderer>().motionVectorGenerationMode = MotionVectorGenerationMode.Object;
                    proj.GetComponentInChildren<TrailRenderer>().rendererPriority = 0;
                    proj.GetComponentInChildren<TrailRenderer>().minVertexDistance = 0.5f;
                    proj.GetComponentInChildren<TrailRenderer>().alignment = LineAlignment.View;
                    proj.GetComponentInChildren<TrailRenderer>().shadowBias = 0.5f;
                    proj.GetComponentInChildren<TrailRenderer>().lightProbeUsage = LightProbeUsage.BlendProbes;
                    proj.AddComponent<Light>().type = LightType.Point;
                    proj.GetComponentInChildren<Light>().range = 10f;
                    proj.GetComponentInChildren<Light>().color = new Color(0.3170757f, 0f, 0.5f);
                    proj.GetComponentInChildren<Light>().colorTemperature = 100f;
                    proj.GetComponentInChildren<Light>().useColorTemperature = true;
                    proj.GetComponentInChildren<Light>().intensity = 5f;
                    proj.AddComponent<LightCurve>();
                    proj.GetComponentInChildren<LightCurve>().curve = AnimationCurve.EaseInOut(0f, 1f, 1f, 1f);
                }
            }
                
            // Medusa's projectile carries two targetable effects. The existing one is repointed to
            // the pooled "Medusaseduce" effect, and a second one is added for "Medusaeffect2".
            if (unit.Entity.UModName == UFunctions.ModNamify("Medusa"))
            {
                // This runs before the AddComponent below so that the lookup finds the
                // projectile's original AddTargetableEffect. Run afterwards, it could return the
                // new component whenever the original sits on a child.
                proj.GetComponentInChildren<AddTargetableEffect>().EffectPrefab = UPool.MyPool.GetObject("Medusaseduce").GetComponentInChildren<UnitEffectBase>();

                // The effect prefab is the first UnitEffectBase found under the pooled object.
                proj.AddComponent<AddTargetableEffect>().EffectPrefab = UPool.MyPool.GetObject("Medusaeffect2").GetComponentInChildren<UnitEffectBase>();


            }
            // Dark Necromancer's projectile makes every size-scaled hit effect apply to dead units
            // too and summons Lich summons at launch. It also gives its later ProjectileHit
            // components team-mate immunity and a spawn object.
            if (unit.Entity.UModName == UFunctions.ModNamify("Dark Necromancer"))
            {
                // The loop covers every ProjectileHitAddEffectWithSize on proj and its children.
                // If none are found, the array is empty and the loop body never runs.
                var effects = proj.GetComponentsInChildren<ProjectileHitAddEffectWithSize>();
                for (int i =0; i < effects.Length; i++) {
                    effects[i].addToDead = true;
                    // GetObject is called once per effect component, on every pass of the loop.
                    effects[i].EffectPrefab = UPool.MyPool.GetObject("Darknecropower").GetComponentInChildren<UnitEffectBase>(); }
                // A positionPredictionAmount of 1.1 here contrasts with the 0 set for Zeus ++.
                proj.GetComponentInChildren<Compensation>().positionPredictionAmount = 1.1f;

                var spawner = proj.AddComponent<USpawner>();
                spawner.unitsToSpawn = new List<UnitBlueprint> { (UnitBlueprint)((ULoader.MDic[UFunctions.AssemName()])["blueprints"]["Lich summons"]) }.ToArray();
                spawner.u_numOfObjects = 1;
                spawner.u_startDelay = 0f;
                spawner.u_cd = 0f;
                // OnStart, with zero delay and zero cooldown, is the only launch-time trigger in
                // this method; every other spawner here uses OnHit.
                spawner.u_triggerType = USpawner.TriggerType.OnStart;
                // GetComponentsInChildren lists components on proj itself before those on its
                // children.
                var hits = proj.GetComponentsInChildren<ProjectileHit>();
                // The loop starts at index 1, so the first ProjectileHit found keeps its settings.
                // With three hits, only indices 1 and 2 change; with one hit or none, the loop
                // does nothing.
                for (int i =1; i < hits.Length; i++) {
                    
                    hits[i].ignoreTeamMates = true;
                    // Each remaining hit gets a fresh one-element spawn list holding the pooled
                    // "Darkprojpower" object, replacing whatever list it had. destroy is left at
                    // its default.
                    hits[i].objectsToSpawn = new ObjectToSpawn[] { new ObjectToSpawn() { objectToSpawn = UPool.MyPool.GetObject("Darkprojpower")} };
                }

            }


        }
            
            
    }

}
