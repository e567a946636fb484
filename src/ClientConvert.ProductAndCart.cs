/*
 * Converts product, spec and cart records from the business layer into client response entities,
 * building OSS image links along the way. ResToGetProduct maps one product and calls
 * GetImageAlbumsList and GetTagAlbumsList, which query their own BLLs; a watermark string worked
 * out for the product is passed to the album builder. ResToGetListCart makes one group per gold
 * type and channel pair and fills each through GetCartData, which also returns summed quantity and
 * weights through out parameters. For one brand, selected groups are then folded into a single
 * group. Image links are made by joining aliossUrl, or a stored full URL, with the path and an
 * OssImage style suffix.
 */
using LeaRun.Application.Busines.CustomerManage;
using LeaRun.Application.Busines.ProductManage;
using LeaRun.Application.Busines.SystemManage;
using LeaRun.Application.Code;
using LeaRun.Application.Entity.CustomerManage;
using LeaRun.Application.Entity.ProductManage;
using LeaRun.Application.WCF.Entity;
using LeaRun.Application.WCF.Entity.AliOss;
using LeaRun.Application.WCF.Entity.Client;
using LeaRun.Application.WCF.Entity.ClientCrm;
using LeaRun.Application.WCF.Entity.ClientOrder;
using LeaRun.Application.WCF.Entity.ClientUser;
using LeaRun.Application.WCF.Entity.ManageBase;
using LeaRun.Application.WCF.Entity.ManageDecoration;
using LeaRun.Application.WCF.Entity.ManageUser;
using LeaRun.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EVRADOR.ConvertObject
{
    public partial class ClientConvert
    {
        #region  Product
        /// <summary>
        /// 转化成款式材质类型集
        /// </summary>
        /// <param name="GoodsList"></param>
        /// <returns></returns>
        public static List<ResClientGoodsSpecEntity> ResToGetProductSpec(IEnumerable<GoodsSpecEntity> GoodsList, string ProductId)
        {
            // A null or empty GoodsList gives an empty list, never null, so callers can always
            // enumerate the result.
            List<ResClientGoodsSpecEntity> list = new List<ResClientGoodsSpecEntity>();
            if (GoodsList != null && GoodsList.Count() > 0)
            {
                foreach (var item in GoodsList)
                {
                    ResClientGoodsSpecEntity spec = new ResClientGoodsSpecEntity();
                    spec.GoodsSpecId = item.GoodsSpecId;
                    spec.ProductId = item.ProductId;
                    spec.SpecName = item.SpecName;
                    // The 150 thumbnail style is appended only when there is a SpecImgUrl.
                    if (!string.IsNullOrEmpty(item.SpecImgUrl))
                    {
                        // The relative path is placed between the OSS base address and the style
                        // suffix. An empty SpecImgUrl leaves the property unset rather than
                        // producing a bare base address.
                        spec.SpecImgUrl = aliossUrl + item.SpecImgUrl + OssImage.i150;
                    }
                    // A missing SortCode becomes 0, so specs without one take the value 0 in any
                    // ordering.
                    spec.SortCode = item.SortCode.HasValue ? item.SortCode.Value : 0;
                    spec.CreateDate = CommonMethod.DateToString(item.CreateDate);

                    // SelectMark flags the spec that belongs to the requested ProductId. Example:
                    // with three sibling specs and ProductId equal to the second one's, the marks
                    // come out 0, 1, 0.
                    if (item.ProductId == ProductId)
                    {
                        spec.SelectMark = 1;
                    }
                    else
                    {
                        spec.SelectMark = 0;
                    }
                    list.Add(spec);
                }
            }
            return list;
        }

        /// <summary>
        /// Product数据对象转化
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static ResClientFactoryGetProductEntity ResToGetProduct(ProductMainEntity data, ReqClientGetProductListEntity dataList)
        {
            // A null product gives null instead of an empty entity. dataList is only read for
            // manageId and device.
            if (data != null)
            {
                // Each nullable numeric field below falls back to 0 when it has no value, so the
                // client never receives nulls for them.
                ResClientFactoryGetProductEntity entity = ResClientFactoryGetProductEntity.GetEntity();
                entity.FactoryId = data.FactoryId;
                entity.ChannelId = data.ChannelId;
                entity.CategoryId = data.CategoryId;
                entity.GoldTypeItemId = data.GoldTypeItemId;
                entity.GoodsNo = data.GoodsNo;
                entity.Title = data.Title;
                entity.Content = data.Content;
                entity.Fee = data.Fee.HasValue ? data.Fee.Value : 0;
                entity.AddFee = data.AddFee.HasValue ? data.AddFee.Value : 0;
                entity.FeeUnit = data.FeeUnit;
                entity.GoldWeight = data.GoldWeight.HasValue ? data.GoldWeight.Value : 0;
                entity.GoldWeightB = data.GoldWeightB.HasValue ? data.GoldWeightB.Value : 0;
                entity.SortCode = data.SortCode.HasValue ? data.SortCode.Value : 0;
                entity.TopMark = data.TopMark.HasValue ? data.TopMark.Value : 0;
                entity.NewMark = data.NewMark.HasValue ? data.NewMark.Value : 0;
                entity.FineMark = data.FineMark.HasValue ? data.FineMark.Value : 0;
                entity.SpecialMark = data.SpecialMark.HasValue ? data.SpecialMark.Value : 0;
                entity.Size = data.Size;
                entity.DownDay = data.DownDay.HasValue ? data.DownDay.Value : 0;
                if (!string.IsNullOrWhiteSpace(data.ImgUrl))
                {
                    // The default large style is i2000. Products in the GoldId channel use the
                    // smaller i1000 style instead.
                    string attr = OssImage.i2000;
                    if (data.ChannelId == EnumChannel.GoldId)
                    {
                        attr = OssImage.i1000;
                    }
                    //支持带三方域名图片
                    if (!data.ImgUrl.Contains(".com"))
                    {
                        // A path without ".com" is treated as relative and prefixed with
                        // aliossUrl. Otherwise it is taken as a full URL, and only the style
                        // suffix is appended.
                        entity.ImgUrl = aliossUrl + data.ImgUrl + attr;
                    }
                    else
                    {
                        entity.ImgUrl = data.ImgUrl + attr;
                    }
                }
                entity.ZhaiYao = data.ZhaiYao;
                entity.CounterId = data.CounterId;
                entity.CreateDate = CommonMethod.DateToString(data.CreateDate);
                // ProductId is copied from data only when the entity from GetEntity has none yet.
                // Album and tag lookups below key on entity.ProductId, so this must run before
                // them.
                if (string.IsNullOrWhiteSpace(entity.ProductId))
                {
                    entity.ProductId = data.ProductId;
                }
                // waterMark stays empty unless all three checks pass: BookId channel,
                // WatermarkMark of 1 on the product, and PicturetagMark of 1 on the top customer
                // for dataList.manageId.
                string waterMark = string.Empty;
                //图片加水印
                if (data.ChannelId == EnumChannel.BookId)
                {
                    if (data.WatermarkMark == 1)
                    {
                        //查询是否需要加水印
                        CustomerEntity cus = new CustomerBLL().GetTopEntity(dataList.manageId);
                        if (cus != null)
                        {
                            if (cus.PicturetagMark == 1)
                            {//加水印条件都符合
                                string url = data.FactoryId + "/0000/" + data.ProductId + ".png" + "?x-oss-process=image/resize,P_25";
                                // The replacements turn standard Base64 into its URL-safe form, so
                                // the encoded path can sit inside the OSS processing parameter
                                // without breaking the link.
                                string waterMarkValue = Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(url)).Replace("+", "-").Replace("/", "_");
                                // waterMark is appended to the large image link only, after
                                // OssImage.i1000, so it adds one more step to that processing
                                // chain; the thumbnail stays unmarked.
                                waterMark = "/watermark,image_" + waterMarkValue + ",g_se,x_0,y_0";
                            }
                        }
                    }
                }
                // Album links are built per device, and the watermark, if any, is applied only to
                // the large image.
                entity.ImageAlbums = GetImageAlbumsList(entity.ProductId, dataList.device, waterMark);
                entity.TagAlbums = GetTagAlbumsList(entity.ProductId);
                //处理库存
                int cartNum = data.BookQuantity.HasValue ? data.BookQuantity.Value : 0;
                entity.StockQuantity = (data.StockQuantity.HasValue ? data.StockQuantity.Value - cartNum : 0);
                // Convert.ToInt32 turns the nullable price into a whole number, and a missing
                // price becomes 0.
                entity.Price = data.Price.HasValue ? Convert.ToInt32(data.Price.Value) : 0;
                entity.Unit = data.Unit;
                // The client's ReserveDay comes from the product's CycleDay.
                entity.ReserveDay = data.CycleDay.HasValue ? data.CycleDay.Value : 0;
                return entity;
            }
            return null;
        }
        private static List<ImageAlbums> GetImageAlbumsList(string productId, int device = 0, string key = null)
        {
            ImageAlbumsBLL bll = new ImageAlbumsBLL();
            // A null result from the BLL makes this method return null, not an empty list. Callers
            // therefore see null and empty as two different cases.
            IEnumerable<ImageAlbumsEntity> list = bll.GetList(productId);
            if (list != null)
            {
                List<ImageAlbums> imglist = new List<ImageAlbums>();
                foreach (var item in list)
                {
                    var entity = new ImageAlbums();
                    // key is appended after the i1000 style. With an empty key the link ends at
                    // i1000.
                    entity.OriginalPath = aliossUrl + item.OriginalPath + OssImage.i1000 + key;
                    // The thumbnail uses the same source path with a style picked by
                    // OssImage.GetOssImageByDevice for the device code.
                    entity.ThumbPath = aliossUrl + item.OriginalPath + OssImage.GetOssImageByDevice(device);
                    imglist.Add(entity);
                }
                return imglist;
            }
            return null;
        }
        private static List<TagAlbums> GetTagAlbumsList(string productId)
        {
            var tagAlbumsBll = new TagAlbumsBLL();
            var tagAlbumsList = tagAlbumsBll.GetList(productId);
            if (tagAlbumsList != null)
            {
                List<TagAlbums> List = new List<TagAlbums>();
                var tagItemBll = new TagItemBLL();
                // Tag items are loaded once with an empty filter and matched in memory for each
                // album row, instead of querying once per album.
                var tagitemlist = tagItemBll.GetList("");
                foreach (var item in tagAlbumsList)
                {
                    // Album rows whose TagItemId has no matching tag item are dropped. Example:
                    // three album rows with two matches give a list of two.
                    var tagitem = tagitemlist.FirstOrDefault(p => p.TagItemId == item.TagItemId);
                    if (tagitem != null)
                    {
                        var entity = new TagAlbums();
                        entity.TagId = tagitem.TagId;
                        entity.TagItemId = tagitem.TagItemId;
                        List.Add(entity);
                    }
                }
                return List;
            }
            return null;
        }
        #endregion

        #region 购物车  Cart
        /// <summary>
        /// 转化成购物车数据集
        /// </summary>
        /// <returns></returns>
        public static List<ResClientGetListCartEntity> ResToGetListCart(
            IEnumerable<CartEntityExt> listGroupBy, IEnumerable<FlyCartEntity> list, ReqClientEditListCutEntity data)
        {
            // The customer is resolved once from manageId. Its TimeOpenMark and BrandId decide
            // every group's closed-day check and the merge below.
            var topCustomerId = CommonMethod.GetTopCustomerId(data.manageId);
            var customerEntity = CommonMethod.GetCustomer(topCustomerId);
            List<ResClientGetListCartEntity> cartGroups = new List<ResClientGetListCartEntity>();
            // Each row of listGroupBy becomes one group, even when list is null. In that case the
            // group is added without CartData or totals.
            foreach (CartEntityExt item in listGroupBy)
            {
                ResClientGetListCartEntity cartGroup = ResClientGetListCartEntity.GetEntity();
                cartGroup.GoldTypeItemId = item.GoldTypeItemId;
                cartGroup.GoldTypeItemName = item.GoldTypeItemName;
                cartGroup.ChannelId = item.ChannelId;
                cartGroup.ChannelName = item.ChannelName;
                bool boolNotOpen = false;
                if (list != null)
                {
                    // stringMsg is filled by GetCustomerIsNotOpen only when the store is closed
                    // for the channel. It is passed on so every cart in the group carries that
                    // message.
                    string stringMsg = "";
                    //检查是否门店休息日
                    if (customerEntity.TimeOpenMark == 1)
                    {
                        if (CommonMethod.GetCustomerIsNotOpen(topCustomerId, item.ChannelId, out stringMsg))
                        {
                            boolNotOpen = true;
                        }
                    }

                    // Cart rows are matched to the group on both GoldTypeItemId and ChannelId.
                    // Rows whose pair has no group in listGroupBy appear nowhere in the result.
                    var groupCarts = list.Where(p => p.GoldTypeItemId == item.GoldTypeItemId && p.ChannelId == item.ChannelId);
                    int Quantity;
                    decimal GoldWeight;
                    decimal GoldWeightB;
                    // GetCartData returns the cart items and gives the group totals back through
                    // out parameters, so no second pass over the carts is needed.
                    cartGroup.CartData = GetCartData(groupCarts, boolNotOpen, stringMsg, data, out Quantity, out GoldWeight, out GoldWeightB);
                    cartGroup.Quantity = Quantity;
                    cartGroup.GoldWeight = GoldWeight;
                    cartGroup.GoldWeightB = GoldWeightB;
                }
                cartGroups.Add(cartGroup);
            }
            //处理 黄金材质足金925 修改为足金999
            if (customerEntity.BrandId == "971ca80a-ca1a-4813-beff-35ad07ee5567")
            {
                // Groups are rebuilt into a new list: Inlay2Id groups whose gold type is one of
                // the three listed ids are pulled out, and all other groups keep their order.
                List<ResClientGetListCartEntity> mergedCartGroups = new List<ResClientGetListCartEntity>();
                List<CartData> CartDataAdd = new List<CartData>();
                int intQuantity = 0;
                decimal GoldWeight = 0;
                decimal GoldWeightB = 0;
                foreach (var cartGroup in cartGroups)
                {
                    if (cartGroup.GoldTypeItemId == "93ba8aac-5f13-4d3c-8e41-448189de4f12" || cartGroup.GoldTypeItemId == "8250b4b5-4547-45e1-abb3-197ce2c93bc9" || cartGroup.GoldTypeItemId == "757a4843-cb4e-4790-ad3e-df9bc762fce9")
                    {
                        if (cartGroup.ChannelId == EnumChannel.Inlay2Id)
                        {
                            //计件成品
                            CartDataAdd.AddRange(cartGroup.CartData);
                            // Totals of the removed groups are summed so the merged group reports
                            // the same quantity and weights as the groups it replaces.
                            intQuantity += cartGroup.Quantity;
                            GoldWeight += cartGroup.GoldWeight;
                            GoldWeightB += cartGroup.GoldWeightB;
                            continue;
                        }
                    }
                    mergedCartGroups.Add(cartGroup);
                }
                //处理计件成品
                if (CartDataAdd.Count > 0)
                {
                    // The channel name comes from the first group in the Inlay2Id channel of any
                    // gold type. The fixed label is used only when no such group exists.
                    var channelGroup = cartGroups.FirstOrDefault(p => p.ChannelId == EnumChannel.Inlay2Id);
                    var cartEntity = new ResClientGetListCartEntity();
                    cartEntity.GoldTypeItemId = "93ba8aac-5f13-4d3c-8e41-448189de4f12";
                    cartEntity.GoldTypeItemName = "足金999";
                    cartEntity.ChannelId = EnumChannel.Inlay2Id;
                    cartEntity.ChannelName = channelGroup == null ? "计件成品" : channelGroup.ChannelName;
                    cartEntity.CartData = CartDataAdd;
                    cartEntity.Quantity = intQuantity;
                    cartEntity.GoldWeight = GoldWeight;
                    cartEntity.GoldWeightB = GoldWeightB;
                    // The merged group is appended last, so it moves to the end of the list
                    // whatever position its source groups had.
                    mergedCartGroups.Add(cartEntity);
                }
                cartGroups = mergedCartGroups;
            }
            return cartGroups;

        }
        private static List<CartData> GetCartData(IEnumerable<FlyCartEntity> list, bool boolNotOpen, string stringMsg, ReqClientEditListCutEntity data,
            out int intQuantity, out decimal GoldWeight, out decimal GoldWeightB)
        {
            List<CartData> cartDatalist = new List<CartData>();
            // The out totals start at zero, so an empty cart sequence gives an empty list with
            // zero quantity and weights.
            intQuantity = 0;
            GoldWeight = 0;
            GoldWeightB = 0;
            foreach (var cart in list)
            {
                CartData cartData = new CartData();
                cartData.MarkCoordinate = cart.MarkCoordinate;
                cartData.CartId = cart.CartId;
                cartData.Title = cart.Title;
                cartData.ProductId = cart.ProductId;
                cartData.GoodsNo = cart.GoodsNo;
                string attrs = OssImage.i1000;
                //处理图片
                if (cart.ChannelId == EnumChannel.StoneId)
                {
                    // StoneId images use aliossManageUrl without any style suffix or empty check,
                    // and ProductImgUrl is not set for them.
                    cartData.ImgUrl = aliossManageUrl + cart.ImgUrl;
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(cart.ImgUrl))
                    {
                        // Paths containing ".com" count as full URLs and get only the i1000
                        // suffix. Other paths are prefixed with aliossUrl first. ProductImgUrl
                        // follows the same rule below.
                        if (!cart.ImgUrl.Contains(".com"))
                        {
                            cartData.ImgUrl = aliossUrl + cart.ImgUrl + attrs;
                        }
                        else
                        {
                            cartData.ImgUrl = cart.ImgUrl + attrs;
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(cart.ProductImgUrl))
                    {
                        if (!cart.ProductImgUrl.Contains(".com"))
                        {
                            cartData.ProductImgUrl = aliossUrl + cart.ProductImgUrl + attrs;
                        }
                        else
                        {
                            cartData.ProductImgUrl = cart.ProductImgUrl + attrs;
                        }
                    }
                }
                cartData.FactoryId = cart.FactoryId;
                cartData.FactoryName = cart.FactoryName;
                cartData.MarkNum = cart.MarkNum;
                cartData.MarkImgUrl = cart.MarkImgUrl;
                cartData.Quantity = cart.Quantity.HasValue ? cart.Quantity.Value : 0;
                cartData.Message = cart.Message;
                cartData.Parameter = cart.Parameter;
                cartData.CreateDate = CommonMethod.DateToString(cart.CreateDate);
                cartData.ModifyDate = CommonMethod.DateToString(cart.ModifyDate);
                // EnabledMark is 1 for usable, 0 for unavailable with a reason in EnabledMsg, and
                // 2 for usable with a warning, as the branches below set it.
                cartData.EnabledMark = 1;
                // A closed store takes precedence over every channel check, so for those carts no
                // stock or diamond lookups are made.
                if (boolNotOpen)
                {
                    cartData.EnabledMark = 0;
                    cartData.EnabledMsg = stringMsg;
                }
                else if (cart.ChannelId == EnumChannel.Inlay2Id)//镶嵌
                {
                    if (cart.StockData != null)
                    {
                        // For Inlay2Id carts, Fee and AddFee come from the stored stock snapshot
                        // when one exists, not from the product.
                        var stockKT = cart.StockData.ToObject<ResClientGetListKTStockEntity>();
                        cartData.Fee = stockKT.FeePrice;
                        cartData.AddFee = stockKT.OtherPrice;
                    }
                    var stocklist = new StockBLL().GetList(cart.FactoryId, cart.Barcode, 1);
                    if (stocklist != null && stocklist.Count() > 0)
                    {
                        // A stock row still exists, so the item is usable. After 21 hours the
                        // message shows an expiry time one day after CreateDate. Example: created
                        // at 10:00, read 21.5 hours later, EnabledMark becomes 2 and the message
                        // gives 10:00 the next day.
                        TimeSpan? timeSpan = DateTime.Now - cart.CreateDate;
                        if (timeSpan.Value.TotalHours > 21)//超过21小时提示过期
                        {
                            cartData.EnabledMark = 2;
                            cartData.EnabledMsg = "【计件成品】" + cart.CreateDate.Value.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss") + "即将失效！";
                        }
                    }
                    else
                    {
                        // No matching stock row is taken to mean the piece has been sold, so the
                        // cart item is disabled.
                        cartData.EnabledMark = 0;
                        cartData.EnabledMsg = "当前计件成品已销售。";
                    }
                }
                else if (cart.ChannelId == EnumChannel.RingId)//空托现货戒指
                {
                    var stocklist = new StockBLL().GetList(cart.FactoryId, cart.Barcode, 2);
                    // Three outcomes: a null stock list means sold, an empty list means taken off
                    // sale, and a first row whose Status is not 1 means reserved. Otherwise
                    // EnabledMark stays 1.
                    if (stocklist != null)
                    {
                        var stockEntity = stocklist.FirstOrDefault();
                        if (stockEntity == null)
                        {
                            cartData.EnabledMark = 0;
                            cartData.EnabledMsg = "当前空托现货已下架。";
                        }
                        else if (stockEntity.Status != 1)
                        {
                            cartData.EnabledMark = 0;
                            cartData.EnabledMsg = "当前商品已预定。";
                        }
                    }
                    else
                    {
                        cartData.EnabledMark = 0;
                        cartData.EnabledMsg = "当前空托现货已销售。";
                    }
                }
                else if (cart.ChannelId == EnumChannel.StoneId)//裸钻现货
                {
                    DiamondBLL diamondbll = new DiamondBLL();
                    // The diamond is looked up by the cart's ProductId. No row means sold, and a
                    // Status other than 1 means reserved.
                    var diamondEntity = diamondbll.GetEntity(cart.ProductId);
                    if (diamondEntity != null)
                    {
                        if (diamondEntity.Status != 1)
                        {
                            cartData.EnabledMark = 0;
                            cartData.EnabledMsg = "当前商品已预定。";
                        }
                    }
                    else
                    {
                        cartData.EnabledMark = 0;
                        cartData.EnabledMsg = "当前裸石现货已销售。";
                    }
                }
                else if (cart.ChannelId == EnumChannel.StoneId)//彩钻现货
                {
                    DiamondBLL diamondbll = new DiamondBLL();
                    var diamondEntity = diamondbll.GetEntity(cart.ProductId);
                    if (diamondEntity != null)
                    {
                        if (diamondEntity.Status != 1)
                        {
                            cartData.EnabledMark = 0;
                            cartData.EnabledMsg = "当前商品已预定。";
                        }
                    }
                    else
                    {
                        cartData.EnabledMark = 0;
                        cartData.EnabledMsg = "当前裸石现货已销售。";
                    }
                }
                else if (cart.ChannelId == EnumChannel.Inlay2Id)//镶嵌
                {
                }
                else
                {
                    // Channels without a live check keep the mark and message stored on the cart,
                    // with a missing mark counted as usable.
                    cartData.EnabledMark = cart.EnabledMark.HasValue ? cart.EnabledMark.Value : 1;
                    cartData.EnabledMsg = cart.EnabledMsg;
                }
                // Price is the cart's stored price, with a missing value becoming 0.
                cartData.Price = cart.Price.HasValue ? cart.Price.Value : 0;
                //App端钻石对象转化
                if (data.device == (int)DeviceType.OMS)
                {
                    // Only OMS requests get the diamond snapshot. Any exception during conversion
                    // leaves DiamondStockData null instead of failing the whole cart list.
                    try
                    {
                        cartData.DiamondStockData = cart.StockData.ToObject<ResClientGetListDiamondEntity>();
                    }
                    catch (Exception)
                    {
                        cartData.DiamondStockData = null;
                    }
                }
                //添加列表
                cartDatalist.Add(cartData);
                //计算总数量和重量
                intQuantity = intQuantity + cartData.Quantity;
                // Weights are per piece, so they are multiplied by quantity. Example: GoldWeight
                // 3.5 and Quantity 2 add 7.0. A missing weight adds nothing, while the cart's
                // quantity is still counted.
                GoldWeight = GoldWeight + (cart.GoldWeight.HasValue ? (cart.GoldWeight.Value * cartData.Quantity) : 0);
                GoldWeightB = GoldWeightB + (cart.GoldWeightB.HasValue ? (cart.GoldWeightB.Value * cartData.Quantity) : 0);
            }
            return cartDatalist;
        }

        #endregion


    }
}
