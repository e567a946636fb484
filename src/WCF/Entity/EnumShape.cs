/*
 * Diamond shape names as string constants, whose values are Chinese display text.
 */
namespace LeaRun.Application.WCF.Entity
{
    /// <summary>
    /// 钻石形状
    /// </summary>
    public static class EnumShape
    {
        /// <summary>
        /// As const strings, these values are copied into calling assemblies at compile time, so an
        /// edit here requires rebuilding those assemblies.
        /// </summary>
        public const string DiamondYX = "圆形";
        public const string DiamondGZF = "公主方";
        public const string DiamondZML = "祖母绿";
        public const string DiamondGL = "橄榄";
        public const string DiamondTY = "椭圆";
        public const string DiamondLDE = "雷迪恩";
        public const string DiamondLX = "梨形";
        public const string DiamondXX = "心形";
        public const string DiamondSJX = "三角形";
        public const string DiamondDX = "垫形";
    }
}
