/*
 * Checks the blueprints the add-on edits at load: values, weapons, props, riders and base. Objects
 * are compared by reference where a pooled or shared object must be reused, and a vanilla copy
 * must pass through the edit unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using Landfall.TABS;
using UModLoader;

public class BlueprintTests
{
	[Fact]
	public void EditBlueprintGivesEachUnitItsOwnBlueprint()
	{
		UnitBlueprint poseidon = Host.Blueprint("Poseidon");
		Assert.Equal(2f, poseidon.movementSpeedMuiltiplier);
		Assert.Equal((1000f, 7500, 3f), (poseidon.health, poseidon.UnitCost, poseidon.sizeMultiplier));
		Assert.Same(UPool.MyPool.GetObject("Poseidonspear"), poseidon.RightWeapon);
		Assert.Equal("ReaperScythe", poseidon.LeftWeapon.name);
		Assert.Equal("Zeus voice(p=0.8)", poseidon.vocalRef);

		UnitBlueprint plane = Host.Blueprint("German Plane");
		// The plane's only rider is the same blueprint object registered as German Pilot, not a
		// copy.
		Assert.Same(Host.Blueprint("German Pilot"), plane.Riders.Single());
		Assert.Null(plane.m_props);
		Assert.Equal("Stiffy", plane.UnitBase.name);

		Assert.Equal(new[] { "LabCoat001", "Ancient_Helmet001", "BulletProofVest003", "VigilantePants001", "VigilanteBoots001" },
			Host.Blueprint("German Pilot").m_props.Select(p => p.name));
		Assert.Same(UPool.MyPool.GetObject("cyclops"), Host.Blueprint("Cyclops").UnitBase);
		Assert.Same(Host.Blueprint("Apollo"), Host.Blueprint("Apollo's Pegasus").Riders.Single());
	}

	[Fact]
	public void AVanillaBlueprintPassesThroughUntouched()
	{
		// A copy of the vanilla Hoplite is passed to EditBlueprint by reflection, together with
		// the add-on's dictionaries and the game database. Its key fields must compare equal
		// afterwards.
		var hoplite = ((UnitBlueprint)ULoader.VDic["blueprints"]["Hoplite"]).Copy("Hoplite copy");
		var before = (hoplite.health, hoplite.UnitCost, hoplite.RightWeapon, hoplite.m_props, hoplite.vocalRef, hoplite.UnitBase);
		Host.Manager.GetType().GetMethod("EditBlueprint").Invoke(Host.Manager, new object[] { hoplite, Host.Mod, LandfallUnitDatabase.GetDatabase() });
		Assert.Equal(before, (hoplite.health, hoplite.UnitCost, hoplite.RightWeapon, hoplite.m_props, hoplite.vocalRef, hoplite.UnitBase));
	}
}
