using LeaRun.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using LeaRun.Application.WCF.Entity.Client;
using LeaRun.Application.Entity.CustomerManage;
using LeaRun.Application.Busines.SystemManage;
using LeaRun.Application.Busines.CustomerManage;
using LeaRun.Application.WCF.Entity.ClientUser;
using LeaRun.Application.Busines.FactoryManage;
using LeaRun.Util.Extension;
using LeaRun.Application.Busines.ProductManage;
using LeaRun.Application.Entity.ProductManage;
using LeaRun.Application.Busines.ActivityManage;
using EVRADOR.Aliyun;

using LeaRun.Application.Entity.FactoryManage;
using LeaRun.Application.Busines.OrderManage;
using LeaRun.Application.Entity.OrderManage;
using LeaRun.Application.Entity.ActivityManage;
namespace EVRADOR.ConvertObject
{
    public partial class ClientConvert
    {
        /// <summary>
        /// These storage base addresses are read once, when the class is first used. A config
        /// change therefore needs a restart to take effect.
        /// </summary>
        private static string aliossUrl = Config.GetValue("aliossUrl");
        private static string aliossManageUrl = Config.GetValue("aliossManageUrl");
        private static string aliossOrderUrl = Config.GetValue("aliossOrderUrl");

        #region 客户端厂商展示

        /// <summary>
        /// 获取厂商产品列表（客户端厂商展示）
        /// </summary>
        public static List<ResClientFactoryProductEntity> ResToGetListFactoryProduct(IEnumerable<FactoryContactEntity> entityList, IEnumerable<FactoryProductChannelEntity> channelList, IEnumerable<FactoryProductGoldTypeItemEntity> goldTypeItemList)
        {
            // A null contact list returns null, while an empty list returns an empty list.
            if (entityList != null)
            {
                List<ResClientFactoryProductEntity> m = new List<ResClientFactoryProductEntity>();
                foreach (var item in entityList)
                {
                    ResClientFactoryProductEntity x = ResClientFactoryProductEntity.GetEntity();
                    x.FactoryContactId = item.FactoryContactId;
                    x.FactoryId = item.FactoryId;
                    x.FullName = item.FullName;
                    // A null SortCode is sent as 0.
                    x.SortCode = item.SortCode == null ? 0 : item.SortCode.Value;
                    x.CreateDate = CommonMethod.DateToString(item.CreateDate);

                    //通道
                    if (!string.IsNullOrEmpty(item.FactoryId))
                    {
                        List<FactoryProductChannel> channel = new List<FactoryProductChannel>();
                        // This scans the whole channelList for every contact, so the work is
                        // contacts times channels. channelList must not be null when any FactoryId
                        // is set.
                        foreach (FactoryProductChannelEntity w in channelList)
                        {
                            // Channels keep the order they have in channelList. Their SortCode is
                            // copied but not applied here.
                            if (w.FactoryId == item.FactoryId) 
                            {
                                FactoryProductChannel e = new FactoryProductChannel();
                                e.ChannelId = w.ChannelId;
                                e.ChannelName = w.ChannelName;
                                e.SortCode = w.SortCode == null ? 0 : w.SortCode.Value;
                                channel.Add(e);
                            }
                        }
                        x.FactoryProductChannel = channel;
                    }
                    
                    //金重
                    if (!string.IsNullOrEmpty(item.FactoryId))
                    {
                        List<FactoryProductGoldTypeItem> goldTypeItem = new List<FactoryProductGoldTypeItem>();
                        // The same matching by FactoryId is done against goldTypeItemList, which
                        // must not be null when FactoryId is set.
                        foreach (FactoryProductGoldTypeItemEntity w in goldTypeItemList)
                        {
                            if (w.FactoryId == item.FactoryId)
                            {
                                FactoryProductGoldTypeItem e = new FactoryProductGoldTypeItem();
                                e.GoldTypeItemId = w.GoldTypeItemId;
                                e.GoldTypeItemName = w.GoldTypeItemName;
                                e.SortCode = w.SortCode == null ? 0 : w.SortCode.Value;
                                goldTypeItem.Add(e);
                            }
                        }
                        x.FactoryProductGoldTypeItem = goldTypeItem;
                    }
                    m.Add(x);
                }

                return m;
            }
            return null;
        }


         /// <summary>
        /// 获取单个厂商产品（客户端厂商展示）
        /// </summary>
        public static ResClientFactoryProductEntity ResToGetFactoryProduct(ManufacturersEntity data, IEnumerable<FactoryProductChannelEntity> channelList, IEnumerable<FactoryProductGoldTypeItemEntity> goldTypeItemList)
        {
            // data is dereferenced without a check, so a null manufacturer is not handled here.
            ResClientFactoryProductEntity x = ResClientFactoryProductEntity.GetEntity();
            x.FactoryId = data.FactoryId;
            x.FullName = data.FullName;
            x.SortCode = (data.SortCode == null ?0: data.SortCode.Value);
            x.CreateDate = CommonMethod.DateToString(data.CreateDate);

            //通道
            if (!string.IsNullOrEmpty(data.FactoryId))
            {
                List<FactoryProductChannel> channel = new List<FactoryProductChannel>(); 
                foreach (FactoryProductChannelEntity w in channelList)
                {
                    if (w.FactoryId == data.FactoryId) {
                        FactoryProductChannel e = new FactoryProductChannel();
                        e.ChannelId = w.ChannelId;
                        e.ChannelName = w.ChannelName;
                        e.SortCode = w.SortCode == null ? 0 : w.SortCode.Value;
                        channel.Add(e);
                    }
                }
                x.FactoryProductChannel = channel;
            }

            //金重
            if (!string.IsNullOrEmpty(data.FactoryId))
            {
                List<FactoryProductGoldTypeItem> goldTypeItem = new List<FactoryProductGoldTypeItem>(); 
                foreach (FactoryProductGoldTypeItemEntity w in goldTypeItemList)
                {
                    if (w.FactoryId == data.FactoryId)
                    {
                        FactoryProductGoldTypeItem e = new FactoryProductGoldTypeItem();
                        e.GoldTypeItemId = w.GoldTypeItemId;
                        e.GoldTypeItemName = w.GoldTypeItemName;
                        e.SortCode = w.SortCode == null ? 0 : w.SortCode.Value;
                        goldTypeItem.Add(e);
                    }
                }
                x.FactoryProductGoldTypeItem = goldTypeItem;
            }
            return x;
        }

      

        #endregion


        #region 客户端账户管理

        /// <summary>
        /// 客户端获取客户工费
        /// </summary>
        public static ResClientGetCustomerRateEntity ResToGetCustomerRate(IEnumerable<CustomerRateEntity> data)
        {
            if (data != null)
            {

                ResClientGetCustomerRateEntity x = ResClientGetCustomerRateEntity.GetEntity();
                foreach (CustomerRateEntity item in data)
                {
                    x.CustomerRateId = item.CustomerRateId;
                    x.CustomerId = item.CustomerId;
                    // Every missing rate falls back to 1, not 0, so an unset column reads as a
                    // factor of one. Changing this default changes every figure a client derives
                    // from these rates.
                    x.Ring = item.Ring == null ? 1 : item.Ring.Value;
                    x.Stock = item.Stock == null ? 1 : item.Stock.Value;
                    x.Dia10Fen = item.Dia10Fen == null ? 1 : item.Dia10Fen.Value;
                    x.Dia20Fen = item.Dia20Fen == null ? 1 : item.Dia20Fen.Value;
                    x.Dia30Fen = item.Dia30Fen == null ? 1 : item.Dia30Fen.Value;
                    x.Dia40Fen = item.Dia40Fen == null ? 1 : item.Dia40Fen.Value;
                    x.Dia50Fen = item.Dia50Fen == null ? 1 : item.Dia50Fen.Value;
                    x.Dia60Fen = item.Dia60Fen == null ? 1 : item.Dia60Fen.Value;
                    x.Dia70Fen = item.Dia70Fen == null ? 1 : item.Dia70Fen.Value;
                    x.Dia80Fen = item.Dia80Fen == null ? 1 : item.Dia80Fen.Value;
                    x.Dia90Fen = item.Dia90Fen == null ? 1 : item.Dia90Fen.Value;
                    x.Dia100Fen = item.Dia100Fen == null ? 1 : item.Dia100Fen.Value;
                    x.Dia110Fen = item.Dia110Fen == null ? 1 : item.Dia110Fen.Value;
                    x.Dia120Fen = item.Dia120Fen == null ? 1 : item.Dia120Fen.Value;
                    x.Dia130Fen = item.Dia130Fen == null ? 1 : item.Dia130Fen.Value;
                    x.Dia140Fen = item.Dia140Fen == null ? 1 : item.Dia140Fen.Value;
                    x.Dia150Fen = item.Dia150Fen == null ? 1 : item.Dia150Fen.Value;
                    x.Dia200Fen = item.Dia200Fen == null ? 1 : item.Dia200Fen.Value;
                    x.Dia250Fen = item.Dia250Fen == null ? 1 : item.Dia250Fen.Value;
                    x.Dia300Fen = item.Dia300Fen == null ? 1 : item.Dia300Fen.Value;
                    x.Dia400Fen = item.Dia400Fen == null ? 1 : item.Dia400Fen.Value;
                    x.Dia500Fen = item.Dia500Fen == null ? 1 : item.Dia500Fen.Value;
                    x.Dia1000Fen = item.Dia1000Fen == null ? 1 : item.Dia1000Fen.Value;
                    x.CreateDate = CommonMethod.DateToString(item.CreateDate);
                    x.ModifyDate = CommonMethod.DateToString(item.ModifyDate);
                    // Only the first record in the sequence is mapped, and the method returns
                    // inside the loop, so any later records are ignored. An empty sequence falls
                    // through to null, just like a null argument, so callers cannot tell "no rate
                    // row" from "no input".
                    return x;
                }
            }
            return null;
        }

        /// <summary>
        /// 客户端获取客户品牌
        /// </summary>
        public static List<ResClientGetListCustomerBrandsEntity> ResToGetListCustomerBrands(IEnumerable<CustomerBrandsEntity> data)
        {
            // A null input returns null, and an empty input returns an empty list. Brands keep
            // their input order.
            if (data != null)
            {
                List<ResClientGetListCustomerBrandsEntity> m = new List<ResClientGetListCustomerBrandsEntity>();
                foreach (CustomerBrandsEntity item in data)
                {
                    ResClientGetListCustomerBrandsEntity x = ResClientGetListCustomerBrandsEntity.GetEntity();
                    x.CustomerBrandsId = item.CustomerBrandsId;
                    x.BrandId = item.BrandId;
                    x.BrandName = item.BrandName;
                    x.SortCode = item.SortCode == null ? 0 : item.SortCode.Value;
                    m.Add(x);
                }

                return m;
            }
            return null;
        }

        #endregion

        #region 客户端活动专区


        /// <summary>
        /// 获取产品上新(客户端)
        /// </summary>
        public static List<ResClientGetListActivityNewProductEntity> ResToGetListActivityNewProduct(IEnumerable<ActivityNewProductEntity> data)
        {
            // Unlike the other list converters, this one has no null check on data, and it
            // enumerates data directly.
            List<ResClientGetListActivityNewProductEntity> m = new List<ResClientGetListActivityNewProductEntity>();
            foreach (var item in data)
            {
                ResClientGetListActivityNewProductEntity x = ResClientGetListActivityNewProductEntity.GetEntity();
                x.NewProductId = item.NewProductId;
                x.CustomerId = item.CustomerId;
                x.Title = item.Title;
                x.SubTitle = item.SubTitle;
                x.ImgUrl = item.ImgUrl;
                x.OpenDate = CommonMethod.DateToString(item.OpenDate);
                // A missing EnabledMark defaults to 1, while a missing DeleteMark defaults to 0.
                x.EnabledMark = item.EnabledMark == null ? 1 : item.EnabledMark.Value;
                x.DeleteMark = item.DeleteMark == null ? 0 : item.DeleteMark.Value;
                x.CreateDate = CommonMethod.DateToString(item.CreateDate);
                x.ModifyDate = CommonMethod.DateToString(item.ModifyDate);
                m.Add(x);
            }

            return m;

        }

        /// <summary>
        /// 获取产品资料(客户端)
        /// </summary>
        public static List<ResClientGetListActivityNewProductBEntity> ResToGetListActivityNewProductB(IEnumerable<ActivityNewProductEntity> data)
        {
            List<ResClientGetListActivityNewProductBEntity> m = new List<ResClientGetListActivityNewProductBEntity>();
            // A null input gives an empty list here, unlike the factory and brand converters,
            // which return null.
            if (data != null)
            {
                // One entry BLL is shared across all promotions. Each promotion with a non-blank
                // id triggers its own entry query, and each of those entries then triggers the
                // per-entry lookups in ResToGetListActivityNewProductEntry.
                ActivityNewProductEntryBLL entryBll = new ActivityNewProductEntryBLL();
                foreach (var item in data)
                {
                    ResClientGetListActivityNewProductBEntity x = ResClientGetListActivityNewProductBEntity.GetEntity();
                    x.NewProductId = item.NewProductId;
                    x.Title = item.Title;
                    x.SubTitle = item.SubTitle;
                    x.CreateDate = CommonMethod.DateToString(item.CreateDate);

                    //活动产品资料信息
                    if (!string.IsNullOrWhiteSpace(item.NewProductId))
                    {
                        ReqClientGetListActivityNewProductEntryEntity temp = new ReqClientGetListActivityNewProductEntryEntity();
                        temp.NewProductId = item.NewProductId;
                        IEnumerable<ActivityNewProductEntryEntity> productEntrylist = entryBll.GetList(temp);
                        x.NewProductEntry = ResToGetListActivityNewProductEntry(productEntrylist);
                    }

                    m.Add(x);
                }
            }
            return m;

        }

        /// <summary>
        /// 获取产品资料(客户端)
        /// </summary>
        public static List<ResClientGetListActivityNewProductEntryEntity> ResToGetListActivityNewProductEntry(IEnumerable<ActivityNewProductEntryEntity> data)
        {
            List<ResClientGetListActivityNewProductEntryEntity> m = new List<ResClientGetListActivityNewProductEntryEntity>();
            // The BLL instances are created once and reused for every entry in the loop.
            ProductMainBLL bll = new ProductMainBLL();
            ActivityCodeBLL codeBll = new ActivityCodeBLL();
            foreach (var item in data)
            {
                ResClientGetListActivityNewProductEntryEntity x = ResClientGetListActivityNewProductEntryEntity.GetEntity();

                // There is one product lookup per entry, plus one creator lookup, one album lookup
                // and one code lookup, so the cost grows linearly with the entry count.
                ProductMainEntity p = bll.GetEntity(item.ProductId);
                if (p != null) {
                    UserContactEntity u = CommonMethod.GetFactoryUser(p.CreateUserId);
                    if (u != null && !string.IsNullOrWhiteSpace(u.Avatar))
                    {
                        // Any avatar path without ".com" is treated as a storage key and prefixed
                        // with aliossUrl. A value that already contains ".com" is taken to be a
                        // full address and passed through unchanged. For example, "User/a.png"
                        // becomes aliossUrl + "User/a.png".
                        if (!u.Avatar.Contains(".com"))
                        {
                            x.Avatar = aliossUrl + u.Avatar;
                        }
                        else {
                            x.Avatar = u.Avatar;
                        }
                    }
                    else
                    {
                        // The creator exists but has no usable avatar, so the shared default image
                        // under aliossManageUrl is used. The missing-product branch below uses the
                        // same fallback, so every entry always gets an Avatar.
                        x.Avatar = aliossManageUrl + "Common/defaultAvatar.png";
                    }
                }
                else
                {
                    x.Avatar = aliossManageUrl + "Common/defaultAvatar.png";
                }

                x.NewProductEntryId = item.NewProductEntryId;
                x.NewProductId = item.NewProductId;
                x.ProductId = item.ProductId;
                x.FactoryId = item.FactoryId;
                x.ChannelId = item.ChannelId;
                x.GoodsNo = item.GoodsNo;
                x.Title = item.Title;

                // This applies the same ".com" rule as the avatar. Here ImgUrl is dereferenced
                // without a null check, so each entry record is expected to carry an image path.
                if (!item.ImgUrl.Contains(".com"))
                {
                    x.ImgUrl = aliossUrl + item.ImgUrl;
                }
                else
                {
                    x.ImgUrl = item.ImgUrl;
                }

                x.ZhaiYao = item.ZhaiYao;
                x.Content = item.Content;
                x.SortCode = item.SortCode == null ? 0 : item.SortCode.Value;
                x.ClickCount = item.ClickCount == null ? 0 : item.ClickCount.Value;
                x.DeleteMark = item.DeleteMark == null ? 0 : item.DeleteMark.Value;
                x.CreateDate = CommonMethod.DateToString(item.CreateDate);
                x.ModifyDate = CommonMethod.DateToString(item.ModifyDate);

                // Albums are loaded by ProductId with the fixed arguments 0 and null, the same as
                // in the single-entry converter.
                x.ImageAlbums = GetImageAlbumsList(item.ProductId, 0, null);

                //推广码
                if (!string.IsNullOrWhiteSpace(item.NewProductEntryId))
                {
                    // Promotion codes are keyed by the entry id. When no code exists, CodeNo keeps
                    // the value set by GetEntity.
                    LeaRun.Application.Entity.ActivityManage.ActivityCodeEntity code = codeBll.GetEntityByValueId(item.NewProductEntryId);
                    if (code != null) {
                        x.CodeNo = code.CodeNo;
                    }
                }

                m.Add(x);
            }
            return m;

        }

        /// <summary>
        /// 获取产品资料(客户端)
        /// </summary>
        public static ResClientGetListActivityNewProductEntryEntity ResToGetActivityNewProductEntry(ActivityNewProductEntryEntity data)
        {
            // The entity is created before the null check, so a null record still yields a
            // non-null response with default fields rather than null.
            ResClientGetListActivityNewProductEntryEntity x = ResClientGetListActivityNewProductEntryEntity.GetEntity();

            if (data != null)
            {

                // This follows the same avatar, image and promotion code rules as the list version
                // above. Keep the two in step when either changes.
                ProductMainEntity p = new ProductMainBLL().GetEntity(data.ProductId);
                if (p != null) {
                    UserContactEntity u = CommonMethod.GetFactoryUser(p.CreateUserId);
                    if (u != null && !string.IsNullOrWhiteSpace(u.Avatar))
                    {
                        if (!u.Avatar.Contains(".com"))
                        {
                            x.Avatar = aliossUrl + u.Avatar;
                        }
                        else {
                            x.Avatar = u.Avatar;
                        }
                    }
                    else
                    {
                        x.Avatar = aliossManageUrl + "Common/defaultAvatar.png";
                    }
                }
                else
                {
                    x.Avatar = aliossManageUrl + "Common/defaultAvatar.png";
                }

                x.NewProductEntryId = data.NewProductEntryId;
                x.NewProductId = data.NewProductId;
                x.ProductId = data.ProductId;
                x.FactoryId = data.FactoryId;
                x.ChannelId = data.ChannelId;
                x.GoodsNo = data.GoodsNo;
                x.Title = data.Title;

                if (!data.ImgUrl.Contains(".com"))
                {
                    x.ImgUrl = aliossUrl + data.ImgUrl;
                }
                else
                {
                    x.ImgUrl = data.ImgUrl;
                }

                x.ZhaiYao = data.ZhaiYao;
                x.Content = data.Content;
                x.SortCode = data.SortCode == null ? 0 : data.SortCode.Value;
                x.ClickCount = data.ClickCount == null ? 0 : data.ClickCount.Value;
                x.DeleteMark = data.DeleteMark == null ? 0 : data.DeleteMark.Value;
                x.CreateDate = CommonMethod.DateToString(data.CreateDate);
                x.ModifyDate = CommonMethod.DateToString(data.ModifyDate);
                x.ImageAlbums = GetImageAlbumsList(data.ProductId, 0, null);

                //推广码
                if (!string.IsNullOrWhiteSpace(data.NewProductEntryId))
                {
                    LeaRun.Application.Entity.ActivityManage.ActivityCodeEntity code = new ActivityCodeBLL().GetEntityByValueId(data.NewProductEntryId);
                    if (code != null) {
                        x.CodeNo = code.CodeNo;
                    }
                }
            }
            return x;

        }


        #endregion



        
    }
}
