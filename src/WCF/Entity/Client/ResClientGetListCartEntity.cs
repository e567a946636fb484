/*
 * Groups cart items by gold-type item and channel, carrying that group's CartData list with a
 * quantity and two gold weights.
 */
using System.Collections.Generic;

namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 购物车列表返回实体
    /// </summary>
    public class ResClientGetListCartEntity
    {
        public string GoldTypeItemId { get; set; }
        public string GoldTypeItemName { get; set; }
        public string ChannelId { get; set; }
        public string ChannelName { get; set; }
        public List<CartData> CartData { get; set; }
        /// <summary>
        /// Stored alongside CartData, not computed from it, so whoever fills the entity sets these
        /// values.
        /// </summary>
        public int Quantity { get; set; }
        public decimal GoldWeight { get; set; }
        public decimal GoldWeightB { get; set; }

        public static ResClientGetListCartEntity GetEntity()
        {
            return new ResClientGetListCartEntity();
        }
    }
}
