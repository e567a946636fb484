/*
 * Holds a customer's diamond filter for one factory: text grades for spot, label, color, clarity,
 * cut, polish, symmetry, fluorescence and shape, plus CaratStart and CaratEnd. No code here checks
 * that pair, so CaratStart may be larger than CaratEnd and either may be null.
 */
using System;

namespace LeaRun.Application.Entity.CustomerManage
{
    /// <summary>
    /// 客户引用的厂家钻石参数
    /// </summary>
    public class FactoryProductDiamondEntity
    {
        public string FactoryProductDiamondId { get; set; }
        public string CustomerId { get; set; }
        public string FactoryId { get; set; }
        public string Spot { get; set; }
        public string Label { get; set; }
        public string Color { get; set; }
        public string Clarity { get; set; }
        public string Cut { get; set; }
        public string Polish { get; set; }
        public string Symmetry { get; set; }
        public string Fluorescence { get; set; }
        public string Shape { get; set; }
        public decimal? CaratStart { get; set; }
        public decimal? CaratEnd { get; set; }
        public DateTime? CreateDate { get; set; }
        public DateTime? ModifyDate { get; set; }

        public void Create()
        {
            this.FactoryProductDiamondId = Guid.NewGuid().ToString();
            this.CreateDate = DateTime.Now;
        }

        /// <summary>
        /// Takes the caller's key instead of making one and leaves CreateDate as it was. An object
        /// built fresh for an update therefore keeps CreateDate null.
        /// </summary>
        public void Modify(string keyValue)
        {
            this.FactoryProductDiamondId = keyValue;
            this.ModifyDate = DateTime.Now;
        }
    }
}
