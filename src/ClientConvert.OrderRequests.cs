/*
 * Converts client order requests into order, order-entry and express entities, and builds the base
 * data for a client response. ReqToOrder does one of two things: it creates a new order, filling
 * the seller and the C, B and A customer levels from lookups and choosing a starting confirmation
 * state, or it marks an existing order for modification. Both paths then copy the optional header,
 * delivery and trace-user blocks. ReqToOrderEntry takes that order entity so that each entry
 * carries its OrderId. It turns each requested cart id into an entry, rejects stones or counted
 * goods that are sold or reserved, sums quantities and gold weights, and copies the entries'
 * images between two OSS buckets; when it returns null, the reason is in stringOutMsg.
 * ResToGetBaseDataNew gathers the factory lookups, applies brand channel aliases and attaches a
 * deduplicated category list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LeaRun.Application.WCF.Entity.Client;
using LeaRun.Application.Entity.CustomerManage;
using LeaRun.Util;
using System.IO;
using LeaRun.Cache.Factory;
using LeaRun.Application.WCF.Entity;
using LeaRun.Application.Busines.SystemManage;
using LeaRun.Application.Entity.SystemManage;
using LeaRun.Application.Entity.ProductManage;
using LeaRun.Application.WCF.Entity.ClientUser;
using LeaRun.Application.Busines.CustomerManage;
using LeaRun.Application.Busines.ProductManage;
using LeaRun.Application.Code;
using EVRADOR.Aliyun;

namespace EVRADOR.ConvertObject
{
    public partial class ClientConvert
    {
        /// <summary>
        /// 请求转换--订单
        /// </summary>
        public static OrderEntity ReqToOrder(ReqClientOrderEntity data)
        {
            // Null input returns null. Otherwise one OrderEntity is built, and how it is set up
            // depends on whether the request carries an OrderId.
            if (data != null)
            {
                OrderEntity entity = new OrderEntity();
                // A null or empty OrderId means a new order, and the lookups below fill it.
                // Otherwise only Modify runs, and this method sets no seller, customer or state
                // values.
                if (string.IsNullOrEmpty(data.OrderId))
                {
                    entity.Create();
                    // Only for this one fixed ManageIdA value does a new order start with
                    // BillState and ExpressState at 0. Any other value leaves these as Create left
                    // them.
                    if (data.ManageIdA == "b0377184-c0f6-4b05-9607-a4db9000470a")
                    {
                        entity.BillState = 0;
                        entity.ExpressState = 0;
                    }
                    entity.OrderCode = CommonMethod.GetNewId();
                    entity.CreateUserId = data.userId;
                    entity.SellerId = data.userId;
                    // The requesting user must resolve to a customer contact, whose Contact
                    // becomes the seller name. A missing contact throws an exception instead of
                    // returning null.
                    CustomerContactEntity contact = CommonMethod.GetCustomerContact(data.userId);
                    if (contact == null)
                    {
                        throw new Exception("当前用户Id不存在");
                    }
                    entity.SellerName = contact.Contact;
                    // manageId is the C-level customer. If no customer is found, an exception is
                    // thrown with an enterprise-not-found message.
                    CustomerEntity person = CommonMethod.GetCustomer(data.manageId);
                    if (person == null)
                    {
                        throw new Exception("当前企业Id不存在");
                    }
                    entity.CustomerCId = data.manageId;
                    entity.CustomerCName = person.FullName;
                    // A null CheckMark counts as 1. A C value of 1 sets the state to 客户未确认 in the
                    // lines that follow.
                    entity.CheckCState = person.CheckMark == null ? 1 : person.CheckMark;
                    if (entity.CheckCState == 1)
                    {
                        entity.OrderState = OrderState.客户未确认.ToString();
                    }
                    // ClassList is read as comma-separated ids, with A at index 0 and B at index
                    // 1. At least three parts are needed, so "a1,b1" fills neither level, while
                    // "a1,b1,c1" gives A "a1" and B "b1".
                    string[] classList = person.ClassList.Split(',');
                    if (classList.Length > 2)
                    {
                        // If B is not found, its id, name and check state are left unset, and only
                        // A can still be filled.
                        CustomerEntity customer = CommonMethod.GetCustomer(classList[1]);
                        if (customer != null)
                        {
                            entity.CustomerBId = classList[1];
                            entity.CustomerBName = customer.FullName;
                            entity.CheckBState = customer.CheckMark == null ? 1 : customer.CheckMark;
                            // CheckBState keeps Create()'s 0 when B is not found. The A check on its
                            // later line treats that value as "not 1".
                            if (entity.CheckCState != 1 && entity.CheckBState == 1)
                            {
                                // Precedence runs C, then B, then A, and the first level whose
                                // check state is 1 decides OrderState. Example: C mark 0 and B
                                // mark null make B 1, so the state becomes 工厂未确认 and A cannot
                                // replace it.
                                entity.OrderState = OrderState.工厂未确认.ToString();
                            }
                        }
                        CustomerEntity customerNew = CommonMethod.GetCustomer(classList[0]);
                        if (customerNew != null)
                        {
                            entity.CustomerAId = classList[0];
                            entity.CustomerAName = customerNew.FullName;
                            entity.CheckAState = customerNew.CheckMark == null ? 1 : customerNew.CheckMark;
                            // A sets 供应商未确认 only when neither C nor B is 1. If none of the three
                            // is 1, this method sets no OrderState.
                            if (entity.CheckCState != 1 && entity.CheckBState != 1 && entity.CheckAState == 1)
                            {
                                entity.OrderState = OrderState.供应商未确认.ToString();
                            }
                        }
                    }
                }
                else
                {
                    entity.Modify(data.OrderId);
                }
                // Each of these blocks is optional. A null block leaves its fields untouched on
                // the new or modified entity, while a present block overwrites every field it
                // covers, nulls included.
                if (data.OrderHead != null)
                {
                    entity.Lettering = data.OrderHead.Lettering;
                    entity.Certificate = data.OrderHead.Certificate;
                    entity.Description = data.OrderHead.Description;
                    entity.SellerTelphone = data.OrderHead.SellerTelphone;
                    entity.GoldTag = data.OrderHead.GoldTag;
                }
                if (data.Accept != null)
                {
                    entity.AcceptName = data.Accept.AcceptName;
                    entity.AcceptProvince = data.Accept.AcceptProvince;
                    entity.AcceptCity = data.Accept.AcceptCity;
                    entity.AcceptCounty = data.Accept.AcceptCounty;
                    entity.AcceptStreet = data.Accept.AcceptStreet;
                    entity.AcceptAddress = data.Accept.AcceptAddress;
                    entity.AcceptPostCode = data.Accept.AcceptPostCode;
                    entity.AcceptMobile = data.Accept.AcceptMobile;
                    entity.AcceptTelphone = data.Accept.AcceptTelphone;
                }
                if (data.TraceUserB != null)
                {
                    entity.TraceUserBId = data.TraceUserB.TraceUserBId;
                    entity.TraceUserBName = data.TraceUserB.TraceUserBName;
                }
                if (data.TraceUserA != null)
                {
                    entity.TraceUserAId = data.TraceUserA.TraceUserAId;
                    entity.TraceUserAName = data.TraceUserA.TraceUserAName;
                }
                return entity;
            }
            return null;
        }
        /// <summary>
        /// 请求转换--订单分录
        /// </summary>
        public static List<OrderEntryEntity> ReqToOrderEntry(OrderEntity entity, ReqClientOrderEntity data, out int TotalQuantity, out decimal TotalGoldWeight, out decimal TotalGoldWeightB, out string stringOutMsg)
        {
            // Every out value is set before any branch, so each early return leaves them defined.
            // stringOutMsg stays empty unless a check fails.
            stringOutMsg = "";
            List<string> imgList = new List<string>();
            TotalQuantity = 0;
            TotalGoldWeight = 0;
            TotalGoldWeightB = 0;
            if (entity != null)
            {
                List<OrderEntryEntity> orderEntryList = new List<OrderEntryEntity>();
                CartBLL cartBll = new CartBLL();
                //加入订单时购物车数据
                ReqClientEditListCutEntity cut = new ReqClientEditListCutEntity();
                cut.userId = data.userId;
                cut.manageId = data.manageId;
                cut.CartIds = data.OrderCartIds;
                // Carts for all requested ids are fetched in one call and matched per id in the
                // loop. Entries therefore follow the order of OrderCartIds, and a repeated id
                // produces a repeated entry.
                IEnumerable<FlyCartEntity> cartList = cartBll.GetListByIds(cut);
                foreach (var item in data.OrderCartIds)
                {
                    //购物车
                    OrderEntryEntity orderEntry = new OrderEntryEntity();
                    orderEntry.Create();
                    orderEntry.OrderId = entity.OrderId;
                    FlyCartEntity cartEntity = cartList.FirstOrDefault(p => p.CartId == item);
                    // Fee and AddFee are first taken from the product snapshot in GoodsData, with
                    // null becoming 0. The counted-goods branch below may replace them with stock
                    // prices.
                    if (cartEntity != null && cartEntity.GoodsData != null)
                    {
                        var factoryProduct = cartEntity.GoodsData.ToObject<ResClientFactoryGetProductEntity>();
                        orderEntry.Fee = factoryProduct.Fee == null ? 0 : factoryProduct.Fee;
                        orderEntry.AddFee = factoryProduct.AddFee == null ? 0 : factoryProduct.AddFee;
                    }
                    // An unmatched cart id stops the whole conversion: null is returned with that
                    // id in the message, and no image is copied because copying only happens after
                    // the loop.
                    if (cartEntity == null)
                    {
                        stringOutMsg = "当前购物车Id【" + item + "】不存在";
                        return null;
                    }
                    // A stone cart's diamond must still exist and must not have Status 2 or 3. A
                    // missing diamond is reported as sold, 2 as reserved by someone else and 3 as
                    // sold; a null Status counts as 0 and passes.
                    if (EnumChannel.StoneId == cartEntity.ChannelId)
                    {
                        DiamondEntity currentDiamond = new DiamondBLL().GetEntity(cartEntity.ProductId);
                        if (currentDiamond == null)
                        {
                            stringOutMsg = "当前裸石【" + cartEntity.Title + "】已销售";
                            return null;
                        }
                        var statusId = currentDiamond.Status == null ? 0 : currentDiamond.Status.Value;
                        if (statusId == 2)
                        {
                            stringOutMsg = "当前裸石【" + currentDiamond.Certificate + "】已被他人预定";
                            return null;
                        }
                        else if (statusId == 3)
                        {
                            stringOutMsg = "当前裸石【" + currentDiamond.Certificate + "】已销售";
                            return null;
                        }
                    }
                    if (EnumChannel.Inlay2Id == cartEntity.ChannelId)
                    {
                        // Counted finished goods are looked up by barcode within the cart's own
                        // factory, and a missing record is reported as sold.
                        StockEntity current = new StockBLL().GetEntityByBarcode(cartEntity.Barcode, cartEntity.FactoryId);
                        if (current == null)
                        {
                            stringOutMsg = "当前计件成品【" + cartEntity.Barcode + "】已销售";
                            return null;
                        }
                        var statusId = current.Status == null ? 0 : current.Status.Value;
                        // Status 2 is rejected only when the cart belongs to another contact, so
                        // goods reserved by the requesting user can still be ordered. Status 3 is
                        // always rejected.
                        if (statusId == 2 && cartEntity.CustomerContactId != data.userId)
                        {
                            stringOutMsg = "当前计件成品【" + current.Barcode + "】已被他人预定";
                            return null;
                        }
                        else if (statusId == 3)
                        {
                            stringOutMsg = "当前计件成品【" + current.Barcode + "】已销售";
                            return null;
                        }
                        // When the cart carries stored stock data, its FeePrice and OtherPrice
                        // replace the fee values taken from GoodsData.
                        if (cartEntity.StockData != null)
                        {
                            //从数据库中获取的数据，转过来
                            ResClientGetListKTStockEntity resEntity = cartEntity.StockData.ToObject<ResClientGetListKTStockEntity>();
                            orderEntry.Fee = resEntity.FeePrice;
                            orderEntry.AddFee = resEntity.OtherPrice;
                        }
                    }
                    orderEntry.MarkCoordinate = cartEntity.MarkCoordinate;
                    orderEntry.ProductId = cartEntity.ProductId;
                    orderEntry.ProductCode = cartEntity.GoodsNo;
                    orderEntry.ProductName = cartEntity.Title;
                    orderEntry.UnitId = "";
                    orderEntry.ImgUrl = cartEntity.ImgUrl;
                    // Image paths are collected for copying for every channel except stones, and
                    // blank ImgUrl and MarkImgUrl values are skipped.
                    if (EnumChannel.StoneId != cartEntity.ChannelId && !string.IsNullOrWhiteSpace(cartEntity.ImgUrl))
                    {
                        imgList.Add(cartEntity.ImgUrl);
                    }
                    orderEntry.Barcode = cartEntity.Barcode;
                    orderEntry.FactoryId = cartEntity.FactoryId;
                    orderEntry.ChannelId = cartEntity.ChannelId;
                    orderEntry.GoldTypeItemId = cartEntity.GoldTypeItemId;
                    orderEntry.CategoryId = cartEntity.CategoryId;
                    orderEntry.GoldWeight = cartEntity.GoldWeight == null ? 0 : cartEntity.GoldWeight;
                    orderEntry.GoldWeightB = cartEntity.GoldWeightB == null ? 0 : cartEntity.GoldWeightB;
                    orderEntry.Size = cartEntity.Size;
                    orderEntry.MarkNum = cartEntity.MarkNum;
                    orderEntry.MarkImgUrl = cartEntity.MarkImgUrl;
                    if (EnumChannel.StoneId != cartEntity.ChannelId && !string.IsNullOrWhiteSpace(cartEntity.MarkImgUrl))
                    {
                        imgList.Add(cartEntity.MarkImgUrl);
                    }
                    orderEntry.Parameter = cartEntity.Parameter;
                    orderEntry.GoodsData = cartEntity.GoodsData;
                    // Gold-channel entries add the product image to MarkImgUrl after a comma, so a
                    // null MarkImgUrl yields a value that starts with a comma.
                    if (cartEntity.ChannelId == EnumChannel.GoldId)
                    {
                        var pro = cartEntity.GoodsData.ToObject<ResClientFactoryGetProductEntity>();
                        // A path containing ".com" is treated as a full URL: both fixed host
                        // prefixes are removed and everything from '?' on is dropped. One prefix
                        // followed by "p/1.jpg?v=2" becomes "p/1.jpg", which is both stored and
                        // copied.
                        if (pro.ImgUrl.Contains(".com"))
                        {
                            var urlList = pro.ImgUrl.Replace("https://imgdata.oss.example/", "").Replace("https://idata.example/", "").Split('?');
                            orderEntry.MarkImgUrl += "," + urlList[0];
                            imgList.Add(urlList[0]);
                        }
                        else
                        {
                            orderEntry.MarkImgUrl += "," + pro.ImgUrl;
                            imgList.Add(pro.ImgUrl);
                        }
                    }
                    orderEntry.StockData = cartEntity.StockData;
                    orderEntry.UserData = cartEntity.UserData;
                    orderEntry.SupplyPrice = cartEntity.SupplyPrice == null ? 0 : cartEntity.SupplyPrice;
                    // Null quantities and prices become 0, so such an entry adds nothing to the
                    // quantity or weight totals.
                    orderEntry.Quantity = cartEntity.Quantity == null ? 0 : cartEntity.Quantity.Value;
                    orderEntry.Price = cartEntity.Price == null ? 0 : cartEntity.Price;
                    orderEntry.EnterprisePrice = cartEntity.EnterprisePrice == null ? 0 : cartEntity.EnterprisePrice;
                    orderEntry.AgentPrice = cartEntity.AgentPrice == null ? 0 : cartEntity.AgentPrice;
                    orderEntry.Description = cartEntity.Message;
                    TotalQuantity += orderEntry.Quantity;
                    // Gold weights are weighted by quantity, because the multiplication belongs to
                    // the non-null branch of the conditional. Example: GoldWeight 3.5 with
                    // Quantity 2 and GoldWeight 2 with Quantity 1 give TotalQuantity 3 and
                    // TotalGoldWeight 9.
                    TotalGoldWeight += orderEntry.GoldWeight == null ? 0 : orderEntry.GoldWeight.Value * orderEntry.Quantity;
                    TotalGoldWeightB += orderEntry.GoldWeightB == null ? 0 : orderEntry.GoldWeightB.Value * orderEntry.Quantity;
                    orderEntryList.Add(orderEntry);
                }
                try
                {
                    // Copying starts only after every cart has passed its checks. Each collected
                    // key is copied from bucket zbsdata to bucket zbsorder under the same name,
                    // and the first failure returns null with the exception text added to the
                    // message.
                    foreach (var item in imgList)
                    {
                        AliyunOSS.CopyObect("zbsdata", item, "zbsorder", item);
                    }
                }
                catch (Exception ex)
                {
                    stringOutMsg = "图片未找到，备份阿里云服务器zbsdata至zbsorder" + ex.Message;
                    return null;
                }
                return orderEntryList;
            }
            // A null order entity returns null, with stringOutMsg still empty and all totals 0.
            return null;
        }

        /// <summary>
        /// 请求转换--物流信息
        /// </summary>
        public static OrderExpressEntity ReqToOrderExpress(ReqClientOrderExpressEntity data)
        {
            // Null input gives null. Otherwise an empty OrderExpressId creates a new express
            // record, and a non-empty one marks that id for modification.
            if (data != null)
            {
                OrderExpressEntity entity = new OrderExpressEntity();
                if (string.IsNullOrEmpty(data.OrderExpressId))
                {
                    entity.Create();
                }
                else
                {
                    entity.Modify(data.OrderExpressId);
                }
                // Whichever branch ran, the same four express fields are copied from the nested
                // OrderExpress block.
                entity.ExpressId = data.OrderExpress.ExpressId;
                entity.ExpressName = data.OrderExpress.ExpressName;
                entity.ExpressNo = data.OrderExpress.ExpressNo;
                entity.ExpressFee = data.OrderExpress.ExpressFee;
                return entity;
            }
            return null;
        }

        /// <summary>
        /// 响应转换--客户基本信息，工厂基本信息
        /// </summary>
        /// <param name="manageIdA"></param>
        /// <param name="BrandId"></param>
        /// <returns></returns>
        public static ResClientBaseEntity ResToGetBaseDataNew(string manageIdA, string BrandId)
        {
            // All factory lookups are keyed by manageIdA; only the brand channel list uses
            // BrandId.
            IEnumerable<FactoryContactEntity> FactoryContactList = new FactoryContactBLL().GetList(manageIdA);
            IEnumerable<FactoryProductGoldTypeItemEntity> FactoryProductGoldTypeItemList = new FactoryProductGoldTypeItemBLL().GetList(manageIdA, null);
            IEnumerable<FactoryProductTagEntity> FactoryProductTagList = new FactoryProductTagBLL().GetList(manageIdA);
            IEnumerable<CustomerRemarkEntity> CustomerRemarkList = new CustomerRemarkBLL().GetList(manageIdA);
            IEnumerable<FactoryProductChannelEntity> FactoryProductChannelList = new FactoryProductChannelBLL().GetList(manageIdA, null);
            IEnumerable<CustomerBrandChannelEntity> CustomerBrandChannelList = new CustomerBrandChannelBLL().GetList(BrandId);
            // When the brand defines channels, matching factory channels are renamed in place. A
            // non-blank ChannelAliasName wins, otherwise the brand channel's ChannelName is used,
            // and channels the brand lacks keep their names.
            if (CustomerBrandChannelList != null && CustomerBrandChannelList.Count() > 0)
            {
                foreach (FactoryProductChannelEntity item in FactoryProductChannelList)
                {
                    CustomerBrandChannelEntity currentCustomerBrandChannelEntity = CustomerBrandChannelList.FirstOrDefault(p => p.ChannelId == item.ChannelId);
                    if (currentCustomerBrandChannelEntity != null)
                    {
                        item.ChannelName = string.IsNullOrWhiteSpace(currentCustomerBrandChannelEntity.ChannelAliasName) ? currentCustomerBrandChannelEntity.ChannelName : currentCustomerBrandChannelEntity.ChannelAliasName;
                    }
                }
            }
            // The renamed channel list and the other lookups go into ResToGetBaseData, with the
            // null and false arguments passed as they stand.
            ResClientBaseEntity entity = ResToGetBaseData(FactoryContactList, FactoryProductChannelList, FactoryProductGoldTypeItemList, null, FactoryProductTagList, CustomerRemarkList,false);
            CategoryBLL categoryBLL = new CategoryBLL();
            IEnumerable<CategoryEntity> list = categoryBLL.GetList("");
            // Categories are attached after the base entity is built. entity.Category becomes an
            // empty list when the category lookup returns null.
            List<Category> Category = new List<Category>();
            if (list != null)
            {
                List<string> listExt = new List<string>();
                foreach (CategoryEntity pCategoryEntity in list)
                {
                    // Duplicate CategoryIds are dropped and the first occurrence is kept, and a
                    // null SortCode becomes 0. Example: ids "c1", "c2", "c1" yield two categories.
                    if (!listExt.Contains(pCategoryEntity.CategoryId))
                    {
                        listExt.Add(pCategoryEntity.CategoryId);
                        Category pCategory = new Category();
                        pCategory.CategoryId = pCategoryEntity.CategoryId;
                        pCategory.CategoryName = pCategoryEntity.CategoryName;
                        pCategory.ParentId = pCategoryEntity.ParentId;
                        pCategory.SortCode = pCategoryEntity.SortCode == null ? 0 : pCategoryEntity.SortCode.Value;
                        Category.Add(pCategory);
                    }
                }
            }
            entity.Category = Category;
            return entity;
        }
    }
}
