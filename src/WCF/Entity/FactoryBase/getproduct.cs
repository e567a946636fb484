/*
 * Holds the full detail of one product returned to a caller: its factory, channel, category and
 * gold type, goods number, text, fees and gold weights, display and stock settings, internal
 * numbers, create and modify audit fields, and its image and tag albums as nested objects.
 */
using System.Collections.Generic;

namespace LeaRun.Application.WCF.Entity.FactoryBase
{
    /// <summary>
    /// 产品详情
    /// </summary>
    public class getproduct
    {
        public string productId { get; set; }
        public string factoryId { get; set; }
        public string channelId { get; set; }
        public string categoryId { get; set; }
        public string classificationId { get; set; }
        public string categoryItemId { get; set; }
        public string goldTypeItemId { get; set; }
        public string goodsNo { get; set; }
        public string title { get; set; }
        public string content { get; set; }
        public decimal? fee { get; set; }
        public decimal? addFee { get; set; }
        public string feeUnit { get; set; }
        public decimal? goldWeight { get; set; }
        public decimal? goldWeightB { get; set; }
        public int? sortCode { get; set; }
        public int? topMark { get; set; }
        public int? newMark { get; set; }
        public int? fineMark { get; set; }
        /// <summary>
        /// specialMark, downDay, stockQuantity, warningQuantity and CycleDay are plain ints here
        /// though nullable in addproduct, so a missing value reads as 0 and cannot be told apart
        /// from a real 0.
        /// </summary>
        public int specialMark { get; set; }
        public string size { get; set; }
        public int downDay { get; set; }
        public string imgUrl { get; set; }
        public string zhaiYao { get; set; }
        public string goodsOption { get; set; }
        public int? deleteMark { get; set; }
        public string counterId { get; set; }
        public string unit { get; set; }
        public int stockQuantity { get; set; }
        public string mainStoneId { get; set; }
        public string internalGoodsNo { get; set; }
        public string internalNo { get; set; }
        public int warningQuantity { get; set; }
        public int CycleDay { get; set; }
        /// <summary>
        /// Create and modify dates are strings, not DateTime values.
        /// </summary>
        public string createDate { get; set; }
        public string createUserId { get; set; }
        public string createUserName { get; set; }
        public string modifyDate { get; set; }
        public string modifyUserId { get; set; }
        public string modifyUserName { get; set; }
        /// <summary>
        /// GetEntity does not create these lists, so they stay null until the caller assigns them;
        /// add items only after that.
        /// </summary>
        public List<imageAlbums> imageAlbums { get; set; }
        public List<tagAlbums> tagAlbums { get; set; }

        public static getproduct GetEntity()
        {
            return new getproduct();
        }
    }
}
