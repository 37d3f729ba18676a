/*
 * Builds all of the add-on's content in one pass. It loads the asset bundle, creates three
 * factions and their units, then assembles effect, explosion and projectile objects in the shared
 * pool. Each unit starts from an existing game blueprint looked up by name, and each new faction
 * is fetched back from the mod's own dictionary by the exact name it was created with. Pool
 * objects are either empty cubes carrying custom effect components or game assets whose components
 * are retuned. Later objects pull earlier ones back out of the pool by name, so the order of
 * creation inside Init matters throughout.
 */
namespace UMods
{
    public partial class UManager
    {
        /// <summary>
        /// The db parameter is never read. Every asset comes from the loader's VDic dictionary,
        /// keyed first by category (blueprints, effects, explosions, weapons, bases) and then by
        /// asset name. A failed as cast yields null, which throws as soon as a member such as
        /// Riders or GetComponentInChildren is used on it. Everything created before that point
        /// stays in place.
        /// </summary>
        public void Init(Landfall.TABS.LandfallUnitDatabase db)
        {
            // File.ReadAllBytes throws if UMods/mythology.pcbin is missing under the working
            // directory, so Init stops before any faction or unit exists.
            PinaCollada.load_assets_bytes(System.IO.File.ReadAllBytes(System.IO.Path.Combine("UMods", "mythology.pcbin")));
            // This faction must exist before the CreateUnit calls below, which find it by the
            // exact string "Mythological Units subunits" in the mod's factions dictionary; the two
            // strings have to match.
            var subunitFaction = UModLoader.UFunctions.CreateFaction("Mythological Units subunits", null, null);
            // Turning m_displayFaction off hides this helper faction, whose units are spawned by
            // other objects rather than picked directly.
            subunitFaction.m_displayFaction = false;
            // Riders[0] uses the first rider of the mounted Jouster blueprint as the base, not the
            // mounted unit itself; the same pattern repeats for every Jouster and Chariot base
            // below.
            UModLoader.UFunctions.CreateUnit("Arrow1", ((UModLoader.ULoader.VDic["blueprints"])["Jouster"] as Landfall.TABS.UnitBlueprint).Riders[0], (UModLoader.ULoader.MDic[UModLoader.UFunctions.AssemName()]["factions"]["Mythological Units subunits"] as Landfall.TABS.Faction));
            UModLoader.UFunctions.CreateUnit("Arrow2", ((UModLoader.ULoader.VDic["blueprints"])["Jouster"] as Landfall.TABS.UnitBlueprint).Riders[0], (UModLoader.ULoader.MDic[UModLoader.UFunctions.AssemName()]["factions"]["Mythological Units subunits"] as Landfall.TABS.Faction));
            UModLoader.UFunctions.CreateUnit("Arrow3", ((UModLoader.ULoader.VDic["blueprints"])["Jouster"] as Landfall.TABS.UnitBlueprint).Riders[0], (UModLoader.ULoader.MDic[UModLoader.UFunctions.AssemName()]["factions"]["Mythological Units subunits"] as Landfall.TABS.Faction));
            UModLoader.UFunctions.CreateUnit("Arrow4", ((UModLoader.ULoader.VDic["blueprints"])["Jouster"] as Landfall.TABS.UnitBlueprint).Riders[0], (UModLoader.ULoader.MDic[UModLoader.UFunctions.AssemName()]["factions"]["Mythological Units subunits"] as Landfall.TABS.Faction));
            // Lich summons is the only helper built from a whole blueprint, Tempest Lich, instead
            // of a rider.
            UModLoader.UFunctions.CreateUnit("Lich summons", (UModLoader.ULoader.VDic["blueprints"])["Tempest Lich"] as Landfall.TABS.UnitBlueprint, (UModLoader.ULoader.MDic[UModLoader.UFunctions.AssemName()]["factions"]["Mythological Units subunits"] as Landfall.TABS.Faction));
            // Eternal Flame has to be created here, ahead of the Anubisfireball spawner further
            // down, which reads its blueprint back by name.
            UModLoader.UFunctions.CreateUnit("Eternal Flame", ((UModLoader.ULoader.VDic["blueprints"])["Jouster"] as Landfall.TABS.UnitBlueprint).Riders[0], (UModLoader.ULoader.MDic[UModLoader.UFunctions.AssemName()]["factions"]["Mythological Units subunits"] as Landfall.TABS.Faction));
            UModLoader.UFunctions.CreateUnit("Apollo", ((UModLoader.ULoader.VDic["blueprints"])["Jouster"] as Landfall.TABS.UnitBlueprint).Riders[0], (UModLoader.ULoader.MDic[UModLoader.UFunctions.AssemName()]["factions"]["Mythological Units subunits"] as Landfall.TABS.Faction));
            UModLoader.UFunctions.CreateUnit("Valkyrie Champion", ((UModLoader.ULoader.VDic["blueprints"])["Jouster"] as Landfall.TABS.UnitBlueprint).Riders[0], (UModLoader.ULoader.MDic[UModLoader.UFunctions.AssemName()]["factions"]["Mythological Units subunits"] as Landfall.TABS.Faction));
            // Poseidon's Water is likewise read back by the Poseidonwater projectile's spawner, so
            // it must stay ahead of that block.
            UModLoader.UFunctions.CreateUnit("Poseidon's Water", ((UModLoader.ULoader.VDic["blueprints"])["Jouster"] as Landfall.TABS.UnitBlueprint).Riders[0], (UModLoader.ULoader.MDic[UModLoader.UFunctions.AssemName()]["factions"]["Mythological Units subunits"] as Landfall.TABS.Faction));
            UModLoader.UFunctions.CreateUnit("Poseidon's Trident", ((UModLoader.ULoader.VDic["blueprints"])["Jouster"] as Landfall.TABS.UnitBlueprint).Riders[0], (UModLoader.ULoader.MDic[UModLoader.UFunctions.AssemName()]["factions"]["Mythological Units subunits"] as Landfall.TABS.Faction));
            // A second hidden faction groups the unfinished units, which are created right after
            // it for the same lookup reason.
            var unfinishedFaction = UModLoader.UFunctions.CreateFaction("Mythological Units unfinished", null, null);
            unfinishedFaction.m_displayFaction = false;
            UModLoader.UFunctions.CreateUnit("Test Plane", ((UModLoader.ULoader.VDic["blueprints"])["Chariot"] as Landfall.TABS.UnitBlueprint).Riders[0], (UModLoader.ULoader.MDic[UModLoader.UFunctions.AssemName()]["factions"]["Mythological Units unfinished"] as Landfall.TABS.Faction));
            UModLoader.UFunctions.CreateUnit("German Pilot", ((UModLoader.ULoader.VDic["blueprints"])["Jouster"] as Landfall.TABS.UnitBlueprint).Riders[0], (UModLoader.ULoader.MDic[UModLoader.UFunctions.AssemName()]["factions"]["Mythological Units unfinished"] as Landfall.TABS.Faction));
            UModLoader.UFunctions.CreateUnit("German Plane", ((UModLoader.ULoader.VDic["blueprints"])["Chariot"] as Landfall.TABS.UnitBlueprint).Riders[0], (UModLoader.ULoader.MDic[UModLoader.UFunctions.AssemName()]["factions"]["Mythological Units unfinished"] as Landfall.TABS.Faction));

            // The visible faction borrows the Minotaur blueprint's sprite icon. Its return value
            // is not kept, so the units below reach it only through the factions dictionary.
            UModLoader.UFunctions.CreateFaction("Mythological Units", null, ((UModLoader.ULoader.VDic["blueprints"])["Minotaur"] as Landfall.TABS.UnitBlueprint).Entity.SpriteIcon);
            UModLoader.UFunctions.CreateUnit("Poseidon", ((UModLoader.ULoader.VDic["blueprints"])["Chariot"] as Landfall.TABS.UnitBlueprint).Riders[0], (UModLoader.ULoader.MDic[UModLoader.UFunctions.AssemName()]["factions"]["Mythological Units"] as Landfall.TABS.Faction));
            // Whole-blueprint bases such as Zeus, Musketeer, Jarl, Harvester and Void Monarch are
            // passed directly, without Riders.
            UModLoader.UFunctions.CreateUnit("Zeus ++", (UModLoader.ULoader.VDic["blueprints"])["Zeus"] as Landfall.TABS.UnitBlueprint, (UModLoader.ULoader.MDic[UModLoader.UFunctions.AssemName()]["factions"]["Mythological Units"] as Landfall.TABS.Faction));
            UModLoader.UFunctions.CreateUnit("Ghost", ((UModLoader.ULoader.VDic["blueprints"])["Musketeer"] as Landfall.TABS.UnitBlueprint), (UModLoader.ULoader.MDic[UModLoader.UFunctions.AssemName()]["factions"]["Mythological Units"] as Landfall.TABS.Faction));
            UModLoader.UFunctions.CreateUnit("Cyclops", ((UModLoader.ULoader.VDic["blueprints"])["Jarl"] as Landfall.TABS.UnitBlueprint), (UModLoader.ULoader.MDic[UModLoader.UFunctions.AssemName()]["factions"]["Mythological Units"] as Landfall.TABS.Faction));
            UModLoader.UFunctions.CreateUnit("Anubis", ((UModLoader.ULoader.VDic["blueprints"])["Musketeer"] as Landfall.TABS.UnitBlueprint), (UModLoader.ULoader.MDic[UModLoader.UFunctions.AssemName()]["factions"]["Mythological Units"] as Landfall.TABS.Faction));
            UModLoader.UFunctions.CreateUnit("Succubus", ((UModLoader.ULoader.VDic["blueprints"])["Jouster"] as Landfall.TABS.UnitBlueprint).Riders[0], (UModLoader.ULoader.MDic[UModLoader.UFunctions.AssemName()]["factions"]["Mythological Units"] as Landfall.TABS.Faction));
            UModLoader.UFunctions.CreateUnit("Apollo's Pegasus", (((UModLoader.ULoader.VDic["blueprints"])["Chariot"] as Landfall.TABS.UnitBlueprint)).Riders[0], (UModLoader.ULoader.MDic[UModLoader.UFunctions.AssemName()]["factions"]["Mythological Units"] as Landfall.TABS.Faction));
            UModLoader.UFunctions.CreateUnit("Medusa", (UModLoader.ULoader.VDic["blueprints"])["Harvester"] as Landfall.TABS.UnitBlueprint, (UModLoader.ULoader.MDic[UModLoader.UFunctions.AssemName()]["factions"]["Mythological Units"] as Landfall.TABS.Faction));
            UModLoader.UFunctions.CreateUnit("Harpy", ((UModLoader.ULoader.VDic["blueprints"])["Chariot"] as Landfall.TABS.UnitBlueprint).Riders[0], (UModLoader.ULoader.MDic[UModLoader.UFunctions.AssemName()]["factions"]["Mythological Units"] as Landfall.TABS.Faction));
            UModLoader.UFunctions.CreateUnit("Pegasus", ((UModLoader.ULoader.VDic["blueprints"])["Chariot"] as Landfall.TABS.UnitBlueprint).Riders[0], (UModLoader.ULoader.MDic[UModLoader.UFunctions.AssemName()]["factions"]["Mythological Units"] as Landfall.TABS.Faction));
            // The block after this builds the pooled objects. Each name passed to AddObject is the
            // key that later GetObject calls use, so renaming one means renaming every lookup of
            // it.
            UModLoader.UFunctions.CreateUnit("Dark Necromancer", (((UModLoader.ULoader.VDic["blueprints"])["Void Monarch"]) as Landfall.TABS.UnitBlueprint), (UModLoader.ULoader.MDic[UModLoader.UFunctions.AssemName()]["factions"]["Mythological Units"] as Landfall.TABS.Faction));
            {
                // Custom effects start from a bare cube primitive, passing false as AddObject's
                // third argument where game assets pass true; the cube exists only to carry the
                // effect component.
                UnityEngine.GameObject darkNecroPower = UModLoader.UPool.MyPool.AddObject("Darknecropower", UnityEngine.GameObject.CreatePrimitive(UnityEngine.PrimitiveType.Cube), false, UnityEngine.HideFlags.DontSave);
                darkNecroPower.AddComponent(typeof(SUDarknecro));


                // GetComponentInChildren checks the object itself first, so each of these calls
                // reaches the SUDarknecro just added. Darkprojpower later reads it back through
                // UnitEffectBase.
                darkNecroPower.GetComponentInChildren<SUDarknecro>().stunTime = 3f;
                darkNecroPower.GetComponentInChildren<SUDarknecro>().scalingForce = 1f;
                darkNecroPower.GetComponentInChildren<SUDarknecro>().damage = 20f;
                // Multiplying the scale by zero collapses the carrier cube to nothing, so it never
                // shows in the scene.
                darkNecroPower.transform.localScale *= 0f;


                UnityEngine.GameObject medusaEffect = UModLoader.UPool.MyPool.AddObject("Medusaeffect", UnityEngine.GameObject.CreatePrimitive(UnityEngine.PrimitiveType.Cube), false, UnityEngine.HideFlags.DontSave);
                medusaEffect.AddComponent(typeof(Medusaeffect));
                medusaEffect.GetComponentInChildren<Medusaeffect>().stunTime = 3f;
                medusaEffect.GetComponentInChildren<Medusaeffect>().scalingForce = 1f;
                medusaEffect.GetComponentInChildren<Medusaeffect>().damage = 5f;
                // The stone look is not built here; it reuses the color value held by the
                // ghost-scream DamageOverTimeEffect.
                medusaEffect.GetComponentInChildren<Medusaeffect>().stoneMaterial = ((((((UModLoader.ULoader.VDic["effects"])["E_Ghostscream_Effect"]) as UnityEngine.GameObject)).GetComponentInChildren<DamageOverTimeEffect>()) as DamageOverTimeEffect).color;
                medusaEffect.GetComponentInChildren<Medusaeffect>().stoneMaterial.acceptWhenDead = true;
                medusaEffect.transform.localScale *= 0f;



                UnityEngine.GameObject ghostEffect = UModLoader.UPool.MyPool.AddObject("Ghosteffect", UnityEngine.GameObject.CreatePrimitive(UnityEngine.PrimitiveType.Cube), false, UnityEngine.HideFlags.DontSave);
                ghostEffect.AddComponent(typeof(Ghosteffect));
                // Ghosteffect stuns for 6 seconds, twice Medusaeffect's 3. The
                // UnitDontTakeDamageForSeconds added next gives a 2-second window on the same
                // object.
                ghostEffect.GetComponentInChildren<Ghosteffect>().stunTime = 6f;
                ghostEffect.GetComponentInChildren<Ghosteffect>().scalingForce = 1f;
                ghostEffect.AddComponent<UnitDontTakeDamageForSeconds>().seconds = 2f;
                ghostEffect.transform.localScale *= 0f;



                // Medusaeffect2 and Cyclopseffect carry weapon-removal components with a
                // 0.1-second stun and zero damage. Cyclopseffect is later added to the cyclops
                // shout.
                UnityEngine.GameObject medusaEffect2 = UModLoader.UPool.MyPool.AddObject("Medusaeffect2", UnityEngine.GameObject.CreatePrimitive(UnityEngine.PrimitiveType.Cube), false, UnityEngine.HideFlags.DontSave);
                medusaEffect2.AddComponent(typeof(Removeweapons));
                medusaEffect2.GetComponentInChildren<Removeweapons>().stunTime = 0.1f;
                medusaEffect2.GetComponentInChildren<Removeweapons>().damage = 0f;
                medusaEffect2.transform.localScale *= 0f;



                UnityEngine.GameObject cyclopsEffect = UModLoader.UPool.MyPool.AddObject("Cyclopseffect", UnityEngine.GameObject.CreatePrimitive(UnityEngine.PrimitiveType.Cube), false, UnityEngine.HideFlags.DontSave);
                cyclopsEffect.AddComponent(typeof(ChanceremoveWeapons));
                cyclopsEffect.GetComponentInChildren<ChanceremoveWeapons>().stunTime = 0.1f;
                cyclopsEffect.GetComponentInChildren<ChanceremoveWeapons>().damage = 0f;
                cyclopsEffect.transform.localScale *= 0f;


                // feathereffect is attached later to the Anubis staff projectile, so it must be
                // registered before that block.
                UnityEngine.GameObject featherEffect = UModLoader.UPool.MyPool.AddObject("feathereffect", UnityEngine.GameObject.CreatePrimitive(UnityEngine.PrimitiveType.Cube), false, UnityEngine.HideFlags.DontSave);
                featherEffect.AddComponent(typeof(Lightasafeather));
                featherEffect.GetComponentInChildren<Lightasafeather>().stunTime = 1.5f;
                featherEffect.GetComponentInChildren<Lightasafeather>().damage = 5f;
                featherEffect.transform.localScale *= 0f;


                // Darkprojpower starts from the reaper-death explosion and takes its sound
                // reference from the crow explosion. GetComponent only searches the root object,
                // so PlaySoundEffect must sit there on both assets.
                UnityEngine.GameObject darkProjPower = UModLoader.UPool.MyPool.AddObject("Darkprojpower", ((UModLoader.ULoader.VDic["explosions"])["E_ReaperDeath"] as UnityEngine.GameObject), true, UnityEngine.HideFlags.DontSave);
                darkProjPower.GetComponent<PlaySoundEffect>().soundRef = (((UModLoader.ULoader.VDic["explosions"])["E_ExplosionCrow"] as UnityEngine.GameObject).GetComponent<PlaySoundEffect>()).soundRef;
                // The Darknecropower cube registered above supplies the effect this explosion adds
                // to units, so it has to be pooled first.
                darkProjPower.AddComponent<AddObjectEffect>().EffectPrefab = (UModLoader.UPool.MyPool.GetObject("Darknecropower").GetComponentInChildren<UnitEffectBase>());
                darkProjPower.GetComponentInChildren<AddObjectEffect>().OnlyOnce = false;
                // Scaling by 0.45 shrinks the whole hierarchy, children included.
                darkProjPower.transform.localScale *= 0.45f;
                // Every Explosion in the hierarchy is retuned, not only the first one found.
                Explosion[] explosions = darkProjPower.GetComponentsInChildren<Explosion>();
                for (int i = 0; i < explosions.Length; i++)
                {
                    // With damage at zero the explosion deals none itself.
                    explosions[i].damage = 0f;
                    // GetComponentInChildren on an Explosion checks its own object first, so these
                    // calls edit explosions[i] itself.
                    explosions[i].GetComponentInChildren<Explosion>().ignoreTeamMates = true;
                    // Multiplying by -0.75 flips the force's sign and keeps three quarters of it,
                    // e.g. 100 becomes -75. The radius keeps three quarters too, e.g. 4 becomes 3.
                    explosions[i].GetComponentInChildren<Explosion>().force *= -0.75f;
                    explosions[i].GetComponentInChildren<Explosion>().radius *= 0.75f;
                }

                // Medusaseduce and Succubus seduce both come from the cupid effect with its
                // ChangeTargetingType removed. They differ in VapireBite damage (-50 versus -75)
                // and in Succubus seduce's damage-over-time multiplier of 10.
                UnityEngine.GameObject medusaSeduce = UModLoader.UPool.MyPool.AddObject("Medusaseduce", ((UModLoader.ULoader.VDic["effects"])["8_E_Cupid"] as UnityEngine.GameObject), true, UnityEngine.HideFlags.DontSave);
                // Destroy takes effect at the end of the current frame, not immediately.
                UnityEngine.GameObject.Destroy(medusaSeduce.GetComponentInChildren<ChangeTargetingType>());
                medusaSeduce.GetComponentInChildren<VapireBite>().damage = -50f;


                UnityEngine.GameObject succubusSeduce = UModLoader.UPool.MyPool.AddObject("Succubus seduce", ((UModLoader.ULoader.VDic["effects"])["8_E_Cupid"] as UnityEngine.GameObject), true, UnityEngine.HideFlags.DontSave);
                UnityEngine.GameObject.Destroy(succubusSeduce.GetComponentInChildren<ChangeTargetingType>());
                succubusSeduce.GetComponentInChildren<VapireBite>().damage = -75f;
                succubusSeduce.GetComponentInChildren<DamageOverTimeEffect>().damageMultiplier = 10f;

                // Only Medusaseduce loses its DodgeMove force; Succubus seduce keeps the cupid
                // asset's value.
                medusaSeduce.GetComponentInChildren<DodgeMove>().forceMultiplier = 0f;

                // EternalFlameexp turns the fire explosion into a radius-3 blast pushing from its
                // center. It adds three AddObjectEffect components, one each for the fear,
                // dark-king fire and pharaoh effects.
                UnityEngine.GameObject eternalFlameExplosion = UModLoader.UPool.MyPool.AddObject("EternalFlameexp", ((UModLoader.ULoader.VDic["explosions"])["E_Explosion_Fire"] as UnityEngine.GameObject), true, UnityEngine.HideFlags.DontSave);
                eternalFlameExplosion.transform.localScale *= 1f;
                eternalFlameExplosion.GetComponentInChildren<Explosion>().radius = 3f;
                eternalFlameExplosion.GetComponentInChildren<Explosion>().forceDirection = global::Explosion.ForceDirection.FromCenter;
                // Each AddComponent call creates a separate AddObjectEffect, so each one holds its
                // own prefab instead of overwriting the first.
                eternalFlameExplosion.AddComponent<AddObjectEffect>().EffectPrefab = ((UModLoader.ULoader.VDic["effects"])["E_Fear"] as UnityEngine.GameObject).GetComponentInChildren<UnitEffectBase>();
                eternalFlameExplosion.AddComponent<AddObjectEffect>().EffectPrefab = ((UModLoader.ULoader.VDic["effects"])["14_E_DarkKingFire"] as UnityEngine.GameObject).GetComponentInChildren<UnitEffectBase>();
                eternalFlameExplosion.AddComponent<AddObjectEffect>().EffectPrefab = ((UModLoader.ULoader.VDic["effects"])["E_Pharaoh"] as UnityEngine.GameObject).GetComponentInChildren<UnitEffectBase>();

                // The fireball comes from the thrown-fireball weapon's RangeWeapon.objectToSpawn,
                // so the pool holds the projectile, not the weapon.
                UnityEngine.GameObject anubisFireball = UModLoader.UPool.MyPool.AddObject("Anubisfireball", ((UModLoader.ULoader.VDic["weapons"])["Throw_FireBall"] as UnityEngine.GameObject).GetComponentInChildren<RangeWeapon>().objectToSpawn, true, UnityEngine.HideFlags.DontSave);
                anubisFireball.transform.localScale *= 1f;
                // The USpawner added here spawns one Eternal Flame unit 0.1 seconds after its
                // Death trigger. RemoveAfterSeconds ends the projectile after 1 second.
                anubisFireball.AddComponent(typeof(UModLoader.USpawner));
                UModLoader.USpawner fireballSpawner = anubisFireball.GetComponentInChildren<UModLoader.USpawner>();
                System.Collections.Generic.List<Landfall.TABS.UnitBlueprint> flameUnits = new System.Collections.Generic.List<Landfall.TABS.UnitBlueprint>();
                // The Eternal Flame blueprint is read from the mod's own blueprints dictionary,
                // which holds it because CreateUnit ran earlier. The list is then turned into the
                // array unitsToSpawn takes.
                flameUnits.Add((UModLoader.ULoader.MDic[UModLoader.UFunctions.AssemName()]["blueprints"]["Eternal Flame"] as Landfall.TABS.UnitBlueprint));
                fireballSpawner.unitsToSpawn = flameUnits.ToArray();
                anubisFireball.GetComponentInChildren<UModLoader.USpawner>().u_numOfObjects = 1;
                anubisFireball.GetComponentInChildren<UModLoader.USpawner>().u_startDelay = 0.1f;
                anubisFireball.GetComponentInChildren<UModLoader.USpawner>().u_triggerType = UModLoader.USpawner.TriggerType.Death;
                anubisFireball.GetComponentInChildren<RemoveAfterSeconds>().seconds = 1f;


                // Anubisstaff starts from the priest staff's projectile.
                UnityEngine.GameObject anubisStaff = UModLoader.UPool.MyPool.AddObject("Anubisstaff", ((UModLoader.ULoader.VDic["weapons"])["PriestStaff"] as UnityEngine.GameObject).GetComponentInChildren<RangeWeapon>().objectToSpawn, true, UnityEngine.HideFlags.DontSave);

                // The existing AddTargetableEffect gets the soul-siphon damage effect. Two more
                // are added, soul siphon again and feathereffect, so the projectile ends up
                // carrying three.
                anubisStaff.GetComponentInChildren<AddTargetableEffect>().EffectPrefab = ((UModLoader.ULoader.VDic["effects"])["E_Necromancer_SoulSiphon_Damage"] as UnityEngine.GameObject).GetComponentInChildren<UnitEffectBase>();
                anubisStaff.GetComponentInChildren<LineEffect>().damageMultiplier = -5f;
                anubisStaff.AddComponent<AddTargetableEffect>().EffectPrefab = ((UModLoader.ULoader.VDic["effects"])["E_Necromancer_SoulSiphon_Damage"] as UnityEngine.GameObject).GetComponentInChildren<UnitEffectBase>();
                anubisStaff.AddComponent<AddTargetableEffect>().EffectPrefab = UModLoader.UPool.MyPool.GetObject("feathereffect").GetComponentInChildren<UnitEffectBase>();
                // Both line ends get the same dark grey, 0.1 on each channel. Alpha stays at 1,
                // the three-argument Color constructor's default.
                anubisStaff.GetComponentInChildren<UnityEngine.LineRenderer>().startColor = new UnityEngine.Color(0.1f, 0.1f, 0.1f);
                anubisStaff.GetComponentInChildren<UnityEngine.LineRenderer>().endColor = new UnityEngine.Color(0.1f, 0.1f, 0.1f);


                // The cyclops copies the Humanoid base and flattens its eye curves with
                // AnimationCurve.Constant(start, end, value). eyeSetCurve holds 1 over time 0 to
                // 1, and the first eye set's eye scale and pupil size hold 2.
                UnityEngine.GameObject cyclopsBase = UModLoader.UPool.MyPool.AddObject("cyclops", ((UModLoader.ULoader.VDic["bases"])["Humanoid"] as UnityEngine.GameObject), true, UnityEngine.HideFlags.DontSave);
                cyclopsBase.GetComponentInChildren<EyeSpawner>().eyeSetCurve = UnityEngine.AnimationCurve.Constant(0f, 1f, 1f);
                // eyeSets[0] requires the Humanoid base to define at least one eye set; an empty
                // array throws IndexOutOfRangeException.
                cyclopsBase.GetComponentInChildren<EyeSpawner>().eyeSets[0].allEyesScaleCurve = UnityEngine.AnimationCurve.Constant(0f, 1f, 2f);
                cyclopsBase.GetComponentInChildren<EyeSpawner>().eyeSets[0].allPupilSize = UnityEngine.AnimationCurve.Constant(0f, 1f, 2f);

                // The cyclops shout uses the shout explosion with force set to 50. It adds
                // Cyclopseffect and fear, each in its own AddObjectEffect, so Cyclopseffect must
                // already be pooled.
                UnityEngine.GameObject cyclopsShout = UModLoader.UPool.MyPool.AddObject("shoutcyclops", ((UModLoader.ULoader.VDic["explosions"])["E_Shout"] as UnityEngine.GameObject), true, UnityEngine.HideFlags.DontSave);
                cyclopsShout.GetComponentInChildren<Explosion>().force = 50f;
                cyclopsShout.AddComponent<AddObjectEffect>().EffectPrefab = UModLoader.UPool.MyPool.GetObject("Cyclopseffect").GetComponentInChildren<UnitEffectBase>();
                cyclopsShout.AddComponent<AddObjectEffect>().EffectPrefab = ((UModLoader.ULoader.VDic["effects"])["E_Fear"] as UnityEngine.GameObject).GetComponentInChildren<UnitEffectBase>();

                cyclopsShout.transform.localScale *= 1f;



                // Ghostcontrol keeps only the cupid effect's targeting change and damage over
                // time. Bite, sound, dodge, particles and body-part movement are removed.
                UnityEngine.GameObject ghostControl = UModLoader.UPool.MyPool.AddObject("Ghostcontrol", ((UModLoader.ULoader.VDic["effects"])["8_E_Cupid"] as UnityEngine.GameObject), true, UnityEngine.HideFlags.DontSave);
                UnityEngine.GameObject.Destroy(ghostControl.GetComponentInChildren<VapireBite>());
                UnityEngine.GameObject.Destroy(ghostControl.GetComponentInChildren<PlaySoundEffect>());
                UnityEngine.GameObject.Destroy(ghostControl.GetComponentInChildren<DodgeMove>());
                // GetComponentInChildren returns only the first match, so only one ParticleSystem
                // and one ParticleSystemRenderer are destroyed even if the asset holds more.
                UnityEngine.GameObject.Destroy(ghostControl.GetComponentInChildren<UnityEngine.ParticleSystem>());
                UnityEngine.GameObject.Destroy(ghostControl.GetComponentInChildren<UnityEngine.ParticleSystemRenderer>());
                UnityEngine.GameObject.Destroy(ghostControl.GetComponentInChildren<GoToBodyPart>());
                ghostControl.GetComponentInChildren<ChangeTargetingType>().targetFriendlyFor = 10f;
                ghostControl.GetComponentInChildren<ChangeTargetingType>().stopAttacks = false;
                ghostControl.GetComponentInChildren<ChangeTargetingType>().stopAttacksFor = 0f;
                ghostControl.GetComponentInChildren<ChangeTargetingType>().teamDamage = 1f;
                // The damage curve and color come from the soul-siphon damage effect, while the
                // multiplier of 30 scales the damage.
                ghostControl.GetComponentInChildren<DamageOverTimeEffect>().damageCurve = ((UModLoader.ULoader.VDic["effects"])["E_Necromancer_SoulSiphon_Damage"] as UnityEngine.GameObject).GetComponentInChildren<DamageOverTimeEffect>().damageCurve;
                ghostControl.GetComponentInChildren<DamageOverTimeEffect>().damageMultiplier = 30f;
                ghostControl.GetComponentInChildren<DamageOverTimeEffect>().color = ((UModLoader.ULoader.VDic["effects"])["E_Necromancer_SoulSiphon_Damage"] as UnityEngine.GameObject).GetComponentInChildren<DamageOverTimeEffect>().color;


                // ZeusStun2 is a custom cube effect: a 2-second stun, 20 damage and force 100.
                // ZeusStun below reuses the time-ninja stun with a 0.1-second stun.
                UnityEngine.GameObject zeusStun2 = UModLoader.UPool.MyPool.AddObject("ZeusStun2", UnityEngine.GameObject.CreatePrimitive(UnityEngine.PrimitiveType.Cube), false, UnityEngine.HideFlags.DontSave);
                zeusStun2.AddComponent(typeof(ZeusStun));
                zeusStun2.GetComponentInChildren<ZeusStun>().stunTime = 2f;
                zeusStun2.GetComponentInChildren<ZeusStun>().damage = 20f;
                zeusStun2.GetComponentInChildren<ZeusStun>().force = 100f;
                zeusStun2.transform.localScale *= 0f;

                UnityEngine.GameObject zeusStun = UModLoader.UPool.MyPool.AddObject("ZeusStun", ((UModLoader.ULoader.VDic["effects"])["E_Stun_TimeNinja"] as UnityEngine.GameObject), true, UnityEngine.HideFlags.DontSave);
                // StunEffect takes its colorCurve and color from the DamageOverTimeEffect on the
                // wizard-throw effect, so that asset must contain one.
                zeusStun.GetComponentInChildren<StunEffect>().colorCurve = ((UModLoader.ULoader.VDic["effects"])["E_Leg_WizardThrow_Effect"] as UnityEngine.GameObject).GetComponentInChildren<DamageOverTimeEffect>().colorCurve;
                zeusStun.GetComponentInChildren<StunEffect>().color = ((UModLoader.ULoader.VDic["effects"])["E_Leg_WizardThrow_Effect"] as UnityEngine.GameObject).GetComponentInChildren<DamageOverTimeEffect>().color;
                zeusStun.GetComponentInChildren<StunEffect>().stunTime = 0.1f;

                // Zeusprojhit swaps the gauntlet explosion's AddUnitEffectToTarget for two
                // AddObjectEffects, one per ZeusStun object, both of which must be pooled first.
                // It also widens the blast to radius 5, pushing from its center.
                UnityEngine.GameObject zeusProjectileHit = UModLoader.UPool.MyPool.AddObject("Zeusprojhit", ((UModLoader.ULoader.VDic["explosions"])["E_Timeninja_Gauntlet_Explo"] as UnityEngine.GameObject), true, UnityEngine.HideFlags.DontSave);
                UnityEngine.GameObject.Destroy(zeusProjectileHit.GetComponentInChildren<AddUnitEffectToTarget>());
                zeusProjectileHit.AddComponent<AddObjectEffect>().EffectPrefab = UModLoader.UPool.MyPool.GetObject("ZeusStun").GetComponentInChildren<UnitEffectBase>();
                zeusProjectileHit.AddComponent<AddObjectEffect>().EffectPrefab = UModLoader.UPool.MyPool.GetObject("ZeusStun2").GetComponentInChildren<UnitEffectBase>();
                zeusProjectileHit.GetComponentInChildren<Explosion>().radius = 5f;
                zeusProjectileHit.GetComponentInChildren<Explosion>().forceDirection = global::Explosion.ForceDirection.FromCenter;

                // WaterColor is the candle fire-push effect with a damage multiplier of 2; both
                // Poseidon explosions below apply it.
                UnityEngine.GameObject waterColor = UModLoader.UPool.MyPool.AddObject("WaterColor", ((UModLoader.ULoader.VDic["effects"])["2_E_CandleFirePush"] as UnityEngine.GameObject), true, UnityEngine.HideFlags.DontSave);
                (waterColor.GetComponentInChildren<DamageOverTimeEffect>()).damageMultiplier = 2f;

                // WaterPull follows the cube pattern with a 0.1-second stun and 5 damage.
                UnityEngine.GameObject waterPull = UModLoader.UPool.MyPool.AddObject("WaterPull", UnityEngine.GameObject.CreatePrimitive(UnityEngine.PrimitiveType.Cube), false, UnityEngine.HideFlags.DontSave);
                waterPull.AddComponent(typeof(WaterPull));
                waterPull.GetComponentInChildren<WaterPull>().stunTime = 0.1f;
                waterPull.GetComponentInChildren<WaterPull>().damage = 5f;
                waterPull.transform.localScale *= 0f;

                // Poseidon1 and Poseidon2 share the same setup from the tree-giant explosion: no
                // sound or screen shake, zero scale, radius 3, force from center, and WaterColor.
                // They differ only in force (-200 against 500) and damage (0 against 100).
                UnityEngine.GameObject poseidon1 = UModLoader.UPool.MyPool.AddObject("Poseidon1", ((UModLoader.ULoader.VDic["explosions"])["E_ExplosionTreeGiant"] as UnityEngine.GameObject), true, UnityEngine.HideFlags.DontSave);
                UnityEngine.GameObject.Destroy(poseidon1.GetComponentInChildren<PlaySoundEffect>());
                UnityEngine.GameObject.Destroy(poseidon1.GetComponentInChildren<AddScreensShake>());
                // Zero scale collapses the copy's visible parts.
                poseidon1.transform.localScale *= 0f;
                poseidon1.GetComponentInChildren<Explosion>().radius = 3f;
                poseidon1.GetComponentInChildren<Explosion>().force = -200f;
                poseidon1.GetComponentInChildren<Explosion>().damage = 0f;
                poseidon1.GetComponentInChildren<Explosion>().forceDirection = global::Explosion.ForceDirection.FromCenter;
                poseidon1.AddComponent<AddObjectEffect>().EffectPrefab = UModLoader.UPool.MyPool.GetObject("WaterColor").GetComponentInChildren<UnitEffectBase>();

                UnityEngine.GameObject poseidon2 = UModLoader.UPool.MyPool.AddObject("Poseidon2", ((UModLoader.ULoader.VDic["explosions"])["E_ExplosionTreeGiant"] as UnityEngine.GameObject), true, UnityEngine.HideFlags.DontSave);
                UnityEngine.GameObject.Destroy(poseidon2.GetComponentInChildren<PlaySoundEffect>());
                UnityEngine.GameObject.Destroy(poseidon2.GetComponentInChildren<AddScreensShake>());
                poseidon2.transform.localScale *= 0f;
                poseidon2.GetComponentInChildren<Explosion>().radius = 3f;
                poseidon2.GetComponentInChildren<Explosion>().force = 500f;
                poseidon2.GetComponentInChildren<Explosion>().damage = 100f;
                poseidon2.GetComponentInChildren<Explosion>().forceDirection = global::Explosion.ForceDirection.FromCenter;
                poseidon2.AddComponent<AddObjectEffect>().EffectPrefab = UModLoader.UPool.MyPool.GetObject("WaterColor").GetComponentInChildren<UnitEffectBase>();

                // Poseidonwater starts from the thrown spear's projectile and becomes an
                // invisible, unmoving marker. It gets zero scale, a 0.15-second lifetime, drag
                // 10000, no gravity, zeroed impulses and velocity, and compensation off.
                var poseidonWater = UModLoader.UPool.MyPool.AddObject("Poseidonwater", ((UModLoader.ULoader.VDic["weapons"])["Thrown_Spear"] as UnityEngine.GameObject).GetComponentInChildren<RangeWeapon>().objectToSpawn, true, UnityEngine.HideFlags.DontSave);
                poseidonWater.transform.localScale *= 0f;
                poseidonWater.transform.localScale *= 0f;
                poseidonWater.transform.localScale *= 1f;
                poseidonWater.GetComponentInChildren<RemoveAfterSeconds>().seconds = 0.15f;
                poseidonWater.GetComponentInChildren<MoveTransform>().drag = 10000f;
                poseidonWater.GetComponentInChildren<MoveTransform>().gravity = 0f;
                poseidonWater.GetComponentInChildren<MoveTransform>().selfImpulse = new UnityEngine.Vector3(0f, 0f, 0f);
                poseidonWater.GetComponentInChildren<MoveTransform>().velocity = new UnityEngine.Vector3(0f, 0f, 0f);
                poseidonWater.GetComponentInChildren<MoveTransform>().worldImpulse = new UnityEngine.Vector3(0f, 0f, 0f);
                poseidonWater.GetComponentInChildren<Compensation>().upwardsRangeCompensation = 0f;
                poseidonWater.GetComponentInChildren<Compensation>().forwardCompensation = 0f;
                // Every MeshCollider in the hierarchy is destroyed, so the marker has no mesh
                // collision.
                UnityEngine.MeshCollider[] meshColliders = poseidonWater.GetComponentsInChildren<UnityEngine.MeshCollider>();
                for (int i = 0; i < meshColliders.Length; i++)
                {
                    UnityEngine.GameObject.Destroy(meshColliders[i]);
                }
                // AddComponent(Type) returns Component, hence the as cast. The spawner creates one
                // Poseidon's Water unit 0.1 seconds after Death, with u_cd at 0.
                UModLoader.USpawner waterSpawner = poseidonWater.AddComponent(typeof(UModLoader.USpawner)) as UModLoader.USpawner;
                System.Collections.Generic.List<Landfall.TABS.UnitBlueprint> waterUnits = new System.Collections.Generic.List<Landfall.TABS.UnitBlueprint>();
                waterUnits.Add((UModLoader.ULoader.MDic[UModLoader.UFunctions.AssemName()]["blueprints"]["Poseidon's Water"] as Landfall.TABS.UnitBlueprint));
                waterSpawner.unitsToSpawn = waterUnits.ToArray();
                waterSpawner.u_numOfObjects = 1;
                waterSpawner.u_startDelay = 0.1f;
                waterSpawner.u_cd = 0f;
                waterSpawner.u_triggerType = UModLoader.USpawner.TriggerType.Death;

                // Poseidonspear registers the spear weapon itself, unchanged, unlike
                // Poseidonwater, which uses only its projectile.
                UModLoader.UPool.MyPool.AddObject("Poseidonspear", ((UModLoader.ULoader.VDic["weapons"])["Thrown_Spear"] as UnityEngine.GameObject), true, UnityEngine.HideFlags.DontSave);
                // stolen banana reuses the samurai-giant explosion with 35 damage, radius 2 and no
                // screen shake. GetComponent does not search children, so Explosion and
                // AddScreensShake must sit on the root.
                var stolenBanana = UModLoader.UPool.MyPool.AddObject("stolen banana", ((UModLoader.ULoader.VDic["explosions"])["E_ExplosionSamuraiGiant"] as UnityEngine.GameObject), true, UnityEngine.HideFlags.DontSave);
                stolenBanana.GetComponent<Explosion>().force *= 1f;
                stolenBanana.GetComponent<Explosion>().damage = 35f;
                stolenBanana.GetComponent<AddScreensShake>().amount = 0f;
                stolenBanana.GetComponent<Explosion>().radius = 2f;




                // Gun Plane takes the minigun's projectile and sets its name explicitly. The
                // following lines send it down and forward with no spread and no gravity.
                UnityEngine.GameObject gunPlane = UModLoader.UPool.MyPool.AddObject("Gun Plane", ((UModLoader.ULoader.VDic["weapons"])["Minigun"] as UnityEngine.GameObject).GetComponentInChildren<RangeWeapon>().objectToSpawn, true, UnityEngine.HideFlags.DontSave);
                gunPlane.name = "Gun Plane";
                // velocity and selfImpulse are edited one axis at a time, which compiles only
                // because they are Vector3 fields. Both end as (0, -40, 100).
                gunPlane.GetComponentInChildren<MoveTransform>().velocity.y = -40f;
                gunPlane.GetComponentInChildren<MoveTransform>().selfImpulse.y = -40f;
                gunPlane.GetComponentInChildren<MoveTransform>().velocity.x = 0f;
                gunPlane.GetComponentInChildren<MoveTransform>().velocity.z = 100f;
                gunPlane.GetComponentInChildren<MoveTransform>().randomVelocitySpread = 0f;
                // RaycastTrail skips 3 frames and gets a radius of 0.1. ProjectileHit ignores
                // teammates and destroys the projectile on a hit.
                gunPlane.GetComponentInChildren<RaycastTrail>().ignoredFrames = 3;
                gunPlane.GetComponentInChildren<ProjectileHit>().ignoreTeamMates = true;
                gunPlane.GetComponentInChildren<ProjectileHit>().destroyOnHit = true;
                gunPlane.GetComponentInChildren<MoveTransform>().selfImpulse.x = 0f;
                gunPlane.GetComponentInChildren<MoveTransform>().selfImpulse.z = 100f;
                gunPlane.GetComponentInChildren<MoveTransform>().gravity = 0f;
                gunPlane.GetComponentInChildren<RaycastTrail>().radius = 0.1f;
                // Both compensation values are zeroed, as for Poseidonwater.
                gunPlane.GetComponentInChildren<Compensation>().forwardCompensation = 0f;
                gunPlane.GetComponentInChildren<Compensation>().upwardsRangeCompensation = 0f;



            }
        }
    }
}
