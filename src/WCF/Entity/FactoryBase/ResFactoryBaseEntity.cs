/*
 * Factory base data returned in one response, bundling lists of channels, categories, gold types,
 * tags, counters and main stones. It also defines goldType, which nests its goldTypeItem list, and
 * mainStone. GetEntity leaves every list null.
 */
using System.Collections.Generic;

namespace LeaRun.Application.WCF.Entity.FactoryBase
{
    /// <summary>
    /// 工厂基础数据返回实体
    /// </summary>
    public class ResFactoryBaseEntity
    {
        public List<channel> channel { get; set; }
        public List<category> category { get; set; }
        public List<goldType> goldType { get; set; }
        public List<tag> tag { get; set; }
        public List<counter> counter { get; set; }
        public List<mainStone> mainStone { get; set; }

        public static ResFactoryBaseEntity GetEntity()
        {
            return new ResFactoryBaseEntity();
        }
    }

    /// <summary>
    /// 成色（含成色子项）
    /// </summary>
    public class goldType
    {
        public string goldTypeId { get; set; }
        public string goldTypeName { get; set; }
        public List<goldTypeItem> goldTypeItem { get; set; }
    }

    /// <summary>
    /// 主石
    /// </summary>
    public class mainStone
    {
        /// <summary>
        /// Holds the same data as MainStone, but with lower-case property names.
        /// </summary>
        public string mainStoneId { get; set; }
        public string mainStoneName { get; set; }
        public int sortCode { get; set; }
    }
}
