/*
 * Carries a loose diamond read from a view. It has every DiamondEntity field plus factory id, No,
 * Spot and Location, the Coffee, Cream, BlackSpot and Green texts, Rapaport and Discount, a cost,
 * five prices, remarks, a sort order, and who created and changed it and when. It has no methods,
 * so every value comes from whatever fills it.
 */
using System;

namespace LeaRun.Application.Entity.ProductManage
{
    /// <summary>
    /// 裸石(视图)
    /// </summary>
    public class FlyDiamondEntity : DiamondEntity
    {
        public string FactoryId { get; set; }
        public string No { get; set; }
        public string Spot { get; set; }
        public decimal? Rapaport { get; set; }
        public decimal? Discount { get; set; }
        public string Coffee { get; set; }
        public string Cream { get; set; }
        public string BlackSpot { get; set; }
        public string Green { get; set; }
        public string Location { get; set; }
        public decimal? Cost { get; set; }
        public decimal? Price { get; set; }
        public decimal? PriceA { get; set; }
        public decimal? PriceB { get; set; }
        public decimal? PriceC { get; set; }
        public string Remarks { get; set; }
        public int? SortCode { get; set; }
        public DateTime? CreateDate { get; set; }
        public string CreateUserName { get; set; }
        public DateTime? ModifyDate { get; set; }
        public string ModifyUserName { get; set; }
    }
}
