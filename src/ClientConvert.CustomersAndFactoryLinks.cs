/*
 * Maps stored customer and customer-revision entities to client response objects, and turns
 * factory request data into entities or into add, modify and delete batches checked against stored
 * rows. The response mappers copy fields one by one, put defaults in place of missing nullable
 * marks, format dates through CommonMethod.DateToString, and prefix relative file paths with
 * aliossUrl. The single-customer mapper reads the parent company from storage through CustomerBLL,
 * while the list mapper looks for the parent inside the passed sequence. The channel and diamond
 * methods return a dictionary keyed by OperationType that holds only non-empty lists, so a caller
 * can apply each kind of change on its own.
 */
using LeaRun.Application.Busines.CustomerManage;
using LeaRun.Application.Code;
using LeaRun.Application.Entity.CustomerManage;
using LeaRun.Application.WCF.Entity.Client;
using LeaRun.Application.WCF.Entity.ClientUser;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EVRADOR.ConvertObject
{
    public partial class ClientConvert
    {
        /// <summary>
        /// 获取客户公司
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static ResClientGetCustomerEntity ResToGetCustomer(CustomerEntity data)
        {
            // A null entity maps to a null response, so callers must check the result before using
            // it.
            if (data == null)
            {
                return null;
            }
            else
            {
                #region 获取客户公司
                // The response object comes from the GetEntity factory; fields the mapping below
                // skips keep whatever that factory gives them.
                ResClientGetCustomerEntity output = ResClientGetCustomerEntity.GetEntity();
                output.CustomerId = data.CustomerId;
                output.EnCode = data.EnCode;
                output.FullName = data.FullName;
                output.ShortName = data.ShortName;
                output.ParentId = data.ParentId;
                // The parent name is filled only when ParentId is non-empty; otherwise
                // ParentFullName is not assigned here at all.
                if (!string.IsNullOrEmpty(output.ParentId))
                {
                    // Each call with a parent makes one storage read through CustomerBLL. A
                    // ParentId that matches no stored customer yields an empty ParentFullName
                    // rather than null.
                    CustomerBLL customerBLL = new CustomerBLL();
                    CustomerEntity parent = customerBLL.GetEntity(output.ParentId);
                    output.ParentFullName = parent == null ? "" : parent.FullName;
                }
                output.Layer = data.Layer;
                output.Province = data.Province;
                output.City = data.City;
                output.County = data.County;
                output.Street = data.Street;
                output.CompanyAddress = data.CompanyAddress;
                output.Contact = data.Contact;
                output.Mobile = data.Mobile;
                output.Tel = data.Tel;
                output.Fax = data.Fax;
                output.QQ = data.QQ;
                output.Email = data.Email;
                output.Wechat = data.Wechat;
                output.Hobby = data.Hobby;
                output.LegalPerson = data.LegalPerson;
                output.CompanySite = data.CompanySite;
                output.CompanyDesc = data.CompanyDesc;
                output.Description = data.Description;
                // Missing nullable marks get a default: CheckMark, DeleteMark and the other flag
                // marks become 0, while EnabledMark becomes 1, so a record with no enabled value
                // is shown as enabled.
                output.CheckMark = !data.CheckMark.HasValue ? 0 : data.CheckMark.Value;
                output.DeleteMark = !data.DeleteMark.HasValue ? 0 : data.DeleteMark.Value;
                output.EnabledMark = !data.EnabledMark.HasValue ? 1 : data.EnabledMark.Value;
                // Both dates go through CommonMethod.DateToString, so the client receives them as
                // strings in whatever format that helper produces.
                output.CreateDate = CommonMethod.DateToString(data.CreateDate);
                output.CreateUserId = data.CreateUserId;
                output.CreateUserName = data.CreateUserName;
                output.ModifyDate = CommonMethod.DateToString(data.ModifyDate);
                output.ModifyUserId = data.ModifyUserId;
                output.ModifyUserName = data.ModifyUserName;
                output.ClassList = data.ClassList;
                output.AuthorizationMark = !data.AuthorizationMark.HasValue ? 0 : data.AuthorizationMark.Value;
                // AuthorizationAmount is a decimal, so its default is 0M rather than the integer 0
                // used for the marks.
                output.AuthorizationAmount = !data.AuthorizationAmount.HasValue ? 0M : data.AuthorizationAmount.Value;
                output.GoldTagMark = !data.GoldTagMark.HasValue ? 0 : data.GoldTagMark.Value;
                output.CertificateMark = !data.CertificateMark.HasValue ? 0 : data.CertificateMark.Value;
                output.LetteringMark = !data.LetteringMark.HasValue ? 0 : data.LetteringMark.Value;
                output.MatchMark = !data.MatchMark.HasValue ? 0 : data.MatchMark.Value;
                output.TimeOpenMark = !data.TimeOpenMark.HasValue ? 0 : data.TimeOpenMark.Value;
                output.BrandId = data.BrandId;
                // The four file links follow one rule: a null, empty or whitespace value leaves
                // the output field unassigned, a value without ".com" gets aliossUrl in front, and
                // a value that already contains ".com" is passed on unchanged.
                if (!string.IsNullOrWhiteSpace(data.LegalPersonIdUrl))
                {
                    // For example, "img/id.jpg" becomes aliossUrl followed by "img/id.jpg", while
                    // a full address containing ".com" is kept as it is, so stored absolute links
                    // do not get a second prefix.
                    if (!data.LegalPersonIdUrl.Contains(".com"))
                    {
                        output.LegalPersonIdUrl = aliossUrl + data.LegalPersonIdUrl;
                    }
                    else
                    {
                        output.LegalPersonIdUrl = data.LegalPersonIdUrl;
                    }
                }
                if (!string.IsNullOrWhiteSpace(data.BusinessLicenseUrl))
                {
                    if (!data.BusinessLicenseUrl.Contains(".com"))
                    {
                        output.BusinessLicenseUrl = aliossUrl + data.BusinessLicenseUrl;
                    }
                    else
                    {
                        output.BusinessLicenseUrl = data.BusinessLicenseUrl;
                    }
                }
                if (!string.IsNullOrWhiteSpace(data.BusinessCardUrl))
                {
                    if (!data.BusinessCardUrl.Contains(".com"))
                    {
                        output.BusinessCardUrl = aliossUrl + data.BusinessCardUrl;
                    }
                    else
                    {
                        output.BusinessCardUrl = data.BusinessCardUrl;
                    }
                }
                if (!string.IsNullOrWhiteSpace(data.RegUrl))
                {
                    if (!data.RegUrl.Contains(".com"))
                    {
                        output.RegUrl = aliossUrl + data.RegUrl;
                    }
                    else
                    {
                        output.RegUrl = data.RegUrl;
                    }
                }
                return output;
                #endregion
            }
        }
        /// <summary>
        /// 获取客户域名
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static ResClientGetCustomerDomainEntity ResToGetCustomerDomain(CustomerEntity data)
        {
            // Same null rule as the full mapper: a null entity gives a null response.
            if (data == null)
            {
                return null;
            }
            else
            {
                #region 获取客户公司
                // Only the identity, the two names and BrandId are copied; unlike the full mapper,
                // no parent lookup or link prefixing takes place.
                ResClientGetCustomerDomainEntity output = ResClientGetCustomerDomainEntity.GetEntity();
                output.CustomerId = data.CustomerId;
                output.FullName = data.FullName;
                output.ShortName = data.ShortName;
                output.BrandId = data.BrandId;
                return output;
                #endregion
            }
        }
        /// <summary>
        /// 获取客户公司列表
        /// </summary>
        /// <param name="CustomerEntityList"></param>
        /// <returns></returns>
        public static List<ResClientGetListCustomerEntity> ResToGetListCustomer(IEnumerable<CustomerEntity> CustomerEntityList)
        {
            // Builds one list row per entity in input order; an empty sequence gives an empty
            // list, never null.
            List<ResClientGetListCustomerEntity> list = new List<ResClientGetListCustomerEntity>();
            foreach (var customer in CustomerEntityList)
            {
                #region 获取客户公司列表
                ResClientGetListCustomerEntity output = ResClientGetListCustomerEntity.GetEntity();
                output.CustomerId = customer.CustomerId;
                output.EnCode = customer.EnCode;
                output.FullName = customer.FullName;
                output.ShortName = customer.ShortName;
                output.ParentId = customer.ParentId;
                // The parent is looked up only inside the passed sequence, not in storage. A
                // parent that is not part of this batch leaves ParentFullName empty, even if it
                // exists in storage.
                if (!string.IsNullOrEmpty(customer.ParentId))
                {
                    // Each lookup scans the whole sequence again, so the work grows with the
                    // square of the list length.
                    CustomerEntity parent = CustomerEntityList.FirstOrDefault(p => p.CustomerId == customer.ParentId);
                    output.ParentFullName = parent == null ? "" : parent.FullName;
                }
                output.Layer = customer.Layer;
                output.Province = customer.Province;
                output.City = customer.City;
                output.Contact = customer.Contact;
                output.Mobile = customer.Mobile;
                // The defaults match the single-customer mapper: DeleteMark and CheckMark 0,
                // EnabledMark 1.
                output.DeleteMark = !customer.DeleteMark.HasValue ? 0 : customer.DeleteMark.Value;
                output.EnabledMark = !customer.EnabledMark.HasValue ? 1 : customer.EnabledMark.Value;
                output.CheckMark = !customer.CheckMark.HasValue ? 0 : customer.CheckMark.Value;
                output.Description = customer.Description;
                output.CreateDate = CommonMethod.DateToString(customer.CreateDate);
                output.ModifyDate = CommonMethod.DateToString(customer.ModifyDate);
                output.ModifyUserId = customer.ModifyUserId;
                output.ModifyUserName = customer.ModifyUserName;

                list.Add(output);
                #endregion
            }
            return list;
        }
        /// <summary>
        /// 获取客户公司修改
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static ResClientGetCustomerTemEntity ResToGetCustomerTem(CustomerTemEntity data)
        {
            // Maps a customer revision record; a null input gives a null response.
            if (data == null)
            {
                return null;
            }
            else
            {
                #region 获取客户公司
                ResClientGetCustomerTemEntity output = ResClientGetCustomerTemEntity.GetEntity();
                output.CustomerTemId = data.CustomerTemId;
                output.EnCode = data.EnCode;
                output.FullName = data.FullName;
                output.Province = data.Province;
                output.City = data.City;
                output.County = data.County;
                output.Street = data.Street;
                output.CompanyAddress = data.CompanyAddress;
                output.Contact = data.Contact;
                output.Mobile = data.Mobile;
                output.Wechat = data.Wechat;
                output.Description = data.Description;
                output.CheckMark = !data.CheckMark.HasValue ? 0 : data.CheckMark.Value;
                output.DeleteMark = !data.DeleteMark.HasValue ? 0 : data.DeleteMark.Value;
                output.EnabledMark = !data.EnabledMark.HasValue ? 1 : data.EnabledMark.Value;
                output.CreateDate = CommonMethod.DateToString(data.CreateDate);
                output.CreateUserId = data.CreateUserId;
                output.CreateUserName = data.CreateUserName;
                output.ModifyDate = CommonMethod.DateToString(data.ModifyDate);
                output.ModifyUserId = data.ModifyUserId;
                output.ModifyUserName = data.ModifyUserName;
                // Unlike ResToGetCustomer, the three file links are copied exactly as stored, with
                // no aliossUrl prefix added to relative paths.
                output.BusinessCardUrl = data.BusinessCardUrl;
                output.BusinessLicenseUrl = data.BusinessLicenseUrl;
                output.LegalPersonIdUrl = data.LegalPersonIdUrl;
                return output;
                #endregion
            }
        }
        /// <summary>
        /// 获取客户公司修改列表
        /// </summary>
        /// <param name="CustomerTemEntityList"></param>
        /// <returns></returns>
        public static List<ResClientGetListCustomerTemEntity> ResToGetListCustomerTem(IEnumerable<CustomerTemEntity> CustomerTemEntityList)
        {
            // Produces the list form of revision records, one row per input item in the same
            // order, with the same EnabledMark and CheckMark defaults.
            List<ResClientGetListCustomerTemEntity> list = new List<ResClientGetListCustomerTemEntity>();
            foreach (var customerTem in CustomerTemEntityList)
            {
                #region 获取客户公司列表
                ResClientGetListCustomerTemEntity output = ResClientGetListCustomerTemEntity.GetEntity();
                output.CustomerTemId = customerTem.CustomerTemId;
                output.EnCode = customerTem.EnCode;
                output.FullName = customerTem.FullName;
                output.Province = customerTem.Province;
                output.City = customerTem.City;
                output.Contact = customerTem.Contact;
                output.Mobile = customerTem.Mobile;
                output.EnabledMark = !customerTem.EnabledMark.HasValue ? 1 : customerTem.EnabledMark.Value;
                output.CheckMark = !customerTem.CheckMark.HasValue ? 0 : customerTem.CheckMark.Value;
                output.CreateDate = CommonMethod.DateToString(customerTem.CreateDate);

                list.Add(output);
                #endregion
            }
            return list;
        }
        /// <summary>
        /// 厂家联系人转为实体
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static FactoryContactEntity ReqToFactoryProduct(FactoryData data)
        {
            // Returns null for a null request; otherwise builds a contact entity marked as new or
            // as an edit.
            if (data == null)
            {
                return null;
            }
            else
            {
                #region 厂家联系人转为实体
                FactoryContactEntity output = new FactoryContactEntity();
                // An empty or null FactoryContactId means a new record, so Create is called; any
                // other value is treated as the id of an existing record passed to Modify.
                if (string.IsNullOrEmpty(data.FactoryContactId))
                {
                    output.Create();
                }
                else
                {
                    output.Modify(data.FactoryContactId);
                    // If EditMark has no value after Modify it becomes 1; otherwise it is raised
                    // by one.
                    output.EditMark = !output.EditMark.HasValue ? 1 : output.EditMark + 1;
                }
                // These three fields are copied after Create or Modify, so whatever those calls
                // set for them is replaced by the request values.
                output.FactoryId = data.FactoryId;
                output.SortCode = data.SortCode;
                output.FullName = data.FullName;
                return output;
                #endregion
            }
        }
        /// <summary>
        /// 厂家货品渠道转为实体
        /// </summary>
        /// <param name="data"></param>
        /// <param name="customerId"></param>
        /// <param name="factoryId"></param>
        /// <param name="stringChannels"></param>
        /// <returns></returns>
        public static Dictionary<OperationType, List<FactoryProductChannelEntity>> ReqToFactoryProductChannel(List<FactoryProductChannel> data, IEnumerable<FactoryProductChannelEntity> oldEntity, string customerId, string factoryId, out string stringChannels)
        {
            // The out value is set before the null check, so a null request still leaves
            // stringChannels as "" while the method returns null.
            stringChannels = "";
            if (data == null)
            {
                return null;
            }
            else
            {
                #region 厂家货品渠道转为实体

                // Collects single-quoted channel ids for the out string, without duplicates; only
                // channels that are added or kept are collected, never deleted ones.
                List<string> channels = new List<string>();
                Dictionary<OperationType, List<FactoryProductChannelEntity>> output = new Dictionary<OperationType, List<FactoryProductChannelEntity>>();
                List<FactoryProductChannelEntity> listOfAdd = new List<FactoryProductChannelEntity>();
                List<FactoryProductChannelEntity> listOfModify = new List<FactoryProductChannelEntity>();
                List<FactoryProductChannelEntity> listOfDelete = new List<FactoryProductChannelEntity>();
                // First pass: each submitted channel with no stored row for this factory and
                // channel id becomes an Add entity. If the same new ChannelId is submitted twice,
                // two Add entities are made, but the id appears once in the string.
                foreach (var item in data)
                {
                    // Stored rows are matched on FactoryId and ChannelId only; customerId is not
                    // part of the match.
                    var entity = oldEntity.FirstOrDefault(p => p.FactoryId == factoryId && p.ChannelId == item.ChannelId);
                    if (entity == null)
                    {
                        FactoryProductChannelEntity add = new FactoryProductChannelEntity();
                        add.Create();
                        add.CustomerId = customerId;
                        add.FactoryId = factoryId;
                        add.ChannelId = item.ChannelId;
                        add.ChannelName = item.ChannelName;
                        add.SortCode = item.SortCode;
                        listOfAdd.Add(add);

                        if (!channels.Contains("'" + item.ChannelId + "'"))
                        {
                            channels.Add("'" + item.ChannelId + "'");
                        }
                    }
                }
                // Second pass over stored rows of this factory: a row whose channel was not
                // submitted goes to Delete, and a row that was submitted is kept and checked for a
                // new SortCode.
                foreach (var item in oldEntity)
                {
                    if (item.FactoryId == factoryId)
                    {
                        var submitted = data.FirstOrDefault(p => p.ChannelId == item.ChannelId);
                        if (submitted == null)
                        {
                            listOfDelete.Add(item);
                        }
                        else
                        {
                            if (!channels.Contains("'" + item.ChannelId + "'"))
                            {
                                channels.Add("'" + item.ChannelId + "'");
                            }
                            // A Modify is produced only when a submitted item with this channel
                            // has a different SortCode. For example, a stored channel B with
                            // SortCode 2 and a submitted B with SortCode 5 gives one Modify with
                            // SortCode 5.
                            var changed = data.FirstOrDefault(p => p.ChannelId == item.ChannelId && p.SortCode != item.SortCode);
                            if (changed != null)
                            {
                                FactoryProductChannelEntity entity = new FactoryProductChannelEntity();
                                // The Modify entity reuses the stored row's id and its
                                // ChannelName; only SortCode is taken from the request.
                                entity.Modify(item.FactoryProductChannelId);
                                entity.CustomerId = customerId;
                                entity.FactoryId = factoryId;
                                entity.ChannelId = item.ChannelId;
                                entity.ChannelName = item.ChannelName;
                                entity.SortCode = changed.SortCode;
                                listOfModify.Add(entity);
                            }
                        }
                    }
                }

                // Only non-empty lists are added, so a missing key means no change of that kind,
                // and an unchanged submission returns an empty dictionary.
                if (listOfAdd != null && listOfAdd.Count > 0)
                {
                    output.Add(OperationType.Add, listOfAdd);
                }
                if (listOfModify != null && listOfModify.Count > 0)
                {
                    output.Add(OperationType.Modify, listOfModify);
                }
                if (listOfDelete != null && listOfDelete.Count > 0)
                {
                    output.Add(OperationType.Delete, listOfDelete);
                }

                // Worked case: stored A(1), B(2) and submitted B(5), C(3) give Add C, Modify B,
                // Delete A, and "'C','B'", because added ids are collected before kept ones.
                stringChannels = string.Join(",", channels);

                return output;
                #endregion
            }
        }
        /// <summary>
        /// 厂家货品钻石转为实体
        /// </summary>
        /// <param name="data"></param>
        /// <param name="customerId"></param>
        /// <param name="factoryId"></param>
        /// <param name="isContainsStone"></param>
        /// <returns></returns>
        public static Dictionary<OperationType, List<FactoryProductDiamondEntity>> ReqToFactoryProductDiamond(FactoryDiamondChannel data, IEnumerable<FactoryProductDiamondEntity> oldEntity, string customerId, string factoryId, bool isContainsStone)
        {
            #region 厂家货品钻石转为实体
            // Unlike the channel method there is no null check on data, and the result holds at
            // most one entity in total.
            Dictionary<OperationType, List<FactoryProductDiamondEntity>> output = new Dictionary<OperationType, List<FactoryProductDiamondEntity>>();
            List<FactoryProductDiamondEntity> listOfAdd = new List<FactoryProductDiamondEntity>();
            List<FactoryProductDiamondEntity> listOfModify = new List<FactoryProductDiamondEntity>();
            List<FactoryProductDiamondEntity> listOfDelete = new List<FactoryProductDiamondEntity>();
            // isContainsStone decides the branch: when true the request is added or compared
            // against storage; when false any stored diamond setting for this customer and factory
            // is deleted.
            if (isContainsStone)
            {
                // With stones enabled and no stored diamond settings for this customer and factory,
                // a single Add record is built from the request.
                if (oldEntity == null || !oldEntity.Any(p => p.CustomerId == customerId && p.FactoryId == factoryId))
                {
                    FactoryProductDiamondEntity add = new FactoryProductDiamondEntity();
                    add.Create();
                    add.CustomerId = customerId;
                    add.FactoryId = factoryId;
                    add.Spot = data.Spot;
                    add.Label = data.Label;
                    add.Color = data.Color;
                    add.Clarity = data.Clarity;
                    add.Cut = data.Cut;
                    add.Polish = data.Polish;
                    add.Symmetry = data.Symmetry;
                    add.Fluorescence = data.Fluorescence;
                    add.Shape = data.Shape;
                    add.CaratStart = data.CaratStart;
                    add.CaratEnd = data.CaratEnd;
                    listOfAdd.Add(add);
                }
                else
                {
                    bool isModify = false;
                    // Only the first stored row matching customer and factory is compared; any
                    // further matching rows are ignored.
                    var oldDiamond = oldEntity.FirstOrDefault(p => p.CustomerId == customerId && p.FactoryId == factoryId);
                    // Each of the eleven settings is compared with !=; a single difference is
                    // enough to produce a Modify.
                    if (oldDiamond.Spot != data.Spot)
                    {
                        isModify = true;
                    }
                    if (oldDiamond.Label != data.Label)
                    {
                        isModify = true;
                    }
                    if (oldDiamond.Color != data.Color)
                    {
                        isModify = true;
                    }
                    if (oldDiamond.Clarity != data.Clarity)
                    {
                        isModify = true;
                    }
                    if (oldDiamond.Cut != data.Cut)
                    {
                        isModify = true;
                    }
                    if (oldDiamond.Polish != data.Polish)
                    {
                        isModify = true;
                    }
                    if (oldDiamond.Symmetry != data.Symmetry)
                    {
                        isModify = true;
                    }
                    if (oldDiamond.Fluorescence != data.Fluorescence)
                    {
                        isModify = true;
                    }
                    if (oldDiamond.Shape != data.Shape)
                    {
                        isModify = true;
                    }
                    if (oldDiamond.CaratStart != data.CaratStart)
                    {
                        isModify = true;
                    }
                    if (oldDiamond.CaratEnd != data.CaratEnd)
                    {
                        isModify = true;
                    }
                    // For example, a stored Color of "D" and a requested "E" with all else equal
                    // gives one Modify carrying every request value; if nothing differs the
                    // dictionary stays empty.
                    if (isModify)
                    {
                        FactoryProductDiamondEntity item = new FactoryProductDiamondEntity();
                        // Modify takes the stored row's id, so the update targets the existing
                        // record instead of creating a new one.
                        item.Modify(oldDiamond.FactoryProductDiamondId);
                        item.CustomerId = customerId;
                        item.FactoryId = factoryId;
                        item.Spot = data.Spot;
                        item.Label = data.Label;
                        item.Color = data.Color;
                        item.Clarity = data.Clarity;
                        item.Cut = data.Cut;
                        item.Polish = data.Polish;
                        item.Symmetry = data.Symmetry;
                        item.Fluorescence = data.Fluorescence;
                        item.Shape = data.Shape;
                        item.CaratStart = data.CaratStart;
                        item.CaratEnd = data.CaratEnd;
                        listOfModify.Add(item);
                    }
                }
                if (listOfAdd != null && listOfAdd.Count > 0)
                {
                    output.Add(OperationType.Add, listOfAdd);
                }
                if (listOfModify != null && listOfModify.Count > 0)
                {
                    output.Add(OperationType.Modify, listOfModify);
                }
            }
            else
            {
                // When stones are off, the first stored row for this customer and factory, if
                // there is one, is queued for deletion; with none stored the result is an empty
                // dictionary.
                var oldDiamond = oldEntity.FirstOrDefault(p => p.CustomerId == customerId && p.FactoryId == factoryId);
                if (oldDiamond != null)
                {
                    listOfDelete.Add(oldDiamond);
                }
                if (listOfDelete != null && listOfDelete.Count > 0)
                {
                    output.Add(OperationType.Delete, listOfDelete);
                }
            }
            // The dictionary holds only keys with entries: Add or Modify when stones are on,
            // Delete when they are off.
            return output;
            #endregion
        }
    }
}
