/*
 * One diamond row in a factory list response, with grading attributes, measurements, pricing and
 * audit fields. Numbers are nullable decimals and ints, so a missing value arrives as null rather
 * than 0. Dates are strings, formatted by whoever fills them. GetEntity returns a blank row.
 */
namespace LeaRun.Application.WCF.Entity.FactoryBase
{
    /// <summary>
    /// 钻石列表返回实体
    /// </summary>
    public class ResFactoryGetListDiamondEntity
    {
        public string DiamondId { get; set; }
        public string No { get; set; }
        public int? Status { get; set; }
        public string Spot { get; set; }
        public string Label { get; set; }
        public string Certificate { get; set; }
        /// <summary>
        /// Carat, Wide, Depth, Rapaport, Discount, Cost and Price are all decimal?, so arithmetic
        /// on them must handle null.
        /// </summary>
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
        /// <summary>
        /// Meas is a string, kept apart from the numeric Wide and Depth.
        /// </summary>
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
        public string CreateDate { get; set; }
        public string CreateUserName { get; set; }
        public string ModifyDate { get; set; }
        public string ModifyUserName { get; set; }
        public int? SortCode { get; set; }
        public string Remarks { get; set; }

        public static ResFactoryGetListDiamondEntity GetEntity()
        {
            return new ResFactoryGetListDiamondEntity();
        }
    }
}
