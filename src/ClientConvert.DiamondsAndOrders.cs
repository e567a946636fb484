/*
 * Converts stock, diamond and order rows from the data layer into the client response entities by
 * copying fields one by one into newly built objects. The diamond list replaces blank text with
 * "-" and missing numbers with 0. It scales each price by a per-factory discount read through
 * FactoryContactBLL. Order detail groups entry rows into goods groups and pulls an audit trail
 * through OrderStateBLL. The methods share no state of their own; they only read the
 * aliossManageUrl value and the CommonMethod helpers.
 */
using LeaRun.Application.Busines.CustomerManage;
using LeaRun.Application.Entity.CustomerManage;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EVRADOR.ConvertObject
{
    /// <summary>
    /// 转换对象
    /// </summary>
    public partial class ClientConvert
    {
        /// <summary>
        /// 获取钻石级数列表
        /// </summary>
        /// <param name="StockEntityList"></param>
        /// <returns></returns>
        public static LeaRun.Application.WCF.Entity.Client.Search ResToGetListKTGroupBy(IEnumerable<LeaRun.Application.Entity.ProductManage.FlyStockEntity> StockEntityList)
        {
            // Count() walks the whole sequence. An empty input returns null rather than an empty
            // Search, so callers must check for null.
            if (StockEntityList.Count() > 0)
            {
                LeaRun.Application.WCF.Entity.Client.Search res = new LeaRun.Application.WCF.Entity.Client.Search();

                // Both lists end up holding distinct integer strings in ascending order. Each loop
                // sorts by the raw value first, so each rounded value lands where it first
                // appears, and Contains drops repeats. Contains is a linear scan, so each loop
                // costs grows with the square of the number of distinct values.
                List<string> MainStoneWeightList = new List<string>();
                List<string> SizeList = new List<string>();
                foreach (LeaRun.Application.Entity.ProductManage.FlyStockEntity t in StockEntityList.OrderBy(p => p.MainStoneWeight))
                {
                    // For decimal or double input, Convert.ToInt32 rounds to the nearest integer
                    // and sends halves to the even neighbour. Weights 0.3, 0.5, 1.5 and 2.5 become
                    // 0, 0, 2 and 2, and the list ends as "0", "2". Different weights can
                    // therefore share one entry.
                    if (!MainStoneWeightList.Contains(Convert.ToInt32(t.MainStoneWeight).ToString()))
                    {
                        MainStoneWeightList.Add(Convert.ToInt32(t.MainStoneWeight).ToString());
                    }
                }
                // Size gets the same rounding and de-duplication as the weights above.
                foreach (LeaRun.Application.Entity.ProductManage.FlyStockEntity t in StockEntityList.OrderBy(p => p.Size))
                {
                    if (!SizeList.Contains(Convert.ToInt32(t.Size).ToString()))
                    {
                        SizeList.Add(Convert.ToInt32(t.Size).ToString());
                    }
                }
                res.MainStoneWeights = MainStoneWeightList;
                res.Sizes = SizeList;

                return res;
            }
            return null;
        }

        /// <summary>
        /// 获取钻石列表
        /// </summary>
        /// <param name="list"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static List<LeaRun.Application.WCF.Entity.Client.ResClientGetListDiamondEntity> ResToGetListDiamond(IEnumerable<LeaRun.Application.Entity.ProductManage.FlyDiamondEntity> list, LeaRun.Application.WCF.Entity.Client.ReqClientGetListDiamondEntity data)
        {
            // A null list yields an empty list rather than null, unlike ResToGetListKTGroupBy.
            if (list != null)
            {
                // Factory contacts are fetched once, before the loop, for the first customer id in
                // the request. data.stringCustomerIds must hold at least one element or the index
                // throws.
                IEnumerable<FactoryContactEntity> factoryContactList = new LeaRun.Application.Busines.CustomerManage.FactoryContactBLL().GetList(data.stringCustomerIds[0]);

                List<LeaRun.Application.WCF.Entity.Client.ResClientGetListDiamondEntity> resObjList = new List<LeaRun.Application.WCF.Entity.Client.ResClientGetListDiamondEntity>();
                foreach (LeaRun.Application.Entity.ProductManage.FlyDiamondEntity item in list)
                {
                    LeaRun.Application.WCF.Entity.Client.ResClientGetListDiamondEntity resItem = LeaRun.Application.WCF.Entity.Client.ResClientGetListDiamondEntity.GetEntity();
                    resItem.DiamondId = item.DiamondId;
                    resItem.FactoryId = item.FactoryId;
                    // Blank or whitespace-only text is shown as "-" so the client never receives
                    // an empty value. Meas, Coffee, Cream, BlackSpot and Green below follow the
                    // same rule.
                    resItem.No = string.IsNullOrWhiteSpace(item.No) ? "-" : item.No;
                    resItem.Status = item.Status;
                    resItem.Spot = item.Spot;
                    resItem.Label = item.Label;
                    resItem.Certificate = item.Certificate;
                    // A missing value becomes 0. Math.Round rounds halves to even by default, so a
                    // carat of 1.2345 becomes 1.234 while 1.2355 becomes 1.236.
                    resItem.Carat = item.Carat.HasValue ? Math.Round(item.Carat.Value, 3) : 0;
                    resItem.Color = item.Color;
                    resItem.Clarity = item.Clarity;
                    resItem.Cut = item.Cut;
                    resItem.Polish = item.Polish;
                    resItem.Symmetry = item.Symmetry;
                    resItem.Fluorescence = item.Fluorescence;
                    resItem.Shape = item.Shape;
                    // The image comes from the shape and the aliossManageUrl value, not from a
                    // field of the diamond itself.
                    resItem.ImgUrl = GetDiamondImageByShape(item.Shape, aliossManageUrl);
                    resItem.Wide = item.Wide;
                    resItem.Depth = item.Depth;
                    resItem.Meas = string.IsNullOrWhiteSpace(item.Meas) ? "-" : item.Meas;
                    resItem.Rapaport = item.Rapaport.HasValue ? Math.Round(item.Rapaport.Value, 2) : 0;
                    resItem.Discount = item.Discount.HasValue ? Math.Round(item.Discount.Value, 2) : 0;
                    resItem.Coffee = string.IsNullOrWhiteSpace(item.Coffee) ? "-" : item.Coffee;
                    resItem.Cream = string.IsNullOrWhiteSpace(item.Cream) ? "-" : item.Cream;
                    resItem.BlackSpot = string.IsNullOrWhiteSpace(item.BlackSpot) ? "-" : item.BlackSpot;
                    resItem.Green = string.IsNullOrWhiteSpace(item.Green) ? "-" : item.Green;
                    resItem.Location = item.Location;
                    // Cost is converted to int with halves going to the even neighbour, so 120.5
                    // becomes 120 and 121.5 becomes 122.
                    resItem.Cost = item.Cost.HasValue ? Convert.ToInt32(item.Cost.Value) : 0;

                    // A factor of 1 is the fallback: a diamond whose factory has no contact keeps
                    // every stored price unchanged.
                    decimal diamondDiscount = 1;
                    // Only the first contact for the diamond's factory is used. The search is a
                    // linear scan of the list fetched above, repeated for each diamond.
                    FactoryContactEntity factoryContact = factoryContactList.FirstOrDefault(p => p.FactoryId == item.FactoryId);
                    if (factoryContact != null)
                    {
                        diamondDiscount = factoryContact.DiamondDiscount;
                    }
                    // Each price is the factory discount times the stored price, then converted to
                    // int with halves going to even. A discount of 0.5 on 10001 gives 5000.5,
                    // which becomes 5000. A discount of 0.95 on 10001 gives 9500.95, which becomes
                    // 9501.
                    resItem.EnterprisePrice = Convert.ToInt32(diamondDiscount * item.PriceA);//企业浮动黄金B价，并取整
                    resItem.AgentPrice = Convert.ToInt32(diamondDiscount * item.PriceB);//代理浮动黄金B价，并取整
                    resItem.Price = Convert.ToInt32(diamondDiscount * item.PriceC);//浮动零售价，并取整
                    resItem.SupplyPrice = Convert.ToInt32(diamondDiscount * item.Price);//浮动供货价，并取整
                    resItem.CreateDate = CommonMethod.DateToString(item.CreateDate);
                    resItem.ModifyDate = CommonMethod.DateToString(item.ModifyDate);

                    resObjList.Add(resItem);
                }
                return resObjList;
            }
            else
            {
                return new List<LeaRun.Application.WCF.Entity.Client.ResClientGetListDiamondEntity>();
            }
        }

        /// <summary>
        /// 转换订单列表
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static List<LeaRun.Application.WCF.Entity.Client.ResClientGetListOrderEntity> ResToGetListOrder(IEnumerable<OrderEntity> list)
        {
            // An empty input gives an empty result. A null input throws as soon as the foreach
            // starts.
            List<LeaRun.Application.WCF.Entity.Client.ResClientGetListOrderEntity> resList = new List<LeaRun.Application.WCF.Entity.Client.ResClientGetListOrderEntity>();
            foreach (OrderEntity orderEntity in list)
            {
                LeaRun.Application.WCF.Entity.Client.ResClientGetListOrderEntity res = LeaRun.Application.WCF.Entity.Client.ResClientGetListOrderEntity.GetEntity();
                res.OrderId = orderEntity.OrderId;
                res.OrderCode = orderEntity.OrderCode;
                res.CustomerBId = orderEntity.CustomerBId;
                res.CustomerBName = orderEntity.CustomerBName;
                res.CustomerCId = orderEntity.CustomerCId;
                res.CustomerCName = orderEntity.CustomerCName;
                res.TraceUserBId = orderEntity.TraceUserBId;
                res.TraceUserBName = orderEntity.TraceUserBName;
                res.SellerId = orderEntity.SellerId;
                res.SellerName = orderEntity.SellerName;
                res.SellerTelphone = orderEntity.SellerTelphone;
                res.CreateDate = CommonMethod.DateToString(orderEntity.CreateDate);

                res.AcceptName = orderEntity.AcceptName;
                res.AcceptProvince = orderEntity.AcceptProvince;
                res.AcceptCity = orderEntity.AcceptCity;
                res.AcceptMobile = orderEntity.AcceptMobile;

                // These nullable order fields are read with .Value, so every order must have them
                // set. A null here throws InvalidOperationException and aborts the whole list.
                res.CheckCState = orderEntity.CheckCState.Value;
                res.CheckBState = orderEntity.CheckBState.Value;
                res.CheckAState = orderEntity.CheckAState.Value;
                res.PurchaseState = orderEntity.PurchaseState.Value;
                res.ExpressState = orderEntity.ExpressState.Value;
                res.TotalQuantity = orderEntity.TotalQuantity.Value;
                res.TotalGoldWeight = orderEntity.TotalGoldWeight.Value;
                res.TotalGoldWeightB = orderEntity.TotalGoldWeightB.Value;
                // OrderState is copied as it is, without unwrapping.
                res.OrderState = orderEntity.OrderState;

                res.Lettering = orderEntity.Lettering;
                res.Certificate = orderEntity.Certificate;
                res.GoldTag = orderEntity.GoldTag;
                res.Description = orderEntity.Description;

                resList.Add(res);
            }
            return resList;
        }

        /// <summary>
        /// 转换钻石订单列表
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static List<LeaRun.Application.WCF.Entity.Client.ResClientGetListOrderDiamondEntity> ResToGetListOrderDiamond(IEnumerable<FlyOrderEntryEntity> list, LeaRun.Application.WCF.Entity.Client.ReqClientGetListOrderEntity data)
        {
            // Each order entry becomes one response row, and the rows keep the input order.
            List<LeaRun.Application.WCF.Entity.Client.ResClientGetListOrderDiamondEntity> resList = new List<LeaRun.Application.WCF.Entity.Client.ResClientGetListOrderDiamondEntity>();
            foreach (FlyOrderEntryEntity orderEntryEntity in list)
            {
                LeaRun.Application.WCF.Entity.Client.ResClientGetListOrderDiamondEntity res = LeaRun.Application.WCF.Entity.Client.ResClientGetListOrderDiamondEntity.GetEntity();
                res.OrderId = orderEntryEntity.OrderId;
                res.OrderCode = orderEntryEntity.OrderCode;
                res.CustomerCId = orderEntryEntity.CustomerCId;
                res.CustomerCName = orderEntryEntity.CustomerCName;
                res.OrderEntryId = orderEntryEntity.OrderEntryId;
                res.ProductName = orderEntryEntity.ProductName;
                // The stored ImgUrl is appended to the aliossManageUrl value by plain string
                // concatenation. A null ImgUrl leaves just the prefix.
                res.ImgUrl = aliossManageUrl + orderEntryEntity.ImgUrl;
                res.CreateDate = CommonMethod.DateToString(orderEntryEntity.CreateDate);
                res.FactoryId = orderEntryEntity.FactoryId;
                // A missing AgentPrice becomes 0.
                res.AgentPrice = orderEntryEntity.AgentPrice.HasValue ? orderEntryEntity.AgentPrice.Value : 0;
                res.OrderState = orderEntryEntity.OrderState;
                // Only OMS requests get the stock data. StockData is JSON parsed into the same
                // ResClientGetListDiamondEntity shape that ResToGetListDiamond builds. Other
                // devices keep whatever GetEntity set and skip the parsing.
                if (data.device == (int)LeaRun.Application.WCF.Entity.DeviceType.OMS)
                {
                    res.DiamondStockData = LeaRun.Util.Json.ToObject<LeaRun.Application.WCF.Entity.Client.ResClientGetListDiamondEntity>(orderEntryEntity.StockData);
                }
                resList.Add(res);
            }
            return resList;
        }

        /// <summary>
        /// 转换订单详情
        /// </summary>
        /// <param name="orderEntity"></param>
        /// <param name="orderEntryGroupByList"></param>
        /// <returns></returns>
        public static LeaRun.Application.WCF.Entity.Client.ResClientGetOrderEntity ResToGetOrder(OrderEntity orderEntity, IEnumerable<CartEntityExt> orderEntryGroupByList, IEnumerable<OrderEntryEntity> orderEntryEntity, int device,string manageId)
        {
            // The detail is built in five parts, in this order: header fields, the Accept address
            // block, the OrderHead block, the goods groups, and the State audit block.
            LeaRun.Application.WCF.Entity.Client.ResClientGetOrderEntity res = LeaRun.Application.WCF.Entity.Client.ResClientGetOrderEntity.GetEntity();
            res.OrderId = orderEntity.OrderId;
            res.OrderCode = orderEntity.OrderCode;
            res.CustomerBId = orderEntity.CustomerBId;
            res.CustomerBName = orderEntity.CustomerBName;
            res.CustomerCId = orderEntity.CustomerCId;
            res.CustomerCName = orderEntity.CustomerCName;
            res.TraceUserBId = orderEntity.TraceUserBId;
            res.TraceUserBName = orderEntity.TraceUserBName;
            res.SellerId = orderEntity.SellerId;
            res.SellerName = orderEntity.SellerName;
            res.CreateDate = CommonMethod.DateToString(orderEntity.CreateDate);
            res.TraceUserAId = orderEntity.TraceUserAId;
            res.TraceUserAName = orderEntity.TraceUserAName;
            res.CustomerAId = orderEntity.CustomerAId;
            res.CustomerAName = orderEntity.CustomerAName;

            //摘要信息
            LeaRun.Application.WCF.Entity.Accept accept = new LeaRun.Application.WCF.Entity.Accept();
            accept.AcceptName = orderEntity.AcceptName;
            accept.AcceptProvince = orderEntity.AcceptProvince;
            accept.AcceptCity = orderEntity.AcceptCity;
            accept.AcceptCounty = orderEntity.AcceptCounty;
            accept.AcceptStreet = orderEntity.AcceptStreet;
            accept.AcceptAddress = orderEntity.AcceptAddress;
            accept.AcceptPostCode = orderEntity.AcceptPostCode;
            accept.AcceptMobile = orderEntity.AcceptMobile;
            accept.AcceptTelphone = orderEntity.AcceptTelphone;
            res.Accept = accept;

            //订单信息
            LeaRun.Application.WCF.Entity.OrderHead orderHead = new LeaRun.Application.WCF.Entity.OrderHead();
            orderHead.Lettering = orderEntity.Lettering;
            orderHead.Certificate = orderEntity.Certificate;
            orderHead.SellerTelphone = orderEntity.SellerTelphone;
            orderHead.Description = orderEntity.Description;
            orderHead.GoldTag = orderEntity.GoldTag;
            res.OrderHead = orderHead;

            //订单商品
            List<LeaRun.Application.WCF.Entity.OrderGoods> orderGoods = new List<LeaRun.Application.WCF.Entity.OrderGoods>();
            // Each CartEntityExt row for this order is one goods group keyed by gold type and
            // channel. Rows belonging to other orders in the same sequence are skipped.
            foreach (CartEntityExt item in orderEntryGroupByList.Where(p => p.OrderId == orderEntity.OrderId))
            {
                LeaRun.Application.WCF.Entity.OrderGoods orderGood = new LeaRun.Application.WCF.Entity.OrderGoods();
                orderGood.GoldTypeItemId = item.GoldTypeItemId;
                orderGood.GoldTypeItemName = item.GoldTypeItemName;
                orderGood.ChannelId = item.ChannelId;
                orderGood.ChannelName = item.ChannelName;
                // When no entry rows are passed, a group keeps only its ids and names. GoodsData
                // and the totals stay as the new OrderGoods leaves them.
                if (orderEntryEntity != null)
                {
                    // Entries matching this group's order, gold type and channel go to
                    // GetOrderData. It returns the group's item data for the given device and
                    // reports quantity and both gold weights through the out parameters.
                    IEnumerable<OrderEntryEntity> orderEntryEntityGoods = orderEntryEntity.Where(p => p.OrderId == orderEntity.OrderId && p.GoldTypeItemId == item.GoldTypeItemId && p.ChannelId == item.ChannelId);
                    int Quantity = 0;
                    decimal GoldWeight = 0;
                    decimal GoldWeightB = 0;
                    orderGood.GoodsData = GetOrderData(orderEntryEntityGoods, out Quantity, out GoldWeight, out GoldWeightB, device);
                    orderGood.Quantity = Quantity;
                    orderGood.GoldWeight = GoldWeight;
                    orderGood.GoldWeightB = GoldWeightB;
                }
                orderGoods.Add(orderGood);
            }
            //特定品牌处理
            if (CommonMethod.GetCustomer(manageId).BrandId == "971ca80a-ca1a-4813-beff-35ad07ee5567")
            {
                // For this brand, groups of the three listed gold types in the Inlay2 channel are
                // folded into one group, and every other group keeps its place. For example,
                // groups X (listed type, Inlay2, 2 pieces, weight 3.1), Y (another listed type,
                // Inlay2, 1 piece, weight 1.2) and Z (unlisted type, Inlay2) become Z followed by
                // one merged group of 3 pieces and weight 4.3.
                List<LeaRun.Application.WCF.Entity.OrderGoods> NewOrderGoods = new List<LeaRun.Application.WCF.Entity.OrderGoods>();
                List<LeaRun.Application.WCF.Entity.GoodsData> GoodsDatas = new List<LeaRun.Application.WCF.Entity.GoodsData>();
                int NewQuantity = 0;
                decimal NewGoldWeight = 0;
                decimal NewGoldWeightB = 0;
                foreach (LeaRun.Application.WCF.Entity.OrderGoods OrderGoodsItem in orderGoods)
                {
                    //足金999、古法999、足金990 && 件料
                    if ((OrderGoodsItem.GoldTypeItemId == "93ba8aac-5f13-4d3c-8e41-448189de4f12" || OrderGoodsItem.GoldTypeItemId == "8250b4b5-4547-45e1-abb3-197ce2c93bc9" || OrderGoodsItem.GoldTypeItemId == "757a4843-cb4e-4790-ad3e-df9bc762fce9") && OrderGoodsItem.ChannelId == LeaRun.Application.WCF.Entity.EnumChannel.Inlay2Id)
                    {
                        GoodsDatas.AddRange(OrderGoodsItem.GoodsData);
                        NewQuantity += OrderGoodsItem.Quantity;
                        NewGoldWeight += OrderGoodsItem.GoldWeight;
                        NewGoldWeightB += OrderGoodsItem.GoldWeightB;
                        // The continue keeps merged groups out of NewOrderGoods so they are not
                        // listed twice.
                        continue;
                    }
                    NewOrderGoods.Add(OrderGoodsItem);
                }
                // The merged group is built only when at least one group matched, and it always
                // goes last. With no match, NewOrderGoods holds the same groups in the same order
                // as before.
                if (GoodsDatas.Count > 0)
                {
                    // The channel name is taken from the first Inlay2 group of the unmerged list.
                    // That group may be one of the merged ones or another gold type in the same
                    // channel.
                    LeaRun.Application.WCF.Entity.OrderGoods channelGroup = orderGoods.FirstOrDefault(p => p.ChannelId == LeaRun.Application.WCF.Entity.EnumChannel.Inlay2Id);
                    LeaRun.Application.WCF.Entity.OrderGoods NewOrderGood = new LeaRun.Application.WCF.Entity.OrderGoods();
                    // The merged group takes the first listed gold type's id and name, so clients
                    // see it as that single type.
                    NewOrderGood.GoldTypeItemId = "93ba8aac-5f13-4d3c-8e41-448189de4f12";
                    NewOrderGood.GoldTypeItemName = "足金999";
                    NewOrderGood.ChannelId = LeaRun.Application.WCF.Entity.EnumChannel.Inlay2Id;
                    NewOrderGood.ChannelName = channelGroup != null ? channelGroup.ChannelName : "计件成品";
                    NewOrderGood.GoodsData = GoodsDatas;
                    NewOrderGood.Quantity = NewQuantity;
                    NewOrderGood.GoldWeight = NewGoldWeight;
                    NewOrderGood.GoldWeightB = NewGoldWeightB;
                    NewOrderGoods.Add(NewOrderGood);
                }
                // Replacing orderGoods here is what makes res.OrderGoods below receive the merged
                // list for this brand.
                orderGoods = NewOrderGoods;
            }
            res.OrderGoods = orderGoods;

            //订单状态
            LeaRun.Application.WCF.Entity.State state = new LeaRun.Application.WCF.Entity.State();
            state.OrderState = orderEntity.OrderState;
            // The action log for the order is read once. A null result leaves State with only
            // OrderState set.
            IEnumerable<OrderStateEntity> orderStateList = new OrderStateBLL().GetList(orderEntity.OrderId);
            if (orderStateList != null)
            {
                // A missing EnabledMark counts as 1 (enabled), and a missing DeleteMark below
                // counts as 0 (not deleted).
                state.EnabledMark = orderEntity.EnabledMark == null ? 1 : orderEntity.EnabledMark.Value;
                // Each stage copies its flag from the order and then takes the first log row of
                // its action type for the date and user. When a stage has no log row, those fields
                // stay unset. If an action was logged more than once, whichever row GetList
                // returns first wins.
                OrderStateEntity enabledAction = orderStateList.FirstOrDefault(p => p.OrderId == orderEntity.OrderId && p.ActionType == LeaRun.Application.WCF.Entity.OrderState.订单有效.ToString());  //有效
                if (enabledAction != null)
                {
                    state.EnabledMarkDate = CommonMethod.DateToString(enabledAction.CreateDate);
                    state.EnabledMarkUserId = enabledAction.CreateUserId;
                    state.EnabledMarkUserName = enabledAction.CreateUserName;
                }
                state.DeleteMark = orderEntity.DeleteMark == null ? 0 : orderEntity.DeleteMark.Value;
                OrderStateEntity deleteAction = orderStateList.FirstOrDefault(p => p.OrderId == orderEntity.OrderId && p.ActionType == LeaRun.Application.WCF.Entity.OrderState.订单删除.ToString());  //删除
                if (deleteAction != null)
                {
                    state.DeleteMarkDate = CommonMethod.DateToString(deleteAction.CreateDate);
                    state.DeleteMarkUserId = deleteAction.CreateUserId;
                    state.DeleteMarkUserName = deleteAction.CreateUserName;
                }
                state.CheckCState = orderEntity.CheckCState;
                // The letters do not line up with the enum members one to one. CheckC reads the
                // 提交审核B端 row, CheckB reads the 提交审核A端 row, and CheckA reads the 送B审核结果 row. Keep
                // these pairs together when changing stages.
                OrderStateEntity checkCAction = orderStateList.FirstOrDefault(p => p.OrderId == orderEntity.OrderId && p.ActionType == LeaRun.Application.WCF.Entity.OrderState.提交审核B端.ToString());  //B价查价
                if (checkCAction != null)
                {
                    state.CheckCDate = CommonMethod.DateToString(checkCAction.CreateDate);
                    state.CheckCUserId = checkCAction.CreateUserId;
                    state.CheckCUserName = checkCAction.CreateUserName;
                }
                state.CheckBState = orderEntity.CheckBState;
                OrderStateEntity checkBAction = orderStateList.FirstOrDefault(p => p.OrderId == orderEntity.OrderId && p.ActionType == LeaRun.Application.WCF.Entity.OrderState.提交审核A端.ToString());  //A价查价
                if (checkBAction != null)
                {
                    state.CheckBDate = CommonMethod.DateToString(checkBAction.CreateDate);
                    state.CheckBUserId = checkBAction.CreateUserId;
                    state.CheckBUserName = checkBAction.CreateUserName;
                }
                state.CheckAState = orderEntity.CheckAState;
                OrderStateEntity checkAAction = orderStateList.FirstOrDefault(p => p.OrderId == orderEntity.OrderId && p.ActionType == LeaRun.Application.WCF.Entity.OrderState.送B审核结果.ToString());  //审核报价
                if (checkAAction != null)
                {
                    state.CheckADate = CommonMethod.DateToString(checkAAction.CreateDate);
                    state.CheckAUserId = checkAAction.CreateUserId;
                    state.CheckAUserName = checkAAction.CreateUserName;
                }
                state.PurchaseState = orderEntity.PurchaseState;
                OrderStateEntity purchaseAction = orderStateList.FirstOrDefault(p => p.OrderId == orderEntity.OrderId && p.ActionType == LeaRun.Application.WCF.Entity.OrderState.订单采购.ToString());  //订单采购
                if (purchaseAction != null)
                {
                    state.PurchaseDate = CommonMethod.DateToString(purchaseAction.CreateDate);
                    state.PurchaseUserId = purchaseAction.CreateUserId;
                    state.PurchaseUserName = purchaseAction.CreateUserName;
                }
                // Bill and express below follow the same pattern: the flag comes from the order,
                // and the date and user come from the matching log row.
                state.BillState = orderEntity.BillState;
                OrderStateEntity billAction = orderStateList.FirstOrDefault(p => p.OrderId == orderEntity.OrderId && p.ActionType == LeaRun.Application.WCF.Entity.OrderState.已提供单据.ToString());  //已提交单据
                if (billAction != null)
                {
                    state.BillDate = CommonMethod.DateToString(billAction.CreateDate);
                    state.BillUserId = billAction.CreateUserId;
                    state.BillUserName = billAction.CreateUserName;
                }
                state.ExpressState = orderEntity.ExpressState;
                OrderStateEntity expressAction = orderStateList.FirstOrDefault(p => p.OrderId == orderEntity.OrderId && p.ActionType == LeaRun.Application.WCF.Entity.OrderState.订单发货.ToString());  //订单发货
                if (expressAction != null)
                {
                    state.ExpressDate = CommonMethod.DateToString(expressAction.CreateDate);
                    state.ExpressUserId = expressAction.CreateUserId;
                    state.ExpressUserName = expressAction.CreateUserName;
                }
                // Completion is the last stage read. The finished State is attached to the result
                // only after all stages are filled.
                state.CompleteState = orderEntity.CompleteState;
                OrderStateEntity completeAction = orderStateList.FirstOrDefault(p => p.OrderId == orderEntity.OrderId && p.ActionType == LeaRun.Application.WCF.Entity.OrderState.订单完成.ToString());  //订单完成
                if (completeAction != null)
                {
                    state.CompleteDate = CommonMethod.DateToString(completeAction.CreateDate);
                    state.CompleteUserId = completeAction.CreateUserId;
                    state.CompleteUserName = completeAction.CreateUserName;
                }
            }
            res.State = state;
            return res;
        }
    }
}
