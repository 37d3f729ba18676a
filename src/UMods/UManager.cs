/*
 * Part of UManager that holds its state: an asset bundle, a note and a folder name.
 */
using UnityEngine;

namespace UMods {
    public partial class UManager {

        private string comment;
        public AssetBundle assetBundle;

        private string directory = "mythology";

        /// <summary>
        /// Sets nothing itself, so assetBundle and comment start null and directory keeps its
        /// initializer.
        /// </summary>
        public UManager() {
            
        }
    }
}
