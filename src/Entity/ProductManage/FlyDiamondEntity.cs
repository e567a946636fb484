using System;

namespace LeaRun.Application.Entity.ProductManage
{
    /// <summary>
    /// 裸石(视图)
    /// </summary>
    public class FlyDiamondEntity
    {
        public string DiamondId { get; set; }
        public string FactoryId { get; set; }
        public string No { get; set; }
        public int? Status { get; set; }
        public string Spot { get; set; }
        public string Label { get; set; }
        public string Certificate { get; set; }
        public decimal? Carat { get; set; }
        public string Color { get; set; }
        public string Clarity { get; set; }
        public string Cut { get; set; }
        public string Polish { get; set; }
        public string Symmetry { get; set; }
        public string Fluorescence { get; set; }
        public string Shape { get; set; }
        public decimal? Wide { get; set; }
        public decimal? Depth { get; set; }
        public string Meas { get; set; }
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
