/*
 * Converts stored customer data into client response objects, and client cart requests into cart
 * entities. GetAuthorizeList turns permission rows into one entry per navigation name.
 * ResToGetBrand and ResToGetListAddress copy brand, channel and address records field by field,
 * filling defaults for missing images, sort codes and flags. ReqToCart walks each requested
 * product and branches on its channel id. It parses the JSON in StockData or GoodsData, checks
 * stock, the cart and catalog records through the business classes, then builds each cart line's
 * title, prices and parameter text. The methods return null rather than an empty list when their
 * source is null, and ReqToCart also returns null with a message at the first failing product.
 */
using LeaRun.Application.WCF.Entity;
using LeaRun.Application.WCF.Entity.Client;
using LeaRun.Application.WCF.Entity.ClientUser;
using LeaRun.Util;
using System;
using System.Collections.Generic;
using LeaRun.Application.Busines.CustomerManage;
using LeaRun.Application.Busines.ProductManage;
using LeaRun.Application.Entity.CustomerManage;
using LeaRun.Application.Entity.ProductManage;
using System.Linq;
using LeaRun.Application.WCF.Entity.Product;

namespace EVRADOR.ConvertObject
{
    /// <summary>
    /// 对象转换类
    /// </summary>
    public partial class ClientConvert
    {
        #region 权限转换对象

        /// <summary>
        /// 获取权限对象
        /// </summary>
        /// <param name="GroupId"></param>
        /// <returns></returns>
        private static List<LeaRun.Application.WCF.Entity.Authorize> GetAuthorizeList(string GroupId)
        {
            // A null result from the business layer is passed on as null, so callers must tell "no
            // data" (null) apart from "no matching rows" (an empty list).
            var result = new CustomerAuthorizeBLL().GetList(GroupId);
            if (result != null)
            {
                List<LeaRun.Application.WCF.Entity.Authorize> list = new List<LeaRun.Application.WCF.Entity.Authorize>();
                // Starting from an empty name means that leading rows whose NavName is also empty
                // are skipped, because they match this initial value.
                string NavName = "";
                foreach (var item in result)
                {
                    // Only the first row of each run of consecutive rows with the same NavName
                    // produces an entry, and later rows in that run are ignored together with
                    // their ActionType. The result depends on the business layer returning rows
                    // grouped by name.
                    if (NavName != item.NavName)
                    {
                        NavName = item.NavName;
                        LeaRun.Application.WCF.Entity.Authorize entity = new LeaRun.Application.WCF.Entity.Authorize();
                        entity.NavName = item.NavName;
                        // The comma-separated action string becomes a list, so "add,edit" gives
                        // ["add","edit"] and an empty string gives a single empty element.
                        entity.ActionType = item.ActionType.Split(',').ToList();
                        list.Add(entity);
                    }
                }
                return list;
            }
            return null;
        }

        #endregion

        #region 辅助接口

        #region 获取品牌接口

        /// <summary>
        ///  请求获取品牌接口请求
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static ResClientGetBrandEntity ResToGetBrand(CustomerBrandEntity data, IEnumerable<CustomerBrandChannelEntity> brandChannelList)
        {
            if (data != null)
            {
                // The configured base address is read on every call and prefixed directly to the
                // brand id, with no separator added.
                string url = Config.GetValue("BrandUrl");

                ResClientGetBrandEntity entity = ResClientGetBrandEntity.GetEntity();
                entity.BrandId = data.BrandId;
                entity.BrandName = data.BrandName;
                entity.LogoImg = data.LogoImg;
                entity.IntroduceContentWide = data.IntroduceContentWide;
                entity.IntroduceContentNarrow = data.IntroduceContentNarrow;
                entity.ModuleAImg = data.ModuleAImg;
                entity.ModuleBImg = data.ModuleBImg;
                entity.ModuleCImg = data.ModuleCImg;
                entity.ModuleDImg = data.ModuleDImg;
                entity.ModuleEImg = data.ModuleEImg;
                // The wide and narrow introduction URLs are the same value, for example base "X/"
                // and brand "B1" both give "X/B1".
                entity.IntroduceContentWideUrl = url + data.BrandId;
                entity.IntroduceContentNarrowUrl = url + data.BrandId;

                // Channels are attached only when at least one exists, so with a null or empty
                // channel list the response keeps whatever Channel value GetEntity gave it.
                if (brandChannelList != null && brandChannelList.Count() > 0)
                {
                    List<BrandChannel> channelList = new List<BrandChannel>();
                    foreach (var item in brandChannelList)
                    {
                        BrandChannel channelEntity = new BrandChannel();
                        channelEntity.ChannelId = item.ChannelId;
                        // An alias name, when not blank, replaces the channel's own name in the
                        // response.
                        channelEntity.ChannelName = string.IsNullOrWhiteSpace(item.ChannelAliasName) ? item.ChannelName : item.ChannelAliasName;

                        string iphone = "";
                        string ipad = "";
                        string web = "";
                        // Each known channel id has a fixed pair of fallback iPhone and iPad
                        // images. Unknown channels keep empty fallbacks, and the web image never
                        // has a fallback.
                        if (item.ChannelId == EnumChannel.GoldId)
                        {
                            iphone = "http://static-one.example/brandImage/65efb316-c709-459a-9f2b-b62519915bc3.png";
                            ipad = "http://static-two.example/brandImage/701afbc6-af78-4838-89fa-624919332529.jpg";
                        }
                        else if (item.ChannelId == EnumChannel.BookId)
                        {
                            iphone = "http://static-one.example/brandImage/33405181-bbaa-4c95-9328-1547cfba2c27.png";
                            ipad = "http://static-one.example/brandImage/d6ef766f-37eb-4026-903e-ab65846637e8.jpg";
                        }
                        else if (item.ChannelId == EnumChannel.InlayId)
                        {
                            iphone = "http://static-one.example/brandImage/7483c256-2cd3-427c-a055-81977a06a7e9.png";
                            ipad = "http://static-two.example/brandImage/d4466b5f-feed-4c27-bda4-ade82d4220dd.jpg";
                        }
                        else if (item.ChannelId == EnumChannel.Inlay2Id)
                        {
                            iphone = "http://static-one.example/brandImage/324d5ad0-7a7d-40fe-aba2-16b2591ffb8f.png";
                            ipad = "http://static-two.example/brandImage/d4466b5f-feed-4c27-bda4-ade82d4220dd.jpg";
                        }
                        else if (item.ChannelId == EnumChannel.StoneId)
                        {
                            iphone = "http://static-one.example/brandImage/f3e1c934-70c6-4682-8e89-cf09babd24ed.png";
                            ipad = "http://static-one.example/brandImage/2e69a557-2f3c-4299-898f-f00737da6916.jpg";
                        }
                        // A stored image that is null, empty or whitespace falls back to the
                        // channel default chosen above. Otherwise the stored value wins.
                        channelEntity.ImgUrliPhone = string.IsNullOrWhiteSpace(item.ImgUrliPhone) ? iphone : item.ImgUrliPhone;
                        channelEntity.ImgUrliPad = string.IsNullOrWhiteSpace(item.ImgUrliPad) ? ipad : item.ImgUrliPad;
                        channelEntity.ImgUrlWeb = string.IsNullOrWhiteSpace(item.ImgUrlWeb) ? web : item.ImgUrlWeb;
                        // A missing sort code is sent as 0.
                        channelEntity.SortCode = item.SortCode == null ? 0 : item.SortCode.Value;
                        channelList.Add(channelEntity);
                    }
                    entity.Channel = channelList;
                }
                return entity;
            }
            return null;
        }

        #endregion

        #region 获取地址列表

        /// <summary>
        /// 获取地址列表接口转换
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static List<ResClientGetListAddressEntity> ResToGetListAddress(IEnumerable<CustomerAddressEntity> data)
        {
            if (data != null)
            {
                List<ResClientGetListAddressEntity> list = new List<ResClientGetListAddressEntity>();
                foreach (var item in data)
                {
                    // Each address gets a fresh response object, so the output has exactly one
                    // entry per input address, in input order.
                    ResClientGetListAddressEntity entity = ResClientGetListAddressEntity.GetEntity();
                    entity.AddressId = item.AddressId;
                    entity.Contacts = item.Contacts;
                    entity.Mobile = item.Mobile;
                    entity.Tel = item.Tel;
                    entity.Province = item.Province;
                    entity.City = item.City;
                    entity.County = item.County;
                    entity.Street = item.Street;
                    entity.Address = item.Address;
                    // A missing sort code or default mark is sent as 0, so a null DefaultMark
                    // looks the same to the client as an explicit non-default.
                    entity.SortCode = item.SortCode == null ? 0 : item.SortCode.Value;
                    entity.DefaultMark = item.DefaultMark == null ? 0 : item.DefaultMark.Value;
                    // The creation date is formatted by CommonMethod.DateToString, so the client
                    // receives text rather than a date value.
                    entity.CreateDate = CommonMethod.DateToString(item.CreateDate);
                    list.Add(entity);
                }
                return list;
            }
            return null;
        }

        #endregion

        #region 添加购物车

        /// <summary>
        /// 添加购物车
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static List<CartEntity> ReqToCart(ReqClientAddCartEntity data, out string stringOutMsg)
        {
            // An empty message goes with a non-null list. Every failure path sets the message and
            // returns null, which discards lines already built for earlier products.
            stringOutMsg = "";
            // A request with no product list returns null with an empty message, unlike the other
            // failure paths.
            if (data.Products != null)
            {
                List<CartEntity> list = new List<CartEntity>();
                foreach (var item in data.Products)
                {
                    //初始化实体
                    CartEntity entity = new CartEntity();
                    // Create is called before any field is set, so that the entity's own
                    // initialisation runs first.
                    entity.Create();
                    entity.CustomerId = data.manageId;
                    entity.CustomerContactId = data.userId;
                    //客户信息
                    var customer = new CustomerBLL().GetEntity(data.manageId);
                    entity.Quantity = item.Quantity;
                    entity.Message = item.Message;
                    entity.StockData = item.StockData;
                    // The channel id decides every later branch, so a blank one stops the whole
                    // conversion.
                    if (string.IsNullOrWhiteSpace(item.ChannelId))
                    {
                        stringOutMsg = "频道不能为空";
                        return null;
                    }
                    entity.ChannelId = item.ChannelId;
                    #region 针对频道处理

                    #region 裸石

                    // Loose diamonds take all their data from StockData and the diamond record.
                    // They skip the product, category and gold type lookups used by the other
                    // channels.
                    if (item.ChannelId == EnumChannel.StoneId)
                    {
                        var Stock = Json.ToObject<ResClientGetListDiamondEntity>(item.StockData);
                        if (Stock == null)
                        {
                            stringOutMsg = "当前商品裸石对象StockData转换为空";
                            return null;
                        }

                        //查询购物车是不是存在当前裸石
                        var cartsList = new CartBLL().GetList(data.manageId, Stock.DiamondId);
                        if (cartsList != null && cartsList.Count() > 0)
                        {
                            stringOutMsg = "当前裸石已添加至购物车";
                            return null;
                        }
                        entity.FactoryId = Stock.FactoryId;
                        entity.ProductId = Stock.DiamondId;
                        entity.SupplyPrice = Stock.SupplyPrice;
                        entity.EnterprisePrice = Stock.EnterprisePrice;
                        entity.AgentPrice = Stock.AgentPrice;
                        entity.Price = Stock.Price;
                        entity.GoodsNo = Stock.Shape;
                        // The image comes from GetDiamondImageByShape, given the shape and an
                        // empty second argument, and GoodsNo holds the shape as well.
                        entity.ImgUrl = GetDiamondImageByShape(Stock.Shape, "");
                        var diamond = new DiamondBLL().GetEntity(Stock.DiamondId);
                        // The certificate from the stored diamond record serves as the barcode.
                        // The record's Carat must have a value, because .Value is read without a
                        // check.
                        entity.Barcode = diamond.Certificate;
                        // Carat is rounded to three decimals. For example, label "L", shape
                        // "Round", carat 0.50149, clarity "VS1", colour "D" and cut "EX" give "L
                        // Round钻石（0.501ct，VS1，D，EX）".
                        entity.Title = diamond.Label + " " + diamond.Shape
                        + "钻石（" + Math.Round(diamond.Carat.Value, 3) + "ct，" + diamond.Clarity + "，" + diamond.Color + "，" + diamond.Cut + "）";
                        // The parameter line repeats the certificate and lists the remaining
                        // grading fields in a fixed order, with width and depth followed by "%"
                        // and the measurement text at the end.
                        entity.Parameter = "" + diamond.Label + "（" + diamond.Certificate + "）"
                        + Math.Round(diamond.Carat.Value, 3) + "ct，" + diamond.Shape + "，" + diamond.Clarity + "，" + diamond.Color + "，" + diamond.Cut + "，" + diamond.Polish + "，"
                        + diamond.Symmetry + "，" + diamond.Fluorescence + "，" + diamond.Wide + "%，" + diamond.Depth + "%，" + diamond.Meas + "";
                    }
                    #endregion
                    else
                    {
                        // mainStoneWeight is filled only by the ring branch and TotalGoldWeight
                        // only by the Inlay II branch. Each is read later only by its own
                        // channel's parameter text.
                        decimal mainStoneWeight = 0;
                        decimal TotalGoldWeight = 0;

                        // These request values are copied first. The Inlay II and ring branches
                        // then overwrite GoldWeight, and the ring branch also overwrites Size,
                        // with the stock values.
                        entity.MarkCoordinate = item.MarkCoordinate;
                        entity.GoldWeight = item.GoldWeight;
                        entity.GoldWeightB = item.GoldWeightB;
                        entity.Size = item.Size;
                        entity.MarkNum = item.MarkNum;
                        entity.MarkImgUrl = item.MarkImgUrl;
                        entity.GoodsData = item.GoodsData;
                        entity.UserData = item.UserData;
                        //ImgUrl有可能是oss地址，需要转换
                        if (item.ImgUrl.Contains(".com"))
                        {
                            var arrImgUrl = item.ImgUrl.Replace("https://static-two.example/", "").Replace("https://img.shop.example/", "").Split('?');
                            entity.ImgUrl = arrImgUrl[0];
                        }
                        else
                        {
                            entity.ImgUrl = item.ImgUrl;
                        }
                        // StockKT is shared across the branches below and is set only for Inlay II
                        // and ring, which are the only channels whose later code reads it.
                        ResClientGetListKTStockEntity StockKT =null;
                        

                        #region 金器镶嵌

                        if (item.ChannelId == EnumChannel.GoldId || item.ChannelId == EnumChannel.BookId || item.ChannelId == EnumChannel.InlayId)
                        {
                            var GoodsGold = Json.ToObject<ResClientFactoryGetProductEntity>(item.GoodsData);
                            if (GoodsGold == null)
                            {
                                stringOutMsg = "当前商品对象GoodsData转换为空";
                                return null;
                            }
                            entity.ProductId = GoodsGold.ProductId;
                            entity.Title = GoodsGold.Title;

                            if (item.ChannelId == EnumChannel.GoldId)
                            {
                                //ProductImgUrl是oss地址，需要转换
                                if (GoodsGold.ImgUrl.Contains(".com"))
                                {
                                    var arrImgUrl = GoodsGold.ImgUrl.Replace("https://static-two.example/", "").Replace("https://img.shop.example/", "").Split('?');
                                    entity.ProductImgUrl = arrImgUrl[0];
                                }
                                else
                                {
                                    entity.ProductImgUrl = GoodsGold.ImgUrl;
                                }
                            }

                        }

                        #endregion

                        #region 镶嵌II

                        else if (item.ChannelId == EnumChannel.Inlay2Id)
                        {
                            // Inlay II needs both GoodsData for the product and StockData for the
                            // specific piece. Either one failing to parse stops the request.
                            var GoodsKT = Json.ToObject<ResClientFactoryGetProductEntity>(item.GoodsData);
                            if (GoodsKT == null)
                            {
                                stringOutMsg = "当前镶嵌II GoodsData转换为空";
                                return null;
                            }
                            entity.ProductId = GoodsKT.ProductId;
                            entity.Title = GoodsKT.Title;

                            //查询StockData是否为空
                            StockKT = Json.ToObject<ResClientGetListKTStockEntity>(item.StockData);
                            if (StockKT == null)
                            {
                                stringOutMsg = "当前镶嵌II StockData转换为空";
                                return null;
                            }
                            // The stock record is found by factory and barcode, and only its first
                            // match is used. Any status other than 1 rejects the request with a
                            // "reserved" message naming the barcode.
                            var stockEntity = new StockBLL().GetList(StockKT.FactoryId, StockKT.Barcode, 1).FirstOrDefault();
                            if (stockEntity != null)
                            {
                                if (stockEntity.Status != 1)
                                {
                                    stringOutMsg = "当前计件成品(" + stockEntity.Barcode + ")已被预订！";
                                    return null;
                                }
                            }
                            else
                            {
                                stringOutMsg = "当前计件成品GoodsData为空";
                                return null;
                            }

                            //查询购物车是不是存在当前计件成品
                            var cartsListKT = new CartBLL().GetList(data.manageId, GoodsKT.ProductId, stockEntity.Barcode);
                            if (cartsListKT != null && cartsListKT.Count() > 0)
                            {
                                continue;
                            }
                            // The barcode is taken from the stored stock record, but prices and
                            // gold weight come from the client's StockData.
                            entity.Barcode = stockEntity.Barcode;
                            entity.SupplyPrice = StockKT.SupplyPrice;
                            entity.EnterprisePrice = StockKT.EnterprisePrice;
                            entity.AgentPrice = StockKT.AgentPrice;
                            entity.Price = StockKT.Price;
                            entity.GoldWeight = StockKT.GoldWeight;
                            // Total gold weight is rounded to two decimals for the parameter text
                            // only and is not stored on the entity.
                            TotalGoldWeight = Math.Round(StockKT.TotalGoldWeight, 2);
                        }
                        #endregion

                        #region 空托

                        else if (item.ChannelId == EnumChannel.RingId)
                        {
                            // Ring mounts also parse GoodsData and StockData. Their barcode, size
                            // and prices all come from StockData.
                            var GoodsRING = Json.ToObject<ResClientFactoryGetProductEntity>(item.GoodsData);
                            if (GoodsRING == null)
                            {
                                stringOutMsg = "当前空托 GoodsData转换为空";
                                return null;
                            }
                            entity.ProductId = GoodsRING.ProductId;
                            entity.Title = GoodsRING.Title;

                            //查询StockData是否为空
                            StockKT = Json.ToObject<ResClientGetListKTStockEntity>(item.StockData);
                            if (StockKT == null)
                            {
                                stringOutMsg = "当前空托 StockData转换为空";
                                return null;
                            }
                            //查询购物车是不是存在当前空托
                            var cartsListRING = new CartBLL().GetList(data.manageId, GoodsRING.ProductId, StockKT.Barcode);
                            if (cartsListRING != null && cartsListRING.Count() > 0)
                            {
                                stringOutMsg = "当前空托商品已添加至购物车";
                                return null;
                            }
                            entity.SupplyPrice = StockKT.SupplyPrice;
                            entity.EnterprisePrice = StockKT.EnterprisePrice;
                            entity.AgentPrice = StockKT.AgentPrice;
                            entity.Price = StockKT.Price;
                            entity.Barcode = StockKT.Barcode;
                            entity.GoldWeight = StockKT.GoldWeight;
                            entity.Size = StockKT.Size;
                            // MainStoneWeight must have a value. It is rounded to one decimal with
                            // Math.Round's default half-to-even rule, so 0.35 becomes 0.4 and 0.25
                            // becomes 0.2.
                            mainStoneWeight = Math.Round(StockKT.MainStoneWeight.Value, 1);
                        }
                        #endregion
                        else
                        {
                            // Any channel id not handled above stops the request and names the id
                            // in the message.
                            stringOutMsg = "当前频道【" + item.ChannelId + "】不存在";
                            return null;
                        }

                        //赋予商品数据
                        var product = new ProductMainBLL().GetEntity(entity.ProductId);
                        if (product != null)
                        {
                            entity.GoodsNo = product.GoodsNo;
                            entity.FactoryId = product.FactoryId;
                            entity.GoldTypeItemId = product.GoldTypeItemId;
                            entity.CategoryId = product.CategoryId;
                        }
                        //查询品类
                        var category = new CategoryBLL().GetEntity(entity.CategoryId);
                        if (category == null)
                        {
                            stringOutMsg = "当前品类【" + entity.CategoryId + "】对象不存在";
                            return null;
                        }
                        //查询成色
                        var goldType = new GoldTypeItemBLL().GetEntity(entity.GoldTypeItemId);
                        if (goldType == null)
                        {
                            stringOutMsg = "当前成色【" + entity.GoldTypeItemId + "】对象不存在";
                            return null;
                        }

                        #region 频道区分

                        // Gold lines show the weight range as whole grams through Convert.ToInt32,
                        // which rounds halves to even, so 12.5 and 13.6 become "12g - 14g".
                        if (item.ChannelId == EnumChannel.GoldId)  //金器商品
                        {
                            //参数进行组装
                            entity.Parameter = category.CategoryName + "，成色：" + goldType.GoldTypeItemName
                                + "，克重：" + Convert.ToInt32(entity.GoldWeight) + "g - " + Convert.ToInt32(entity.GoldWeightB) + "g，标记：" + entity.MarkNum;
                        }
                        else if (item.ChannelId == EnumChannel.BookId || item.ChannelId == EnumChannel.InlayId)  //新样板和镶嵌I
                        {
                            //参数进行组装
                            if (!string.IsNullOrWhiteSpace(item.UserData))
                            {
                                // UserData is read as a list of name/value pairs joined with
                                // full-width commas. After the trailing comma is cut, [A=1, B=2]
                                // gives "A：1，B：2".
                                var paramList = Json.ToObject<List<CartParamEntity>>(item.UserData);
                                if (paramList != null && paramList.Count > 0)
                                {
                                    string str = "";
                                    foreach (var p in paramList)
                                    {
                                        str += p.ParametersName + "：" + p.ParametersValue + "，";
                                    }
                                    str = str.Substring(0, str.Length - 1);
                                    entity.Parameter = str;
                                }
                                else
                                {
                                    // With no usable pairs, the text falls back to category, gold
                                    // type, weight and tolerance rounded to one decimal, then
                                    // size. GoldWeight and GoldWeightB must both have values here.
                                    entity.Parameter = category.CategoryName + "，成色：" + goldType.GoldTypeItemName
                                + "，克重：" + Math.Round(entity.GoldWeight.Value, 1) + "g（±" + Math.Round(entity.GoldWeightB.Value, 1) + "）g，尺寸：" + entity.Size;
                                }
                            }
                            else
                            {
                                entity.Parameter = category.CategoryName + "，成色：" + goldType.GoldTypeItemName
                                + "，克重：" + Math.Round(entity.GoldWeight.Value, 1) + "g（±" + Math.Round(entity.GoldWeightB.Value, 1) + "）g，尺寸：" + entity.Size;
                            }
                        }
                        else if (item.ChannelId == EnumChannel.RingId)  //空托
                        {
                            // The ring text ends with a full-width comma, which the trimming step
                            // at the end of this section removes.
                            entity.Parameter = String.Format("钻石（条码：{0}） {1}，成色：{2}，金重约：{3}g，镶口：{4}分，手寸：{5}#，", entity.Barcode,
                                category.CategoryName, goldType.GoldTypeItemName, Math.Round(entity.GoldWeight.Value, 1), mainStoneWeight, entity.Size);
                        }
                        else if (item.ChannelId == EnumChannel.Inlay2Id) //镶嵌ii
                        {
                            // Inlay II also needs the product's main stone record, whose name
                            // leads the parameter text.
                            var mainStone = new MainStoneBLL().GetEntity(product.MainStoneId);
                            if (mainStone == null)
                            {
                                stringOutMsg = "当前主石【" + product.MainStoneId + "】对象不存在";
                                return null;
                            }

                            // Customers whose brand equals this fixed id get the same text without
                            // the gold type name. The format indexes move so that the main stone
                            // name is still placed first.
                            if (customer.BrandId == "971ca80a-ca1a-4813-beff-35ad07ee5567")
                            {
                                    entity.Parameter = string.Format("{4}（条码：{0}） {1}，总克重：{2}g，净金重：{3}g，", entity.Barcode, category.CategoryName, TotalGoldWeight, Math.Round(entity.GoldWeight.Value, 2), mainStone.MainStoneName);
                                
                            }
                            else
                            {
                                entity.Parameter = string.Format("{5}（条码：{0}） {1}，成色：{2}，总克重：{3}g，净金重：{4}g，", entity.Barcode, category.CategoryName, goldType.GoldTypeItemName, TotalGoldWeight, Math.Round(entity.GoldWeight.Value, 2), mainStone.MainStoneName);
                            }
                            // The specification uses SubtotalsB when present and falls back to
                            // SizeStr only when SubtotalsB is empty, so at most one specification
                            // segment is added.
                            if (!string.IsNullOrEmpty(StockKT.SubtotalsB))
                            {
                                entity.Parameter = entity.Parameter + "规格：" + StockKT.SubtotalsB + "，";
                            }
                            if (!string.IsNullOrEmpty(StockKT.SizeStr) && string.IsNullOrEmpty(StockKT.SubtotalsB))
                            {
                                entity.Parameter = entity.Parameter + "规格：" + StockKT.SizeStr + "，";
                            }
                            if (!string.IsNullOrEmpty(StockKT.InnerNumber))
                            {
                                entity.Parameter = entity.Parameter + "编码NO：" + StockKT.InnerNumber + "，";
                            }
                            // Each segment above ends with a full-width comma, and the last one is
                            // cut before the price suffix is added.
                            entity.Parameter = entity.Parameter.Substring(0, entity.Parameter.Length - 1);

                            // The other price is rounded to a whole number half-to-even and
                            // appended as "/F" plus the value plus ".". For example, 120.5 gives
                            // "/F120.".
                            var other = Decimal.Round(StockKT.OtherPrice);
                            entity.Parameter = entity.Parameter + "/F" + other + ".";

                        }
                        // Stone details are added after the channel text, so for Inlay II they
                        // follow the "/F" price suffix.
                        if (item.ChannelId == EnumChannel.Inlay2Id || item.ChannelId == EnumChannel.RingId)
                        {
                            if (StockKT == null)
                            {
                                stringOutMsg = "当前商品对象StockData转换为空";
                                return null;
                            }
                            //辅石是不是有数据
                            if (StockKT.DeputyStoneQuantity > 0)
                            {
                                entity.Parameter += String.Format("总辅石：数量{0}粒 重量{1}，", StockKT.DeputyStoneQuantity, Math.Round(StockKT.DeputyStoneWeight, 2));
                            }
                            if (StockKT.Deputy1StoneQuantity > 0)
                            {
                                // Stones 1 and 3 read their weight through .Value, so a positive
                                // count needs a non-null weight.
                                entity.Parameter += String.Format("辅石1：{0} {1}粒 {2}{3}，", StockKT.Deputy1StoneName, StockKT.Deputy1StoneQuantity, Math.Round(StockKT.Deputy1StoneWeight.Value, 2), StockKT.Deputy1StoneUnit);
                            }
                            if (StockKT.Deputy2StoneQuantity > 0)
                            {
                                entity.Parameter += String.Format("辅石2：{0} {1}粒 {2}{3}，", StockKT.Deputy2StoneName, StockKT.Deputy2StoneQuantity, Math.Round(StockKT.Deputy2StoneWeight, 2), StockKT.Deputy2StoneUnit);
                            }
                            if (StockKT.Deputy3StoneQuantity > 0)
                            {
                                entity.Parameter += String.Format("辅石3：{0} {1}粒 {2}{3}，", StockKT.Deputy3StoneName, StockKT.Deputy3StoneQuantity, Math.Round(StockKT.Deputy3StoneWeight.Value, 2), StockKT.Deputy3StoneUnit);
                            }
                            if (StockKT.Deputy4StoneQuantity > 0)
                            {
                                entity.Parameter += String.Format("辅石4：{0} {1}粒 {2}{3}，", StockKT.Deputy4StoneName, StockKT.Deputy4StoneQuantity, Math.Round(StockKT.Deputy4StoneWeight, 2), StockKT.Deputy4StoneUnit);
                            }
                            // Every segment appended here ends in a full-width comma, and the last
                            // character is dropped only when the text is longer than ten
                            // characters.
                            if (entity.Parameter!=null&& entity.Parameter.Length>10)
                            {
                                entity.Parameter = entity.Parameter.Substring(0, entity.Parameter.Length - 1);
                            }
                        }
                        #endregion
                    }

                    #endregion
                    // A line is added only after every check for its product has passed. A later
                    // product's failure still discards the lines collected so far.
                    list.Add(entity);
                }
                // Products skipped as Inlay II duplicates are absent from this list, and the
                // message stays empty for them.
                return list;
            }
            return null;
        }

        #endregion

        #endregion
    }
}
