/*
 * Converts between stored entities (order entries, order notes, shipments, news, customer groups
 * with their permissions, and customer contacts) and the request and response objects exchanged
 * with clients. Most methods copy fields one to one. Along the way they turn nullable numbers into
 * a default of 0, or 1 for enabled flags, and format dates through CommonMethod.DateToString.
 * Relative image paths gain the aliossManageUrl, aliossOrderUrl or aliossUrl prefix, and
 * thumbnails also get the OssImage.GetOssImageByDevice(device) suffix. Shipment tracking is read
 * from the cache before AliyunApi.expInfo is called. Group and user responses load permissions
 * through GetAuthorizeList, and ReqToCustomerAuthorize sorts incoming permissions into add, update
 * and delete lists.
 */
using LeaRun.Application.Code;
using LeaRun.Application.Entity.CustomerManage;
using LeaRun.Application.Entity.PublicInfoManage;
using LeaRun.Application.WCF.Entity;
using LeaRun.Application.WCF.Entity.AliOss;
using LeaRun.Application.WCF.Entity.Client;
using LeaRun.Application.WCF.Entity.ClientUser;
using LeaRun.Cache.Factory;
using LeaRun.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using EVRADOR.Aliyun;
using EVRADOR.Aliyun.Entity;

namespace EVRADOR.ConvertObject
{
    public partial class ClientConvert
    {
        /// <summary>
        /// Builds one GoodsData per order entry and, in the same pass, fills three totals through
        /// the out parameters. For example, entries with Quantity 2 and 3 and GoldWeight 1.5 and
        /// null give intQuantity 5 and GoldWeight 1.5*2 + 0*3 = 3.0. GoldWeightB is totalled the
        /// same way.
        /// </summary>
        private static List<GoodsData> GetOrderData(IEnumerable<LeaRun.Application.Entity.CustomerManage.OrderEntryEntity> list, out int intQuantity, out decimal GoldWeight, out decimal GoldWeightB, int device)
        {
            List<GoodsData> goodsList = new List<GoodsData>();
            // The out parameters must be set before the loop, so an empty list returns an empty
            // list with all three totals at zero.
            intQuantity = 0;
            GoldWeight = 0;
            GoldWeightB = 0;
            foreach (var item in list)
            {
                GoodsData goods = new GoodsData();

                goods.MarkCoordinate = item.MarkCoordinate;
                goods.OrderEntryId = item.OrderEntryId;
                goods.ProductId = item.ProductId;
                goods.ProductCode = item.ProductCode;
                goods.ProductName = item.ProductName;
                goods.UnitId = item.UnitId;

                // Stone-channel images take the aliossManageUrl prefix with no size suffix.
                // Entries from every other channel take aliossOrderUrl plus the device-specific
                // suffix.
                if (item.ChannelId == EnumChannel.StoneId)
                {
                    goods.ImgUrl = aliossManageUrl + item.ImgUrl;
                }
                else
                {
                    goods.ImgUrl = aliossOrderUrl + item.ImgUrl + OssImage.GetOssImageByDevice(device);
                }
                goods.Barcode = item.Barcode;
                goods.MarkNum = item.MarkNum;
                // Only gold-channel entries get mark images. For other channels MarkImgUrl and
                // MarkOriginalImgUrl keep whatever the new GoodsData holds.
                if (item.ChannelId == EnumChannel.GoldId)
                {
                    // A stored value such as "a.jpg,b.jpg" splits into two parts. The first
                    // becomes the suffixed thumbnail and the second the unsuffixed original. Any
                    // other part count, such as a single path, is used whole as the thumbnail, and
                    // MarkOriginalImgUrl is then left unset.
                    string[] imgUrls = item.MarkImgUrl.Split(',');
                    if (imgUrls != null && imgUrls.Length == 2)
                    {
                        goods.MarkImgUrl = aliossOrderUrl + imgUrls[0] + OssImage.GetOssImageByDevice(device);
                        goods.MarkOriginalImgUrl = aliossOrderUrl + imgUrls[1];
                    }
                    else
                    {
                        goods.MarkImgUrl = aliossOrderUrl + item.MarkImgUrl + OssImage.GetOssImageByDevice(device);
                    }
                }

                goods.Parameter = item.Parameter;
                // Missing prices and fees are reported as 0 rather than null, so clients always
                // receive a number.
                goods.SupplyPrice = item.SupplyPrice == null ? 0 : (decimal)item.SupplyPrice;
                goods.Price = item.Price == null ? 0 : (decimal)item.Price;
                goods.Quantity = item.Quantity;
                goods.RealQuantity = item.RealQuantity;
                goods.PurchaseState = item.PurchaseState;
                goods.Description = item.Description;
                // EnterprisePrice and AgentPrice are turned into integers with Convert.ToInt32,
                // unlike the other prices, which stay decimal.
                goods.EnterprisePrice = item.EnterprisePrice == null ? 0 : Convert.ToInt32(item.EnterprisePrice);
                goods.AgentPrice = item.AgentPrice == null ? 0 : Convert.ToInt32(item.AgentPrice);
                goods.Fee = item.Fee == null ? 0 : (decimal)item.Fee;
                goods.AddFee = item.AddFee == null ? 0 : (decimal)item.AddFee;


                goodsList.Add(goods);
                // The totals use the ordered Quantity, not RealQuantity. Each weight is treated as
                // a per-unit value and multiplied by that quantity before it is added.
                intQuantity = intQuantity + goods.Quantity;
                GoldWeight = GoldWeight + (item.GoldWeight == null ? 0 : (decimal)item.GoldWeight) * goods.Quantity;
                GoldWeightB = GoldWeightB + (item.GoldWeightB == null ? 0 : (decimal)item.GoldWeightB) * goods.Quantity;

            }
            return goodsList;
        }

        /// <summary>
        /// Copies each order note into a response object, keeping the input order, with CreateDate
        /// formatted as a string.
        /// </summary>
        public static List<ResOrderNoteEntity> ResToGetListOrderNote(IEnumerable<LeaRun.Application.Entity.CustomerManage.OrderNoteEntity> list)
        {
            List<ResOrderNoteEntity> listentity = new List<ResOrderNoteEntity>();
            foreach (var item in list)
            {
                ResOrderNoteEntity note = ResOrderNoteEntity.GetEntity();
                note.OrderNoteId = item.OrderNoteId;
                note.OrderId = item.OrderId;
                note.NoteType = item.NoteType;
                note.Note = item.Note;
                note.DeleteMark = item.DeleteMark;
                note.CreateDate = CommonMethod.DateToString(item.CreateDate);
                note.CreateUserId = item.CreateUserId;
                note.CreateUserName = item.CreateUserName;
                listentity.Add(note);
            }
            return listentity;
        }

        /// <summary>
        /// Produces one response per shipment. entryList is only tested for null: when it is null
        /// no tracking is fetched, and its contents are never read.
        /// </summary>
        public static List<ResClientGetListOrderExpressEntity> ResToGetListOrderExpress(IEnumerable<LeaRun.Application.Entity.CustomerManage.OrderExpressEntity> expressList, IEnumerable<LeaRun.Application.Entity.CustomerManage.OrderExpressEntryEntity> entryList)
        {
            List<ResClientGetListOrderExpressEntity> listentity = new List<ResClientGetListOrderExpressEntity>();
            foreach (var item in expressList)
            {
                ResClientGetListOrderExpressEntity express = ResClientGetListOrderExpressEntity.GetEntity();
                express.OrderExpressId = item.OrderExpressId;
                express.ExpressId = item.ExpressId;
                express.ExpressName = item.ExpressName;
                express.ExpressNo = item.ExpressNo;
                // A missing fee or state is reported as 0.
                express.ExpressFee = item.ExpressFee == null ? 0 : (decimal)item.ExpressFee;
                express.ExpressState = item.ExpressState == null ? 0 : (int)item.ExpressState;
                express.CreateDate = CommonMethod.DateToString(item.CreateDate);

                //获取物流信息
                if (entryList != null)
                {
                    string Separator = "|";
                    // The key wraps fixed enum names, ExpressId and ExpressNo in "|" separators,
                    // so each carrier and tracking-number pair gets its own entry. For example,
                    // ExpressId "X" and ExpressNo "123" give "|ExpressApi|Order|Get|X|123|".
                    string cacheKeyName = Separator + EnumCache.ExpressApi.ToString() + Separator + EnumCache.Order.ToString() + Separator + EnumCache.Get.ToString() + Separator + item.ExpressId + Separator + item.ExpressNo + Separator;
                    // On a cache hit the remote call is skipped entirely, so cached tracking is
                    // reused for as long as the cache keeps it.
                    expressEntity model = LeaRun.Cache.Factory.CacheFactory.Cache().GetCache<expressEntity>(cacheKeyName);
                    if (model == null)
                    {
                        // On a miss, tracking is queried live for this carrier and number and
                        // turned into an expressEntity with ToObject.
                        model = AliyunApi.expInfo(item.ExpressId, item.ExpressNo).ToObject<expressEntity>();
                        // Only results with showapi_res_code 0 are cached. A result with another
                        // code is still used below for this response but is not stored, so the
                        // next call queries again.
                        if (model != null && model.showapi_res_code == 0)
                        {//查询到物流信息，写入缓存
                            // Results whose body status is above 4 are cached with an expiry seven
                            // days from now. Lower statuses are written through the overload that
                            // takes no expiry argument.
                            if (model.showapi_res_code == 0 && model.showapi_res_body.status > 4)
                                LeaRun.Cache.Factory.CacheFactory.Cache().WriteCache(model, cacheKeyName, DateTime.Now.AddDays(7));
                            else
                                LeaRun.Cache.Factory.CacheFactory.Cache().WriteCache(model, cacheKeyName);
                        }
                    }
                    if (model != null)
                    {
                        List<LeaRun.Application.WCF.Entity.Client.OrderExpressEntry> list = new List<LeaRun.Application.WCF.Entity.Client.OrderExpressEntry>();
                        // OrderExpressEntry is assigned only when the body has a data list. Each
                        // trace becomes one entry, with time mapped to ExpressTime and context to
                        // ExpressRemark, in the order the result gives them.
                        if (model.showapi_res_body.data != null)
                        {
                            foreach (var trace in model.showapi_res_body.data)
                            {
                                LeaRun.Application.WCF.Entity.Client.OrderExpressEntry entry = new LeaRun.Application.WCF.Entity.Client.OrderExpressEntry();
                                entry.ExpressTime = trace.time;
                                entry.ExpressRemark = trace.context;
                                list.Add(entry);
                            }
                            express.OrderExpressEntry = list;
                        }
                    }
                }
                listentity.Add(express);
            }
            return listentity;
        }

        /// <summary>
        /// Builds a news entity for saving. An empty NewsId calls Create(), and any other value
        /// calls Modify with that id. A null request returns null.
        /// </summary>
        public static NewsEntity ReqToNews(News data)
        {
            if (data != null)
            {
                NewsEntity entity = new NewsEntity();

                if (string.IsNullOrEmpty(data.NewsId))
                {
                    entity.Create();
                }
                else
                {
                    entity.Modify(data.NewsId);
                }

                // TypeId is set to 2 for every news entity built here, whether it is new or
                // modified.
                entity.TypeId = 2; //默认平台消息
                entity.FullHead = data.FullHead;
                entity.FullHeadColor = data.FullHeadColor;
                entity.BriefHead = data.BriefHead;
                entity.AuthorName = data.AuthorName;
                entity.NewsContent = data.NewsContent;
                entity.ReleaseTime = Convert.ToDateTime(data.ReleaseTime);
                entity.SortCode = data.SortCode;

                return entity;
            }
            return null;
        }

        /// <summary>
        /// Maps a news entity to the detail response. TypeId and PV default to 0 when null, but
        /// EnabledMark defaults to 1. A null entity returns null.
        /// </summary>
        public static ResClientGetNewsEntity ResToGetNews(NewsEntity data)
        {
            if (data != null)
            {
                ResClientGetNewsEntity returnData = ResClientGetNewsEntity.GetEntity();
                returnData.NewsId = data.NewsId;
                returnData.TypeId = data.TypeId == null ? 0 : (int)data.TypeId;
                returnData.Category = data.Category;
                returnData.FullHead = data.FullHead;
                returnData.FullHeadColor = data.FullHeadColor;
                returnData.BriefHead = data.BriefHead;
                returnData.AuthorName = data.AuthorName;
                returnData.NewsContent = data.NewsContent;
                returnData.PV = data.PV == null ? 0 : (int)data.PV;
                returnData.ReleaseTime = CommonMethod.DateToString(data.ReleaseTime);
                // A news item with no stored EnabledMark is therefore reported as enabled.
                returnData.EnabledMark = data.EnabledMark == null ? 1 : (int)data.EnabledMark;
                returnData.CreateDate = CommonMethod.DateToString(data.CreateDate);
                returnData.CreateUserId = data.CreateUserId;
                returnData.CreateUserName = data.CreateUserName;
                returnData.ModifyDate = CommonMethod.DateToString(data.ModifyDate);
                returnData.ModifyUserId = data.ModifyUserId;
                returnData.ModifyUserName = data.ModifyUserName;

                return returnData;
            }
            return null;
        }


        /// <summary>
        /// Builds the list view, which carries only the headline fields, EnabledMark (again
        /// defaulting to 1) and release time for each news item, in input order.
        /// </summary>
        public static List<ResClientGetListNewsEntity> ResToGetListNews(IEnumerable<NewsEntity> data)
        {
            List<ResClientGetListNewsEntity> list = new List<ResClientGetListNewsEntity>();

            foreach (var item in data)
            {
                ResClientGetListNewsEntity returnData = ResClientGetListNewsEntity.GetEntity();
                returnData.NewsId = item.NewsId;
                returnData.FullHead = item.FullHead;
                returnData.FullHeadColor = item.FullHeadColor;
                returnData.BriefHead = item.BriefHead;
                returnData.EnabledMark = item.EnabledMark == null ? 1 : (int)item.EnabledMark;
                returnData.ReleaseTime = CommonMethod.DateToString(item.ReleaseTime);
                list.Add(returnData);
            }
            return list;
        }




        /// <summary>
        /// Builds a group entity for saving, using Create() when GroupId is empty and
        /// Modify(GroupId) otherwise. Only GroupName and Layer are copied. A null request returns
        /// null.
        /// </summary>
        public static CustomerGroupEntity ReqToCustomerGroup(CustomerGroup data)
        {
            if (data != null)
            {
                CustomerGroupEntity entity = new CustomerGroupEntity();
                if (string.IsNullOrEmpty(data.GroupId))
                {
                    entity.Create();
                }
                else
                {
                    entity.Modify(data.GroupId);
                }
                entity.GroupName = data.GroupName;
                entity.Layer = data.Layer;
                return entity;
            }
            return null;
        }

        /// <summary>
        /// Compares the requested permissions with the stored rows, matching by NavName. For
        /// example, stored {A:"1,2", B:"3"} against requested {A:[1], C:[4]} gives Add C "4",
        /// Update A "1" and Delete B. The GroupId parameter is used only for added rows. A null
        /// request returns null.
        /// </summary>
        public static Dictionary<OperationType, List<CustomerAuthorizeEntity>> ReqToCustomerAuthorize(CustomerGroup data, IEnumerable<CustomerAuthorizeEntity> oldEntity, string GroupId)
        {
            if (data != null)
            {
                Dictionary<OperationType, List<CustomerAuthorizeEntity>> dicList = new Dictionary<OperationType, List<CustomerAuthorizeEntity>>();
                List<CustomerAuthorizeEntity> authorizeAdd = new List<CustomerAuthorizeEntity>();
                List<CustomerAuthorizeEntity> authorizeUpdate = new List<CustomerAuthorizeEntity>();
                List<CustomerAuthorizeEntity> authorizeDele = new List<CustomerAuthorizeEntity>();
                foreach (var item in data.Authorize)
                {
                    // A requested NavName with no stored row becomes a new row. Its ActionType
                    // list is joined with commas.
                    if (oldEntity.FirstOrDefault(p => p.NavName == item.NavName) == null)
                    {//添加
                        CustomerAuthorizeEntity entity = new CustomerAuthorizeEntity();
                        entity.Create();
                        entity.GroupId = GroupId;
                        entity.NavName = item.NavName;
                        entity.ActionType = string.Join(",", item.ActionType);
                        authorizeAdd.Add(entity);
                    }
                }

                foreach (var item in oldEntity)
                {
                    // A stored NavName missing from the request is deleted by passing the stored
                    // entity itself.
                    Authorize authorize = data.Authorize.FirstOrDefault(p => p.NavName == item.NavName);
                    if (authorize == null)
                    {//删除
                        authorizeDele.Add(item);
                    }
                    else if (data.Authorize.FirstOrDefault(p => p.NavName == item.NavName && string.Join(",", p.ActionType) != item.ActionType) != null)
                    {//修改
                        CustomerAuthorizeEntity entity = new CustomerAuthorizeEntity();
                        // Modify(item.ActionId) keeps the stored row's id and GroupId, so the
                        // update targets the existing row.
                        entity.Modify(item.ActionId);
                        entity.GroupId = item.GroupId;
                        entity.NavName = authorize.NavName;
                        entity.ActionType = string.Join(",", authorize.ActionType);
                        authorizeUpdate.Add(entity);
                    }
                }

                // Only non-empty lists become dictionary keys. Callers see a key only when there
                // is work of that kind, and identical permission sets give an empty dictionary.
                if (authorizeAdd != null && authorizeAdd.Count > 0)
                {
                    dicList.Add(OperationType.Add, authorizeAdd);
                }
                if (authorizeUpdate != null && authorizeUpdate.Count > 0)
                {
                    dicList.Add(OperationType.Update, authorizeUpdate);
                }
                if (authorizeDele != null && authorizeDele.Count > 0)
                {
                    dicList.Add(OperationType.Delete, authorizeDele);
                }

                return dicList;
            }
            return null;
        }

        /// <summary>
        /// Maps a group entity to the detail response. It also loads the group's permissions
        /// through GetAuthorizeList whenever GroupId is not empty. A null entity returns null.
        /// </summary>
        public static ResClientGetCustomerGroupEntity ResToGetCustomerGroup(CustomerGroupEntity data)
        {
            if (data != null)
            {
                ResClientGetCustomerGroupEntity returnData = ResClientGetCustomerGroupEntity.GetEntity();
                returnData.GroupId = data.GroupId;
                returnData.SysGroupId = data.SysGroupId;
                returnData.GroupName = data.GroupName;
                returnData.IsSys = data.IsSys == null ? 0 : (int)data.IsSys;
                returnData.DeleteMark = data.DeleteMark == null ? 0 : (int)data.DeleteMark;

                if (!string.IsNullOrEmpty(returnData.GroupId))
                {
                    returnData.Authorize = ConvertObject.ClientConvert.GetAuthorizeList(returnData.GroupId);
                }

                returnData.CreateDate = CommonMethod.DateToString(data.CreateDate);
                returnData.CreateUserId = data.CreateUserId;
                returnData.CreateUserName = data.CreateUserName;
                returnData.ModifyDate = CommonMethod.DateToString(data.ModifyDate);
                returnData.ModifyUserId = data.ModifyUserId;
                returnData.ModifyUserName = data.ModifyUserName;

                returnData.Layer = data.Layer;

                return returnData;
            }
            return null;
        }

        /// <summary>
        /// The list view leaves out permissions and modification details, so no permission lookup
        /// runs per row.
        /// </summary>
        public static List<ResClientGetListCustomerGroupEntity> ResToGetListCustomerGroup(IEnumerable<CustomerGroupEntity> data)
        {
            List<ResClientGetListCustomerGroupEntity> list = new List<ResClientGetListCustomerGroupEntity>();

            foreach (var item in data)
            {
                ResClientGetListCustomerGroupEntity returnData = ResClientGetListCustomerGroupEntity.GetEntity();
                returnData.GroupId = item.GroupId;
                returnData.SysGroupId = item.SysGroupId;
                returnData.GroupName = item.GroupName;
                returnData.IsSys = item.IsSys == null ? 0 : (int)item.IsSys;
                returnData.DeleteMark = item.DeleteMark == null ? 0 : (int)item.DeleteMark;
                returnData.CreateDate = CommonMethod.DateToString(item.CreateDate);
                returnData.Layer = item.Layer;
                list.Add(returnData);
            }
            return list;
        }

        /// <summary>
        /// Maps a contact to the user detail response, including its group's permissions. A null
        /// contact returns null.
        /// </summary>
        public static ResClientGetUserEntity ResToGetUser(CustomerContactEntity data, int device)
        {
            if (data != null)
            {
                ResClientGetUserEntity returnData = ResClientGetUserEntity.GetEntity();
                returnData.CustomerContactId = data.CustomerContactId;
                returnData.UserName = data.UserName;
                if (!string.IsNullOrEmpty(data.Avatar))
                {
                    // An avatar containing ".com" is treated as already absolute and passed
                    // through. Any other value is a relative path and gets aliossUrl and the
                    // device suffix. An empty avatar leaves Avatar unset.
                    if (!data.Avatar.Contains(".com"))
                    {
                        returnData.Avatar = aliossUrl + data.Avatar + OssImage.GetOssImageByDevice(device);
                    }
                    else
                    {
                        returnData.Avatar = data.Avatar;
                    }
                }
                returnData.Contact = data.Contact;
                returnData.Gender = data.Gender == null ? 0 : (int)data.Gender;
                returnData.Mobile = data.Mobile;
                returnData.Tel = data.Tel;
                returnData.Fax = data.Fax;
                returnData.QQ = data.QQ;
                returnData.Email = data.Email;
                returnData.Wechat = data.Wechat;
                returnData.Hobby = data.Hobby;

                returnData.GroupId = data.GroupId;
                if (!string.IsNullOrEmpty(returnData.GroupId))
                {
                    // Permissions come from the user's group, not from the user, and are loaded
                    // only when GroupId is not empty.
                    returnData.Authorize = ConvertObject.ClientConvert.GetAuthorizeList(returnData.GroupId);
                }

                returnData.SmsMobile = data.SmsMobile;
                returnData.CheckMark = data.CheckMark == null ? 0 : (int)data.CheckMark;
                returnData.IsSys = data.IsSys == null ? 0 : (int)data.IsSys;
                returnData.CreateDate = CommonMethod.DateToString(data.CreateDate);
                returnData.CreateUserId = data.CreateUserId;
                returnData.CreateUserName = data.CreateUserName;
                returnData.ModifyDate = CommonMethod.DateToString(data.ModifyDate);
                return returnData;
            }
            return null;
        }

        /// <summary>
        /// Maps contacts to list rows. Each row's GroupName is found by a linear search of
        /// groupEntity on GroupId and falls back to "" when nothing matches.
        /// </summary>
        public static List<ResClientGetListUserEntity> ResToGetUserList(IEnumerable<CustomerContactEntity> data, IEnumerable<CustomerGroupEntity> groupEntity, int device)
        {
            List<ResClientGetListUserEntity> list = new List<ResClientGetListUserEntity>();

            foreach (var item in data)
            {
                ResClientGetListUserEntity returnData = ResClientGetListUserEntity.GetEntity();
                returnData.CustomerContactId = item.CustomerContactId;
                returnData.UserName = item.UserName;
                if (!string.IsNullOrEmpty(item.Avatar))
                {
                    if (!item.Avatar.Contains(".com"))
                    {
                        returnData.Avatar = aliossUrl + item.Avatar + OssImage.GetOssImageByDevice(device);
                    }
                    else
                    {
                        returnData.Avatar = item.Avatar;
                    }
                }
                returnData.Contact = item.Contact;
                returnData.Mobile = item.Mobile;
                returnData.GroupId = item.GroupId;
                CustomerGroupEntity entity = groupEntity.FirstOrDefault(p => p.GroupId == returnData.GroupId);
                returnData.GroupName = entity == null ? "" : entity.GroupName;
                returnData.CheckMark = item.CheckMark == null ? 0 : (int)item.CheckMark;
                returnData.DeleteMark = item.DeleteMark == null ? 0 : (int)item.DeleteMark;
                returnData.CreateDate = CommonMethod.DateToString(item.CreateDate);
                returnData.IsSys = item.IsSys == null ? 0 : (int)item.IsSys;

                list.Add(returnData);
            }
            return list;
        }

        /// <summary>
        /// Builds a contact entity from a client request. The id, user name and password are copied
        /// only when they are not empty, so a blank value leaves the entity's own value in place.
        /// CustomerId comes from manageId. A null request returns null.
        /// </summary>
        public static CustomerContactEntity ReqToCustomerContact(ReqClientUserEntity data)
        {
            if (data != null)
            {
                CustomerContactEntity entity = new CustomerContactEntity();
                if (!string.IsNullOrEmpty(data.CustomerContactId))
                {
                    entity.CustomerContactId = data.CustomerContactId;
                }
                if (!string.IsNullOrEmpty(data.UserName))
                {
                    entity.UserName = data.UserName;
                }
                if (!string.IsNullOrEmpty(data.UserPassword))
                {
                    entity.UserPassword = data.UserPassword;
                }
                entity.CustomerId = data.manageId;
                entity.Contact = data.Contact;
                entity.Gender = data.Gender;
                entity.Mobile = data.Mobile;
                entity.Tel = data.Tel;
                entity.QQ = data.QQ;
                entity.Email = data.Email;
                entity.Fax = data.Fax;
                entity.Wechat = data.Wechat;
                if (!string.IsNullOrWhiteSpace(data.Avatar))
                {
                    // Two fixed host prefixes are removed, so an avatar sent back as a full
                    // address on either host is stored as a relative path. Any other address is
                    // stored unchanged.
                    entity.Avatar = data.Avatar.Replace("https://storage.example/", "").Replace("https://images.example/", "");
                }
                else
                {
                    // A null or whitespace-only avatar is stored exactly as sent.
                    entity.Avatar = data.Avatar;
                }
                entity.SmsMobile = data.SmsMobile;
                entity.GroupId = data.GroupId;
                // A missing EnabledMark is stored as 1.
                entity.EnabledMark = data.EnabledMark == null ? 1 : (int)data.EnabledMark;
                return entity;
            }
            return null;
        }

        /// <summary>
        /// Builds a contact entity from an edit request whose profile sits in a nested
        /// CustomerContact. If that object is null, every profile field becomes null through the ?.
        /// operator. Unlike the other overload, the avatar is stored exactly as sent.
        /// </summary>
        public static CustomerContactEntity ReqToCustomerContact(ReqClientEditUserEntity data)
        {
            if (data != null)
            {
                CustomerContactEntity entity = new CustomerContactEntity();
                entity.CustomerContactId = data.CustomerContactId;
                if (data.CustomerContact != null)
                {
                    if (!string.IsNullOrEmpty(data.CustomerContact.UserName))
                    {
                        entity.UserName = data.CustomerContact.UserName;
                    }
                    if (!string.IsNullOrEmpty(data.CustomerContact.UserPassword))
                    {
                        entity.UserPassword = data.CustomerContact.UserPassword;
                    }
                }
                // CustomerId is set from manageId only when no CustomerContactId is given, that
                // is, only for a new contact.
                if (string.IsNullOrEmpty(data.CustomerContactId))
                {
                    entity.CustomerId = data.manageId;
                }
                entity.Contact = data.CustomerContact?.Contact;
                entity.Gender = data.CustomerContact?.Gender;
                entity.Mobile = data.CustomerContact?.Mobile;
                entity.Tel = data.CustomerContact?.Tel;
                entity.QQ = data.CustomerContact?.QQ;
                entity.Email = data.CustomerContact?.Email;
                entity.Fax = data.CustomerContact?.Fax;
                entity.Wechat = data.CustomerContact?.Wechat;
                entity.Avatar = data.CustomerContact?.Avatar;
                entity.SmsMobile = data.CustomerContact?.SmsMobile;
                entity.GroupId = data.CustomerContact?.GroupId;
                entity.Hobby = data.CustomerContact?.Hobby;
                entity.CheckMark = data.CheckMark;
                // A missing EnabledMark defaults to 1, while CheckMark is copied as given, null
                // included.
                entity.EnabledMark = data.EnabledMark == null ? 1 : (int)data.EnabledMark;
                return entity;
            }
            return null;
        }

        /// <summary>
        /// Maps a contact to the user response. GroupName comes from the group entity passed in and
        /// is "" when that is null, while permissions are loaded by the contact's own GroupId. A
        /// null contact returns null.
        /// </summary>
        public static ResClientUserEntity ResToCustomerContact(CustomerContactEntity data, CustomerGroupEntity groupEntity, int device)
        {
            if (data != null)
            {
                ResClientUserEntity returnData = ResClientUserEntity.GetEntity();
                returnData.CustomerId = data.CustomerId;
                returnData.CustomerContactId = data.CustomerContactId;
                returnData.UserName = data.UserName;
                returnData.Contact = data.Contact;
                returnData.Gender = data.Gender == null ? 0 : (int)data.Gender;
                returnData.Mobile = data.Mobile;
                returnData.Tel = data.Tel;
                returnData.QQ = data.QQ;
                returnData.Email = data.Email;
                returnData.Fax = data.Fax;
                returnData.Wechat = data.Wechat;
                if (!string.IsNullOrEmpty(data.Avatar))
                {
                    // The same ".com" test decides whether the avatar is passed through or given
                    // the aliossUrl prefix and device suffix.
                    if (!data.Avatar.Contains(".com"))
                    {
                        returnData.Avatar = aliossUrl + data.Avatar + OssImage.GetOssImageByDevice(device);
                    }
                    else
                    {
                        returnData.Avatar = data.Avatar;
                    }
                }
                returnData.SmsMobile = data.SmsMobile;
                returnData.CreateDate = CommonMethod.DateToString(data.CreateDate);
                returnData.GroupId = data.GroupId;
                returnData.GroupName = groupEntity == null ? "" : groupEntity.GroupName;

                if (!string.IsNullOrEmpty(data.GroupId))
                {
                    returnData.Authorize = ConvertObject.ClientConvert.GetAuthorizeList(data.GroupId);
                }
                returnData.IsSys = data.IsSys == null ? 0 : (int)data.IsSys;
                return returnData;
            }
            return null;
        }


    }
}
