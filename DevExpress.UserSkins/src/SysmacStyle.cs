/*
 * Supplies two fixed two-string pairs through read-only properties.
 */
namespace DevExpress.UserSkins {
    public class SysmacStyle {
        public SysmacStyle() { }
        /// <summary>
        /// Each read builds a new array, so a caller's edits never reach later reads.
        /// </summary>
        public string[] SkinInfo1 { get => new string[] { "White_Sysmac", "white_sysmac." }; }
        public string[] SkinInfo2 { get => new string[] { "Black_Sysmac", "black_sysmac." }; }
    }
}
