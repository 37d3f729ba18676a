/*
 * Checks what loading the add-on registers: three factions (two of them hidden), 24 blueprints
 * with 11 units in the shown faction, and the tuning of each pooled effect and explosion. The
 * effect and battle tests rely on these values. Reading Host.Mod forces the one-time load first.
 */
using System.Linq;
using System.Reflection;
using Landfall.TABS;
using UModLoader;

public class LoadingTests
{
	[Fact]
	public void LoadingMakesTheFactionsUnitsAndPooledEffects()
	{
		var factions = Host.Mod["factions"].Values.Cast<Faction>().ToList();
		Assert.Equal(3, factions.Count);
		Assert.Equal(new[] { "Mythological Units subunits", "Mythological Units unfinished" }, factions.Where(f => !f.m_displayFaction).Select(f => f.Entity.Name));
		Assert.Equal(24, Host.Mod["blueprints"].Count);
		Assert.Equal(11, factions.Single(f => f.m_displayFaction).Units.Count);

		// These numbers are the source of the damages traced in the effect tests. For example,
		// SUDarknecro's 20 takes a Jarl from 1200 to 1180.
		Assert.Equal((3f, 1f, 20f), (Host.Pooled<SUDarknecro>("Darknecropower").stunTime, Host.Pooled<SUDarknecro>("Darknecropower").scalingForce, Host.Pooled<SUDarknecro>("Darknecropower").damage));
		Assert.Equal((3f, 5f), (Host.Pooled<Medusaeffect>("Medusaeffect").stunTime, Host.Pooled<Medusaeffect>("Medusaeffect").damage));
		Assert.True(Host.Pooled<Medusaeffect>("Medusaeffect").stoneMaterial.acceptWhenDead);
		Assert.Equal(6f, Host.Pooled<Ghosteffect>("Ghosteffect").stunTime);
		Assert.Equal(2f, Host.Pooled<UnitDontTakeDamageForSeconds>("Ghosteffect").seconds);
		Assert.Equal((0.1f, 0f), (Host.Pooled<Removeweapons>("Medusaeffect2").stunTime, Host.Pooled<Removeweapons>("Medusaeffect2").damage));
		Assert.Equal((0.1f, 0f), (Host.Pooled<ChanceremoveWeapons>("Cyclopseffect").stunTime, Host.Pooled<ChanceremoveWeapons>("Cyclopseffect").damage));
		Assert.Equal((1.5f, 5f), (Host.Pooled<Lightasafeather>("feathereffect").stunTime, Host.Pooled<Lightasafeather>("feathereffect").damage));
		Assert.Equal((2f, 20f, 100f), (Host.Pooled<ZeusStun>("ZeusStun2").stunTime, Host.Pooled<ZeusStun>("ZeusStun2").damage, Host.Pooled<ZeusStun>("ZeusStun2").force));
		Assert.Equal((0.1f, 5f), (Host.Pooled<WaterPull>("WaterPull").stunTime, Host.Pooled<WaterPull>("WaterPull").damage));
		// Zeusprojhit adds exactly two effects, StunEffect then ZeusStun, in component order.
		Assert.Equal(new[] { typeof(StunEffect), typeof(ZeusStun) }, Host.Pooled<Explosion>("Zeusprojhit").GetComponents<AddObjectEffect>().Select(a => a.EffectPrefab.GetType()));
		Assert.Equal(5f, Host.Pooled<Explosion>("Zeusprojhit").radius);
		// Poseidonwater's spawner summons exactly one unit, the add-on's "Poseidon's Water".
		Assert.Equal("Poseidon's Water", UPool.MyPool.GetObject("Poseidonwater").GetComponent<USpawner>().unitsToSpawn.Single().Entity.Name);

		// Reads a private instance field on the manager by reflection, so renaming that field
		// breaks this test.
		Assert.Equal("Never use this, unless you want to grab objects from other mods",
			Host.Manager.GetType().GetField("comment", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Host.Manager));
	}
}
