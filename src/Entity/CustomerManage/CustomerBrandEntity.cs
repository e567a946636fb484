/*
 * One brand, held entirely as strings: name, logo, wide and narrow introduction texts, and five
 * module image fields A to E. The class itself never sets BrandId.
 */
namespace LeaRun.Application.Entity.CustomerManage
{
    /// <summary>
    /// 客户品牌
    /// </summary>
    public class CustomerBrandEntity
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
    }
}
