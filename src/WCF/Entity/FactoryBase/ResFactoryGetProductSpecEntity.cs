/*
 * One spec of a product, with its title and its GoodsSpec values in a list that is null until
 * filled.
 */
using System.Collections.Generic;

namespace LeaRun.Application.WCF.Entity.FactoryBase
{
    /// <summary>
    /// 商品规格返回实体
    /// </summary>
    public class ResFactoryGetProductSpecEntity
    {
        public string SpecId { get; set; }
        public string Title { get; set; }
        public List<GoodsSpec> GoodsSpec { get; set; }
    }
}
