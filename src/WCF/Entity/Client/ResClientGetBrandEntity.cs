/*
 * Carries a brand's name, logo, two introduction texts with their URLs and five module images,
 * plus its list of channels, as settable properties only.
 */
using System.Collections.Generic;

namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 品牌
    /// </summary>
    public class ResClientGetBrandEntity
    {
        public string BrandId { get; set; }
        public string BrandName { get; set; }
        public string LogoImg { get; set; }
        public string IntroduceContentWide { get; set; }
        public string IntroduceContentNarrow { get; set; }
        public string ModuleAImg { get; set; }
        public string ModuleBImg { get; set; }
        public string ModuleCImg { get; set; }
        public string ModuleDImg { get; set; }
        public string ModuleEImg { get; set; }
        public string IntroduceContentWideUrl { get; set; }
        public string IntroduceContentNarrowUrl { get; set; }
        /// <summary>
        /// Starts as null from GetEntity; a caller wanting an empty channel list must assign one.
        /// </summary>
        public List<BrandChannel> Channel { get; set; }

        public static ResClientGetBrandEntity GetEntity()
        {
            return new ResClientGetBrandEntity();
        }
    }
}
