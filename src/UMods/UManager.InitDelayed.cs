/*
 * Adds to the partial UManager a delayed setup step that receives the unit database and stores a
 * note.
 */
using UMods;
using UnityEngine;
using Landfall.TABS;
using System.Linq;


namespace UMods
{
    public partial class UManager
    {

        public void InitDelayed(LandfallUnitDatabase db)
        {
            comment = "Never use this, unless you want to grab objects from other mods";
        }

    }
}
