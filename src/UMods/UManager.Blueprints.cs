/*
 * Rewrites the settings of the add-on's own unit blueprints. On each call it compares the
 * blueprint's UModName with UFunctions.ModNamify applied to each known unit name. For a match, it
 * overwrites stats, clothing, base, weapons, child ability objects, sounds, riders, cost and icon.
 * Almost every value comes from ULoader.VDic, a two-level lookup: first a category ('clothes',
 * 'weapons', 'moves', 'bases', 'blueprints'), then an asset name. A few come from UPool.MyPool or
 * from ULoader.MDic keyed by this assembly's name. Every lookup uses a dictionary indexer and a
 * direct cast, so those shared stores must be filled before this runs; a missing or mistyped key
 * throws and ends the edit part way.
 */
using System;
using System.Collections.Generic;
using Landfall.TABS;
using UnityEngine;
using UModLoader;
using UnityEngine.Rendering;
using Object = UnityEngine.Object;
namespace UMods
{
    public partial class UManager
    {
        /// <summary>
        /// Takes one blueprint at a time and changes it in place; nothing is returned, so the
        /// edited blueprint itself is the result. The branch is chosen only by comparing
        /// Entity.UModName, and each branch assigns fields directly. Any field a branch does not
        /// mention keeps whatever value the blueprint already held, which is why the branches below
        /// differ in which fields they touch.
        /// </summary>
        public void EditBlueprint(UnitBlueprint unit, Dictionary<string,Dictionary<string, object>> dict, LandfallUnitDatabase db)
        {
            // Each unit gets its own separate if rather than an else-if, so every name below is
            // compared on every call. A blueprint whose UModName equals none of the ModNamify
            // results passes through untouched. The comparison is ordinary string equality, so the
            // literal passed to ModNamify must give exactly the string stored in UModName, with
            // the same spelling, spacing and case, for example 'Zeus ++' with its space.
            if (unit.Entity.UModName == UModLoader.UFunctions.ModNamify("German Pilot"))
            {
                // Fields are assigned one after another, so if a later lookup throws, the
                // blueprint keeps the fields already set above the failing line, such as this
                // health of 200, and misses the rest.
                unit.health=200;
                // The explicit size 5 must equal the number of initializers or the code does not
                // compile, so adding or removing a clothing entry means changing the number too.
                // The new array replaces the old props entirely rather than merging with them.
                // Each entry is read by exact key from the 'clothes' category; the whole array is
                // built before assignment, so one bad key leaves m_props as it was.
                unit.m_props = new GameObject[5]{
                    (GameObject)ULoader.VDic["clothes"]["LabCoat001"],
                    (GameObject)ULoader.VDic["clothes"]["Ancient_Helmet001"],
                    (GameObject)ULoader.VDic["clothes"]["BulletProofVest003"],
                    (GameObject)ULoader.VDic["clothes"]["VigilantePants001"],
                    (GameObject)ULoader.VDic["clothes"]["VigilanteBoots001"]
                };
                // The Humanoid body from the 'bases' category; the two planes and Dark Necromancer
                // use the Stiffy base instead.
                unit.UnitBase = (GameObject)ULoader.VDic["bases"]["Humanoid"];
                unit.movementSpeedMuiltiplier = 1f;
                // Footstep, voice and death references are all copied from the Hoplite blueprint
                // in VDic, which is looked up once per field. Changing the source unit means
                // editing all three lines together so the sounds stay from one set.
                unit.footRef=((UnitBlueprint)ULoader.VDic["blueprints"]["Hoplite"]).footRef;
                // The voice and death strings get the text '(p=1)' appended. Other branches append
                // the same pattern with other numbers, for example '(p=0)' on the winged helper
                // units, '(p=0.8)' on Poseidon and '(p=1.2)' on Apollo; some branches append
                // nothing.
                unit.vocalRef= ((UnitBlueprint)ULoader.VDic["blueprints"]["Hoplite"]).vocalRef+"(p=1)";
                unit.deathRef= ((UnitBlueprint)ULoader.VDic["blueprints"]["Hoplite"]).deathRef+"(p=1)";
                unit.ArmLimitMultiplier = 1;
                // The Luger from the 'weapons' category goes in the right hand, and the next line
                // clears the left hand so no weapon left over from the blueprint remains there.
                unit.RightWeapon = (GameObject)ULoader.VDic["weapons"]["Luger"];
                unit.LeftWeapon = null;
                // A null child array gives the pilot no extra ability objects, unlike the German
                // Plane that carries it.
                unit.objectsToSpawnAsChildren = null;
                unit.sizeMultiplier = 1f;
                unit.scaleWeapons = false;
                unit.targetingPriorityMultiplier = 1;
                unit.excludeFromWinCondition = false;
                unit.holdinigWithTwoHands = false;
                unit.massMultiplier = 1f;
                // Cost 500 is also what the German Plane costs; the plane carries this blueprint
                // as its rider.
                unit.UnitCost = 500;
                // Only the icon sprite is borrowed from the Cupid blueprint; the rest of this
                // unit's Entity is left as it was.
                unit.Entity.SpriteIcon = ((UnitBlueprint)ULoader.VDic["blueprints"]["Cupid"]).Entity.SpriteIcon;
            }
            // The plane reads the German Pilot blueprint from MDic for its rider, so that entry
            // must exist when this branch runs, whether or not the pilot branch above has already
            // edited it.
            if(unit.Entity.UModName == UModLoader.UFunctions.ModNamify("German Plane"))
            {
                // Health 4000 is twenty times the pilot's 200, and m_props is cleared so the plane
                // wears no clothing.
                unit.health = 4000;
                unit.m_props = null;
                // The Stiffy base from the 'bases' category, shared with Test Plane and Dark
                // Necromancer.
                unit.UnitBase = (GameObject)ULoader.VDic["bases"]["Stiffy"];
                // This 25.25 speed multiplier is the highest set anywhere in this method. Test
                // Plane below uses the same layout with 5.25, a right-hand weapon and no rider, so
                // those are the only differences between the two.
                unit.movementSpeedMuiltiplier = 25.25f;
                // animationMultiplier 0.01, balanceMultiplier 1000000, massMultiplier 10 and
                // turnSpeed 50 appear together only here and in Test Plane; no other branch sets
                // animationMultiplier or turnSpeed at all.
                unit.animationMultiplier = 0.01f;
                unit.balanceMultiplier = 1000000;
                unit.massMultiplier = 10;
                unit.turnSpeed = 50;
                unit.footRef = ((UnitBlueprint)ULoader.VDic["blueprints"]["Hoplite"]).footRef;
                unit.vocalRef = ((UnitBlueprint)ULoader.VDic["blueprints"]["Hoplite"]).vocalRef + "(p=0)";
                unit.deathRef = ((UnitBlueprint)ULoader.VDic["blueprints"]["Hoplite"]).deathRef + "(p=0)";
                unit.ArmLimitMultiplier = 1;
                // Both hand slots are cleared, so the plane's attached items are only the two
                // child objects below and its rider.
                unit.RightWeapon = null;
                unit.LeftWeapon = null;
                // Wings_Leg_SuperP and CavalryCharge from the 'moves' category are attached as
                // children. The new array replaces any child list the blueprint had rather than
                // adding to it.
                unit.objectsToSpawnAsChildren = new GameObject[]
                {
                    (GameObject)ULoader.VDic["moves"]["Wings_Leg_SuperP"],
                    (GameObject)ULoader.VDic["moves"]["CavalryCharge"]
                };
                unit.sizeMultiplier = 1f;
                unit.scaleWeapons = false;
                // Riders becomes a one-element array holding the German Pilot blueprint. MDic is
                // indexed by UFunctions.AssemName(), then 'blueprints', then the unit name. If MDic
                // has no entry for this assembly or that name yet, the indexer throws.
                unit.Riders = new UnitBlueprint[1] {(UnitBlueprint)ULoader.MDic[UModLoader.UFunctions.AssemName()]["blueprints"]["German Pilot"] };
                unit.targetingPriorityMultiplier = 1f;
                unit.excludeFromWinCondition = false;
                unit.holdinigWithTwoHands = true;
                unit.UnitCost = 500;
                unit.Entity.SpriteIcon = ((UnitBlueprint)ULoader.VDic["blueprints"]["Cupid"]).Entity.SpriteIcon;
            }
            // Test Plane copies German Plane's health, base, mass, balance, turn speed, sounds and
            // children, differing only in speed 5.25, a Leg_SuperP_W right-hand weapon and a null
            // rider list.
            if (unit.Entity.UModName == UModLoader.UFunctions.ModNamify("Test Plane"))
            {
                unit.health = 4000;
                unit.m_props = null;
                unit.UnitBase = (GameObject)ULoader.VDic["bases"]["Stiffy"];
                unit.movementSpeedMuiltiplier = 5.25f;
                unit.animationMultiplier = 0.01f;
                unit.balanceMultiplier = 1000000;
                unit.massMultiplier = 10;
                unit.turnSpeed = 50;
                unit.footRef = ((UnitBlueprint)ULoader.VDic["blueprints"]["Hoplite"]).footRef;
                unit.vocalRef = ((UnitBlueprint)ULoader.VDic["blueprints"]["Hoplite"]).vocalRef + "(p=0)";
                unit.deathRef = ((UnitBlueprint)ULoader.VDic["blueprints"]["Hoplite"]).deathRef + "(p=0)";
                unit.ArmLimitMultiplier = 1;
                unit.RightWeapon = (GameObject)ULoader.VDic["weapons"]["Leg_SuperP_W"];
                unit.LeftWeapon = null;
                unit.objectsToSpawnAsChildren = new GameObject[]{
                    (GameObject)ULoader.VDic["moves"]["Wings_Leg_SuperP"],
                    (GameObject)ULoader.VDic["moves"]["CavalryCharge"]
                };
                unit.sizeMultiplier = 1f;
                unit.scaleWeapons = false;
                // A null Riders array means this plane carries nobody, in contrast to German
                // Plane's single German Pilot.
                unit.Riders = null;
                unit.targetingPriorityMultiplier = 1f;
                unit.excludeFromWinCondition = false;
                unit.holdinigWithTwoHands = true;
                unit.UnitCost = 500;
                unit.Entity.SpriteIcon = ((UnitBlueprint)ULoader.VDic["blueprints"]["Cupid"]).Entity.SpriteIcon;
            }   
            // This branch starts a pattern shared with Poseidon's Trident, Eternal Flame and
            // Arrow1 to Arrow4. Each has no clothing, Hoplite sounds with '(p=0)',
            // balanceMultiplier 5000, speed 5, size 1, zero targeting priority,
            // excludeFromWinCondition true and the Cupid icon. None of them sets UnitBase, so each
            // keeps the base the blueprint already had.
            if (unit.Entity.UModName == UModLoader.UFunctions.ModNamify("Poseidon's Water"))
            {
                unit.health = 1000;
                unit.m_props = null;
                unit.footRef = ((UnitBlueprint)ULoader.VDic["blueprints"]["Hoplite"]).footRef;
                unit.vocalRef = ((UnitBlueprint)ULoader.VDic["blueprints"]["Hoplite"]).vocalRef + "(p=0)";
                unit.deathRef = ((UnitBlueprint)ULoader.VDic["blueprints"]["Hoplite"]).deathRef + "(p=0)";
                unit.ArmLimitMultiplier = 1;
                // The same MinoTaurGrab entry fills both hands here, as it also does for Ghost;
                // Succubus uses it in the left hand only.
                unit.RightWeapon = (GameObject)ULoader.VDic["weapons"]["MinoTaurGrab"];
                unit.LeftWeapon = (GameObject)ULoader.VDic["weapons"]["MinoTaurGrab"];
                // Three children: Wings, CavalryCharge and KnightCharge. A trailing comma after
                // the last element is allowed in a C# array initializer and adds no element.
                unit.objectsToSpawnAsChildren = new GameObject[]{
                    (GameObject)ULoader.VDic["moves"]["Wings"],
                    (GameObject)ULoader.VDic["moves"]["CavalryCharge"],
                    (GameObject)ULoader.VDic["moves"]["KnightCharge"],
                };
                unit.balanceMultiplier = 5000;
                unit.movementSpeedMuiltiplier = 5;
                unit.sizeMultiplier = 1f;
                unit.scaleWeapons = false;
                // Zero targeting priority and exclusion from the win condition are always set
                // together in this helper pattern. German Plane, Test Plane and German Pilot
                // instead keep priority 1 and stay included.
                unit.targetingPriorityMultiplier = 0f;
                unit.excludeFromWinCondition = true;
                unit.holdinigWithTwoHands = true;
                unit.UnitCost = 500;
                unit.Entity.SpriteIcon = ((UnitBlueprint)ULoader.VDic["blueprints"]["Cupid"]).Entity.SpriteIcon;
            }
            // Same pattern as Poseidon's Water but with health 5000, a Leg_SuperP_W in the right
            // hand only, an empty left hand, and Wings_Leg_SuperP as the single child.
            if (unit.Entity.UModName == UModLoader.UFunctions.ModNamify("Poseidon's Trident"))
            {
                unit.health = 5000;
                unit.m_props = null;
                unit.footRef = ((UnitBlueprint)ULoader.VDic["blueprints"]["Hoplite"]).footRef;
                unit.vocalRef = ((UnitBlueprint)ULoader.VDic["blueprints"]["Hoplite"]).vocalRef + "(p=0)";
                unit.deathRef = ((UnitBlueprint)ULoader.VDic["blueprints"]["Hoplite"]).deathRef + "(p=0)";
                unit.ArmLimitMultiplier = 1;
                unit.RightWeapon = (GameObject)ULoader.VDic["weapons"]["Leg_SuperP_W"];
                unit.LeftWeapon = null;
                unit.objectsToSpawnAsChildren = new GameObject[]{
                    (GameObject)ULoader.VDic["moves"]["Wings_Leg_SuperP"],
                };
                unit.balanceMultiplier = 5000;
                unit.movementSpeedMuiltiplier = 5;
                unit.sizeMultiplier = 1f;
                unit.scaleWeapons = false;
                unit.targetingPriorityMultiplier = 0f;
                unit.excludeFromWinCondition = true;
                unit.holdinigWithTwoHands = true;
                unit.UnitCost = 500;
                unit.Entity.SpriteIcon = ((UnitBlueprint)ULoader.VDic["blueprints"]["Cupid"]).Entity.SpriteIcon;
            }
            // Poseidon sets neither targetingPriorityMultiplier nor balanceMultiplier nor
            // ArmLimitMultiplier, so those stay as the blueprint already had them.
            if (unit.Entity.UModName == UModLoader.UFunctions.ModNamify("Poseidon"))
            {
                unit.health = 1000;
                unit.UnitBase = (GameObject)ULoader.VDic["bases"]["Humanoid"];
                // Sounds come from the Zeus blueprint, with '(p=0.8)' appended to voice and death
                // but not to footsteps.
                unit.footRef=((UnitBlueprint)ULoader.VDic["blueprints"]["Zeus"]).footRef;
                unit.vocalRef= ((UnitBlueprint)ULoader.VDic["blueprints"]["Zeus"]).vocalRef+ "(p=0.8)";
                unit.deathRef= ((UnitBlueprint)ULoader.VDic["blueprints"]["Zeus"]).deathRef+ "(p=0.8)";
                // Six clothing prefabs (hair, beard, shoulders, arm band, glove and skirt). As
                // with the German Pilot's array, the declared 6 must match the count of entries.
                unit.m_props=new GameObject[6]{
                    (GameObject)ULoader.VDic["clothes"]["davinci_hair001"],
                    (GameObject)ULoader.VDic["clothes"]["davinci_beard001"],
                    (GameObject)ULoader.VDic["clothes"]["good_gauntlet_shoulders001"],
                    (GameObject)ULoader.VDic["clothes"]["spooky_banshee_upperarmband_001"],
                    (GameObject)ULoader.VDic["clothes"]["misc_artemis_glove001"],
                    (GameObject)ULoader.VDic["clothes"]["Ancient_Skirt001"]
                };
                // The right-hand spear is fetched by name from UPool.MyPool rather than VDic; the
                // Cyclops base is the only other pooled asset in this method. The key
                // 'Poseidonspear' must match the pool's entry exactly.
                unit.RightWeapon = UModLoader.UPool.MyPool.GetObject("Poseidonspear");
                unit.LeftWeapon = (GameObject)ULoader.VDic["weapons"]["ReaperScythe"];
                // This branch assigns the speed multiplier twice. The later assignment of 2 runs
                // after this one, so 2 is the value the blueprint is left with.
                unit.movementSpeedMuiltiplier = 10;
                // sizeMultiplier 3 is the largest size here, matching Zeus ++, and both branches
                // keep scaleWeapons false.
                unit.sizeMultiplier = 3f;
                unit.excludeFromWinCondition = false;
                // A single Hover child, the same one Zeus ++ and Ghost use.
                unit.objectsToSpawnAsChildren = new GameObject[]{
                    (GameObject)ULoader.VDic["moves"]["Hover"],
                };
                unit.movementSpeedMuiltiplier = 2;
                unit.scaleWeapons = false;
                unit.holdinigWithTwoHands = false;
                // Cost 7500 matches Zeus ++ and Apollo's Pegasus. Only Anubis at 8500 and Dark
                // Necromancer at 15000 cost more.
                unit.UnitCost = 7500;
                // Poseidon's icon is borrowed from the Farmer blueprint rather than from a god
                // unit.
                unit.Entity.SpriteIcon = ((UnitBlueprint)ULoader.VDic["blueprints"]["Farmer"]).Entity.SpriteIcon;
            }
            // Zeus ++ takes footsteps, voice, death and icon from the Zeus blueprint with no
            // suffix. It sets no clothing, base, balance or targeting priority, so those keep the
            // blueprint's existing values.
            if (unit.Entity.UModName == UModLoader.UFunctions.ModNamify("Zeus ++"))
            {
                unit.health = 1000;
                unit.footRef=((UnitBlueprint)ULoader.VDic["blueprints"]["Zeus"]).footRef;
                unit.vocalRef=((UnitBlueprint)ULoader.VDic["blueprints"]["Zeus"]).vocalRef;
                unit.deathRef=((UnitBlueprint)ULoader.VDic["blueprints"]["Zeus"]).deathRef;
                // Throw_Thunderbolt goes in the right hand, and the left hand is cleared.
                unit.RightWeapon = (GameObject)ULoader.VDic["weapons"]["Throw_Thunderbolt"];
                unit.LeftWeapon = null;
                unit.sizeMultiplier = 3f;
                unit.excludeFromWinCondition = false;
                unit.objectsToSpawnAsChildren = new GameObject[] {
                    (GameObject)ULoader.VDic["moves"]["Hover"],
                };
                // Speed multiplier 1, half of Poseidon's final value of 2.
                unit.movementSpeedMuiltiplier = 1;
                unit.scaleWeapons = false;
                unit.holdinigWithTwoHands = false;
                unit.UnitCost = 7500;
                unit.Entity.SpriteIcon = ((UnitBlueprint)ULoader.VDic["blueprints"]["Zeus"]).Entity.SpriteIcon;
            }
            // Ghost sets no UnitBase and does not touch excludeFromWinCondition, so both stay as
            // the blueprint had them.
            if (unit.Entity.UModName == UModLoader.UFunctions.ModNamify("Ghost"))
            {
                unit.health=500;
                // Four clothing entries; SpawnEyes_Ghost is shared with Harpy.
                unit.m_props=new GameObject[] { 
                    (GameObject)ULoader.VDic["clothes"]["SpawnEyes_Ghost"],
                    (GameObject)ULoader.VDic["clothes"]["Halloween_Ghost_Gown001"],
                    (GameObject)ULoader.VDic["clothes"]["halloween_Death_hood001"],
                    (GameObject)ULoader.VDic["clothes"]["halloween_Death_gown001"],
                };
                unit.footRef=((UnitBlueprint)ULoader.VDic["blueprints"]["Reaper"]).footRef;
                // Reaper sounds, with '(p=1.1)' on the voice and a different suffix, '(p=0.85)',
                // on the death sound; most branches use one number for both.
                unit.vocalRef= ((UnitBlueprint)ULoader.VDic["blueprints"]["Reaper"]).vocalRef + "(p=1.1)";
                unit.deathRef= ((UnitBlueprint)ULoader.VDic["blueprints"]["Reaper"]).deathRef + "(p=0.85)";
                unit.RightWeapon=(GameObject)ULoader.VDic["weapons"]["MinoTaurGrab"];
                unit.LeftWeapon=(GameObject)ULoader.VDic["weapons"]["MinoTaurGrab"];
                // Targeting priority 0 matches the helper units, but unlike them Ghost is still
                // counted for the win condition, since that flag is left unchanged.
                unit.targetingPriorityMultiplier = 0f;
                unit.sizeMultiplier = 1f;
                // Five children: Hover, Wings, KnightCharge, Vampirebite and Move_ReaperDeath,
                // kept in this order in the array.
                unit.objectsToSpawnAsChildren=new GameObject[]{
                    (GameObject)ULoader.VDic["moves"]["Hover"],
                    (GameObject)ULoader.VDic["moves"]["Wings"],
                    (GameObject)ULoader.VDic["moves"]["KnightCharge"],
                    (GameObject)ULoader.VDic["moves"]["Vampirebite"],
                    (GameObject)ULoader.VDic["moves"]["Move_ReaperDeath"]
                };
                unit.movementSpeedMuiltiplier =2;
                // scaleWeapons is true here, unlike the Zeus ++ and Poseidon branches, which keep
                // it false.
                unit.scaleWeapons =true;
                unit.holdinigWithTwoHands = true;
                unit.UnitCost = 500;
                unit.Entity.SpriteIcon = ((UnitBlueprint)ULoader.VDic["blueprints"]["Reaper"]).Entity.SpriteIcon;
            }
            // Cyclops uses the Berserker sound set with '(p=0.75)' and is the only unit whose
            // UnitBase comes from the pool.
            if (unit.Entity.UModName == UModLoader.UFunctions.ModNamify("Cyclops"))
            {
                // Health 4500, size 2 and cost 5000, the same cost as Medusa.
                unit.health=4500;
                unit.m_props=new GameObject[] { 
                    (GameObject)ULoader.VDic["clothes"]["Tribal_Waist002"],
                    (GameObject)ULoader.VDic["clothes"]["Tribal_Waist005"],
                    (GameObject)ULoader.VDic["clothes"]["Tribal_ShoulderPad001"],
                    (GameObject)ULoader.VDic["clothes"]["Halloween_Vampire_fangs001"]
                };
                unit.footRef=((UnitBlueprint)ULoader.VDic["blueprints"]["Berserker"]).footRef;
                unit.vocalRef= ((UnitBlueprint)ULoader.VDic["blueprints"]["Berserker"]).vocalRef + "(p=0.75)";
                unit.deathRef= ((UnitBlueprint)ULoader.VDic["blueprints"]["Berserker"]).deathRef + "(p=0.75)";
                unit.RightWeapon = (GameObject)ULoader.VDic["weapons"]["Club"];
                unit.LeftWeapon = null;
                // The lowercase key 'cyclops' must match the pool entry's name exactly for
                // GetObject to find it.
                unit.UnitBase=UModLoader.UPool.MyPool.GetObject("cyclops");
                unit.sizeMultiplier=2f;
                // Four abilities from the 'moves' category: a shout, a left kick, a headbutt and
                // an enrage move, all keyed by their exact names, including the space in
                // 'Blackbeard headbutt'.
                unit.objectsToSpawnAsChildren=new GameObject[]
                {
                    (GameObject)ULoader.VDic["moves"]["Move_Shout"],
                    (GameObject)ULoader.VDic["moves"]["Kick_Captain_L"],
                    (GameObject)ULoader.VDic["moves"]["Blackbeard headbutt"],
                    (GameObject)ULoader.VDic["moves"]["Move_Jarl_Enrage"]
                };
                unit.movementSpeedMuiltiplier = 1;
                unit.scaleWeapons = true;
                unit.holdinigWithTwoHands = true;
                unit.UnitCost = 5000;
                // The icon is borrowed from the 'Death Bringer' blueprint, as Medusa's is; that
                // key contains a space and must be written exactly.
                unit.Entity.SpriteIcon = ((UnitBlueprint)ULoader.VDic["blueprints"]["Death Bringer"]).Entity.SpriteIcon;
            }
            // Anubis wears twelve clothing items. Only Dark Necromancer with fifteen and Valkyrie
            // Champion with thirteen have more. Its sounds and icon come from the Pharaoh
            // blueprint, with '(p=0.75)' added to voice and death.
            if (unit.Entity.UModName == UModLoader.UFunctions.ModNamify("Anubis"))
            {
                unit.health=2500;
                unit.m_props = new GameObject[]{
                    (GameObject)ULoader.VDic["clothes"]["egypt_anubismask001"],
                    (GameObject)ULoader.VDic["clothes"]["egyptian_collar001"],
                    (GameObject)ULoader.VDic["clothes"]["misc_egyptiancollar002"],
                    (GameObject)ULoader.VDic["clothes"]["MummySuit001"],
                    (GameObject)ULoader.VDic["clothes"]["evil_cleric_shirt001"],
                    (GameObject)ULoader.VDic["clothes"]["evil_cleric_head001"],
                    (GameObject)ULoader.VDic["clothes"]["good_sunmage_gloria001"],
                    (GameObject)ULoader.VDic["clothes"]["good_gauntlet_circlet001"],
                    (GameObject)ULoader.VDic["clothes"]["Evil_DarkKingBracer001"],
                    (GameObject)ULoader.VDic["clothes"]["evil_Firebat_pants001"],
                    (GameObject)ULoader.VDic["clothes"]["evil_firewhip_kneepads001"],
                    (GameObject)ULoader.VDic["clothes"]["spooky_necromancer_shoes001"]
                };
                unit.footRef=((UnitBlueprint)ULoader.VDic["blueprints"]["Pharaoh"]).footRef;
                unit.vocalRef=((UnitBlueprint)ULoader.VDic["blueprints"]["Pharaoh"]).vocalRef + "(p=0.75)";
                unit.deathRef= ((UnitBlueprint)ULoader.VDic["blueprints"]["Pharaoh"]).deathRef + "(p=0.75)";
                unit.ArmLimitMultiplier = 1;
                // Leg_WizardStaff in the right hand, which Medusa also uses, and Throw_FireBall in
                // the left.
                unit.RightWeapon = (GameObject)ULoader.VDic["weapons"]["Leg_WizardStaff"];
                unit.LeftWeapon = (GameObject)ULoader.VDic["weapons"]["Throw_FireBall"];
                // Jester_Kick is the only child; Apollo also uses it.
                unit.objectsToSpawnAsChildren = new GameObject[] {
                    (GameObject)ULoader.VDic["moves"]["Jester_Kick"],
                };
                unit.balanceMultiplier = 5000;
                unit.movementSpeedMuiltiplier = 2;
                unit.sizeMultiplier = 1f;
                unit.scaleWeapons = true;
                unit.holdinigWithTwoHands = true;
                // Cost 8500 is the second highest in this method, below Dark Necromancer.
                unit.UnitCost = 8500;
                unit.Entity.SpriteIcon = ((UnitBlueprint)ULoader.VDic["blueprints"]["Pharaoh"]).Entity.SpriteIcon;
            }
            // Eternal Flame follows the helper pattern, with the highest health set here, 50000.
            // It holds a Leg_SuperP_W in each hand, has only Wings as a child, and is the one
            // helper with holdinigWithTwoHands false.
            if (unit.Entity.UModName == UModLoader.UFunctions.ModNamify("Eternal Flame"))
            {
                unit.health=50000;
                unit.m_props = null;
                unit.footRef = ((UnitBlueprint)ULoader.VDic["blueprints"]["Hoplite"]).footRef;
                unit.vocalRef = ((UnitBlueprint)ULoader.VDic["blueprints"]["Hoplite"]).vocalRef + "(p=0)";
                unit.deathRef = ((UnitBlueprint)ULoader.VDic["blueprints"]["Hoplite"]).deathRef + "(p=0)";
                unit.ArmLimitMultiplier = 1;
                unit.RightWeapon = (GameObject)ULoader.VDic["weapons"]["Leg_SuperP_W"];
                unit.LeftWeapon = (GameObject)ULoader.VDic["weapons"]["Leg_SuperP_W"];
                unit.objectsToSpawnAsChildren = new GameObject[]{
                    (GameObject)ULoader.VDic["moves"]["Wings"],
                };
                unit.balanceMultiplier = 5000;
                unit.movementSpeedMuiltiplier = 5;
                unit.sizeMultiplier = 1f;
                unit.scaleWeapons = false;
                unit.targetingPriorityMultiplier = 0f;
                unit.excludeFromWinCondition = true;
                unit.holdinigWithTwoHands = false;
                unit.UnitCost = 500;
                unit.Entity.SpriteIcon = ((UnitBlueprint)ULoader.VDic["blueprints"]["Cupid"]).Entity.SpriteIcon;
            }
            // A flying mount built from Cavalry: base, sounds and icon all come from that
            // blueprint, with horse armour and mane as props and Apollo as its single rider. The
            // Pegasus branch further down is laid out the same way with different abilities,
            // health, rider and cost.
            if (unit.Entity.UModName == UModLoader.UFunctions.ModNamify("Apollo's Pegasus"))
            {
                // Health 10000 for the mount, four times the Apollo rider's 2500.
                unit.health=10000;
                unit.m_props = new GameObject[]{
                    (GameObject)ULoader.VDic["clothes"]["Crusader_Horse_Armor_Neck"],
                    (GameObject)ULoader.VDic["clothes"]["Crusader_Horse_Armor_Head"],
                    (GameObject)ULoader.VDic["clothes"]["Horse_Mane"],
                    (GameObject)ULoader.VDic["clothes"]["Crusader_Horse_Brittle"],
                    (GameObject)ULoader.VDic["clothes"]["Horse_saddleblanket001"],
                };
                // Four children: Wings, a run ability and two dodge moves.
                unit.objectsToSpawnAsChildren = new GameObject[]{
                    (GameObject)ULoader.VDic["moves"]["Wings"],
                    (GameObject)ULoader.VDic["moves"]["Move_Ability_Run"],
                    (GameObject)ULoader.VDic["moves"]["ProjectileDodge_Quickdraw"],
                    (GameObject)ULoader.VDic["moves"]["Sensei_Dodge"],
                };
                unit.footRef=((UnitBlueprint)ULoader.VDic["blueprints"]["Cavalry"]).footRef;
                unit.vocalRef= ((UnitBlueprint)ULoader.VDic["blueprints"]["Cavalry"]).vocalRef;
                unit.deathRef= ((UnitBlueprint)ULoader.VDic["blueprints"]["Cavalry"]).deathRef;
                unit.ArmLimitMultiplier = 1;
                // sizeMultiplier 0.75 is below the 1 used by most branches. Both minSizeRandom and
                // maxSizeRandom are set to 1 further down, a range of width zero.
                unit.sizeMultiplier = 0.75f;
                // UnitBase is taken from the Cavalry blueprint rather than from the 'bases'
                // category, so this mount uses the same base object as that blueprint.
                unit.UnitBase=((UnitBlueprint)ULoader.VDic["blueprints"]["Cavalry"]).UnitBase;
                unit.balanceMultiplier = 5000;
                unit.maxSizeRandom = 1;
                // The rider is the Apollo blueprint from MDic under this assembly's name; that
                // entry must already be registered when this branch runs or the lookup throws.
                unit.Riders=new UnitBlueprint[1] {(UnitBlueprint)ULoader.MDic[UModLoader.UFunctions.AssemName()]["blueprints"]["Apollo"] };
                unit.movementSpeedMuiltiplier = 2;
                unit.minSizeRandom = 1;
                unit.UnitCost = 7500;
                unit.Entity.SpriteIcon = ((UnitBlueprint)ULoader.VDic["blueprints"]["Cavalry"]).Entity.SpriteIcon;
            
            }
            // Apollo is the rider of Apollo's Pegasus. He sets no UnitBase, so the blueprint's own
            // base is kept, and his icon is borrowed from Cupid.
            if (unit.Entity.UModName == UModLoader.UFunctions.ModNamify("Apollo"))
            {
                unit.health=2500;
                // Nine clothing entries, with Asia_LegWrap001 placed in two slots of the array.
                unit.m_props = new GameObject[]{
                    (GameObject)ULoader.VDic["clothes"]["Ancient_Hair001"],
                    (GameObject)ULoader.VDic["clothes"]["Ancient_Arrowtube001"],
                    (GameObject)ULoader.VDic["clothes"]["Ancient_Shirt_Zeus"],
                    (GameObject)ULoader.VDic["clothes"]["Asia_LegWrap001"],
                    (GameObject)ULoader.VDic["clothes"]["Ancient_Boots001"],
                    (GameObject)ULoader.VDic["clothes"]["good_gauntlet_arms001"],
                    (GameObject)ULoader.VDic["clothes"]["Good_Timeninja_PTGloria001"],
                    (GameObject)ULoader.VDic["clothes"]["Asia_LegWrap001"],
                    (GameObject)ULoader.VDic["clothes"]["ottomanian_scarf001"],
                };
                unit.footRef=((UnitBlueprint)ULoader.VDic["blueprints"]["Hoplite"]).footRef;
                // Hoplite voice and death with '(p=1.2)', the same suffix Medusa and Harpy's voice
                // use.
                unit.vocalRef= ((UnitBlueprint)ULoader.VDic["blueprints"]["Hoplite"]).vocalRef + "(p=1.2)";
                unit.deathRef= ((UnitBlueprint)ULoader.VDic["blueprints"]["Hoplite"]).deathRef + "(p=1.2)";
                unit.ArmLimitMultiplier = 1;
                // Bow_Artemis goes in the right hand and the left is cleared.
                unit.RightWeapon = (GameObject)ULoader.VDic["weapons"]["Bow_Artemis"];
                unit.LeftWeapon = null;
                // Jester_Kick and Move_Arrow_Volley are attached as children.
                unit.objectsToSpawnAsChildren = new GameObject[]{
                    (GameObject)ULoader.VDic["moves"]["Jester_Kick"],
                    (GameObject)ULoader.VDic["moves"]["Move_Arrow_Volley"],
                };
                unit.balanceMultiplier = 5000;
                unit.movementSpeedMuiltiplier = 2;
                unit.sizeMultiplier = 1f;
                unit.scaleWeapons = true;
                unit.holdinigWithTwoHands = true;
                unit.UnitCost = 500;
                unit.Entity.SpriteIcon = ((UnitBlueprint)ULoader.VDic["blueprints"]["Cupid"]).Entity.SpriteIcon;
            }
            // Arrow1, Arrow2, Arrow3 and Arrow4 assign exactly the same values to the same fields,
            // so a change meant for all four has to be repeated in each branch.
            if (unit.Entity.UModName == UModLoader.UFunctions.ModNamify("Arrow1"))
            {
                unit.health=500;
                unit.m_props = null;
                unit.footRef = ((UnitBlueprint)ULoader.VDic["blueprints"]["Hoplite"]).footRef;
                unit.vocalRef = ((UnitBlueprint)ULoader.VDic["blueprints"]["Hoplite"]).vocalRef + "(p=0)";
                unit.deathRef = ((UnitBlueprint)ULoader.VDic["blueprints"]["Hoplite"]).deathRef + "(p=0)";
                unit.ArmLimitMultiplier = 1;
                unit.RightWeapon = (GameObject)ULoader.VDic["weapons"]["Leg_SuperP_W"];
                unit.LeftWeapon = null;
                unit.objectsToSpawnAsChildren = new GameObject[]{
                    (GameObject)ULoader.VDic["moves"]["Wings"],
                    (GameObject)ULoader.VDic["moves"]["Wings_Leg_SuperP"],
                };
                unit.balanceMultiplier = 5000;
                unit.movementSpeedMuiltiplier = 5;
                unit.sizeMultiplier = 1f;
                unit.scaleWeapons = false;
                unit.targetingPriorityMultiplier = 0f;
                unit.excludeFromWinCondition = true;
                unit.holdinigWithTwoHands = true;
                unit.UnitCost = 500;
                unit.Entity.SpriteIcon = ((UnitBlueprint)ULoader.VDic["blueprints"]["Cupid"]).Entity.SpriteIcon;
            }
            // Identical to Arrow1 in every assigned field.
            if (unit.Entity.UModName == UModLoader.UFunctions.ModNamify("Arrow2"))
            {
                unit.health=500;
                unit.m_props = null;
                unit.footRef = ((UnitBlueprint)ULoader.VDic["blueprints"]["Hoplite"]).footRef;
                unit.vocalRef = ((UnitBlueprint)ULoader.VDic["blueprints"]["Hoplite"]).vocalRef + "(p=0)";
                unit.deathRef = ((UnitBlueprint)ULoader.VDic["blueprints"]["Hoplite"]).deathRef + "(p=0)";
                unit.ArmLimitMultiplier = 1;
                unit.RightWeapon = (GameObject)ULoader.VDic["weapons"]["Leg_SuperP_W"];
                unit.LeftWeapon = null;
                unit.objectsToSpawnAsChildren = new GameObject[]{
                    (GameObject)ULoader.VDic["moves"]["Wings"],
                    (GameObject)ULoader.VDic["moves"]["Wings_Leg_SuperP"],
                };
                unit.balanceMultiplier = 5000;
                unit.movementSpeedMuiltiplier = 5;
                unit.sizeMultiplier = 1f;
                unit.scaleWeapons = false;
                unit.targetingPriorityMultiplier = 0f;
                unit.excludeFromWinCondition = true;
                unit.holdinigWithTwoHands = true;
                unit.UnitCost = 500;
                unit.Entity.SpriteIcon = ((UnitBlueprint)ULoader.VDic["blueprints"]["Cupid"]).Entity.SpriteIcon;
            }
            if (unit.Entity.UModName == UModLoader.UFunctions.ModNamify("Arrow3"))
            {
                unit.health=500;
                unit.m_props = null;
                unit.footRef = ((UnitBlueprint)ULoader.VDic["blueprints"]["Hoplite"]).footRef;
                unit.vocalRef = ((UnitBlueprint)ULoader.VDic["blueprints"]["Hoplite"]).vocalRef + "(p=0)";
                unit.deathRef = ((UnitBlueprint)ULoader.VDic["blueprints"]["Hoplite"]).deathRef + "(p=0)";
                unit.ArmLimitMultiplier = 1;
                unit.RightWeapon = (GameObject)ULoader.VDic["weapons"]["Leg_SuperP_W"];
                unit.LeftWeapon = null;
                unit.objectsToSpawnAsChildren = new GameObject[]{
                    (GameObject)ULoader.VDic["moves"]["Wings"],
                    (GameObject)ULoader.VDic["moves"]["Wings_Leg_SuperP"],
                };
                unit.balanceMultiplier = 5000;
                unit.movementSpeedMuiltiplier = 5;
                unit.sizeMultiplier = 1f;
                unit.scaleWeapons = false;
                unit.targetingPriorityMultiplier = 0f;
                unit.excludeFromWinCondition = true;
                unit.holdinigWithTwoHands = true;
                unit.UnitCost = 500;
                unit.Entity.SpriteIcon = ((UnitBlueprint)ULoader.VDic["blueprints"]["Cupid"]).Entity.SpriteIcon;
            }
            if (unit.Entity.UModName == UModLoader.UFunctions.ModNamify("Arrow4"))
            {
                unit.health=500;
                unit.m_props = null;
                unit.footRef = ((UnitBlueprint)ULoader.VDic["blueprints"]["Hoplite"]).footRef;
                unit.vocalRef = ((UnitBlueprint)ULoader.VDic["blueprints"]["Hoplite"]).vocalRef + "(p=0)";
                unit.deathRef = ((UnitBlueprint)ULoader.VDic["blueprints"]["Hoplite"]).deathRef + "(p=0)";
                unit.ArmLimitMultiplier = 1;
                unit.RightWeapon = (GameObject)ULoader.VDic["weapons"]["Leg_SuperP_W"];
                unit.LeftWeapon = null;
                unit.objectsToSpawnAsChildren = new GameObject[]{
                    (GameObject)ULoader.VDic["moves"]["Wings"],
                    (GameObject)ULoader.VDic["moves"]["Wings_Leg_SuperP"]
                };
                unit.balanceMultiplier = 5000;
                unit.movementSpeedMuiltiplier = 5;
                unit.sizeMultiplier = 1f;
                unit.scaleWeapons = false;
                unit.targetingPriorityMultiplier = 0f;
                unit.excludeFromWinCondition = true;
                unit.holdinigWithTwoHands = true;
                unit.UnitCost = 500;
                unit.Entity.SpriteIcon = ((UnitBlueprint)ULoader.VDic["blueprints"]["Cupid"]).Entity.SpriteIcon;
            }
            // Succubus sets minSizeRandom but not maxSizeRandom, sizeMultiplier, scaleWeapons or
            // UnitBase, so those keep their existing values.
            if (unit.Entity.UModName == UModLoader.UFunctions.ModNamify("Succubus"))
            {
                unit.health=500;
                // Ten clothing entries including horns, wings, hair, skirt, cape and scarf; the
                // trailing comma adds no element.
                unit.m_props = new GameObject[]{
                    (GameObject)ULoader.VDic["clothes"]["Misc_Devilhorns"],
                    (GameObject)ULoader.VDic["clothes"]["Evil_Wings001"],
                    (GameObject)ULoader.VDic["clothes"]["western_hair003"],
                    (GameObject)ULoader.VDic["clothes"]["misc_artemis_skirt001"],
                    (GameObject)ULoader.VDic["clothes"]["good_gauntlet_shoulders001"],
                    (GameObject)ULoader.VDic["clothes"]["evil_firewhip_cape001"],
                    (GameObject)ULoader.VDic["clothes"]["evil_firewhip_torso001"],
                    (GameObject)ULoader.VDic["clothes"]["Asia_LegWrap001"],
                    (GameObject)ULoader.VDic["clothes"]["SpawnEyes_DarkPeasant"],
                    (GameObject)ULoader.VDic["clothes"]["Pirate_Scarf001"],
                };

                // Footstep, voice and death references come from the Artemis blueprint, with a
                // text suffix appended to voice and death.
                unit.footRef=((UnitBlueprint)ULoader.VDic["blueprints"]["Artemis"]).footRef;
                unit.vocalRef= ((UnitBlueprint)ULoader.VDic["blueprints"]["Artemis"]).vocalRef + "(p=1.5)";
                unit.deathRef= ((UnitBlueprint)ULoader.VDic["blueprints"]["Artemis"]).deathRef + "(p=1.5)";
                unit.ArmLimitMultiplier = 1;
                // Leg_Flag_Run goes in the right hand and MinoTaurGrab in the left.
                unit.RightWeapon = (GameObject)ULoader.VDic["weapons"]["Leg_Flag_Run"];
                unit.LeftWeapon = (GameObject)ULoader.VDic["weapons"]["MinoTaurGrab"];
                // Wings_Cupid and Move_Ability_Run; Valkyrie Champion also uses Wings_Cupid.
                unit.objectsToSpawnAsChildren = new GameObject[]{
                    (GameObject)ULoader.VDic["moves"]["Wings_Cupid"],
                    (GameObject)ULoader.VDic["moves"]["Move_Ability_Run"]
                };
                unit.balanceMultiplier = 5000;
                unit.movementSpeedMuiltiplier = 2;
                unit.minSizeRandom = 1f;
                unit.holdinigWithTwoHands = true;
                // Cost 500 and, like many units here, the Cupid icon.
                unit.UnitCost = 500;
                unit.Entity.SpriteIcon = ((UnitBlueprint)ULoader.VDic["blueprints"]["Cupid"]).Entity.SpriteIcon;
            }
            // Medusa gets three props, Harvester sounds with '(p=1.2)', a staff and a banner in
            // the hands, and three abilities. Both size-random bounds are set to 1.
            if (unit.Entity.UModName == UModLoader.UFunctions.ModNamify("Medusa"))
            {
                unit.health=2500;
                unit.m_props = new GameObject[]{
                    (GameObject)ULoader.VDic["clothes"]["good_smitepriest_shirt001"],
                    (GameObject)ULoader.VDic["clothes"]["asia_redjade_skirt001"],
                    (GameObject)ULoader.VDic["clothes"]["Ancient_Sandals_High"]
                };
                unit.footRef=((UnitBlueprint)ULoader.VDic["blueprints"]["Harvester"]).footRef;
                unit.vocalRef= ((UnitBlueprint)ULoader.VDic["blueprints"]["Harvester"]).vocalRef + "(p=1.2)";
                unit.deathRef= ((UnitBlueprint)ULoader.VDic["blueprints"]["Harvester"]).deathRef + "(p=1.2)";
                unit.ArmLimitMultiplier = 1;
                unit.RightWeapon = (GameObject)ULoader.VDic["weapons"]["Leg_WizardStaff"];
                // Leg_Banner_Stay fills the left hand, paired with the same staff Anubis holds.
                unit.LeftWeapon = (GameObject)ULoader.VDic["weapons"]["Leg_Banner_Stay"];
                // BlockSlow, Move_Fear and Move_BansheeScream; Lich summons shares Move_Fear and
                // Dark Necromancer shares the scream.
                unit.objectsToSpawnAsChildren = new GameObject[]{
                    (GameObject)ULoader.VDic["moves"]["BlockSlow"],
                    (GameObject)ULoader.VDic["moves"]["Move_Fear"],
                    (GameObject)ULoader.VDic["moves"]["Move_BansheeScream"]
                };
                unit.balanceMultiplier = 5000;
                unit.maxSizeRandom=1;
                unit.movementSpeedMuiltiplier = 1;
                unit.minSizeRandom = 1f;
                unit.holdinigWithTwoHands = true;
                unit.UnitCost = 5000;
                unit.Entity.SpriteIcon = ((UnitBlueprint)ULoader.VDic["blueprints"]["Death Bringer"]).Entity.SpriteIcon;
            }
            // Lich summons changes the fewest fields. It sets only health, targeting priority,
            // speed, size range, hands and children. Props, base, sounds, cost and icon all stay
            // as the blueprint already had them.
            if (unit.Entity.UModName == UModLoader.UFunctions.ModNamify("Lich summons"))
            {
                unit.health=500;
                unit.targetingPriorityMultiplier = 1;
                unit.movementSpeedMuiltiplier = 2;
                // The size range runs from 1 to 2, the only branch where the two bounds differ.
                unit.maxSizeRandom = 2;
                unit.minSizeRandom = 1f;
                // Both hands are cleared, so the three child objects below are its only attached
                // items.
                unit.RightWeapon = null;
                unit.LeftWeapon = null;
                unit.holdinigWithTwoHands = false;
                // Small_Hover, Move_Fear and Move_ReaperDeath; Ghost also carries
                // Move_ReaperDeath.
                unit.objectsToSpawnAsChildren = new GameObject[]
                {
                    (GameObject)ULoader.VDic["moves"]["Small_Hover"],
                    (GameObject)ULoader.VDic["moves"]["Move_Fear"],
                    (GameObject)ULoader.VDic["moves"]["Move_ReaperDeath"]
                };
            }
            // Dark Necromancer has the highest cost, 15000, the largest wardrobe of fifteen items
            // and eight children. It sets no sounds or icon, so those stay as they were.
            if (unit.Entity.UModName == UModLoader.UFunctions.ModNamify("Dark Necromancer"))
            {
                unit.health=10000;
                unit.m_props = new GameObject[] {
                    (GameObject)ULoader.VDic["clothes"]["evil_assassin_helmet001"],
                    (GameObject)ULoader.VDic["clothes"]["Evil_DarkKingCrown001"],
                    (GameObject)ULoader.VDic["clothes"]["evil_slicey_skull001"],
                    (GameObject)ULoader.VDic["clothes"]["spooky_horns001"],
                    (GameObject)ULoader.VDic["clothes"]["Evil_Wings001"],
                    (GameObject)ULoader.VDic["clothes"]["evil_firewhip_belt001"],
                    (GameObject)ULoader.VDic["clothes"]["Evil_DarkKingTransformedTorso002"],
                    (GameObject)ULoader.VDic["clothes"]["Cp_good_cleric_chestarmor001"],
                    (GameObject)ULoader.VDic["clothes"]["good_gauntlet_shoulders001"],
                    (GameObject)ULoader.VDic["clothes"]["evil_axeswap_wristguard001"],
                    (GameObject)ULoader.VDic["clothes"]["evil_firewhip_kneepads001"],
                    (GameObject)ULoader.VDic["clothes"]["evil_firewhip_pants001"],
                    (GameObject)ULoader.VDic["clothes"]["evil_axeswap_legguard001"],
                    (GameObject)ULoader.VDic["clothes"]["evil_axeswap_shoes001"],
                    (GameObject)ULoader.VDic["clothes"]["evil_cleric_gloves001"]
                };
                // removeCloseRangeMiss is set only in this branch.
                unit.removeCloseRangeMiss = true;
                unit.ArmLimitMultiplier = 1;
                unit.movementSpeedMuiltiplier = 0.75f;
                unit.excludeFromWinCondition = false;
                // Targeting priority 2 is the highest value assigned in this method; helper units
                // get 0 and most others 1 or leave it unchanged.
                unit.targetingPriorityMultiplier = 2;
                // Size 2 with weapon scaling, massMultiplier 15 and the Stiffy base shared with
                // the two planes.
                unit.sizeMultiplier = 2;
                unit.scaleWeapons = true;
                unit.UnitBase = (GameObject)ULoader.VDic["bases"]["Stiffy"];
                unit.scaleWeapons = true;
                unit.massMultiplier = 15;
                // A whip in the right hand and NecromancerLantern in the left.
                unit.RightWeapon = (GameObject)ULoader.VDic["weapons"]["Whip"];
                unit.LeftWeapon = (GameObject)ULoader.VDic["weapons"]["NecromancerLantern"];
                unit.balanceMultiplier = 5000;
                // Eight children, six of them block or parry moves from the 'moves' category, plus
                // CrowWingsBig and Move_BansheeScream.
                unit.objectsToSpawnAsChildren = new GameObject[]{
                    (GameObject)ULoader.VDic["moves"]["Block_Samuraigiant"],
                    (GameObject)ULoader.VDic["moves"]["CrowWingsBig"],
                    (GameObject)ULoader.VDic["moves"]["Block_RedJade"],
                    (GameObject)ULoader.VDic["moves"]["BlockShogun"],
                    (GameObject)ULoader.VDic["moves"]["BlockAlways"],
                    (GameObject)ULoader.VDic["moves"]["BlockNeon"],
                    (GameObject)ULoader.VDic["moves"]["SwordArtParry_Piratequeen"],
                    (GameObject)ULoader.VDic["moves"]["Move_BansheeScream"]
                };
                // This is the second speed assignment in the branch and runs after the 0.75 above,
                // so the blueprint ends with a speed multiplier of 1.
                unit.movementSpeedMuiltiplier = 1;
                unit.holdinigWithTwoHands = false;
                unit.UnitCost = 15000;
            }
            // Pegasus shares Apollo's Pegasus's five props, Cavalry base and sounds, size 0.75 and
            // the fixed size range of 1. It differs in health 2000, its children, Valkyrie
            // Champion as the rider and cost 1500.
            if (unit.Entity.UModName == UModLoader.UFunctions.ModNamify("Pegasus"))
            {
                unit.health=2000;
                unit.m_props = new GameObject[]{
                    (GameObject)ULoader.VDic["clothes"]["Crusader_Horse_Armor_Neck"],
                    (GameObject)ULoader.VDic["clothes"]["Crusader_Horse_Armor_Head"],
                    (GameObject)ULoader.VDic["clothes"]["Horse_Mane"],
                    (GameObject)ULoader.VDic["clothes"]["Crusader_Horse_Brittle"],
                    (GameObject)ULoader.VDic["clothes"]["Horse_saddleblanket001"],
                };
                // Wings, CavalryCharge, a chariot-horse speed move and a run ability, in place of
                // the dodges given to Apollo's Pegasus.
                unit.objectsToSpawnAsChildren = new GameObject[]{
                    (GameObject)ULoader.VDic["moves"]["Wings"],
                    (GameObject)ULoader.VDic["moves"]["CavalryCharge"],
                    (GameObject)ULoader.VDic["moves"]["Move_SpeedExplosions_Chariot_Horse"],
                    (GameObject)ULoader.VDic["moves"]["Move_Ability_Run"]
                };
                unit.footRef=((UnitBlueprint)ULoader.VDic["blueprints"]["Cavalry"]).footRef;
                unit.vocalRef= ((UnitBlueprint)ULoader.VDic["blueprints"]["Cavalry"]).vocalRef;
                unit.deathRef= ((UnitBlueprint)ULoader.VDic["blueprints"]["Cavalry"]).deathRef;
                unit.ArmLimitMultiplier = 1;
                unit.sizeMultiplier = 0.75f;
                unit.UnitBase=((UnitBlueprint)ULoader.VDic["blueprints"]["Cavalry"]).UnitBase;
                unit.balanceMultiplier = 5000;
                unit.maxSizeRandom = 1;
                // The rider is the Valkyrie Champion blueprint from MDic under this assembly's
                // name, which must already be registered when this branch runs.
                unit.Riders=new UnitBlueprint[1] {(UnitBlueprint)ULoader.MDic[UModLoader.UFunctions.AssemName()]["blueprints"]["Valkyrie Champion"] };
                unit.movementSpeedMuiltiplier = 2;
                unit.minSizeRandom = 1;
                unit.UnitCost = 1500;
                // The icon comes from Cavalry as for the other mount.
                unit.Entity.SpriteIcon = ((UnitBlueprint)ULoader.VDic["blueprints"]["Cavalry"]).Entity.SpriteIcon;
            }
            // Valkyrie Champion, the Pegasus rider, wears thirteen props and uses Valkyrie sounds
            // without a suffix. RightWeapon and UnitBase are not assigned here, so the blueprint
            // keeps whatever it already had in those fields.
            if (unit.Entity.UModName == UModLoader.UFunctions.ModNamify("Valkyrie Champion"))
            {
                unit.health=750;
                unit.m_props = new GameObject[]{
                    (GameObject)ULoader.VDic["clothes"]["Farmer_Hair002"],
                    (GameObject)ULoader.VDic["clothes"]["spooky_crown003"],
                    (GameObject)ULoader.VDic["clothes"]["Misc_Mask001"],
                    (GameObject)ULoader.VDic["clothes"]["Good_Timeninja_PTGloria002"],
                    (GameObject)ULoader.VDic["clothes"]["Good_Timeninja_PTmask001"],
                    (GameObject)ULoader.VDic["clothes"]["Good_TimeninjaPTchestarmor001"],
                    (GameObject)ULoader.VDic["clothes"]["good_gauntlet_shoulders001"],
                    (GameObject)ULoader.VDic["clothes"]["Viking_Ullr_Cape001"],
                    (GameObject)ULoader.VDic["clothes"]["Viking_Shirt003"],
                    (GameObject)ULoader.VDic["clothes"]["Viking_Belt001"],
                    (GameObject)ULoader.VDic["clothes"]["Cp_good_cleric_legguards001"],
                    (GameObject)ULoader.VDic["clothes"]["good_smitepriest_wrists001"],
                    (GameObject)ULoader.VDic["clothes"]["Good_Timeninja_PTshoes001"]
                };
                unit.footRef=((UnitBlueprint)ULoader.VDic["blueprints"]["Valkyrie"]).footRef;
                unit.vocalRef=((UnitBlueprint)ULoader.VDic["blueprints"]["Valkyrie"]).vocalRef;
                unit.deathRef=((UnitBlueprint)ULoader.VDic["blueprints"]["Valkyrie"]).deathRef;
                unit.ArmLimitMultiplier = 1;
                // Good_Cleric_Shield fills the left hand.
                unit.LeftWeapon = (GameObject)ULoader.VDic["weapons"]["Good_Cleric_Shield"];
                // A parry move, Wings_Cupid and a bomb-throwing move borrowed from other units.
                unit.objectsToSpawnAsChildren = new GameObject[]{
                    (GameObject)ULoader.VDic["moves"]["SwordArtParry_Piratequeen"],
                    (GameObject)ULoader.VDic["moves"]["Wings_Cupid"],
                    (GameObject)ULoader.VDic["moves"]["Move_PirateQueen_Bombs"]
                };
                unit.balanceMultiplier = 5000;
                unit.maxSizeRandom = 1;
                unit.movementSpeedMuiltiplier = 1;
                unit.minSizeRandom = 1f;
                unit.holdinigWithTwoHands = false;
                unit.UnitCost = 500;
                unit.Entity.SpriteIcon = ((UnitBlueprint)ULoader.VDic["blueprints"]["Valkyrie"]).Entity.SpriteIcon;
            }
            // Harpy is the cheapest unit, at 400, and runs at speed 4. It uses Valkyrie sounds,
            // with '(p=1.2)' on the voice only, Claws in both hands, and the Crow icon.
            if (unit.Entity.UModName == UModLoader.UFunctions.ModNamify("Harpy"))
            {
                unit.health=500;
                // Eight props, sharing SpawnEyes_Ghost with Ghost and the DarkKing bracer with
                // Anubis.
                unit.m_props = new GameObject[]
                {
                    (GameObject)ULoader.VDic["clothes"]["icemage_hair001"],
                    (GameObject)ULoader.VDic["clothes"]["Viking_ShoulderPelt001"],
                    (GameObject)ULoader.VDic["clothes"]["Viking_Ullr_Cape001"],
                    (GameObject)ULoader.VDic["clothes"]["Evil_DarkKingBracer001"],
                    (GameObject)ULoader.VDic["clothes"]["Ancient_Shirt005"],
                    (GameObject)ULoader.VDic["clothes"]["Horn001"],
                    (GameObject)ULoader.VDic["clothes"]["SpawnEyes_Ghost"],
                    (GameObject)ULoader.VDic["clothes"]["evil_slicey_pants001"]
                };
                unit.footRef=((UnitBlueprint)ULoader.VDic["blueprints"]["Valkyrie"]).footRef;
                unit.vocalRef= ((UnitBlueprint)ULoader.VDic["blueprints"]["Valkyrie"]).vocalRef + "(p=1.2)";
                unit.deathRef=((UnitBlueprint)ULoader.VDic["blueprints"]["Valkyrie"]).deathRef;
                unit.ArmLimitMultiplier = 1;
                unit.RightWeapon = (GameObject)ULoader.VDic["weapons"]["Claws"];
                unit.LeftWeapon = (GameObject)ULoader.VDic["weapons"]["Claws"];
                // Nine children. CrowWingsBig and CrowWings each appear twice, so the array holds
                // two references to each of those prefabs, alongside Wings, three dodges and
                // Vampirebite.
                unit.objectsToSpawnAsChildren = new GameObject[]{
                    (GameObject)ULoader.VDic["moves"]["CrowWingsBig"],
                    (GameObject)ULoader.VDic["moves"]["CrowWingsBig"],
                    (GameObject)ULoader.VDic["moves"]["Wings"],
                    (GameObject)ULoader.VDic["moves"]["CrowWings"],
                    (GameObject)ULoader.VDic["moves"]["CrowWings"],
                    (GameObject)ULoader.VDic["moves"]["ProjectileDodge_Quickdraw"],
                    (GameObject)ULoader.VDic["moves"]["ProjectileDodge_Superboxer"],
                    (GameObject)ULoader.VDic["moves"]["Shogun_Dodge"],
                    (GameObject)ULoader.VDic["moves"]["Vampirebite"]
                };
                unit.balanceMultiplier = 5000;
                unit.maxSizeRandom = 1;
                unit.movementSpeedMuiltiplier = 4;
                unit.minSizeRandom = 1;
                unit.holdinigWithTwoHands = false;
                // Harpy's base is the Humanoid base, the same as the German Pilot and Poseidon,
                // taken from the 'bases' category.
                unit.UnitBase = (GameObject)ULoader.VDic["bases"]["Humanoid"];
                unit.UnitCost = 400;
                unit.Entity.SpriteIcon = ((UnitBlueprint)ULoader.VDic["blueprints"]["Crow"]).Entity.SpriteIcon;
            }
        }
    }
}
