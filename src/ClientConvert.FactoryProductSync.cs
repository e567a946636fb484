/*
 * Works out how one factory's stored product settings (gold type items, products, categories and
 * tags) must change to match what a client sent. Each of the four diff methods makes two passes.
 * The first pass finds requested items with no stored row and builds Add entities. The second pass
 * walks the stored rows for the factory: rows missing from the request go to Delete, and rows
 * whose compared field differs go to Update. The lists are returned keyed by OperationType for a
 * service to apply. ResToGetFactoryProduct goes the other way, building the client response from a
 * contact row and its factory's channel, gold item and diamond rows.
 */
using System.Collections.Generic;
using System.Linq;
using LeaRun.Application.Busines.ProductManage;
using LeaRun.Application.Code;
using LeaRun.Application.Entity.CustomerManage;
using LeaRun.Application.Entity.ProductManage;
using LeaRun.Application.WCF.Entity.Client;

namespace EVRADOR.ConvertObject
{
    public partial class ClientConvert
    {
        #region 黄金项 转换
        /// <summary>
        /// 请求的黄金项，转换为工厂产品黄金项
        /// </summary>
        /// <param name="data">请求参数</param>
        /// <param name="oldEntity">原始工厂产品黄金项</param>
        /// <param name="customerId">客户ID</param>
        /// <param name="factoryId">工厂ID</param>
        /// <param name="stringGoldTypeItems">返回一个字符串，格式：a,b,c供后续使用</param>
        /// <returns>返回key:操作方式，如新增，更新等，value：工厂产品黄金项，直接调用service处理</returns>
        public static Dictionary<OperationType, List<FactoryProductGoldTypeItemEntity>> ReqToFactoryProductGoldTypeItem(List<FactoryProductGoldTypeItem> data, IEnumerable<FactoryProductGoldTypeItemEntity> oldEntity, string customerId, string factoryId, out string stringGoldTypeItems)
        {
            // The out string is set to empty first, so a caller gets "" rather than an unassigned
            // value when data is null and the method returns null.
            stringGoldTypeItems = "";
            // A null request returns null, not an empty dictionary, so callers must tell "nothing
            // sent" apart from "nothing to change". oldEntity has no null check: FirstOrDefault on
            // a null sequence throws ArgumentNullException.
            if (data != null)
            {
                // Collects each id wrapped in single quotes. Ids X and Y end up as "'X','Y'" after
                // the join below. Only new items and kept stored items are added; deleted ones are
                // not.
                List<string> goldTypeItemIds = new List<string>();
                // A key is added only when its list is non-empty, so callers must check each key
                // with ContainsKey or TryGetValue before reading it.
                Dictionary<OperationType, List<FactoryProductGoldTypeItemEntity>> result = new Dictionary<OperationType, List<FactoryProductGoldTypeItemEntity>>();
                List<FactoryProductGoldTypeItemEntity> newEntity = new List<FactoryProductGoldTypeItemEntity>();
                List<FactoryProductGoldTypeItemEntity> updateEntity = new List<FactoryProductGoldTypeItemEntity>();
                List<FactoryProductGoldTypeItemEntity> deleteEntity = new List<FactoryProductGoldTypeItemEntity>();
                // All gold type items are loaded once, before the loop, so that GoldTypeId and
                // GoldTypeName for new rows come from memory rather than one query per item.
                var goldTypeItems = new GoldTypeItemBLL().GetListAndGoldType("");
                // First pass, for adds only. Requested items that already have a stored row for
                // this factory are left to the second pass.
                foreach (var item in data)
                {
                    //查找相同的，不用更新
                    var model = oldEntity.FirstOrDefault(p => p.FactoryId == factoryId && p.GoldTypeItemId == item.GoldTypeItemId);
                    // A request that repeats the same GoldTypeItemId with no stored row produces
                    // two new rows, because newEntity itself is not searched. The quoted id list
                    // still holds that id once.
                    if (model == null)
                    {
                        //为空，需要新增一行
                        FactoryProductGoldTypeItemEntity newModel = new FactoryProductGoldTypeItemEntity();
                        // Create() is called before the fields are set. The fields set after it
                        // then take precedence over anything Create() assigns.
                        newModel.Create();
                        newModel.CustomerId = customerId;
                        newModel.FactoryId = factoryId;
                        newModel.GoldTypeItemId = item.GoldTypeItemId;
                        newModel.GoldTypeItemName = item.GoldTypeItemName;
                        //增加GoldTypeId和GoldTypeName
                        if (!string.IsNullOrEmpty(newModel.GoldTypeItemId))
                        {
                            // If the id is empty or not found in the loaded list, GoldTypeId and
                            // GoldTypeName stay unset on the new row.
                            var goldTypeItem = goldTypeItems.FirstOrDefault(p => p.GoldTypeItemId == newModel.GoldTypeItemId);
                            if (goldTypeItem != null)
                            {
                                newModel.GoldTypeId = goldTypeItem.GoldTypeId;
                                newModel.GoldTypeName = goldTypeItem.GoldTypeName;
                            }
                        }
                        // Price is always written as 0 here and in the update branch, so no price
                        // from the request is kept.
                        newModel.Price = 0;
                        newModel.SortCode = item.SortCode;
                        newEntity.Add(newModel);

                        //最后返回的用来查询图片的
                        if (!goldTypeItemIds.Contains("'" + item.GoldTypeItemId + "'"))
                        {
                            goldTypeItemIds.Add("'" + item.GoldTypeItemId + "'");
                        }
                    }
                }

                //修改还是删除
                foreach (var item in oldEntity)
                {
                    if (item.FactoryId == factoryId)
                    {
                        var requested = data.FirstOrDefault(p => p.GoldTypeItemId == item.GoldTypeItemId);
                        // A stored row with no match in the request is deleted. An empty data list
                        // therefore sends every stored row for this factory to Delete.
                        if (requested == null)
                        {
                            //客户端设置数据为空，那需要删除
                            deleteEntity.Add(item);
                        }
                        else
                        {
                            //最后返回的用来查询图片的
                            if (!goldTypeItemIds.Contains("'" + item.GoldTypeItemId + "'"))
                            {
                                goldTypeItemIds.Add("'" + item.GoldTypeItemId + "'");
                            }
                            //找到相同的，判断是否需要更新
                            if (data.FirstOrDefault(p => p.GoldTypeItemId == item.GoldTypeItemId && p.SortCode != item.SortCode) != null)
                            {
                                //修改
                                FactoryProductGoldTypeItemEntity updateModel = new FactoryProductGoldTypeItemEntity();
                                // Modify is given the stored row's key, so the update targets the
                                // existing record. Every other field is copied from the stored
                                // row, and only SortCode comes from the request.
                                updateModel.Modify(item.FactoryProductGoldTypeItemId);
                                updateModel.CustomerId = customerId;
                                updateModel.FactoryId = factoryId;
                                updateModel.GoldTypeItemId = item.GoldTypeItemId;
                                updateModel.GoldTypeItemName = item.GoldTypeItemName;
                                updateModel.GoldTypeId = item.GoldTypeId;
                                updateModel.GoldTypeName = item.GoldTypeName;
                                updateModel.Price = 0;
                                updateModel.SortCode = requested.SortCode;
                                updateEntity.Add(updateModel);
                            }
                        }
                    }
                }
                if (newEntity != null && newEntity.Count > 0)
                    result.Add(OperationType.Add, newEntity);
                if (updateEntity != null && updateEntity.Count > 0)
                    result.Add(OperationType.Update, updateEntity);
                if (deleteEntity != null && deleteEntity.Count > 0)
                    result.Add(OperationType.Delete, deleteEntity);
                // string.Join on an empty list gives "", which happens when no new or kept ids
                // were collected.
                stringGoldTypeItems = string.Join(",", goldTypeItemIds);
                return result;
            }
            return null;
        }
        #endregion

        #region 分类和产品编号 转换
        /// <summary>
        /// Same two-pass diff as the gold item method, keyed on ProductId. It also returns quoted,
        /// comma-joined category and product id lists for new and kept products.
        /// </summary>
        public static Dictionary<OperationType, List<FactoryProductMainEntity>> GetFactoryProductMain(IEnumerable<ProductMainEntity> data, IEnumerable<FactoryProductMainEntity> oldEntity, string customerId, string factoryId, out string stringCategorys, out string stringProducts)
        {
            stringCategorys = "";
            stringProducts = "";
            if (data != null)
            {
                List<string> categorylist = new List<string>();
                List<string> productlist = new List<string>();
                Dictionary<OperationType, List<FactoryProductMainEntity>> result = new Dictionary<OperationType, List<FactoryProductMainEntity>>();
                List<FactoryProductMainEntity> newEntity = new List<FactoryProductMainEntity>();
                List<FactoryProductMainEntity> updateEntity = new List<FactoryProductMainEntity>();
                List<FactoryProductMainEntity> deleteEntity = new List<FactoryProductMainEntity>();
                foreach (var item in data)
                {
                    // Matches on both FactoryId and ProductId, so a product stored under another
                    // factory still counts as new for this one.
                    var model = oldEntity.FirstOrDefault(p => p.FactoryId == factoryId && p.ProductId == item.ProductId);
                    if (model == null)
                    {
                        FactoryProductMainEntity newModel = new FactoryProductMainEntity();
                        newModel.Create();
                        newModel.CustomerId = customerId;
                        newModel.FactoryId = factoryId;
                        newModel.ProductId = item.ProductId;
                        newModel.SortCode = item.SortCode;
                        newEntity.Add(newModel);

                        //最后返回的用来查询图片的
                        if (!categorylist.Contains("'" + item.CategoryId + "'"))
                        {
                            categorylist.Add("'" + item.CategoryId + "'");
                        }
                        if (!productlist.Contains("'" + item.ProductId + "'"))
                        {
                            productlist.Add("'" + item.ProductId + "'");
                        }
                    }
                }
                //修改还是删除
                foreach (var item in oldEntity)
                {
                    // Only this factory's stored rows take part in delete and update, as in the
                    // gold item method.
                    if (item.FactoryId == factoryId)
                    {
                        var requested = data.FirstOrDefault(p => p.ProductId == item.ProductId);
                        if (requested == null)
                        {
                            deleteEntity.Add(item);
                        }
                        else
                        {
                            //最后返回的用来查询图片的
                            if (!productlist.Contains("'" + item.ProductId + "'"))
                            {
                                productlist.Add("'" + item.ProductId + "'");
                            }
                            // The category comes from the matching request item (requested), not from
                            // the stored row, which has no category field here.
                            if (!categorylist.Contains("'" + requested.CategoryId + "'"))
                            {
                                categorylist.Add("'" + requested.CategoryId + "'");
                            }
                            // As with gold items, only a SortCode difference triggers an update,
                            // and the new SortCode is taken from the request.
                            if (data.FirstOrDefault(p => p.ProductId == item.ProductId && p.SortCode != item.SortCode) != null)
                            {
                                FactoryProductMainEntity updateModel = new FactoryProductMainEntity();
                                updateModel.Modify(item.FactoryProductMainId);
                                updateModel.CustomerId = customerId;
                                updateModel.FactoryId = factoryId;
                                updateModel.ProductId = item.ProductId;
                                updateModel.SortCode = requested.SortCode;
                                updateEntity.Add(updateModel);
                            }
                        }
                    }
                }
                if (newEntity != null && newEntity.Count > 0)
                    result.Add(OperationType.Add, newEntity);
                if (updateEntity != null && updateEntity.Count > 0)
                    result.Add(OperationType.Update, updateEntity);
                if (deleteEntity != null && deleteEntity.Count > 0)
                    result.Add(OperationType.Delete, deleteEntity);
                // Both out strings are joined only on this path. On a null request they keep the
                // "" set at the top.
                stringCategorys = string.Join(",", categorylist);
                stringProducts = string.Join(",", productlist);
                return result;
            }
            return null;
        }
        #endregion

        #region 分类
        /// <summary>
        /// Diffs requested categories against stored factory category rows, keyed on CategoryId.
        /// Unlike the two methods above, it returns no id strings.
        /// </summary>
        public static Dictionary<OperationType, List<FactoryProductCategoryEntity>> GetCategoryByFactoryProduct(IEnumerable<CategoryEntity> data, IEnumerable<FactoryProductCategoryEntity> oldEntity, string customerId, string factoryId)
        {
            if (data != null)
            {
                Dictionary<OperationType, List<FactoryProductCategoryEntity>> result = new Dictionary<OperationType, List<FactoryProductCategoryEntity>>();
                List<FactoryProductCategoryEntity> newEntity = new List<FactoryProductCategoryEntity>();
                List<FactoryProductCategoryEntity> updateEntity = new List<FactoryProductCategoryEntity>();
                List<FactoryProductCategoryEntity> deleteEntity = new List<FactoryProductCategoryEntity>();
                foreach (var item in data)
                {
                    // Existence here is checked by CustomerId, not FactoryId. A stored row for
                    // this customer under any factory counts as present, and no Add is built for
                    // it.
                    var model = oldEntity.FirstOrDefault(p => p.CustomerId == customerId && p.CategoryId == item.CategoryId);
                    if (model == null)
                    {
                        FactoryProductCategoryEntity newModel = new FactoryProductCategoryEntity();
                        newModel.Create();
                        newModel.CustomerId = customerId;
                        newModel.FactoryId = factoryId;
                        newModel.CategoryId = item.CategoryId;
                        newModel.CategoryName = item.CategoryName;
                        newModel.ParentId = item.ParentId;
                        newModel.SortCode = item.SortCode;
                        newEntity.Add(newModel);
                    }
                }
                //修改还是删除
                foreach (var item in oldEntity)
                {
                    // The delete and update pass filters by FactoryId. A category stored only
                    // under another factory of the same customer therefore gets neither Add nor
                    // Delete from this call.
                    if (item.FactoryId == factoryId)
                    {
                        var requested = data.FirstOrDefault(p => p.CategoryId == item.CategoryId);
                        if (requested == null)
                        {
                            deleteEntity.Add(item);
                        }
                        else if (data.FirstOrDefault(p => p.CategoryId == item.CategoryId && p.SortCode != item.SortCode) != null)
                        {
                            FactoryProductCategoryEntity updateModel = new FactoryProductCategoryEntity();
                            updateModel.Modify(item.FactoryProductCategoryId);
                            updateModel.CustomerId = customerId;
                            updateModel.FactoryId = factoryId;
                            updateModel.CategoryId = item.CategoryId;
                            updateModel.CategoryName = item.CategoryName;
                            updateModel.ParentId = item.ParentId;
                            updateModel.SortCode = requested.SortCode;
                            updateEntity.Add(updateModel);
                        }
                    }
                }
                if (newEntity != null && newEntity.Count > 0)
                    result.Add(OperationType.Add, newEntity);
                if (updateEntity != null && updateEntity.Count > 0)
                    result.Add(OperationType.Update, updateEntity);
                if (deleteEntity != null && deleteEntity.Count > 0)
                    result.Add(OperationType.Delete, deleteEntity);
                return result;
            }
            return null;
        }
        #endregion

        #region 产品系列
        /// <summary>
        /// Diffs requested tag album entries against stored factory tag rows, keyed on TagItemId.
        /// Unlike the other three methods, it compares TagItemName rather than SortCode.
        /// </summary>
        public static Dictionary<OperationType, List<FactoryProductTagEntity>> GetTagByFactoryProduct(IEnumerable<TagAlbumsEntity> data, IEnumerable<FactoryProductTagEntity> oldEntity, string customerId, string factoryId)
        {
            if (data != null)
            {
                Dictionary<OperationType, List<FactoryProductTagEntity>> result = new Dictionary<OperationType, List<FactoryProductTagEntity>>();
                List<FactoryProductTagEntity> newEntity = new List<FactoryProductTagEntity>();
                List<FactoryProductTagEntity> updateEntity = new List<FactoryProductTagEntity>();
                List<FactoryProductTagEntity> deleteEntity = new List<FactoryProductTagEntity>();
                foreach (var item in data)
                {
                    // Entries with a blank TagItemId never produce an Add.
                    if (!string.IsNullOrWhiteSpace(item.TagItemId))
                    {
                        // As with categories, existence is checked by CustomerId. A tag stored for
                        // this customer under another factory suppresses the Add.
                        var model = oldEntity.FirstOrDefault(p => p.CustomerId == customerId && p.TagItemId == item.TagItemId);
                        if (model == null)
                        {
                            FactoryProductTagEntity newModel = new FactoryProductTagEntity();
                            newModel.Create();
                            newModel.CustomerId = customerId;
                            newModel.FactoryId = factoryId;
                            newModel.TagItemId = item.TagItemId;
                            newModel.TagItemName = item.TagItemName;
                            newEntity.Add(newModel);
                        }
                    }
                }
                //修改还是删除
                foreach (var item in oldEntity)
                {
                    if (item.FactoryId == factoryId)
                    {
                        // Blank-id entries in data still take part in this lookup, so a stored row
                        // whose TagItemId equals a blank request id would be matched and kept.
                        var requested = data.FirstOrDefault(p => p.TagItemId == item.TagItemId);
                        if (requested == null)
                        {
                            deleteEntity.Add(item);
                        }
                        else if (data.FirstOrDefault(p => p.TagItemId == item.TagItemId && p.TagItemName != item.TagItemName) != null)
                        {
                            FactoryProductTagEntity updateModel = new FactoryProductTagEntity();
                            updateModel.Modify(item.FactoryProductTagId);
                            updateModel.CustomerId = customerId;
                            updateModel.FactoryId = factoryId;
                            updateModel.TagItemId = item.TagItemId;
                            updateModel.TagItemName = requested.TagItemName;
                            updateEntity.Add(updateModel);
                        }
                    }
                }
                if (newEntity != null && newEntity.Count > 0)
                    result.Add(OperationType.Add, newEntity);
                if (updateEntity != null && updateEntity.Count > 0)
                    result.Add(OperationType.Update, updateEntity);
                if (deleteEntity != null && deleteEntity.Count > 0)
                    result.Add(OperationType.Delete, deleteEntity);
                return result;
            }
            return null;
        }
        #endregion

        #region 工厂产品编辑
        /// <summary>
        /// Maps a factory contact to the client response, attaching the channel and gold type items
        /// stored for the same FactoryId and the diamond quote fields. A null contact returns null.
        /// </summary>
        public static ResClientFactoryProductEntity ResToGetFactoryProduct(FactoryContactEntity data, IEnumerable<FactoryProductChannelEntity> channelList, IEnumerable<FactoryProductGoldTypeItemEntity> goldTypeItemList, IEnumerable<FactoryProductDiamondEntity> diamondList)
        {
            if (data != null)
            {
                ResClientFactoryProductEntity result = ResClientFactoryProductEntity.GetEntity();
                result.FactoryContactId = data.FactoryContactId;
                result.FactoryId = data.FactoryId;
                result.FullName = data.FullName;
                // Nullable SortCode is reported as 0 when absent. The channel and gold item
                // mappings below follow the same rule.
                result.SortCode = data.SortCode == null ? 0 : data.SortCode.Value;
                result.CreateDate = CommonMethod.DateToString(data.CreateDate);
                #region 渠道
                // When the contact has no FactoryId, no channel list is assigned by this method,
                // so the response does not get an empty list.
                if (!string.IsNullOrEmpty(data.FactoryId))
                {
                    List<FactoryProductChannel> channel = new List<FactoryProductChannel>();
                    // channelList must not be null here; only diamondList is null-checked.
                    foreach (var item in channelList)
                    {
                        // Only rows for the contact's factory are copied, so the caller may pass
                        // rows for several factories.
                        if (item.FactoryId == data.FactoryId)
                        {
                            FactoryProductChannel productChannel = new FactoryProductChannel();
                            productChannel.ChannelId = item.ChannelId;
                            productChannel.ChannelName = item.ChannelName;
                            productChannel.SortCode = item.SortCode == null ? 0 : item.SortCode.Value;
                            channel.Add(productChannel);
                        }
                    }
                    result.FactoryProductChannel = channel;
                }
                #endregion
                #region 黄金项
                // goldTypeItemList is enumerated without a null check, the same as channelList.
                if (!string.IsNullOrEmpty(data.FactoryId))
                {
                    List<FactoryProductGoldTypeItem> goldTypeItem = new List<FactoryProductGoldTypeItem>();
                    foreach (var item in goldTypeItemList)
                    {
                        if (item.FactoryId == data.FactoryId)
                        {
                            FactoryProductGoldTypeItem productGoldTypeItem = new FactoryProductGoldTypeItem();
                            productGoldTypeItem.GoldTypeItemId = item.GoldTypeItemId;
                            productGoldTypeItem.GoldTypeItemName = item.GoldTypeItemName;
                            productGoldTypeItem.SortCode = item.SortCode == null ? 0 : item.SortCode.Value;
                            goldTypeItem.Add(productGoldTypeItem);
                        }
                    }
                    result.FactoryProductGoldTypeItem = goldTypeItem;
                }
                #endregion
                #region 钻石报价
                // When diamondList is null, FactoryDiamondChannel is not assigned by this method.
                // An empty list still assigns a new FactoryDiamondChannel with no fields copied.
                if (diamondList != null)
                {
                    FactoryDiamondChannel diamondChannel = new FactoryDiamondChannel();
                    foreach (var item in diamondList)
                    {
                        diamondChannel.Spot = item.Spot;
                        diamondChannel.Label = item.Label;
                        diamondChannel.Color = item.Color;
                        diamondChannel.Clarity = item.Clarity;
                        diamondChannel.Cut = item.Cut;
                        diamondChannel.Polish = item.Polish;
                        diamondChannel.Symmetry = item.Symmetry;
                        diamondChannel.Fluorescence = item.Fluorescence;
                        diamondChannel.Shape = item.Shape;
                        // A missing CaratStart or CaratEnd becomes 0, so the client cannot tell an
                        // unset bound from a bound of zero.
                        diamondChannel.CaratStart = item.CaratStart == null ? 0 : item.CaratStart.Value;
                        diamondChannel.CaratEnd = item.CaratEnd == null ? 0 : item.CaratEnd.Value;
                    }
                    result.FactoryDiamondChannel = diamondChannel;
                }
                #endregion
                return result;
            }
            return null;
        }
        #endregion

    }
}
