/*
 * Converts business-layer records into client response entities for three areas: factory product
 * display, customer account settings, and the new-product activity section. The factory converters
 * get every factory's channel and gold-type rows as flat lists and keep, for each factory, only
 * the rows whose FactoryId matches. The activity converters do their own lookups.
 * ResToGetListActivityNewProductB loads the entries of each activity record and hands them to
 * ResToGetListActivityNewProductEntry. That method loads each entry's product, the product
 * creator's avatar, its image albums and its activity code. A stored image or avatar path without
 * ".com" is treated as relative and prefixed with the OSS base URL read from configuration.
 */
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
        /// Read once from configuration when the class is first used, and shared by every method
        /// here. aliossUrl prefixes relative image and avatar paths, and aliossManageUrl locates
        /// the default avatar.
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
            // A null input gives null and an empty input gives an empty list, so callers must tell
            // the two apart.
            if (entityList != null)
            {
                List<ResClientFactoryProductEntity> list = new List<ResClientFactoryProductEntity>();
                foreach (var item in entityList)
                {
                    ResClientFactoryProductEntity result = ResClientFactoryProductEntity.GetEntity();
                    result.FactoryContactId = item.FactoryContactId;
                    result.FactoryId = item.FactoryId;
                    result.FullName = item.FullName;
                    // A missing SortCode becomes 0, so unsorted contacts come before any contact
                    // with a positive sort code when the client sorts ascending.
                    result.SortCode = item.SortCode == null ? 0 : item.SortCode.Value;
                    result.CreateDate = CommonMethod.DateToString(item.CreateDate);

                    //通道
                    if (!string.IsNullOrEmpty(item.FactoryId))
                    {
                        List<FactoryProductChannel> channel = new List<FactoryProductChannel>();
                        foreach (FactoryProductChannelEntity row in channelList)
                        {
                            // The C# string == is an ordinal, case-sensitive comparison, so "F001"
                            // does not match "f001". Channels keep the order in which they appear
                            // in channelList.
                            if (row.FactoryId == item.FactoryId) 
                            {
                                FactoryProductChannel productChannel = new FactoryProductChannel();
                                productChannel.ChannelId = row.ChannelId;
                                productChannel.ChannelName = row.ChannelName;
                                productChannel.SortCode = row.SortCode == null ? 0 : row.SortCode.Value;
                                channel.Add(productChannel);
                            }
                        }
                        result.FactoryProductChannel = channel;
                    }
                    
                    //金重
                    if (!string.IsNullOrEmpty(item.FactoryId))
                    {
                        List<FactoryProductGoldTypeItem> goldTypeItem = new List<FactoryProductGoldTypeItem>();
                        foreach (FactoryProductGoldTypeItemEntity row in goldTypeItemList)
                        {
                            if (row.FactoryId == item.FactoryId)
                            {
                                FactoryProductGoldTypeItem productGoldTypeItem = new FactoryProductGoldTypeItem();
                                productGoldTypeItem.GoldTypeItemId = row.GoldTypeItemId;
                                productGoldTypeItem.GoldTypeItemName = row.GoldTypeItemName;
                                productGoldTypeItem.SortCode = row.SortCode == null ? 0 : row.SortCode.Value;
                                goldTypeItem.Add(productGoldTypeItem);
                            }
                        }
                        result.FactoryProductGoldTypeItem = goldTypeItem;
                    }
                    // One result is added per input contact, even when no channel or gold-type row
                    // matched. Such a result carries empty lists, not null ones.
                    list.Add(result);
                }

                return list;
            }
            return null;
        }


         /// <summary>
        /// 获取单个厂商产品（客户端厂商展示）
        /// </summary>
        public static ResClientFactoryProductEntity ResToGetFactoryProduct(ManufacturersEntity data, IEnumerable<FactoryProductChannelEntity> channelList, IEnumerable<FactoryProductGoldTypeItemEntity> goldTypeItemList)
        {
            // data is dereferenced without a null check, so callers must pass a loaded
            // manufacturer. Unlike the list version, no FactoryContactId is set because the source
            // is a manufacturer, not a contact.
            ResClientFactoryProductEntity result = ResClientFactoryProductEntity.GetEntity();
            result.FactoryId = data.FactoryId;
            result.FullName = data.FullName;
            // A null SortCode becomes 0, the same default the list converter uses.
            result.SortCode = (data.SortCode == null ?0: data.SortCode.Value);
            result.CreateDate = CommonMethod.DateToString(data.CreateDate);

            //通道
            if (!string.IsNullOrEmpty(data.FactoryId))
            {
                List<FactoryProductChannel> channel = new List<FactoryProductChannel>(); 
                foreach (FactoryProductChannelEntity row in channelList)
                {
                    if (row.FactoryId == data.FactoryId) {
                        FactoryProductChannel productChannel = new FactoryProductChannel();
                        productChannel.ChannelId = row.ChannelId;
                        productChannel.ChannelName = row.ChannelName;
                        productChannel.SortCode = row.SortCode == null ? 0 : row.SortCode.Value;
                        channel.Add(productChannel);
                    }
                }
                result.FactoryProductChannel = channel;
            }

            //金重
            if (!string.IsNullOrEmpty(data.FactoryId))
            {
                List<FactoryProductGoldTypeItem> goldTypeItem = new List<FactoryProductGoldTypeItem>(); 
                foreach (FactoryProductGoldTypeItemEntity row in goldTypeItemList)
                {
                    if (row.FactoryId == data.FactoryId)
                    {
                        FactoryProductGoldTypeItem productGoldTypeItem = new FactoryProductGoldTypeItem();
                        productGoldTypeItem.GoldTypeItemId = row.GoldTypeItemId;
                        productGoldTypeItem.GoldTypeItemName = row.GoldTypeItemName;
                        productGoldTypeItem.SortCode = row.SortCode == null ? 0 : row.SortCode.Value;
                        goldTypeItem.Add(productGoldTypeItem);
                    }
                }
                result.FactoryProductGoldTypeItem = goldTypeItem;
            }
            return result;
        }

      

        #endregion


        #region 客户端账户管理

        /// <summary>
        /// 客户端获取客户工费
        /// </summary>
        public static ResClientGetCustomerRateEntity ResToGetCustomerRate(IEnumerable<CustomerRateEntity> data)
        {
            // A null input returns null. An empty sequence skips the loop and also ends at the
            // final return null.
            if (data != null)
            {

                ResClientGetCustomerRateEntity result = ResClientGetCustomerRateEntity.GetEntity();
                // Only the first record is converted, because the loop body returns on its first
                // pass. Any later rate records for the same customer are ignored.
                foreach (CustomerRateEntity item in data)
                {
                    result.CustomerRateId = item.CustomerRateId;
                    result.CustomerId = item.CustomerId;
                    // Every missing rate field defaults to 1, not 0. For example, Ring null and
                    // Stock 2.5 give Ring 1 and Stock 2.5, and the same null-to-1 rule holds for
                    // each diamond band below.
                    result.Ring = item.Ring == null ? 1 : item.Ring.Value;
                    result.Stock = item.Stock == null ? 1 : item.Stock.Value;
                    result.Dia10Fen = item.Dia10Fen == null ? 1 : item.Dia10Fen.Value;
                    result.Dia20Fen = item.Dia20Fen == null ? 1 : item.Dia20Fen.Value;
                    result.Dia30Fen = item.Dia30Fen == null ? 1 : item.Dia30Fen.Value;
                    result.Dia40Fen = item.Dia40Fen == null ? 1 : item.Dia40Fen.Value;
                    result.Dia50Fen = item.Dia50Fen == null ? 1 : item.Dia50Fen.Value;
                    result.Dia60Fen = item.Dia60Fen == null ? 1 : item.Dia60Fen.Value;
                    result.Dia70Fen = item.Dia70Fen == null ? 1 : item.Dia70Fen.Value;
                    result.Dia80Fen = item.Dia80Fen == null ? 1 : item.Dia80Fen.Value;
                    result.Dia90Fen = item.Dia90Fen == null ? 1 : item.Dia90Fen.Value;
                    result.Dia100Fen = item.Dia100Fen == null ? 1 : item.Dia100Fen.Value;
                    result.Dia110Fen = item.Dia110Fen == null ? 1 : item.Dia110Fen.Value;
                    result.Dia120Fen = item.Dia120Fen == null ? 1 : item.Dia120Fen.Value;
                    result.Dia130Fen = item.Dia130Fen == null ? 1 : item.Dia130Fen.Value;
                    result.Dia140Fen = item.Dia140Fen == null ? 1 : item.Dia140Fen.Value;
                    result.Dia150Fen = item.Dia150Fen == null ? 1 : item.Dia150Fen.Value;
                    result.Dia200Fen = item.Dia200Fen == null ? 1 : item.Dia200Fen.Value;
                    result.Dia250Fen = item.Dia250Fen == null ? 1 : item.Dia250Fen.Value;
                    result.Dia300Fen = item.Dia300Fen == null ? 1 : item.Dia300Fen.Value;
                    result.Dia400Fen = item.Dia400Fen == null ? 1 : item.Dia400Fen.Value;
                    result.Dia500Fen = item.Dia500Fen == null ? 1 : item.Dia500Fen.Value;
                    result.Dia1000Fen = item.Dia1000Fen == null ? 1 : item.Dia1000Fen.Value;
                    result.CreateDate = CommonMethod.DateToString(item.CreateDate);
                    result.ModifyDate = CommonMethod.DateToString(item.ModifyDate);
                    // Returning inside the loop means the converted record is the first one the
                    // sequence yields, so the caller's ordering decides which record wins.
                    return result;
                }
            }
            return null;
        }

        /// <summary>
        /// 客户端获取客户品牌
        /// </summary>
        public static List<ResClientGetListCustomerBrandsEntity> ResToGetListCustomerBrands(IEnumerable<CustomerBrandsEntity> data)
        {
            // A null input gives null; otherwise each brand row maps one-to-one, in the input's
            // order.
            if (data != null)
            {
                List<ResClientGetListCustomerBrandsEntity> list = new List<ResClientGetListCustomerBrandsEntity>();
                foreach (CustomerBrandsEntity item in data)
                {
                    ResClientGetListCustomerBrandsEntity result = ResClientGetListCustomerBrandsEntity.GetEntity();
                    result.CustomerBrandsId = item.CustomerBrandsId;
                    result.BrandId = item.BrandId;
                    result.BrandName = item.BrandName;
                    // A missing sort code becomes 0.
                    result.SortCode = item.SortCode == null ? 0 : item.SortCode.Value;
                    list.Add(result);
                }

                return list;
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
            // data is enumerated directly, so it must be non-null; an empty sequence gives an
            // empty list.
            List<ResClientGetListActivityNewProductEntity> list = new List<ResClientGetListActivityNewProductEntity>();
            foreach (var item in data)
            {
                ResClientGetListActivityNewProductEntity result = ResClientGetListActivityNewProductEntity.GetEntity();
                result.NewProductId = item.NewProductId;
                result.CustomerId = item.CustomerId;
                result.Title = item.Title;
                result.SubTitle = item.SubTitle;
                result.ImgUrl = item.ImgUrl;
                result.OpenDate = CommonMethod.DateToString(item.OpenDate);
                // A missing EnabledMark defaults to 1 and a missing DeleteMark to 0, so a record
                // with neither flag set comes out enabled and not deleted.
                result.EnabledMark = item.EnabledMark == null ? 1 : item.EnabledMark.Value;
                result.DeleteMark = item.DeleteMark == null ? 0 : item.DeleteMark.Value;
                result.CreateDate = CommonMethod.DateToString(item.CreateDate);
                result.ModifyDate = CommonMethod.DateToString(item.ModifyDate);
                list.Add(result);
            }

            return list;

        }

        /// <summary>
        /// 获取产品资料(客户端)
        /// </summary>
        public static List<ResClientGetListActivityNewProductBEntity> ResToGetListActivityNewProductB(IEnumerable<ActivityNewProductEntity> data)
        {
            // Returns an empty list, not null, when data is null, unlike the factory and account
            // converters above.
            List<ResClientGetListActivityNewProductBEntity> list = new List<ResClientGetListActivityNewProductBEntity>();
            if (data != null)
            {
                // One entry BLL serves the whole loop, but it still runs one GetList query per
                // activity record.
                ActivityNewProductEntryBLL entryBll = new ActivityNewProductEntryBLL();
                foreach (var item in data)
                {
                    ResClientGetListActivityNewProductBEntity result = ResClientGetListActivityNewProductBEntity.GetEntity();
                    result.NewProductId = item.NewProductId;
                    result.Title = item.Title;
                    result.SubTitle = item.SubTitle;
                    result.CreateDate = CommonMethod.DateToString(item.CreateDate);

                    //活动产品资料信息
                    if (!string.IsNullOrWhiteSpace(item.NewProductId))
                    {
                        ReqClientGetListActivityNewProductEntryEntity temp = new ReqClientGetListActivityNewProductEntryEntity();
                        temp.NewProductId = item.NewProductId;
                        // The query filters only by NewProductId. Its rows are converted with the
                        // same per-entry lookups as the standalone entry converter, so each
                        // activity record costs one query plus several per entry.
                        IEnumerable<ActivityNewProductEntryEntity> productEntrylist = entryBll.GetList(temp);
                        result.NewProductEntry = ResToGetListActivityNewProductEntry(productEntrylist);
                    }

                    list.Add(result);
                }
            }
            return list;

        }

        /// <summary>
        /// 获取产品资料(客户端)
        /// </summary>
        public static List<ResClientGetListActivityNewProductEntryEntity> ResToGetListActivityNewProductEntry(IEnumerable<ActivityNewProductEntryEntity> data)
        {
            // Both BLLs are created once per call and reused for every entry. data must be
            // non-null because it is enumerated without a check.
            List<ResClientGetListActivityNewProductEntryEntity> list = new List<ResClientGetListActivityNewProductEntryEntity>();
            ProductMainBLL bll = new ProductMainBLL();
            ActivityCodeBLL codeBll = new ActivityCodeBLL();
            foreach (var item in data)
            {
                ResClientGetListActivityNewProductEntryEntity result = ResClientGetListActivityNewProductEntryEntity.GetEntity();

                // One product lookup per entry. The product is used only to find the creator whose
                // avatar is shown.
                ProductMainEntity product = bll.GetEntity(item.ProductId);
                if (product != null) {
                    // The creator is looked up by the product's CreateUserId through the
                    // factory-user helper.
                    UserContactEntity creator = CommonMethod.GetFactoryUser(product.CreateUserId);
                    if (creator != null && !string.IsNullOrWhiteSpace(creator.Avatar))
                    {
                        if (!creator.Avatar.Contains(".com"))
                        {
                            result.Avatar = aliossUrl + creator.Avatar;
                        }
                        else {
                            result.Avatar = creator.Avatar;
                        }
                    }
                    else
                    {
                        // The default avatar is used when the creator is missing or has a blank
                        // avatar.
                        result.Avatar = aliossManageUrl + "Common/defaultAvatar.png";
                    }
                }
                else
                {
                    // It is also used when the product itself cannot be found, so Avatar is always
                    // set for every entry.
                    result.Avatar = aliossManageUrl + "Common/defaultAvatar.png";
                }

                result.NewProductEntryId = item.NewProductEntryId;
                result.NewProductId = item.NewProductId;
                result.ProductId = item.ProductId;
                result.FactoryId = item.FactoryId;
                result.ChannelId = item.ChannelId;
                result.GoodsNo = item.GoodsNo;
                result.Title = item.Title;

                // ImgUrl is read without a null check, so every entry must carry an image path.
                // The ".com" rule is the same one applied to avatars.
                if (!item.ImgUrl.Contains(".com"))
                {
                    result.ImgUrl = aliossUrl + item.ImgUrl;
                }
                else
                {
                    result.ImgUrl = item.ImgUrl;
                }

                result.ZhaiYao = item.ZhaiYao;
                result.Content = item.Content;
                // Missing SortCode, ClickCount and DeleteMark each become 0.
                result.SortCode = item.SortCode == null ? 0 : item.SortCode.Value;
                result.ClickCount = item.ClickCount == null ? 0 : item.ClickCount.Value;
                result.DeleteMark = item.DeleteMark == null ? 0 : item.DeleteMark.Value;
                result.CreateDate = CommonMethod.DateToString(item.CreateDate);
                result.ModifyDate = CommonMethod.DateToString(item.ModifyDate);

                // Albums are fetched for the entry's product id with the arguments 0 and null, the
                // same call the single-entry converter makes.
                result.ImageAlbums = GetImageAlbumsList(item.ProductId, 0, null);

                //推广码
                if (!string.IsNullOrWhiteSpace(item.NewProductEntryId))
                {
                    LeaRun.Application.Entity.ActivityManage.ActivityCodeEntity code = codeBll.GetEntityByValueId(item.NewProductEntryId);
                    if (code != null) {
                        result.CodeNo = code.CodeNo;
                    }
                }

                // Every entry produces a result, whether or not its product or code was found.
                list.Add(result);
            }
            return list;

        }

        /// <summary>
        /// 获取产品资料(客户端)
        /// </summary>
        public static ResClientGetListActivityNewProductEntryEntity ResToGetActivityNewProductEntry(ActivityNewProductEntryEntity data)
        {
            // The result is created before the null check, so a null input gives a blank entity
            // instead of null. Callers cannot use a null return to detect a missing entry.
            ResClientGetListActivityNewProductEntryEntity result = ResClientGetListActivityNewProductEntryEntity.GetEntity();

            if (data != null)
            {

                // This converts one entry with the same steps as the list version. Each call
                // creates fresh BLL instances, so converting many entries one by one repeats that
                // setup.
                ProductMainEntity product = new ProductMainBLL().GetEntity(data.ProductId);
                if (product != null) {
                    UserContactEntity creator = CommonMethod.GetFactoryUser(product.CreateUserId);
                    // The avatar rules match the list converter: relative paths are prefixed,
                    // ".com" URLs are kept, and the default avatar is used when there is no usable
                    // creator or product.
                    if (creator != null && !string.IsNullOrWhiteSpace(creator.Avatar))
                    {
                        if (!creator.Avatar.Contains(".com"))
                        {
                            result.Avatar = aliossUrl + creator.Avatar;
                        }
                        else {
                            result.Avatar = creator.Avatar;
                        }
                    }
                    else
                    {
                        result.Avatar = aliossManageUrl + "Common/defaultAvatar.png";
                    }
                }
                else
                {
                    result.Avatar = aliossManageUrl + "Common/defaultAvatar.png";
                }

                result.NewProductEntryId = data.NewProductEntryId;
                result.NewProductId = data.NewProductId;
                result.ProductId = data.ProductId;
                result.FactoryId = data.FactoryId;
                result.ChannelId = data.ChannelId;
                result.GoodsNo = data.GoodsNo;
                result.Title = data.Title;

                // ImgUrl must be non-null here too, and it follows the same ".com" test as the
                // avatar.
                if (!data.ImgUrl.Contains(".com"))
                {
                    result.ImgUrl = aliossUrl + data.ImgUrl;
                }
                else
                {
                    result.ImgUrl = data.ImgUrl;
                }

                result.ZhaiYao = data.ZhaiYao;
                result.Content = data.Content;
                result.SortCode = data.SortCode == null ? 0 : data.SortCode.Value;
                result.ClickCount = data.ClickCount == null ? 0 : data.ClickCount.Value;
                result.DeleteMark = data.DeleteMark == null ? 0 : data.DeleteMark.Value;
                result.CreateDate = CommonMethod.DateToString(data.CreateDate);
                result.ModifyDate = CommonMethod.DateToString(data.ModifyDate);
                // The album arguments match the list converter, so both paths return the same
                // albums for a product.
                result.ImageAlbums = GetImageAlbumsList(data.ProductId, 0, null);

                //推广码
                if (!string.IsNullOrWhiteSpace(data.NewProductEntryId))
                {
                    // CodeNo is filled only when a code exists for this entry id.
                    LeaRun.Application.Entity.ActivityManage.ActivityCodeEntity code = new ActivityCodeBLL().GetEntityByValueId(data.NewProductEntryId);
                    if (code != null) {
                        result.CodeNo = code.CodeNo;
                    }
                }
            }
            // The return is the filled entity, or the blank one created at the start when data was
            // null.
            return result;

        }


        #endregion



        
    }
}
