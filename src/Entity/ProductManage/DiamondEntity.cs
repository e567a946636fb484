/*
 * Holds the grading data of one loose diamond: status, certificate, label, shape, carat, color,
 * clarity, cut, polish, symmetry, fluorescence, Wide, Depth and a Meas text. FlyDiamondEntity
 * derives from it, so a field added here also appears there.
 */
namespace LeaRun.Application.Entity.ProductManage
{
    /// <summary>
    /// 裸石(钻石)
    /// </summary>
    public class DiamondEntity
    {
        public string DiamondId { get; set; }
        public int? Status { get; set; }
        public string Certificate { get; set; }
        public string Label { get; set; }
        public string Shape { get; set; }
        public decimal? Carat { get; set; }
        public string Color { get; set; }
        public string Clarity { get; set; }
        public string Cut { get; set; }
        public string Polish { get; set; }
        public string Symmetry { get; set; }
        public string Fluorescence { get; set; }
        public decimal? Wide { get; set; }
        public decimal? Depth { get; set; }
        public string Meas { get; set; }
    }
}
