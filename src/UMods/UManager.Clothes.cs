/*
 * Recolours or extends a single clothing object on a unit, choosing what to do from the unit's
 * entity mod name and the index passed in. EditClothes runs a chain of independent checks, each
 * pairing one name with one index, so at most one branch matches a call. Most branches walk every
 * renderer under the cloth and overwrite each material's colour. The pilot branch instead attaches
 * a bundle object through PinaCollada, and some Pegasus branches copy a colour from a clothing
 * object held in ULoader.VDic.
 */
using System.Collections.Generic;
using UnityEngine;
using Landfall.TABS;
using UModLoader;
using UMods;

namespace UMods
{
    public partial class UManager
    {

        /// <summary>
        /// Every check reads unit.Entity.UModName, so unit and its Entity must be non-null on every
        /// call; only cloth, unit and index affect the result.
        /// </summary>
        public void EditClothes(GameObject cloth, Landfall.TABS.CharacterItem ci, Landfall.TABS.PropItemData data, Landfall.TABS.Unit unit, int index, Landfall.TABS.LandfallUnitDatabase db)
        {




            // A check passes only when UModName equals ModNamify's result for this literal, so
            // renaming a unit means changing the literal here.
            if (unit.Entity.UModName == UFunctions.ModNamify("German Pilot") && index == 1)
            {
                // Passes the cloth, the path directory + "/misc/pilot head", the value 1f, the
                // vectors (0, 0, 0) and (0, -0.15, 0), and the path "/weapons/dori"; how each is
                // used is decided inside PinaCollada.
                PinaCollada.SetBundleObjecToBone(cloth, directory + "/misc/pilot head", 1f, new Vector3?(new Vector3(0f, 0, 0)), new Vector3?(new Vector3(0, -0.15f, 0)), "/weapons/dori");
            }
            if (unit.Entity.UModName == UFunctions.ModNamify("Poseidon") && index == 2)
            {

                // GetComponentsInChildren includes the cloth's own renderer as well as active
                // descendants, so every mesh of a multi-part piece is recoloured.
                foreach (var renderer in cloth.GetComponentsInChildren<Renderer>())
                {
                    // Reading renderer.materials gives this renderer its own material instances,
                    // so the change stays on this cloth rather than on a shared material.
                    foreach (var material in renderer.materials)
                    {
                        // Color32 bytes are divided by 255, so (0, 144, 247) becomes about (0,
                        // 0.565, 0.969) with alpha 1.
                        material.color = new Color32(0, 144, 247, 255);
                    }
                }
            }

            if (unit.Entity.UModName == UFunctions.ModNamify("Succubus") && index == 4)
            {
                foreach (var renderer in cloth.GetComponentsInChildren<Renderer>())
                {
                    foreach (var material in renderer.materials)
                    {
                        // The three-argument Color constructor sets alpha to 1, giving 0.2 on each
                        // channel.
                        material.color = new Color(0.2f, 0.2f, 0.2f);
                    }
                }
            }
            if (unit.Entity.UModName == UFunctions.ModNamify("Succubus") && index == 8)
            {
                foreach (var renderer in cloth.GetComponentsInChildren<Renderer>())
                {
                    foreach (var material in renderer.materials)
                    {
                        // (212, 49, 0, 255) converts to about (0.831, 0.192, 0, 1).
                        material.color = new Color32(212, 49, 0, 255);
                    }
                }
            }
            if (unit.Entity.UModName == UFunctions.ModNamify("Harpy") && index == 0)
            {
                foreach (var renderer in cloth.GetComponentsInChildren<Renderer>())
                {
                    foreach (var material in renderer.materials)
                    {
                        material.color = new Color(0.2f, 0.2f, 0.2f);
                    }
                }
            }
            if (unit.Entity.UModName == UFunctions.ModNamify("Harpy") && index == 6)
            {
                foreach (var renderer in cloth.GetComponentsInChildren<Renderer>())
                {
                    foreach (var material in renderer.materials)
                    {
                        // 0.1 per channel, half the 0.2 used for Harpy index 0, so the two pieces
                        // get different shades.
                        material.color = new Color(0.1f, 0.1f, 0.1f);
                    }
                }
            }
            if (unit.Entity.UModName == UFunctions.ModNamify("Pegasus") && index == 0)
            {
                foreach (var renderer in cloth.GetComponentsInChildren<Renderer>())
                {
                    foreach (var material in renderer.materials)
                    {
                        material.color = new Color32(230, 188, 53, 255);
                    }
                }
            }
            // Indexes 1 and 2 share one source colour: the first material of the first renderer
            // under the "clothes" entry "Cp_Elephant_Headjewelery001" in ULoader.VDic.
            if (unit.Entity.UModName == UFunctions.ModNamify("Pegasus") && index == 1)
            {
                foreach (var renderer in cloth.GetComponentsInChildren<Renderer>())
                {
                    foreach (var material in renderer.materials)
                    {
                        // The cast needs the entry to be a GameObject; a missing key throws
                        // KeyNotFoundException and a wrong type throws InvalidCastException. The
                        // lookup runs once per material, and the loop never changes the source, so
                        // every material gets the same colour.
                        material.color = ((GameObject)ULoader.VDic["clothes"]["Cp_Elephant_Headjewelery001"]).GetComponentInChildren<Renderer>().materials[0].color;
                    }
                }
            }
            if (unit.Entity.UModName == UFunctions.ModNamify("Pegasus") && index == 2)
            {
                foreach (var renderer in cloth.GetComponentsInChildren<Renderer>())
                {
                    foreach (var material in renderer.materials)
                    {
                        material.color = ((GameObject)ULoader.VDic["clothes"]["Cp_Elephant_Headjewelery001"]).GetComponentInChildren<Renderer>().materials[0].color;
                    }
                }
            }
            if (unit.Entity.UModName == UFunctions.ModNamify("Pegasus") && index == 3)
            {
                foreach (var renderer in cloth.GetComponentsInChildren<Renderer>())
                {
                    foreach (var material in renderer.materials)
                    {
                        // (196, 153, 12) is about (0.769, 0.6, 0.047), a little darker than the
                        // (230, 188, 53) used at index 0.
                        material.color = new Color32(196, 153, 12, 255);
                    }
                }
            }
            if (unit.Entity.UModName == UFunctions.ModNamify("Pegasus") && index == 4)
            {
                foreach (var renderer in cloth.GetComponentsInChildren<Renderer>())
                {
                    foreach (var material in renderer.materials)
                    {
                        // 0.5 per channel, with alpha 1 from the three-argument constructor.
                        material.color = new Color(0.5f, 0.5f, 0.5f);
                    }
                }
            }

            // The Apollo's Pegasus branches repeat the Pegasus ones index for index, with the same
            // colours and the same lookup. A colour change to one unit must be copied here to keep
            // the two matching.
            if (unit.Entity.UModName == UFunctions.ModNamify("Apollo's Pegasus") && index == 0)
            {
                foreach (var renderer in cloth.GetComponentsInChildren<Renderer>())
                {
                    foreach (var material in renderer.materials)
                    {
                        material.color = new Color32(230, 188, 53, 255);
                    }
                }
            }
            if (unit.Entity.UModName == UFunctions.ModNamify("Apollo's Pegasus") && index == 1)
            {
                foreach (var renderer in cloth.GetComponentsInChildren<Renderer>())
                {
                    foreach (var material in renderer.materials)
                    {
                        material.color = ((GameObject)ULoader.VDic["clothes"]["Cp_Elephant_Headjewelery001"]).GetComponentInChildren<Renderer>().materials[0].color;
                    }
                }
            }
            if (unit.Entity.UModName == UFunctions.ModNamify("Apollo's Pegasus") && index == 2)
            {
                foreach (var renderer in cloth.GetComponentsInChildren<Renderer>())
                {
                    foreach (var material in renderer.materials)
                    {
                        material.color = ((GameObject)ULoader.VDic["clothes"]["Cp_Elephant_Headjewelery001"]).GetComponentInChildren<Renderer>().materials[0].color;
                    }
                }
            }
            if (unit.Entity.UModName == UFunctions.ModNamify("Apollo's Pegasus") && index == 3)
            {
                foreach (var renderer in cloth.GetComponentsInChildren<Renderer>())
                {
                    foreach (var material in renderer.materials)
                    {
                        material.color = new Color32(196, 153, 12, 255);
                    }
                }
            }
            if (unit.Entity.UModName == UFunctions.ModNamify("Apollo's Pegasus") && index == 4)
            {
                foreach (var renderer in cloth.GetComponentsInChildren<Renderer>())
                {
                    foreach (var material in renderer.materials)
                    {
                        material.color = new Color(0.5f, 0.5f, 0.5f);
                    }
                }
            }
            if (unit.Entity.UModName == UFunctions.ModNamify("Valkyrie Champion") && index == 1)
            {
                foreach (var renderer in cloth.GetComponentsInChildren<Renderer>())
                {
                    foreach (var material in renderer.materials)
                    {
                        // The integer arguments become 3.0 per channel with alpha 1. Color does
                        // not clamp, so the value stays above the usual 0..1 range and the shader
                        // decides how it shows.
                        material.color = new Color(3, 3, 3);
                    }
                }
            }


        }
    }

}
