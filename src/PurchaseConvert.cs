/*
 * Converts order, purchase, bag, factory and contact entities into the WCF response objects, and
 * turns purchase requests back into purchase and bag entities. Most response converters take a
 * list of orders plus flat child lists, and for each order they pick out the child rows whose
 * OrderId matches, copying only selected fields into fresh objects. ResToGetPurchase builds one
 * order's detail and hands each goods group to GetOrderData, which both maps the entries and
 * returns their quantity and weight totals through out parameters. The only shared state is the
 * two OSS URL prefixes, read once from configuration and used as prefixes for image links.
 */
namespace EVRADOR.ConvertObject
{
    #region 引用

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using LeaRun.Util;
    using LeaRun.Application.Entity.CustomerManage;
    using LeaRun.Application.WCF.Entity;
    using LeaRun.Application.WCF.Entity.Purchase;

    #endregion

    /// <summary>
    /// 采购订单
    /// </summary>
    public class PurchaseConvert
    {
        #region 成员属性

        /// <summary>
        /// Prefix for order images and lettering images. It is read from configuration when the
        /// class is first used, so a configuration change is not seen until the process restarts.
        /// </summary>
        private static string aliossOrderUrl = LeaRun.Util.Config.GetValue("aliossOrderUrl");
        /// <summary>
        /// Prefix used only for the images of stone-channel entries. Unlike the order prefix, no
        /// device-specific suffix is added after it.
        /// </summary>
        private static string aliossManageUrl = LeaRun.Util.Config.GetValue("aliossManageUrl");

        #endregion
        #region 转换输出

        #region 转换成 查询买家
        /// <summary>
        /// 转换成 查询买家
        /// </summary>
        /// <returns></returns>
        public static List<ResGetListUserEntity> ResToGetListUser(IEnumerable<CustomerContactEntity> customerContactList)
        {
            // A null contact list gives an empty list rather than null. Each contact keeps only
            // its ID and contact name.
            List<ResGetListUserEntity> returnData = new List<ResGetListUserEntity>();
            if (customerContactList != null)
            {
                foreach (CustomerContactEntity entity in customerContactList)
                {
                    ResGetListUserEntity userData = new ResGetListUserEntity();
                    userData.CustomerContactId = entity.CustomerContactId;
                    userData.Contact = entity.Contact;
                    returnData.Add(userData);
                }
            }
            return returnData;
        }

        #endregion

        #region 转换为指派回收

        #region ResToGetListAssignChooseFactory 转换成 
        /// <summary>
        /// 转换成 厂商列表
        /// </summary>
        /// <returns></returns>
        public static List<Factorys> ResToGetListAssignChooseFactory(IEnumerable<Factorys> orderFactoryList)
        {

            // Returns new Factorys objects holding only the ID and name. Any other fields of the
            // input objects are dropped here.
            List<Factorys> returnData = new List<Factorys>();
            if (orderFactoryList != null)
            {
                foreach (Factorys factory in orderFactoryList)
                {
                    Factorys entity = new Factorys();
                    entity.FactoryId = factory.FactoryId;
                    entity.FactoryName = factory.FactoryName;
                    returnData.Add(entity);
                }
            }
            return returnData;
        }
        #endregion




        #region 转换成 指派回收选货厂商列表
        /// <summary>
        /// 转换成 指派回收选货厂商列表
        /// </summary>
        /// <returns></returns>
        public static List<ResGetListAssignChooseEntity> ResToGetListAssignChoose(IEnumerable<OrderEntity> orderList, IEnumerable<Factorys> orderFactoryList, IEnumerable<Channels> orderChannelList)
        {
            // Unlike the other converters, this one does not check orderFactoryList or
            // orderChannelList for null before filtering them per order.
            List<ResGetListAssignChooseEntity> returnData = new List<ResGetListAssignChooseEntity>();
            // Every order is kept, even when no factory or channel matches it. In that case it
            // gets empty Factorys and Channels lists.
            foreach (OrderEntity item in orderList)
            {
                ResGetListAssignChooseEntity entity = ResGetListAssignChooseEntity.GetEntity();
                entity.OrderId = item.OrderId;
                entity.OrderCode = item.OrderCode;
                entity.CustomerId = item.CustomerCId;
                entity.CustomerName = item.CustomerCName;
                entity.HotMark = item.HotMark == null ? 0 : item.HotMark.Value;
                entity.CreateDate = CommonMethod.DateToString(item.CreateDate);
                entity.BrandSendMark = item.BrandSendMark == null ? 0 : item.BrandSendMark.Value;
                entity.BrandName = item.BrandName;
                entity.BrandUserNo = item.BrandUserNo;

                // Each order scans the whole factory list. The work therefore grows as orders ×
                // factory rows.
                var subFactorys = orderFactoryList.Where(p => p.OrderId == item.OrderId);
                List<Factorys> factorys = new List<Factorys>();
                foreach (Factorys factory in subFactorys)
                {
                    Factorys factoryEntity = new Factorys();
                    factoryEntity.FactoryId = factory.FactoryId;
                    factoryEntity.FactoryName = factory.FactoryName;
                    factorys.Add(factoryEntity);
                }
                entity.Factorys = factorys;

                // Channel rows carry precomputed totals for quantity and both weights. These are
                // copied as they are, not recomputed.
                var subChannel = orderChannelList.Where(p => p.OrderId == item.OrderId);
                List<Channels> channels = new List<Channels>();

                foreach (Channels channel in subChannel)
                {
                    Channels channelEntity = new Channels();
                    channelEntity.ChannelId = channel.ChannelId;
                    channelEntity.ChannelName = channel.ChannelName;
                    channelEntity.SumQuantity = channel.SumQuantity;
                    channelEntity.SumGoldWeight = channel.SumGoldWeight;
                    channelEntity.SumGoldWeightB = channel.SumGoldWeightB;
                    channels.Add(channelEntity);
                }
                entity.Channels = channels;

                returnData.Add(entity);
            }
            return returnData;
        }

        #endregion

        #region 转换成 查询回收
        /// <summary>
        /// 转换成 查询回收
        /// </summary>
        /// <returns></returns>
        public static List<ResGetListRetrieveEntity> ResToGetListRetrieve(IEnumerable<OrderEntity> orderList, IEnumerable<OrderBagEntity> orderBagList,IEnumerable<Factorys> orderFactoryList, IEnumerable<OrderBagGoods> orderBagGoodsList)
        {
            // Orders are kept only when at least one bag-goods row matches them. That makes the
            // bag-goods list the filter for which orders appear.
            List<ResGetListRetrieveEntity> returnData = new List<ResGetListRetrieveEntity>();
            foreach (OrderEntity item in orderList)
            {
                ResGetListRetrieveEntity entity = ResGetListRetrieveEntity.GetEntity(); 
                entity.OrderId = item.OrderId;
                entity.OrderCode = item.OrderCode;
                entity.CustomerId = item.CustomerCId;
                entity.CustomerName = item.CustomerCName;
                entity.HotMark = item.HotMark == null ? 0 : item.HotMark.Value;
                entity.CreateDate = CommonMethod.DateToString(item.CreateDate);
                entity.BrandSendMark = item.BrandSendMark == null ? 0 : item.BrandSendMark.Value;
                entity.BrandName = item.BrandName;
                entity.BrandUserNo = item.BrandUserNo;

                // The factory list is optional. When it is null, the entity's Factorys keeps
                // whatever GetEntity set up.
                if (orderFactoryList != null)
                {
                    var subFactory = orderFactoryList.Where(p => p.OrderId == item.OrderId);
                    List<Factorys> factorys = new List<Factorys>();
                    foreach (Factorys factory in subFactory)
                    {
                        Factorys factoryEntity = new Factorys();
                        factoryEntity.FactoryId = factory.FactoryId;
                        factoryEntity.FactoryName = factory.FactoryName;
                        factorys.Add(factoryEntity);
                    }
                    entity.Factorys = factorys;
                }

                // The bag-goods copy keeps the bag ID, gold type item, counter, quantity and
                // weight. Only OrderBagId is used again below, to look up the bag.
                if (orderBagGoodsList != null)
                {
                    var subOrderBagGoods = orderBagGoodsList.Where(p => p.OrderId == item.OrderId);
                    List<OrderBagGoods> orderBagGoods = new List<OrderBagGoods>();
                    foreach (OrderBagGoods bagGoods in subOrderBagGoods)
                    {
                        OrderBagGoods goodsEntity = new OrderBagGoods();
                        goodsEntity.OrderBagId = bagGoods.OrderBagId;
                        goodsEntity.GoldTypeItemId = bagGoods.GoldTypeItemId;
                        goodsEntity.GoldTypeItemName = bagGoods.GoldTypeItemName;
                        goodsEntity.CounterName = bagGoods.CounterName;
                        goodsEntity.SumQuantity = bagGoods.SumQuantity;
                        goodsEntity.SumGoldWeight = bagGoods.SumGoldWeight;
                        orderBagGoods.Add(goodsEntity);
                    }
                    entity.OrderBagGoods = orderBagGoods;
                }
                // The count is read from entity.OrderBagGoods. When the goods list was null, that
                // is the value GetEntity gave it.
                if (entity.OrderBagGoods.Count > 0)
                {
                    if (orderBagList != null)
                    {
                        // The retrieve user name comes from the bag of the first goods row only.
                        // If an order's goods span several bags, the other bags' retrievers are
                        // not shown.
                        entity.RetrieveUserName = orderBagList.FirstOrDefault(p => p.OrderBagId == entity.OrderBagGoods[0].OrderBagId).RetrieveUserName;
                    }
                    returnData.Add(entity);
                }
                
            }
            return returnData;
        }
        #endregion

        #endregion

        #region 转换为采购操作

        #region 转换成 查询待采购订单列表
        /// <summary>
        /// 转换成 查询待采购订单列表
        /// </summary>
        /// <returns></returns>
        public static List<ResGetListPurchaseEntity> ResToGetListPurchase(IEnumerable<OrderEntity> orderList, IEnumerable<OrderPurchaseEntity> orderPurchaseList, IEnumerable<PurchaseGoodsData> orderEntryGroupByList, string FactoryId)
        {
            // FactoryId narrows only the choose-user lookup. Goods rows are filtered by order
            // alone.
            List<ResGetListPurchaseEntity> returnData = new List<ResGetListPurchaseEntity>();

            foreach (OrderEntity item in orderList)
            {
                ResGetListPurchaseEntity entity = ResGetListPurchaseEntity.GetEntity();
                entity.OrderId = item.OrderId;
                entity.OrderCode = item.OrderCode;
                entity.CustomerId = item.CustomerCId;
                entity.CustomerName = item.CustomerCName;
                entity.HotMark = item.HotMark == null ? 0 : item.HotMark.Value;
                entity.CreateDate = CommonMethod.DateToString(item.CreateDate);
                entity.BrandSendMark = item.BrandSendMark == null ? 0 : item.BrandSendMark.Value;

                // When several purchase rows share an order and factory, only the first match
                // supplies ChooseUserName. With no match, the value from GetEntity is left in
                // place.
                var subOrderPurchase = orderPurchaseList.FirstOrDefault(p=>p.OrderId == item.OrderId&&p.FactoryId==FactoryId);
                if (subOrderPurchase != null) {
                    entity.ChooseUserName = subOrderPurchase.ChooseUserName;
                }

                // ToList makes a new list, but it holds the same PurchaseGoodsData objects as the
                // caller's list. Orders without any goods rows are then dropped.
                entity.GoodsData = orderEntryGroupByList.Where(p => p.OrderId == item.OrderId).ToList();
                if (entity.GoodsData.Count > 0)
                {
                    returnData.Add(entity);
                }
            }
            return returnData;
        }

        #endregion

        #region 转换成 查询订单
        /// <summary>
        /// 转换成 查询采购订单
        /// </summary>
        /// <returns></returns>
        public static ResGetPurchaseEntity ResToGetPurchase(OrderEntity orderEntity,
            IEnumerable<PurchaseGoodsData> orderEntryGroupByList, IEnumerable<FlyOrderEntryEntity> orderEntryList, int device)
        {
            // Builds one order's purchase detail from the order header, the grouped goods rows and
            // the individual order entries.
            ResGetPurchaseEntity returnData = ResGetPurchaseEntity.GetEntity();
            returnData.OrderId = orderEntity.OrderId;
            returnData.OrderCode = orderEntity.OrderCode;
            returnData.CustomerId = orderEntity.CustomerCId;
            returnData.CustomerName = orderEntity.CustomerCName;
            returnData.HotMark = orderEntity.HotMark == null ? 0 : orderEntity.HotMark.Value;
            returnData.CreateDate = CommonMethod.DateToString(orderEntity.CreateDate);
            returnData.BrandSendMark = orderEntity.BrandSendMark == null ? 0 : orderEntity.BrandSendMark.Value;

            // The lettering, certificate, seller phone, description and gold tag are grouped into
            // a separate head object.
            OrderHead orderHead = new OrderHead();
            orderHead.Lettering = orderEntity.Lettering;
            orderHead.Certificate = orderEntity.Certificate;
            orderHead.SellerTelphone = orderEntity.SellerTelphone;
            orderHead.Description = orderEntity.Description;
            orderHead.GoldTag = orderEntity.GoldTag;
            returnData.OrderHead = orderHead;

            List<OrderGoods> orderGoods = new List<OrderGoods>();
            // One OrderGoods is produced per grouped row. Its line items and totals come from the
            // entries that share the row's gold type item and channel.
            foreach (PurchaseGoodsData item in orderEntryGroupByList)
            {
                OrderGoods goodsEntity = new OrderGoods();
                goodsEntity.GoldTypeItemId = item.GoldTypeItemId;
                goodsEntity.GoldTypeItemName = item.GoldTypeItemName;
                goodsEntity.ChannelId = item.ChannelId;
                goodsEntity.ChannelName = item.ChannelName;

                // When no entry list is given, each group still appears, but without line items.
                // Its quantity and weights keep their defaults.
                if (orderEntryList != null)
                {
                    // Entries are matched on gold type item and channel only, not on order. The
                    // entry list passed in must therefore belong to this order alone.
                    var subGoods = orderEntryList.Where(p => p.GoldTypeItemId == item.GoldTypeItemId && p.ChannelId == item.ChannelId);
                    int intQuantity = 0;
                    decimal GoldWeight=0;
                    decimal GoldWeightB=0;
                    // GetOrderData resets and fills the three totals. For example, entries of
                    // quantity 2 and 3 give the group a Quantity of 5.
                    goodsEntity.GoodsData = GetOrderData(subGoods, out intQuantity, out GoldWeight,out GoldWeightB,device);
                    goodsEntity.Quantity = intQuantity;
                    goodsEntity.GoldWeight = GoldWeight;
                    goodsEntity.GoldWeightB = GoldWeightB;
                }
                orderGoods.Add(goodsEntity);
            }

            returnData.OrderGoods = orderGoods;

            return returnData;
        }

        /// <summary>
        /// 共用商品集合赋值
        /// </summary>
        /// <returns></returns>
        private static List<GoodsData> GetOrderData(IEnumerable<FlyOrderEntryEntity> orderEntryList, out int intQuantity, out decimal GoldWeight, out decimal GoldWeightB, int device)
        {
            // Maps order entries to GoodsData for display and accumulates the group totals into
            // the out parameters. The device value chooses the image-size suffix added to resized
            // order images.
            List<GoodsData> returnData = new List<GoodsData>();
            // The totals are zeroed first, so an empty entry list returns an empty list with all
            // totals at 0.
            intQuantity = 0;
            GoldWeight=0;
            GoldWeightB=0;
            foreach (FlyOrderEntryEntity item in orderEntryList)
            {
                GoodsData goodsEntity = new GoodsData();
                goodsEntity.OrderEntryId = item.OrderEntryId;
                goodsEntity.ProductId = item.ProductId;
                goodsEntity.ProductCode = item.ProductCode;
                goodsEntity.ProductName = item.ProductName;
                goodsEntity.UnitId = item.UnitId;
                goodsEntity.Barcode = item.Barcode;
                goodsEntity.MarkNum = item.MarkNum;
                #region 图片url
                // Stone-channel images use the manage prefix and get no device suffix. All other
                // channels use the order prefix plus the suffix from GetOssImageByDevice.
                if (item.ChannelId == EnumChannel.StoneId)
                {
                    goodsEntity.ImgUrl = aliossManageUrl + item.ImgUrl;
                }
                else
                {
                    goodsEntity.ImgUrl = aliossOrderUrl + item.ImgUrl + LeaRun.Application.WCF.Entity.AliOss.OssImage.GetOssImageByDevice(device);
                }
                #endregion
                #region 刻字url
                // Lettering images are built only for gold-channel entries. For any other channel,
                // both mark URLs stay unset.
                if (item.ChannelId == EnumChannel.GoldId)
                {
                    // A value such as "a.png,b.png" splits into two parts. The first becomes the
                    // display image with the device suffix, and the second the original without
                    // it.
                    string[] arrStr = item.MarkImgUrl.Split(',');
                    if (arrStr != null && arrStr.Length == 2)
                    {
                        goodsEntity.MarkImgUrl = aliossOrderUrl + arrStr[0] + LeaRun.Application.WCF.Entity.AliOss.OssImage.GetOssImageByDevice(device);
                        goodsEntity.MarkOriginalImgUrl = aliossOrderUrl + arrStr[1];
                    }
                    else
                    {
                        // Any other part count, such as a single path or three paths, uses the
                        // whole string with the suffix. MarkOriginalImgUrl is then not set.
                        goodsEntity.MarkImgUrl = aliossOrderUrl + item.MarkImgUrl + LeaRun.Application.WCF.Entity.AliOss.OssImage.GetOssImageByDevice(device);
                    }
                }
                #endregion
                goodsEntity.Parameter = item.Parameter;
                // Missing prices and produce marks become 0 in the output instead of staying null.
                goodsEntity.SupplyPrice = item.SupplyPrice == null ? 0 : item.SupplyPrice.Value;
                goodsEntity.Price = item.Price == null ? 0 : item.Price.Value;
                goodsEntity.Quantity = item.Quantity;
                goodsEntity.RealQuantity = item.RealQuantity;
                goodsEntity.PurchaseState = item.PurchaseState;
                goodsEntity.Description = item.Description;
                goodsEntity.ProduceMark = item.ProduceMark == null ? 0 : item.ProduceMark.Value;
                goodsEntity.ProduceDate = CommonMethod.DateToString(item.ProduceDate);
                goodsEntity.OrderPurchaseId = item.OrderPurchaseId;

                goodsEntity.MarkCoordinate = item.MarkCoordinate;
               

                returnData.Add(goodsEntity);
                // Quantity is added whatever the weights are. The weights are worked out per line
                // from this same quantity.
                intQuantity += goodsEntity.Quantity;
                // Each line weight is multiplied by its quantity and added with its fractions,
                // e.g. 2.6 × 3 adds 7.8.
                GoldWeight += item.GoldWeight == null ? 0 : item.GoldWeight.Value * goodsEntity.Quantity;
                // The same for the second weight. A null weight adds 0 but the line's quantity has
                // still been counted.
                GoldWeightB += item.GoldWeightB == null ? 0 : item.GoldWeightB.Value * goodsEntity.Quantity;
            }
            return returnData;
        }
        #endregion

        #region 转换成 查询数量

        /// <summary>
        /// 修改采购
        /// </summary>
        /// <returns></returns>
        public static List<OrderPurchaseEntity> ReqToUpatePurchase(IEnumerable<OrderPurchaseEntity> orderEntryList, ReqUpatePurchaseEntity data)
        {
            // Builds update-only purchase entities, one per existing row, each carrying its ID,
            // the fields of the chosen mode and the modifier. A null list gives an empty list.
            List<OrderPurchaseEntity> returnData = new List<OrderPurchaseEntity>();
            if (orderEntryList != null)
            {
                foreach (OrderPurchaseEntity item in orderEntryList)
                {
                    OrderPurchaseEntity entity = new OrderPurchaseEntity();
                    entity.OrderPurchaseId = item.OrderPurchaseId;
                    // The three modes exclude each other. A delete mark of 1 wins, then a non-null
                    // enabled mark, and only when neither applies are quantity and produce fields
                    // set.
                    if (data.DeleteMark == 1)
                    {
                        entity.DeleteMark = data.DeleteMark;
                    }
                    else
                    {
                        // An enabled-mark change leaves RealQuantity, PurchaseState and the
                        // produce fields unset on the entity.
                        if (data.EnabledMark != null)
                        {
                            entity.EnabledMark = data.EnabledMark;
                        }
                        else
                        {
                            entity.RealQuantity = data.RealQuantity;
                            // The state comes from the copied real quantity. For example, 5 gives
                            // state 3, while 0 or a negative value gives 2.
                            entity.PurchaseState = entity.RealQuantity > 0 ? 3 : 2;
                            entity.ProduceMark = data.ProduceMark;
                            DateTime curValue;
                            // A produce date that does not parse is skipped without error.
                            // ProduceDate is then left unset rather than cleared.
                            if (DateTime.TryParse(data.ProduceDate, out curValue))
                            {
                                entity.ProduceDate = curValue;
                            }
                        }
                    }
                    // ModifyUserId is assigned after Modify, so the request's userId is the value
                    // the entity ends up carrying.
                    entity.Modify(item.OrderPurchaseId);
                    entity.ModifyUserId = data.userId;
                    returnData.Add(entity);
                }
            }
            return returnData;
        }

        /// <summary>
        /// 新增包
        /// </summary>
        /// <returns></returns>
        public static OrderBagEntity ReqToGetListFactoryProduct(List<OrderPurchaseEntity> orderPurchaseList, ReqAddBagEntity data)
        {
            // Creates a new bag from the request's counter, gold type item, quantity and weight.
            // The order, factory, customer and SCM links come from the purchase rows.
            OrderBagEntity entity = new OrderBagEntity();
            entity.Create();
            entity.CounterName = data.CounterName;
            entity.GoldTypeItemId = data.GoldTypeItemId;
            entity.BagQuantity = data.BagQuantity;
            entity.BagGoldWeight = data.BagGoldWeight;
            entity.CreateUserId = data.userId;

            // The purchase list must hold at least one row. Only the first row's order, factory,
            // customer and SCM IDs are used for the bag.
            entity.OrderId =orderPurchaseList[0].OrderId;
            entity.FactoryId = orderPurchaseList[0].FactoryId;
            entity.CustomerAId = orderPurchaseList[0].CustomerAId;
            entity.ScmId = orderPurchaseList[0].ScmId;

            return entity;
        }
        #endregion

        #region 转换成 查询厂商

        /// <summary>
        /// 转换成 查询厂商
        /// </summary>
        /// <returns></returns>
        public static List<Factorys> ResToGetListFactoryProduct(IEnumerable<FactoryContactEntity> factoryContactList)
        {
            // FactoryName is filled from the contact's FullName. A null contact list gives an
            // empty list.
            List<Factorys> returnData = new List<Factorys>();
            if (factoryContactList != null)
            {
                foreach (FactoryContactEntity item in factoryContactList)
                {
                    Factorys entity = new Factorys();
                    entity.FactoryId = item.FactoryId;
                    entity.FactoryName = item.FullName;
                    returnData.Add(entity);
                }
            }
            return returnData;
        }
        #endregion
        #region 转换成 查询

        /// <summary>
        /// 转换成 查询
        /// </summary>
        /// <returns></returns>
        public static List<OrderPurchaseEntity> ReqToOrderPurchase(IEnumerable<OrderEntryEntity> orderEntryList, ReqAssignChooseEntity data)
        {
            // Creates one new purchase row per order entry, assigned to the chosen user. Quantity,
            // real quantity and factory come from the entry.
            List<OrderPurchaseEntity> returnData = new List<OrderPurchaseEntity>();
            if (orderEntryList != null)
            {
                foreach (OrderEntryEntity item in orderEntryList)
                {
                    OrderPurchaseEntity entity = new OrderPurchaseEntity();
                    // Create is called before the fields are set. Values assigned after it
                    // therefore take precedence over anything it sets.
                    entity.Create();
                    entity.OrderEntryId = item.OrderEntryId;
                    entity.OrderId = item.OrderId;
                    entity.AutoMark =0;
                    entity.FactoryId = item.FactoryId;
                    entity.Quantity = item.Quantity;
                    entity.RealQuantity = item.RealQuantity;
                    // New assignments start in state 2, the same state ReqToUpatePurchase sets
                    // when the real quantity is not above zero.
                    entity.PurchaseState = 2;
                    entity.AssignUserId = data.userId;
                    entity.ChooseUserId = data.ChooseUserId;
                    entity.ChooseUserName = data.ChooseUserName;
                    entity.ProduceMark =0;
                    entity.CreateUserId = data.userId;
                    entity.CustomerAId = data.manageId;
                    // The request's userId fills both AssignUserId and CreateUserId. Its manageId
                    // becomes CustomerAId, and ScmId starts as an empty string.
                    entity.ScmId = "";
                    returnData.Add(entity);
                }
            }
            return returnData;
        }

        /// <summary>
        /// 转换成 查询数量
        /// </summary>
        /// <returns></returns>
        public static ResGetCountAssignEntity ResToGetCountAssign(IEnumerable<OrderEntity> orderList, IEnumerable<OrderBagEntity> orderBagList)
        {
            // Sums counts and weights for assigned orders and for bags. A null list leaves the
            // matching section as GetEntity created it.
            ResGetCountAssignEntity returnData = ResGetCountAssignEntity.GetEntity();
            if (orderList != null)
            {
                AssignChoose assignChoose = new AssignChoose();
                foreach (OrderEntity item in orderList)
                {
                    // Each order counts once, however many goods it has. A null TotalQuantity adds
                    // 0.
                    assignChoose.SumOrderNums++;
                    assignChoose.SumQuantity += item.TotalQuantity == null ? 0 : item.TotalQuantity.Value;
                    // Convert.ToInt32 rounds each decimal weight to the nearest whole number, with
                    // ties going to even, before it is added. For example, 2.5 and 3.5 add 2 + 4 =
                    // 6.
                    assignChoose.SumGoldWeight += item.TotalGoldWeight == null ? 0 : Convert.ToInt32(item.TotalGoldWeight.Value);
                    assignChoose.SumGoldWeightB += item.TotalGoldWeightB == null ? 0 : Convert.ToInt32(item.TotalGoldWeightB.Value);

                }
                returnData.AssignChoose = assignChoose;
            }
            if (orderBagList != null)
            {
                AssignRetrieve assignRetrieve = new AssignRetrieve();
                foreach (OrderBagEntity item in orderBagList)
                {
                    // Only bags with a non-null BagQuantity are counted. The quantity itself is
                    // not summed, only the number of bags and their weight.
                    if (item.BagQuantity != null)
                    {
                        assignRetrieve.SumBagNums += 1;
                        // Bag weights are rounded per bag in the same way, so 1.4 + 1.4 adds 2,
                        // not 3.
                        assignRetrieve.SumGoldWeight += item.BagGoldWeight == null ? 0 : Convert.ToInt32(item.BagGoldWeight.Value);
                    }
                }
                returnData.AssignRetrieve = assignRetrieve;
            }
            return returnData;
        }

        #endregion

        #endregion

        #endregion
    }
}
