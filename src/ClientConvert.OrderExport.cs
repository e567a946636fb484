/*
 * Turns order records into export entities: each order's header fields are copied into a new
 * export entity, and its goods list is built from the grouped cart rows that share its OrderId.
 * When detailed order entries are supplied, each group's entries are filtered by order, gold type
 * item and channel and passed with the device value to GetOrderData, which returns the goods data
 * and reports quantity and both gold weights through out parameters. Output keeps the input order
 * of the orders. A private helper builds a diamond image URL from a shape code.
 */
using LeaRun.Application.Busines.SystemManage;
using LeaRun.Application.Entity.CustomerManage;
using LeaRun.Application.Entity.LogManage;
using LeaRun.Application.Entity.SystemManage;
using LeaRun.Application.WCF.Entity;
using LeaRun.Application.WCF.Entity.Client;
using LeaRun.Code;
using LeaRun.Util.WebControl;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EVRADOR.ConvertObject
{
    /// <summary>
    /// 转换Entity
    /// </summary>
    public partial class ClientConvert
    {
        /// <summary>
        /// 获取订单列表之后发出去的
        /// </summary>
        /// <param name="orderEntryGroupByList">订单转 成 CartEntityExt</param>
        /// <param name="orderEntryEntity">基石</param>
        /// <returns></returns>
        public static List<ResClientGetExportListOrderEntity> ResGetExportListOrder(IEnumerable<OrderEntity> list, IEnumerable<CartEntityExt> orderEntryGroupByList, IEnumerable<OrderEntryEntity> orderEntryEntity, int device)
        {
            //转成订单类
            var resOrderList = new List<ResClientGetExportListOrderEntity>();
            // One export entity is produced per order, in the order the orders are enumerated, and
            // it is added only after its goods list is complete.
            foreach (var item in list)
            {
                var resOrder = ResClientGetExportListOrderEntity.GetEntity();
                resOrder.OrderId = item.OrderId;
                resOrder.OrderCode = item.OrderCode;
                resOrder.CustomerBId = item.CustomerBId;
                resOrder.CustomerBName = item.CustomerBName;
                resOrder.CustomerCId = item.CustomerCId;
                resOrder.CustomerCName = item.CustomerCName;
                resOrder.TraceUserBId = item.TraceUserBId;
                resOrder.TraceUserBName = item.TraceUserBName;
                resOrder.SellerId = item.SellerId;
                resOrder.SellerName = item.SellerName;
                resOrder.SellerTelphone = item.SellerTelphone;
                resOrder.CreateDate = CommonMethod.DateToString(item.CreateDate);
                resOrder.AcceptName = item.AcceptName;
                resOrder.AcceptProvince = item.AcceptProvince;
                resOrder.AcceptCity = item.AcceptCity;
                resOrder.AcceptMobile = item.AcceptMobile;
                // These nullable fields are read with .Value, so every order must have them set,
                // or an InvalidOperationException stops the whole conversion.
                resOrder.CheckCState = item.CheckCState.Value;
                resOrder.CheckBState = item.CheckBState.Value;
                resOrder.CheckAState = item.CheckAState.Value;
                resOrder.PurchaseState = item.PurchaseState.Value;
                resOrder.ExpressState = item.ExpressState.Value;
                resOrder.TotalQuantity = item.TotalQuantity.Value;
                resOrder.TotalGoldWeight = item.TotalGoldWeight.Value;
                resOrder.TotalGoldWeightB = item.TotalGoldWeightB.Value;
                resOrder.OrderState = item.OrderState;
                resOrder.Lettering = item.Lettering;
                resOrder.Certificate = item.Certificate;
                resOrder.GoldTag = item.GoldTag;
                resOrder.Description = item.Description;

                //订单中商品列表
                var orderGoods = new List<OrderGoods>();
                // The grouped list is scanned again for every order, so the cost grows with orders
                // times groups; an order with no matching group rows gets an empty goods list, not
                // null.
                foreach (var orderGroupBy in orderEntryGroupByList.Where(p => p.OrderId == item.OrderId))
                {
                    var og = new OrderGoods();
                    og.GoldTypeItemId = orderGroupBy.GoldTypeItemId;
                    og.GoldTypeItemName = orderGroupBy.GoldTypeItemName;
                    og.ChannelId = orderGroupBy.ChannelId;
                    og.ChannelName = orderGroupBy.ChannelName;

                    // With no detailed entries, each goods item keeps whatever GoodsData, Quantity
                    // and weights the OrderGoods constructor leaves, so the group still appears
                    // with its item and channel names.
                    if (orderEntryEntity != null)
                    {
                        // An entry joins this group only when all three keys match, for example
                        // same OrderId, same GoldTypeItemId and same ChannelId; an entry that
                        // differs in channel alone goes to another group of the same order.
                        var groupEntries = orderEntryEntity.Where(p => p.OrderId == item.OrderId && p.GoldTypeItemId == orderGroupBy.GoldTypeItemId && p.ChannelId == orderGroupBy.ChannelId);
                        int quantity = 0;
                        Decimal goldWeight = 0;
                        Decimal goldWeightB = 0;
                        // Quantity and the two gold weights come back through the out parameters
                        // and are copied onto the goods item below, so they reflect only the
                        // entries passed in this group.
                        og.GoodsData = GetOrderData(groupEntries, out quantity, out goldWeight, out goldWeightB, device);
                        og.Quantity = quantity;
                        og.GoldWeight = goldWeight;
                        og.GoldWeightB = goldWeightB;
                    }
                    orderGoods.Add(og);
                }
                resOrder.OrderGoods = orderGoods;
                resOrderList.Add(resOrder);
            }
            return resOrderList;
        }

        /// <summary>
        /// The URL is the base address, then "DiamondImage/", then the shape code, then ".png".
        /// Matching is an exact, case-sensitive string comparison, and any shape not listed,
        /// including null, falls back to the DiamondYX image.
        /// </summary>
        private static string GetDiamondImageByShape(string stringShape, string stringAliossManageUrl)
        {
            var url = stringAliossManageUrl + "DiamondImage/";
            if (stringShape == EnumShape.DiamondYX)
            {
                url += EnumShape.DiamondYX;
            }
            else if (stringShape == EnumShape.DiamondGZF)
            {
                url += EnumShape.DiamondGZF;
            }
            else if (stringShape == EnumShape.DiamondZML)
            {
                url += EnumShape.DiamondZML;
            }
            else if (stringShape == EnumShape.DiamondGL)
            {
                url += EnumShape.DiamondGL;
            }
            else if (stringShape == EnumShape.DiamondTY)
            {
                url += EnumShape.DiamondTY;
            }
            else if (stringShape == EnumShape.DiamondLDE)
            {
                url += EnumShape.DiamondLDE;
            }
            else if (stringShape == EnumShape.DiamondLX)
            {
                url += EnumShape.DiamondLX;
            }
            else if (stringShape == EnumShape.DiamondXX)
            {
                url += EnumShape.DiamondXX;
            }
            else if (stringShape == EnumShape.DiamondSJX)
            {
                url += EnumShape.DiamondSJX;
            }
            else if (stringShape == EnumShape.DiamondDX)
            {
                url += EnumShape.DiamondDX;
            }
            else
            {
                url += EnumShape.DiamondYX;
            }

            // The extension is added once here, after whichever branch chose the shape code, so
            // every returned URL ends in ".png".
            return url + ".png";
        }
    }
}
