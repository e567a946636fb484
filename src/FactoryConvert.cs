/*
 * Converts between the service request and response shapes and the factory's internal entities, in
 * both directions, and works out change sets for the factory's catalog selections, product albums,
 * stock and purchase orders. Request converters copy fields and call Create or Modify on the
 * entity to choose between insert and update. The Compare and catalog ReqTo methods load stored
 * rows through the BLL classes and sort the differences into a dictionary keyed by OperationType,
 * adding a key only when its list is non-empty. Response converters read entities and resolve
 * names by searching whole catalog lists in memory. They turn nullable values into defaults and
 * prefix stored relative image paths with the shared aliossUrl setting, usually adding a
 * device-specific suffix. ResToFactoryBase combines several per-factory lookups into one response,
 * and CompareStock uses boolCompareEntity both to detect field changes and to merge them.
 */
using LeaRun.Application.Busines.CustomerManage;
using LeaRun.Application.Busines.FactoryManage;
using LeaRun.Application.Busines.ProductManage;
using LeaRun.Application.Code;
using LeaRun.Application.Entity.CustomerManage;
using LeaRun.Application.Entity.FactoryManage;
using LeaRun.Application.Entity.ProductManage;
using LeaRun.Application.WCF.Entity;
using LeaRun.Application.WCF.Entity.AliOss;
using LeaRun.Application.WCF.Entity.FactoryBase;
using LeaRun.Application.WCF.Entity.FactoryUser;
using LeaRun.Util;
using LeaRun.Util.Extension;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EVRADOR.ConvertObject
{
    /// <summary>
    /// 工厂端转换类
    /// 描 述: 用于将工厂内部实体转换为wcf实体，或者将wcf实体转换为工厂内部实体
    /// </summary>
    public class FactoryConvert
    {
        /// <summary>
        /// Read once, when the static field is initialised. Response methods put this prefix in
        /// front of stored image paths, so the entities are expected to hold paths without a host.
        /// ReqToUserContact strips the host again on the way in.
        /// </summary>
        private static string aliossUrl = Config.GetValue("aliossUrl");

        #region 对象转换
        /// <summary>
        /// ReqFactoryUserEntity->UserContactEntity
        /// </summary>
        /// <param name="data">wcf请求实体</param>
        /// <returns>工厂内部实体</returns>
        public static UserContactEntity ReqToUserContact(FactoryUserEntity data)
        {
            // A null request maps to null, not to an empty entity, so callers have to check the
            // result before passing it on.
            if (data != null)
            {
                UserContactEntity entity = new UserContactEntity();
                // Id, user name and password are copied only when they contain non-whitespace
                // text. A blank value leaves the property at its default instead of writing an
                // empty string. For example, an edit request with userPassword "  " does not set
                // UserPassword.
                if (!string.IsNullOrWhiteSpace(data.userContactId))
                {
                    entity.UserContactId = data.userContactId;
                }
                if (!string.IsNullOrWhiteSpace(data.userName))
                {
                    entity.UserName = data.userName;
                }
                if (!string.IsNullOrWhiteSpace(data.userPassword))
                {
                    entity.UserPassword = data.userPassword;
                }
                // These six contact fields are copied as given, including null or empty values.
                // Unlike the three fields above, an entity built here carries whatever the client
                // sent for them.
                entity.Contact = data.contact;
                entity.Gender = data.gender;
                entity.Mobile = data.mobile;
                entity.Tel = data.tel;
                entity.QQ = data.qq;
                entity.Email = data.email;
                // A full avatar URL under either of the two fixed hosts is cut back to the
                // relative object path. ResToUserContact, ResToGetUser and ResToGetUserList
                // rebuild it by putting aliossUrl in front. A URL under any other host is stored
                // unchanged, and its host is not removed.
                if (!string.IsNullOrWhiteSpace(data.avatar))
                {
                    entity.Avatar = data.avatar.Replace("https://oss-bucket.example/", "").Replace("https://img-cdn.example/", "");
                }
                else
                {
                    // A null or blank avatar is passed through exactly as received.
                    entity.Avatar = data.avatar;
                }
                return entity;
            }
            return null;
        }

        /// <summary>
        /// UserContactEntity->ResFactoryUserEntity
        /// </summary>
        /// <param name="data">工厂内部实体</param>
        /// <returns>wcf请求实体</returns>
        public static ResFactoryUserEntity ResToUserContact(UserContactEntity data)
        {
            if (data != null)
            {
                // The response object comes from the type's GetEntity factory rather than a
                // constructor, and is then filled field by field.
                ResFactoryUserEntity model = ResFactoryUserEntity.GetEntity();
                model.userContactId = data.UserContactId;
                model.factoryId = data.FactoryId;
                // Each call makes one BLL lookup to show the factory's full name. If no factory
                // matches FactoryId, the name is an empty string, not null.
                ManufacturersEntity factory = new ManufacturersBLL().GetEntity(data.FactoryId);
                model.factoryFullName = factory == null ? "" : factory.FullName;
                model.userName = data.UserName;
                model.contact = data.Contact;
                // Nullable gender and system mark are sent as 0 when they have no value.
                model.gender = data.Gender ?? 0;
                model.mobile = data.Mobile;
                model.tel = data.Tel;
                model.qq = data.QQ;
                model.email = data.Email;
                model.sysMark = data.SysMark ?? 0;
                // The avatar is assigned only when a stored path exists, so an empty path does not
                // become a bare host prefix.
                if (!string.IsNullOrEmpty(data.Avatar))
                {
                    model.avatar = aliossUrl + data.Avatar;
                }
                return model;
            }
            return null;
        }

        /// <summary>
        /// ReqToProductMain
        /// </summary>
        /// <param name="data"></param>
        /// <param name="GoodsNo"></param>
        /// <returns></returns>
        public static ProductMainEntity ReqToProductMain(addproduct data, string GoodsNo)
        {

            if (data != null)
            {
                // An empty productId selects Create and a non-empty one selects Modify with that
                // id, so the same request shape serves both insert and update.
                ProductMainEntity model = new ProductMainEntity();
                if (string.IsNullOrEmpty(data.productId))
                {
                    model.Create();
                }
                else
                {
                    model.Modify(data.productId);
                }
                // Ids for factory, channel, category, gold type item, classification and category
                // item are copied without any check that they exist in the factory's selections.
                model.FactoryId = data.factoryId;
                model.ChannelId = data.channelId;
                model.CategoryId = data.categoryId;
                model.GoldTypeItemId = data.goldTypeItemId;
                model.ClassificationId = data.classificationId;
                model.CategoryItemId = data.categoryItemId;
                // GoodsNo comes from the separate argument, not from the request, and is set only
                // when non-empty. An empty value leaves the property at its default.
                if (!string.IsNullOrEmpty(GoodsNo))
                {
                    model.GoodsNo = GoodsNo;
                }
                model.Title = data.title;
                model.Content = data.content;
                model.Fee = data.fee;
                model.AddFee = data.addFee;
                model.FeeUnit = data.feeUnit;
                model.GoldWeight = data.goldWeight;
                model.GoldWeightB = data.goldWeightB;
                // A missing sort code becomes 99, and missing new and fine marks become 0. The
                // remaining fields are copied without defaults.
                model.SortCode = data.sortCode ?? 99;
                model.TopMark = data.topMark;
                model.NewMark = data.newMark ?? 0;
                model.FineMark = data.fineMark ?? 0;
                model.DownDay = data.downDay;
                model.ImgUrl = data.imgUrl;
                model.CounterId = data.counterId;
                model.Unit = data.unit;
                model.StockQuantity = data.stockQuantity;
                model.ZhaiYao = data.zhaiYao;
                model.MainStoneId = data.mainStoneId;
                model.Tags = data.Tags;
                model.Size = data.size;
                model.SpecialMark = data.specialMark;
                model.WatermarkMark = data.watermarkMark;
                model.InternalGoodsNo = data.internalGoodsNo;
                model.InternalNo = data.internalNo;
                model.WarningQuantity = data.warningQuantity;
                model.CycleDay = data.CycleDay;
                return model;
            }
            return null;
        }


        /// <summary>
        /// ReqToBatchProduct
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static List<ProductMainEntity> ReqToBatchProduct(ReqFactoryBatchProductEntity data)
        {
            if (data != null)
            {
                // Produces one entity per id in productIds, each marked as a Modify of that id.
                // The same deleteMark, title and zhaiYao apply to every product in the batch.
                List<ProductMainEntity> list = new List<ProductMainEntity>();
                foreach (string item in data.productIds)
                {
                    ProductMainEntity model = new ProductMainEntity();
                    model.Modify(item);
                    // Only a deleteMark of exactly 1 stamps DeleteDate with the local time and
                    // copies the mark. Any other value, including 0, leaves both untouched, so
                    // this method does not clear a delete mark.
                    if (data.deleteMark == 1)
                    {
                        model.DeleteDate = DateTime.Now;
                        model.DeleteMark = data.deleteMark;
                    }
                    // Title and summary are applied only when non-blank. A request that only marks
                    // deletion leaves both at their defaults for every product.
                    if (!string.IsNullOrWhiteSpace(data.title))
                    {
                        model.Title = data.title;
                    }
                    if (!string.IsNullOrWhiteSpace(data.zhaiYao))
                    {
                        model.ZhaiYao = data.zhaiYao;
                    }
                    list.Add(model);
                }
                return list;
            }
            return null;
        }

        /// <summary>
        /// ReqToOperationImageAlbums
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static List<ImageAlbumsEntity> ReqToImageAlbums(addproduct data)
        {
            // Unlike most converters here, a null request or an empty or missing album list
            // returns null rather than the empty list created above.
            List<ImageAlbumsEntity> list = new List<ImageAlbumsEntity>();
            if (data != null && data.imageAlbums != null && data.imageAlbums.Count > 0)
            {
                // Sort codes start at 1 and follow request order, so three paths get SortCode 1, 2
                // and 3. CompareImageAlbums numbers from 0 instead.
                int intCount = 1;
                foreach (string item in data.imageAlbums)
                {
                    ImageAlbumsEntity entity = new ImageAlbumsEntity();
                    entity.Create();
                    // Every album row gets the request's productId as given, and the image path is
                    // stored exactly as the client sent it.
                    entity.ProductId = data.productId;
                    entity.OriginalPath = item;
                    entity.SortCode = intCount;
                    intCount++;
                    list.Add(entity);
                }
                return list;
            }
            return null;
        }

        /// <summary>
        /// ReqToOperationTagAlbums
        /// </summary>
        /// <param name="data"></param>
        /// <param name="strError"></param>
        /// <returns></returns>
        public static Dictionary<OperationType, List<TagAlbumsEntity>> ReqToTagAlbums(addproduct data, IEnumerable<TagItemEntity> listTagItem, out string strError)
        {
            // strError starts empty and collects one formatted message per unknown tag item id.
            // The caller still gets the entities even when messages were recorded.
            strError = "";
            Dictionary<OperationType, List<TagAlbumsEntity>> dicOperation = new Dictionary<OperationType, List<TagAlbumsEntity>>();
            List<TagAlbumsEntity> list = new List<TagAlbumsEntity>();
            // data itself must be non-null. A null tagAlbums yields an empty dictionary with no
            // Add key.
            if (data.tagAlbums != null)
            {
                // Blank ids are skipped. Duplicates are not merged, so a tag item listed twice
                // produces two rows.
                foreach (string tagItemId in data.tagAlbums)
                {
                    if (!string.IsNullOrWhiteSpace(tagItemId))
                    {
                        TagAlbumsEntity entity = new TagAlbumsEntity();
                        entity.Create();
                        entity.ProductId = data.productId;
                        entity.TagItemId = tagItemId;
                        // The display name is looked up in the supplied tag item list, which is
                        // searched linearly once for every id.
                        TagItemEntity tag = listTagItem.FirstOrDefault(p => p.TagItemId == tagItemId);
                        // An unknown id still produces a row, with TagItemName left unset, and one
                        // message is appended. If ids X and Y are both unknown, strError ends up
                        // holding two messages one after the other.
                        if (tag == null)
                        {
                            strError += string.Format("标签[{0}]不存在，", tagItemId);
                        }
                        else
                        {
                            entity.TagItemName = tag.TagItemName;
                        }
                        list.Add(entity);
                    }
                }
                // The Add key is present whenever tagAlbums is non-null, even if every id was
                // blank and the list is empty.
                dicOperation.Add(OperationType.Add, list);
            }
            return dicOperation;
        }
        #endregion

        #region 比较新旧实体
        /// <summary>
        /// CompareImageAlbums
        /// </summary>
        /// <param name="data"></param>
        /// <param name="listImageAlbums"></param>
        /// <returns></returns>
        public static Dictionary<OperationType, List<ImageAlbumsEntity>> CompareImageAlbums(addproduct data, List<ImageAlbumsEntity> listImageAlbums)
        {
            // Compares the requested album paths with the product's stored albums and sorts them
            // into Add, Modify and Delete by path and position.
            Dictionary<OperationType, List<ImageAlbumsEntity>> dicOperation = new Dictionary<OperationType, List<ImageAlbumsEntity>>();
            List<ImageAlbumsEntity> listAdd = new List<ImageAlbumsEntity>();
            List<ImageAlbumsEntity> listEdit = new List<ImageAlbumsEntity>();
            List<ImageAlbumsEntity> listDelete = new List<ImageAlbumsEntity>();
            // The null check is part of the loop condition, so a missing imageAlbums skips this
            // pass entirely. The delete pass below then removes every stored album.
            for (int i = 0; data.imageAlbums != null && i < data.imageAlbums.Count; i++)
            {
                // Albums are matched by OriginalPath only. If stored rows share a path, the first
                // one is reused.
                ImageAlbumsEntity item = listImageAlbums.FirstOrDefault(p => p.OriginalPath == data.imageAlbums[i]);
                if (item == null)
                {
                    ImageAlbumsEntity entity = new ImageAlbumsEntity();
                    entity.Create();
                    entity.ProductId = data.productId;
                    entity.OriginalPath = data.imageAlbums[i];
                    // New rows take their zero-based position in the request as SortCode, so a
                    // path at index 2 gets SortCode 2.
                    entity.SortCode = i;
                    listAdd.Add(entity);
                }
                else if (listImageAlbums.FirstOrDefault(p => p.OriginalPath == data.imageAlbums[i] && p.SortCode == i) == null)//这里使用i索引值，因为在前端i从0开始保存数据，因此，此处操作包括新增的数据。
                {
                    // The stored entity object from listImageAlbums is changed in place and queued
                    // for Modify, so the caller's list also sees the new sort code.
                    item.SortCode = i;
                    listEdit.Add(item);
                }
            }
            //剔除已删除的数据 
            for (int j = 0; j < listImageAlbums.Count; j++)
            {
                // Delete pass: each stored album whose path is absent from the request is queued
                // for removal. For example, stored a(0) and b(1) with request [b, c] gives Add c
                // at 1, Modify b to 0, and Delete a.
                bool flag = false;
                if (data.imageAlbums != null)
                {
                    foreach (string s in data.imageAlbums)
                    {
                        if (listImageAlbums[j].OriginalPath == s)
                        {
                            flag = true;
                            break;
                        }
                    }
                    if (!flag)
                    {
                        listDelete.Add(listImageAlbums[j]);
                    }
                }
                else
                {
                    listDelete.Add(listImageAlbums[j]);
                }

            }
            // Only non-empty lists become keys, so callers have to test for each key. A request
            // identical to the stored state gives an empty dictionary.
            if (listAdd != null && listAdd.Count > 0)
            {
                dicOperation.Add(OperationType.Add, listAdd);
            }
            if (listEdit != null && listEdit.Count > 0)
            {
                dicOperation.Add(OperationType.Modify, listEdit);
            }
            if (listDelete != null && listDelete.Count > 0)
            {
                dicOperation.Add(OperationType.Delete, listDelete);
            }
            return dicOperation;
        }

        /// <summary>
        /// CompareTagAlbums
        /// </summary>
        /// <param name="data"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public static Dictionary<OperationType, List<TagAlbumsEntity>> CompareTagAlbums(addproduct data, IEnumerable<TagAlbumsEntity> list, IEnumerable<TagItemEntity> listTagItem, out string strError)
        {
            // Works out which tag links of a product to add and remove, comparing the requested
            // tag item ids with the stored links in list.
            Dictionary<OperationType, List<TagAlbumsEntity>> dicOperation = new Dictionary<OperationType, List<TagAlbumsEntity>>();
            List<TagAlbumsEntity> listAdd = new List<TagAlbumsEntity>();
            List<TagAlbumsEntity> listDelete = new List<TagAlbumsEntity>();
            strError = "";
            //新增
            if (data.tagAlbums != null)
            {
                foreach (string item in data.tagAlbums)
                {
                    if (!string.IsNullOrWhiteSpace(item))
                    {
                        if (list.FirstOrDefault(p => p.TagItemId == item) == null)
                        {
                            TagAlbumsEntity entity = new TagAlbumsEntity();
                            entity.Create();
                            entity.ProductId = data.productId;
                            entity.TagItemId = item;
                            // Same lookup and message rule as ReqToTagAlbums: an unknown id is
                            // still added, without a name, and its message is appended to
                            // strError.
                            TagItemEntity tag = listTagItem.FirstOrDefault(p => p.TagItemId == item);
                            if (tag == null)
                            {
                                strError += string.Format("标签[{0}]不存在，", item);
                            }
                            else
                            {
                                entity.TagItemName = tag.TagItemName;
                            }
                            listAdd.Add(entity);
                        }
                    }
                }
            }
            // Delete pass: a stored link whose TagItemId is not in the request is removed, and a
            // null tagAlbums removes every stored link. For example, stored {T1, T2} with request
            // [T2, T3] gives Add T3 and Delete T1.
            foreach (TagAlbumsEntity item in list)
            {
                bool flag = false;
                if (data.tagAlbums != null)
                {
                    foreach (string s in data.tagAlbums)
                    {
                        if (item.TagItemId == s)
                        {
                            flag = true;
                            break;
                        }
                    }
                    if (!flag)
                    {
                        listDelete.Add(item);//此处没有判断是否删除，实际上原有的比较不需要比较。
                    }
                }
                else
                {
                    listDelete.Add(item);
                }
            }

            // As with the other comparers, a key is added only when its list has entries.
            if (listAdd != null && listAdd.Count > 0)
            {
                dicOperation.Add(OperationType.Add, listAdd);
            }
            if (listDelete != null && listDelete.Count > 0)
            {
                dicOperation.Add(OperationType.Delete, listDelete);
            }
            return dicOperation;
        }

        /// <summary>
        ///  ReqToCounter
        /// </summary> 
        /// <param name="data"></param>
        /// <returns></returns>
        public static CounterEntity ReqToCounter(ReqFactoryCounterEntity data)
        {
            // A null request maps to null. An empty counterId selects Create, otherwise Modify of
            // that id.
            if (data != null)
            {
                CounterEntity model = new CounterEntity();
                if (string.IsNullOrEmpty(data.counterId))
                {
                    model.Create();
                }
                else
                {
                    model.Modify(data.counterId);
                }
                // The factory comes from manageId and the creator from userId. data.counter must
                // be present, because its name and sort code are read directly.
                model.FactoryId = data.manageId;
                model.CounterName = data.counter.counterName;
                model.SortCode = data.counter.sortCode;
                model.CreateUserId = data.userId;
                // DeleteMark is copied on both create and update, so a counter update can also
                // carry a delete mark.
                model.DeleteMark = data.deleteMark;

                return model;
            }
            return null;
        }

        /// <summary>
        /// ReqToChannel
        /// </summary>
        /// <param name="data"></param>
        /// <param name="FactoryId"></param>
        /// <returns></returns>
        public static Dictionary<OperationType, List<ProductChannelEntity>> ReqToChannel(List<channel> data, string FactoryId = null)
        {
            // Null input returns null. An empty list is still processed, and because nothing in it
            // matches, every stored channel of the factory is queued for deletion.
            if (data != null)
            {
                Dictionary<OperationType, List<ProductChannelEntity>> dicOperation = new Dictionary<OperationType, List<ProductChannelEntity>>();
                List<ProductChannelEntity> listAdd = new List<ProductChannelEntity>();
                List<ProductChannelEntity> listEdit = new List<ProductChannelEntity>();
                List<ProductChannelEntity> listDelete = new List<ProductChannelEntity>();
                ProductChannelBLL productChannelBLL = new ProductChannelBLL();
                // Loads the factory's stored channel links. FactoryId defaults to null, and what
                // GetList returns for null is decided by the BLL.
                IEnumerable<ProductChannelEntity> listAll = productChannelBLL.GetList(FactoryId);
                foreach (channel item in data)
                {
                    // Add pass: a channelId with no stored link for this factory becomes a new
                    // link with the request's sort code and the given FactoryId.
                    ProductChannelEntity tempEntity = listAll.FirstOrDefault(p => p.ChannelId == item.channelId);
                    if (tempEntity == null)
                    {
                        ProductChannelEntity entity = new ProductChannelEntity();
                        entity.Create();
                        entity.SortCode = item.sortCode;
                        entity.FactoryId = FactoryId;
                        entity.ChannelId = item.channelId;
                        listAdd.Add(entity);
                    }
                }
                // Reconcile pass over stored links. A link absent from the request goes to Delete.
                // A link present with a different sortCode goes to Modify with the new sort code,
                // and one with the same sort code is untouched. For example, stored A(1), B(2)
                // with request A(1), B(5), C(3) gives Add C and Modify B to 5, with nothing
                // deleted.
                foreach (ProductChannelEntity item in listAll)
                {
                    if (data.FirstOrDefault(p => p.channelId == item.ChannelId) == null)
                    {
                        listDelete.Add(item);
                    }
                    else
                    {
                        channel temp = data.FirstOrDefault(p => p.channelId == item.ChannelId && p.sortCode != item.SortCode);
                        if (temp != null)
                        {
                            // Modify is called with the link's own id before its sort code
                            // changes, so the stored entity itself is what gets queued.
                            item.Modify(item.ProductChannelId);
                            item.SortCode = temp.sortCode;
                            listEdit.Add(item);
                        }
                    }
                }
                if (listAdd != null && listAdd.Count > 0)
                {
                    dicOperation.Add(OperationType.Add, listAdd);
                }
                if (listEdit != null && listEdit.Count > 0)
                {
                    dicOperation.Add(OperationType.Modify, listEdit);
                }
                if (listDelete != null && listDelete.Count > 0)
                {
                    dicOperation.Add(OperationType.Delete, listDelete);
                }
                return dicOperation;
            }
            return null;
        }

        /// <summary>
        /// ReqToCategory
        /// </summary>
        /// <param name="data"></param>
        /// <param name="FactoryId"></param>
        /// <returns></returns>
        public static Dictionary<OperationType, List<ProductCategoryEntity>> ReqToCategory(List<category> data, string FactoryId = null)
        {
            // Same reconcile rules as ReqToChannel, keyed on categoryId: missing ids are added,
            // stored ids not in the request are deleted, and a changed sortCode gives a Modify.
            if (data != null)
            {
                Dictionary<OperationType, List<ProductCategoryEntity>> dicOperation = new Dictionary<OperationType, List<ProductCategoryEntity>>();
                List<ProductCategoryEntity> listAdd = new List<ProductCategoryEntity>();
                List<ProductCategoryEntity> listEdit = new List<ProductCategoryEntity>();
                List<ProductCategoryEntity> listDelete = new List<ProductCategoryEntity>();
                ProductCategoryBLL productCategoryBLL = new ProductCategoryBLL();
                IEnumerable<ProductCategoryEntity> listAll = productCategoryBLL.GetList(FactoryId);
                foreach (category item in data)
                {
                    // A request category without a stored link for this factory becomes a new link
                    // carrying its sort code.
                    ProductCategoryEntity tempEntity = listAll.FirstOrDefault(p => p.CategoryId == item.categoryId);
                    if (tempEntity == null)
                    {
                        ProductCategoryEntity entity = new ProductCategoryEntity();
                        entity.Create();
                        entity.SortCode = item.sortCode;
                        entity.FactoryId = FactoryId;
                        entity.CategoryId = item.categoryId;
                        listAdd.Add(entity);
                    }
                }
                // Stored categories are checked against the request; only a sort code difference
                // makes a stored link count as modified.
                foreach (ProductCategoryEntity item in listAll)
                {
                    if (data.FirstOrDefault(p => p.categoryId == item.CategoryId) == null)
                    {
                        listDelete.Add(item);
                    }
                    else
                    {
                        category temp = data.FirstOrDefault(p => p.categoryId == item.CategoryId && p.sortCode != item.SortCode);
                        if (temp != null)
                        {
                            item.Modify(item.ProductCategoryId);
                            item.SortCode = temp.sortCode;
                            listEdit.Add(item);
                        }
                    }
                }
                if (listAdd != null && listAdd.Count > 0)
                {
                    dicOperation.Add(OperationType.Add, listAdd);
                }
                if (listEdit != null && listEdit.Count > 0)
                {
                    dicOperation.Add(OperationType.Modify, listEdit);
                }
                if (listDelete != null && listDelete.Count > 0)
                {
                    dicOperation.Add(OperationType.Delete, listDelete);
                }
                return dicOperation;
            }
            return null;
        }

        /// <summary>
        /// ReqToGoldTypeItem
        /// </summary>
        /// <param name="data"></param>
        /// <param name="FactoryId"></param>
        /// <returns></returns>
        public static Dictionary<OperationType, List<ProductGoldTypeItemEntity>> ReqToGoldTypeItem(List<goldTypeBase> data, string FactoryId = null)
        {
            // Same shape as ReqToChannel for the factory's gold type items, with price and
            // auto-price mark as extra fields.
            if (data != null)
            {
                Dictionary<OperationType, List<ProductGoldTypeItemEntity>> dicOperation = new Dictionary<OperationType, List<ProductGoldTypeItemEntity>>();
                List<ProductGoldTypeItemEntity> listAdd = new List<ProductGoldTypeItemEntity>();
                List<ProductGoldTypeItemEntity> listEdit = new List<ProductGoldTypeItemEntity>();
                List<ProductGoldTypeItemEntity> listDelete = new List<ProductGoldTypeItemEntity>();
                ProductGoldTypeItemBLL productGoldTypeItemBLL = new ProductGoldTypeItemBLL();
                IEnumerable<ProductGoldTypeItemEntity> listAll = productGoldTypeItemBLL.GetList(FactoryId);
                foreach (goldTypeBase item in data)
                {
                    ProductGoldTypeItemEntity tempEntity = listAll.FirstOrDefault(p => p.GoldTypeItemId == item.goldTypeItemId);
                    if (tempEntity == null)
                    {
                        ProductGoldTypeItemEntity entity = new ProductGoldTypeItemEntity();
                        entity.Create();
                        entity.SortCode = item.sortCode;
                        entity.GoldTypeItemId = item.goldTypeItemId;
                        entity.FactoryId = FactoryId;
                        // When AutoExecGoldPriceMark is 1, the supplied price is dropped and 0 is
                        // stored; ResToGoldType shows the catalog price for such items instead.
                        // For example, price 300 with mark 1 is saved as 0.
                        entity.AutoExecGoldPriceMark = item.autoExecGoldPriceMark;
                        entity.Price = item.price;
                        if (entity.AutoExecGoldPriceMark == 1)
                        {
                            entity.Price = 0;
                        }
                        listAdd.Add(entity);
                    }
                }
                foreach (ProductGoldTypeItemEntity item in listAll)
                {
                    // Unlike the channel and category versions, every stored item still present in
                    // the request goes to Modify, whether or not anything changed. Sort code,
                    // price and mark are overwritten each time.
                    goldTypeBase temp = data.FirstOrDefault(p => p.goldTypeItemId == item.GoldTypeItemId);
                    if (temp == null)
                    {
                        listDelete.Add(item);
                    }
                    else
                    {
                        item.Modify(item.ProductGoldTypeItemId);
                        item.SortCode = temp.sortCode;
                        item.Price = temp.price;
                        item.AutoExecGoldPriceMark = temp.autoExecGoldPriceMark;
                        // The same auto-price rule applies on update, so switching the mark to 1
                        // also resets the stored price to 0.
                        if (item.AutoExecGoldPriceMark == 1)
                        {
                            item.Price = 0;
                        }
                        listEdit.Add(item);
                    }
                }
                if (listAdd != null && listAdd.Count > 0)
                {
                    dicOperation.Add(OperationType.Add, listAdd);
                }
                if (listEdit != null && listEdit.Count > 0)
                {
                    dicOperation.Add(OperationType.Modify, listEdit);
                }
                if (listDelete != null && listDelete.Count > 0)
                {
                    dicOperation.Add(OperationType.Delete, listDelete);
                }
                return dicOperation;
            }
            return null;
        }

        /// <summary>
        /// ReqToTag
        /// </summary>
        /// <param name="data"></param>
        /// <param name="FactoryId"></param>
        /// <returns></returns>
        public static Dictionary<OperationType, List<ProductTagEntity>> ReqToTag(List<tag> data, string FactoryId = null)
        {
            // Same reconcile rules as ReqToChannel, keyed on tagId: add new ids, delete missing
            // ones, and modify a stored tag only when its sortCode differs.
            if (data != null)
            {
                Dictionary<OperationType, List<ProductTagEntity>> dicOperation = new Dictionary<OperationType, List<ProductTagEntity>>();
                List<ProductTagEntity> listAdd = new List<ProductTagEntity>();
                List<ProductTagEntity> listEdit = new List<ProductTagEntity>();
                List<ProductTagEntity> listDelete = new List<ProductTagEntity>();
                ProductTagBLL productTagBLL = new ProductTagBLL();
                IEnumerable<ProductTagEntity> listAll = productTagBLL.GetList(FactoryId);
                foreach (tag item in data)
                {
                    ProductTagEntity tempEntity = listAll.FirstOrDefault(p => p.TagId == item.tagId);
                    if (tempEntity == null)
                    {
                        ProductTagEntity entity = new ProductTagEntity();
                        entity.Create();
                        entity.SortCode = item.sortCode;
                        entity.FactoryId = FactoryId;
                        entity.TagId = item.tagId;
                        listAdd.Add(entity);
                    }
                }
                foreach (ProductTagEntity item in listAll)
                {
                    // A stored tag that is absent from the request is queued for deletion; a
                    // present one is checked for a sort code change.
                    if (data.FirstOrDefault(p => p.tagId == item.TagId) == null)
                    {
                        listDelete.Add(item);
                    }
                    else
                    {
                        tag temp = data.FirstOrDefault(p => p.tagId == item.TagId && p.sortCode != item.SortCode);
                        if (temp != null)
                        {
                            item.Modify(item.ProductTagId);
                            item.SortCode = temp.sortCode;
                            listEdit.Add(item);
                        }
                    }
                }
                if (listAdd != null && listAdd.Count > 0)
                {
                    dicOperation.Add(OperationType.Add, listAdd);
                }
                if (listEdit != null && listEdit.Count > 0)
                {
                    dicOperation.Add(OperationType.Modify, listEdit);
                }
                if (listDelete != null && listDelete.Count > 0)
                {
                    dicOperation.Add(OperationType.Delete, listDelete);
                }
                return dicOperation;
            }
            return null;
        }

        /// <summary>
        /// ReqToTagItem
        /// </summary>
        /// <param name="data"></param>
        /// <param name="FactoryId"></param>
        /// <returns></returns>
        public static Dictionary<OperationType, List<ProductTagItemEntity>> ReqToTagItem(List<tagItem> data, string FactoryId = null)
        {
            // Same reconcile rules, keyed on tagItemId, for the factory's selected tag items.
            // ResToTagNew reads these selections back.
            if (data != null)
            {
                Dictionary<OperationType, List<ProductTagItemEntity>> dicOperation = new Dictionary<OperationType, List<ProductTagItemEntity>>();
                List<ProductTagItemEntity> listAdd = new List<ProductTagItemEntity>();
                List<ProductTagItemEntity> listEdit = new List<ProductTagItemEntity>();
                List<ProductTagItemEntity> listDelete = new List<ProductTagItemEntity>();
                ProductTagItemBLL productTagItemBLL = new ProductTagItemBLL();
                IEnumerable<ProductTagItemEntity> listAll = productTagItemBLL.GetList(FactoryId);
                foreach (tagItem item in data)
                {
                    ProductTagItemEntity tempEntity = listAll.FirstOrDefault(p => p.TagItemId == item.tagItemId);
                    if (tempEntity == null)
                    {
                        ProductTagItemEntity entity = new ProductTagItemEntity();
                        entity.Create();
                        entity.SortCode = item.sortCode;
                        entity.FactoryId = FactoryId;
                        entity.TagItemId = item.tagItemId;
                        listAdd.Add(entity);
                    }
                }
                foreach (ProductTagItemEntity item in listAll)
                {
                    // A stored item absent from the request goes to Delete; otherwise a differing
                    // sortCode gives a Modify.
                    if (data.FirstOrDefault(p => p.tagItemId == item.TagItemId) == null)
                    {
                        listDelete.Add(item);
                    }
                    else
                    {
                        tagItem temp = data.FirstOrDefault(p => p.tagItemId == item.TagItemId && p.sortCode != item.SortCode);
                        if (temp != null)
                        {
                            item.Modify(item.ProductTagItemId);
                            item.SortCode = temp.sortCode;
                            listEdit.Add(item);
                        }
                    }
                }
                if (listAdd != null && listAdd.Count > 0)
                {
                    dicOperation.Add(OperationType.Add, listAdd);
                }
                if (listEdit != null && listEdit.Count > 0)
                {
                    dicOperation.Add(OperationType.Modify, listEdit);
                }
                if (listDelete != null && listDelete.Count > 0)
                {
                    dicOperation.Add(OperationType.Delete, listDelete);
                }
                return dicOperation;
            }
            return null;
        }

        /// <summary>
        /// ReqToMainStone
        /// </summary>
        /// <param name="data"></param>
        /// <param name="FactoryId"></param>
        /// <returns></returns>
        public static Dictionary<OperationType, List<ProductMainStoneEntity>> ReqToMainStone(List<mainStone> data, string FactoryId = null)
        {
            // Same reconcile rules, keyed on mainStoneId, for the factory's selected main stones.
            // ResToMainStone reads these selections back.
            if (data != null)
            {
                Dictionary<OperationType, List<ProductMainStoneEntity>> dicOperation = new Dictionary<OperationType, List<ProductMainStoneEntity>>();
                List<ProductMainStoneEntity> listAdd = new List<ProductMainStoneEntity>();
                List<ProductMainStoneEntity> listEdit = new List<ProductMainStoneEntity>();
                List<ProductMainStoneEntity> listDelete = new List<ProductMainStoneEntity>();
                ProductMainStoneBLL productMainStoneBLL = new ProductMainStoneBLL();
                IEnumerable<ProductMainStoneEntity> listAll = productMainStoneBLL.GetList(FactoryId);
                foreach (mainStone item in data)
                {
                    ProductMainStoneEntity tempEntity = listAll.FirstOrDefault(p => p.MainStoneId == item.mainStoneId);
                    if (tempEntity == null)
                    {
                        ProductMainStoneEntity entity = new ProductMainStoneEntity();
                        entity.Create();
                        entity.SortCode = item.sortCode;
                        entity.FactoryId = FactoryId;
                        entity.MainStoneId = item.mainStoneId;
                        listAdd.Add(entity);
                    }
                }
                foreach (ProductMainStoneEntity item in listAll)
                {
                    // A stored main stone absent from the request goes to Delete; a differing
                    // sortCode gives a Modify.
                    if (data.FirstOrDefault(p => p.mainStoneId == item.MainStoneId) == null)
                    {
                        listDelete.Add(item);
                    }
                    else
                    {
                        mainStone temp = data.FirstOrDefault(p => p.mainStoneId == item.MainStoneId && p.sortCode != item.SortCode);
                        if (temp != null)
                        {
                            item.Modify(item.ProductMainStoneId);
                            item.SortCode = temp.sortCode;
                            listEdit.Add(item);
                        }
                    }
                }
                if (listAdd != null && listAdd.Count > 0)
                {
                    dicOperation.Add(OperationType.Add, listAdd);
                }
                if (listEdit != null && listEdit.Count > 0)
                {
                    dicOperation.Add(OperationType.Modify, listEdit);
                }
                if (listDelete != null && listDelete.Count > 0)
                {
                    dicOperation.Add(OperationType.Delete, listDelete);
                }
                return dicOperation;
            }
            return null;
        }

        #region 请求k3系统云产品
        /// <summary>
        /// 转换主石类
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static List<MainStone> ResToGetMainStoneList(IEnumerable<MainStoneEntity> list)
        {
            // Maps every catalog main stone one to one, with a null SortCode sent as 0. The list
            // argument must be non-null, because it is enumerated directly.
            List<MainStone> modelList = new List<MainStone>();
            foreach (var item in list)
            {
                MainStone model = new MainStone();
                model.MainStoneId = item.MainStoneId;
                model.MainStoneName = item.MainStoneName;
                model.SortCode = item.SortCode ?? 0;
                modelList.Add(model);
            }
            return modelList;
        }
        #endregion

        /// <summary>
        /// 转换主石类
        /// </summary>
        /// <param name="factoryId"></param> 
        /// <returns></returns>
        public static List<mainStone> ResToMainStone(string factoryId)
        {
            // Loads the whole main stone catalog with an empty filter and the factory's own
            // selections, then names each selection from the catalog.
            IEnumerable<MainStoneEntity> mainStones = new MainStoneBLL().GetList("");
            IEnumerable<ProductMainStoneEntity> list = new ProductMainStoneBLL().GetList(factoryId);
            List<mainStone> modelList = new List<mainStone>();
            if (list != null)
            {
                foreach (var item in list)
                {
                    mainStone model = new mainStone();
                    model.mainStoneId = item.MainStoneId;
                    // The catalog is scanned without stopping early, so if several rows share the
                    // id, the last one's name wins. An id with no catalog row keeps a null name
                    // but is still returned.
                    foreach (var temp in mainStones)
                    {
                        if (temp.MainStoneId == item.MainStoneId)
                        {
                            model.mainStoneName = temp.MainStoneName;
                        }
                    }
                    // The factory's own sort code is used, not the catalog's, with null sent as 0.
                    model.sortCode = item.SortCode == null ? 0 : item.SortCode.Value;
                    modelList.Add(model);
                }
                return modelList;
            }
            return null;
        }

        /// <summary>
        /// 转换柜台类型
        /// </summary>
        /// <param name="factoryId"></param> 
        /// <returns></returns>
        public static List<counter> ResToCounter(string factoryId)
        {
            // Counters belong to one factory and carry their own names, so no catalog join is
            // needed. A null result from the BLL is passed on as null.
            IEnumerable<CounterEntity> list = new CounterBLL().GetList(factoryId);
            List<counter> modelList = new List<counter>();
            if (list != null)
            {
                foreach (var item in list)
                {
                    counter model = new counter();
                    model.counterId = item.CounterId;
                    model.counterName = item.CounterName;
                    model.sortCode = item.SortCode;
                    modelList.Add(model);
                }
                return modelList;
            }
            return null;
        }

        /// <summary>
        /// 转换渠道类
        /// </summary> 
        /// <returns></returns>
        public static List<channel> ResToChannel(string factoryId)
        {
            // Same join as ResToMainStone: the full channel catalog supplies names for the
            // factory's selected channels. A selection with no catalog match is returned with a
            // null name.
            IEnumerable<ChannelEntity> channels = new ChannelBLL().GetList("");
            IEnumerable<ProductChannelEntity> list = new ProductChannelBLL().GetList(factoryId);
            List<channel> modelList = new List<channel>();
            if (list != null)
            {
                foreach (var item in list)
                {
                    channel model = new channel();
                    model.channelId = item.ChannelId;
                    foreach (var temp in channels)
                    {
                        if (temp.ChannelId == item.ChannelId)
                        {
                            model.channelName = temp.ChannelName;
                        }
                    }
                    model.sortCode = item.SortCode;
                    modelList.Add(model);
                }
                return modelList;
            }
            return null;
        }

        /// <summary>
        /// 转换分类类
        /// </summary> 
        /// <returns></returns>
        public static List<category> ResToCategory(string factoryId)
        {
            // Unlike channels, a selected category with no catalog entry is dropped rather than
            // returned without a name.
            IEnumerable<CategoryEntity> categories = new CategoryBLL().GetList("");
            IEnumerable<ProductCategoryEntity> list = new ProductCategoryBLL().GetList(factoryId);
            List<category> modelList = new List<category>();
            if (list != null)
            {
                foreach (var itemPro in list)
                {
                    CategoryEntity entity = categories.FirstOrDefault(p => p.CategoryId == itemPro.CategoryId);
                    if (entity != null)
                    {
                        category m = new category();
                        m.categoryId = itemPro.CategoryId;
                        m.categoryName = entity.CategoryName;
                        // parentId comes from the catalog entry, while the sort code comes from
                        // the factory's selection.
                        m.parentId = entity.ParentId;
                        m.sortCode = itemPro.SortCode;
                        modelList.Add(m);
                    }
                   
                }
                return modelList;
            }
            return null;
        }

        /// <summary>
        /// 转换成色类
        /// </summary> 
        /// <returns></returns>
        public static List<goldType> ResToGoldType(string factoryId)
        {
            // Joins three lists: the parent gold types, the full gold type item catalog, and the
            // factory's selected items with their own sort code, price and auto-price mark.
            IEnumerable<GoldTypeEntity> goldTypes = new GoldTypeBLL().GetList("");
            IEnumerable<GoldTypeItemEntity> listItem = new GoldTypeItemBLL().GetList("");
            IEnumerable<ProductGoldTypeItemEntity> list = new ProductGoldTypeItemBLL().GetList(factoryId);
            List<goldType> modelList = new List<goldType>();
            List<goldTypeItem> modelItemList = new List<goldTypeItem>();
            if (list != null)
            {
                // ids records which parent types already have a group, so each parent is added
                // once, in the order its first selected item appears.
                List<string> ids = new List<string>();
                foreach (var itemPro in list)
                {
                    // A selection whose item is missing from the catalog is skipped without a
                    // message.
                    GoldTypeItemEntity goldTypeItemEntity = listItem.FirstOrDefault(p => p.GoldTypeItemId == itemPro.GoldTypeItemId);
                    if (goldTypeItemEntity != null)
                    {
                        goldTypeItem entityItem = new goldTypeItem();
                        entityItem.goldTypeId = goldTypeItemEntity.GoldTypeId;
                        entityItem.goldTypeItemId = goldTypeItemEntity.GoldTypeItemId;
                        entityItem.goldTypeItemName = goldTypeItemEntity.GoldTypeItemName;
                        entityItem.sortCode = itemPro.SortCode;
                        entityItem.autoExecGoldPriceMark = itemPro.AutoExecGoldPriceMark;

                        entityItem.price = itemPro.Price;
                        // With auto pricing on, the client sees the catalog item's current price
                        // rather than the 0 stored by ReqToGoldTypeItem.
                        if (itemPro.AutoExecGoldPriceMark == 1)
                        {
                            entityItem.price =goldTypeItemEntity.Price;
                        }
                        modelItemList.Add(entityItem);
                        if (!ids.Contains(goldTypeItemEntity.GoldTypeId))
                        {
                            ids.Add(goldTypeItemEntity.GoldTypeId);
                            GoldTypeEntity goldTypeEntity = goldTypes.FirstOrDefault(p => p.GoldTypeId == goldTypeItemEntity.GoldTypeId);
                            
                            // A selected item whose parent gold type is missing aborts the whole
                            // conversion with an exception, whereas a missing item is only
                            // skipped.
                            if (goldTypeEntity == null)
                            {
                                throw new Exception(string.Format("当前成色父类【{0}】不存在",goldTypeItemEntity.GoldTypeId));
                            }
                            goldType entity = new goldType();
                            entity.goldTypeId = goldTypeEntity.GoldTypeId;
                            entity.goldTypeName = goldTypeEntity.GoldTypeName;
                            modelList.Add(entity);
                        }
                    }
                }
                // A second pass attaches to each parent the items carrying its goldTypeId, ordered
                // by the factory's sort code. For example, items X(2) and Y(1) under parent P come
                // back as [Y, X].
                foreach (var item in modelList)
                {
                    item.goldTypeItem = modelItemList.Where(p => p.goldTypeId == item.goldTypeId).OrderBy(p=>p.sortCode).ToList();
                }
                return modelList;
            }
            return null;
        }

        /// <summary>
        /// 转换Tag和标签的列表
        /// </summary> 
        /// <returns></returns>
        public static List<tag> ResToTag(string factoryId)
        {
            // Tags are filtered by factory, while the tag item catalog is loaded unfiltered.
            // GetTagItemById then selects each tag's items.
            IEnumerable<TagEntity> tags = new TagBLL().GetList(factoryId);
            IEnumerable<TagItemEntity> tagItems = new TagItemBLL().GetList("");
            IEnumerable<ProductTagEntity> list = new ProductTagBLL().GetList(factoryId);

            List<tag> modelList = new List<tag>();
            if (list != null)
            {
                foreach (var itemPro in list)
                {
                    tag model = new tag();
                    List<tagItem> tagItemModelList = new List<tagItem>();
                    // All tags are scanned for the selection's TagId. A match fills the model and
                    // loads every catalog item of that tag, not only the ones the factory picked.
                    foreach (var item in tags)
                    {
                        if (item.TagId == itemPro.TagId)
                        {
                            model.tagId = item.TagId;
                            model.tagName = item.TagName;
                            model.sortCode = item.SortCode == null ? 0 : item.SortCode.Value;
                            tagItemModelList = GetTagItemById(tagItems, item.TagId);
                        }
                    }
                    // A selection with no matching tag leaves tagId null and is left out.
                    if (model != null && model.tagId != null)
                    {
                        model.tagItem = tagItemModelList;
                        modelList.Add(model);
                    }
                }
                // The result is sorted by the tag's own SortCode, with null treated as 0.
                return modelList.OrderBy(p=>p.sortCode).ToList();
            }
            return null;
        }

        /// <summary>
        /// 转换Tag和标签的列表
        /// </summary> 
        /// <returns></returns>
        public static List<tag> ResToTagNew(string factoryId)
        {
            // Works from the factory's selected tag items instead of its selected tags. Each group
            // holds only the items the factory picked, and a tag appears only if at least one of
            // its items is selected.
            IEnumerable<TagEntity> tags = new TagBLL().GetList(factoryId);
            IEnumerable<TagItemEntity> tagItems = new TagItemBLL().GetList("");
            IEnumerable<ProductTagItemEntity> list = new ProductTagItemBLL().GetList(factoryId);
            List<tag> modelList = new List<tag>();
            List<tagItem> tagItemModelList = new List<tagItem>();

            if (list != null)
            {
                //去重
                List<string> ids = new List<string>();
                foreach (var itemPro in list)
                {
                    // A selected item that is not in the catalog is skipped.
                    TagItemEntity tagItemEntity = tagItems.FirstOrDefault(p => p.TagItemId == itemPro.TagItemId);
                    if (tagItemEntity != null)
                    {
                        tagItem entityItem = new tagItem();
                        entityItem.tagId = tagItemEntity.TagId;
                        entityItem.tagItemId = tagItemEntity.TagItemId;
                        entityItem.tagItemName = tagItemEntity.TagItemName;
                        // Item order uses the factory's SortCode on the selection, with null
                        // treated as 0.
                        entityItem.sortCode = itemPro.SortCode == null ? 0 : itemPro.SortCode.Value;
                        tagItemModelList.Add(entityItem);
                        if (!ids.Contains(tagItemEntity.TagId))
                        {
                            ids.Add(tagItemEntity.TagId);
                            // A parent tag missing from the factory's tag list produces no group,
                            // so its collected items do not appear in the result.
                            TagEntity tagEntity = tags.FirstOrDefault(p => p.TagId == tagItemEntity.TagId);
                            if (tagEntity != null)
                            {
                                tag entity = new tag();
                                entity.tagId = tagEntity.TagId;
                                entity.tagName = tagEntity.TagName;
                                entity.sortCode = tagEntity.SortCode == null ? 0 : tagEntity.SortCode.Value;
                                modelList.Add(entity);
                            }
                        }
                    }
                }
                // Groups come back in order of first appearance; only the items inside each group
                // are sorted.
                foreach (var item in modelList)
                {
                    item.tagItem = tagItemModelList.Where(p => p.tagId == item.tagId).OrderBy(p=>p.sortCode).ToList();
                }
                return modelList;
            }
            return null;
        }

        /// <summary>
        /// 转换FactoryBase的返回值
        /// </summary>
        /// <param name="factoryId"></param> 
        /// <returns></returns>
        public static ResFactoryBaseEntity ResToFactoryBase(string factoryId)
        {
            // Runs six independent conversions, each with its own BLL reads. Any of these lists
            // can come back null when its BLL returns null, and ResToGoldType can throw on a
            // missing parent type. The tag part uses the selected-item view from ResToTagNew.
            ResFactoryBaseEntity entity = ResFactoryBaseEntity.GetEntity();
            entity.channel = ResToChannel(factoryId);
            entity.category = ResToCategory(factoryId);
            entity.goldType = ResToGoldType(factoryId);
            entity.tag = ResToTagNew(factoryId);
            entity.counter = ResToCounter(factoryId);
            entity.mainStone = ResToMainStone(factoryId);
            return entity;
        }
        /// <summary>
        /// 通过标签的ID转换对应的标签选项值
        /// </summary>
        /// <param name="listTagItem">所有的标签选项值</param>
        /// <param name="TagId">标签的ID</param>
        /// <returns></returns>
        private static List<tagItem> GetTagItemById(IEnumerable<TagItemEntity> listTagItem, string TagId = null)
        {
            // Filters the supplied items by exact TagId. A null TagId matches items whose TagId is
            // also null.
            List<tagItem> modelList = new List<tagItem>();
            foreach (TagItemEntity item in listTagItem)
            {
                if (TagId == item.TagId)
                {
                    tagItem model = new tagItem();
                    model.tagItemId = item.TagItemId;
                    model.tagItemName = item.TagItemName;
                    // A null SortCode becomes 1 here, while the other tag converters use 0.
                    model.sortCode = item.SortCode == null ? 1 : item.SortCode.Value;
                    modelList.Add(model);
                }
            }
            return modelList;
        }
        /// <summary>
        /// 转换成色类
        /// </summary> 
        /// <returns></returns>
        public static List<GoldType> ResToGoldTypeAll()
        {

            // Builds the full catalog tree, with every gold type holding all its items,
            // independent of any factory. Parents keep the order the BLL returns, and null sort
            // codes become 0.
            IEnumerable<GoldTypeEntity> goldTypes = new GoldTypeBLL().GetList("");
            IEnumerable<GoldTypeItemEntity> listItem = new GoldTypeItemBLL().GetList("");
            List<GoldType> modelList = new List<GoldType>();
            foreach (var itemPro in goldTypes)
            {
                GoldType entity = new GoldType();
                entity.GoldTypeId = itemPro.GoldTypeId;
                entity.GoldTypeName = itemPro.GoldTypeName;
                entity.SortCode = itemPro.SortCode ?? 0;
                entity.GoldTypeItem = GetGoldTypeAllById(listItem, itemPro.GoldTypeId);
                modelList.Add(entity);
            }
            return modelList;
        }

        /// <summary>
        /// 转换分类
        /// </summary>
        /// <returns></returns>
        public static List<Classification> ResToClassificationAll()
        {
            // Flat copy of every classification in the catalog, with a null SortCode sent as 0.
            IEnumerable<ClassificationEntity> list = new ClassificationBLL().GetList("");
            List<Classification> modelList = new List<Classification>();
            foreach (var item in list)
            {
                Classification model = new Classification();
                model.Sortcode = item.SortCode ?? 0;
                model.ClassificationId = item.ClassificationId;
                model.ClassificationName = item.ClassificationName;
                modelList.Add(model);
            }
            return modelList;
        }
        /// <summary>
        /// Same filtering as GetTagItemById, but for gold type items and with null sort codes
        /// mapped to 0. The whole item list is scanned for each gold type, so the work grows with
        /// types times items.
        /// </summary>
        private static List<GoldTypeItem> GetGoldTypeAllById(IEnumerable<GoldTypeItemEntity> listGoldType, string GoldTypeId = null)
        {
            List<GoldTypeItem> modelList = new List<GoldTypeItem>();
            foreach (GoldTypeItemEntity item in listGoldType)
            {
                if (GoldTypeId == item.GoldTypeId)
                {
                    GoldTypeItem model = new GoldTypeItem();
                    model.GoldTypeItemId = item.GoldTypeItemId;
                    model.GoldTypeItemName = item.GoldTypeItemName;
                    model.SortCode = item.SortCode ?? 0;
                    modelList.Add(model);
                }
            }
            return modelList;
        }
        /// <summary>
        /// 转换Tag和标签的列表
        /// </summary> 
        /// <returns></returns>
        public  static List<Tag> ResToTagAll(string factoryId)
        {
            // Tags are limited to the factory, items are not. Each tag gets all catalog items
            // carrying its TagId, whether or not the factory selected them.
            IEnumerable<TagEntity> tags = new TagBLL().GetList(factoryId);
            IEnumerable<TagItemEntity> tagItems = new TagItemBLL().GetList("");

            List<Tag> modelList = new List<Tag>();
            foreach (var itemPro in tags)
            {
                Tag model = new Tag();
                model.TagId = itemPro.TagId;
                model.TagName = itemPro.TagName;
                model.SortCode = itemPro.SortCode == null ? 0 : itemPro.SortCode.Value;
                model.TagItem = GetTagItemAllById(tagItems, itemPro.TagId);
                modelList.Add(model);
            }
            return modelList;
        }
        /// <summary>
        /// Matches on TagId the same way as GetTagItemById, but fills the capitalised response type
        /// and maps null sort codes to 0.
        /// </summary>
        private static List<TagItem> GetTagItemAllById(IEnumerable<TagItemEntity> listTagItem, string TagId = null)
        {
            List<TagItem> modelList = new List<TagItem>();
            foreach (TagItemEntity item in listTagItem)
            {
                if (TagId == item.TagId)
                {
                    TagItem model = new TagItem();
                    model.TagItemId = item.TagItemId;
                    model.TagItemName = item.TagItemName;
                    model.SortCode = item.SortCode == null ? 0 : item.SortCode.Value;
                    modelList.Add(model);
                }
            }
            return modelList;
        }

        /// <summary>
        /// ResToGetProduct
        /// </summary>
        /// <param name="data"></param>
        /// <param name="device">浏览设备(0：其他 1：手机端 2：电脑端)</param>
        /// <returns></returns>
        public static ResFactoryGetProductEntity ResToGetProduct(ProductMainEntity data, int device = 0)
        {
            // A null product maps to null. Otherwise the product fields are copied, then audit
            // data, albums and tags are added.
            if (data != null)
            {
                getproduct product = getproduct.GetEntity();
                product.factoryId = data.FactoryId;
                product.channelId = data.ChannelId;
                product.categoryId = data.CategoryId;
                product.classificationId = data.ClassificationId;
                product.categoryItemId = data.CategoryItemId;
                product.goldTypeItemId = data.GoldTypeItemId;
                product.goodsNo = data.GoodsNo;
                product.title = data.Title;
                product.content = data.Content;
                product.fee = data.Fee;
                product.addFee = data.AddFee;
                product.feeUnit = data.FeeUnit;
                product.goldWeight = data.GoldWeight;
                product.goldWeightB = data.GoldWeightB;
                product.sortCode = data.SortCode;
                product.topMark = data.TopMark;
                product.newMark = data.NewMark;
                product.fineMark = data.FineMark;
                // Nullable special mark, down day, stock quantity, warning quantity and cycle day
                // become 0. The other marks pass through unchanged.
                product.specialMark = data.SpecialMark == null ? 0 : data.SpecialMark.Value;
                product.size = data.Size;
                product.downDay = data.DownDay ?? 0;
                // The image URL is the shared prefix, then the stored relative path, then the
                // suffix OssImage picks for the device. A null ImgUrl still gives prefix plus
                // suffix.
                product.imgUrl = aliossUrl + data.ImgUrl + OssImage.GetOssImageByDevice(device);
                product.zhaiYao = data.ZhaiYao;
                product.goodsOption = data.GoodsOption;
                product.deleteMark = data.DeleteMark;
                product.counterId = data.CounterId;
                product.unit = data.Unit;
                product.stockQuantity = data.StockQuantity ?? 0;
                product.mainStoneId = data.MainStoneId;
                product.internalGoodsNo = data.InternalGoodsNo;
                product.internalNo = data.InternalNo;
                product.warningQuantity = data.WarningQuantity ?? 0;
                product.CycleDay = data.CycleDay ?? 0;
                ResFactoryGetProductEntity model = ResFactoryGetProductEntity.GetEntity();
                model.product = product;
                // Audit dates are formatted by CommonMethod.DateToString, and the user ids and
                // names are copied as stored.
                model.product.createDate = CommonMethod.DateToString(data.CreateDate);
                model.product.createUserId = data.CreateUserId;
                model.product.createUserName = data.CreateUserName;
                model.product.modifyDate = CommonMethod.DateToString(data.ModifyDate);
                model.product.modifyUserId = data.ModifyUserId;
                model.product.modifyUserName = data.ModifyUserName;
                // If the response entity has no productId, it is taken from the stored product.
                // That id then drives the album and tag lookups below, each a separate BLL read.
                if (string.IsNullOrEmpty(product.productId))
                {
                    product.productId = data.ProductId;
                }
                model.product.imageAlbums = GetImageAlbumsList(product.productId, device);
                model.product.tagAlbums = GetTagAlbumsList(product.productId);

                return model;
            }
            return null;
        }

        /// <summary>
        /// ResToStockGoods
        /// </summary>
        /// <param name="data"></param>
        /// <param name="device"></param>
        /// <returns></returns>
        public static ResFactoryStockGoodsNoEntity ResToStockGoods(ProductMainEntity data, int device)
        {
            if (data != null)
            {
                // Only id, title, goods number and a device-specific image URL are returned; a
                // null product maps to null.
                ResFactoryStockGoodsNoEntity model = ResFactoryStockGoodsNoEntity.GetEntity();
                model.productId = data.ProductId;
                model.title = data.Title;
                model.goodsNo = data.GoodsNo;
                model.imgUrl = aliossUrl + data.ImgUrl + OssImage.GetOssImageByDevice(device);
                return model;
            }
            return null;
        }

        /// <summary>
        /// GetImageAlbumsList
        /// </summary>
        /// <param name="productId"></param>
        /// <param name="device"></param>
        /// <returns></returns>
        private static List<imageAlbums> GetImageAlbumsList(string productId, int device = 0)
        {
            // A null from the BLL gives null, not an empty list.
            IEnumerable<ImageAlbumsEntity> list = new ImageAlbumsBLL().GetList(productId);
            if (list != null)
            {
                List<imageAlbums> modelList = new List<imageAlbums>();
                foreach (var item in list)
                {
                    imageAlbums model = new imageAlbums();
                    // originalPath stays relative. This matters because CompareImageAlbums matches
                    // stored rows on this exact value when an edit is sent back; thumbPath is the
                    // full device-specific URL.
                    model.originalPath = item.OriginalPath;
                    model.thumbPath = aliossUrl + item.OriginalPath + OssImage.GetOssImageByDevice(device);
                    // A null SortCode becomes 99.
                    model.sortCode = item.SortCode == null ? 99 : item.SortCode.Value;
                    modelList.Add(model);
                }
                return modelList;
            }
            return null;
        }

        /// <summary>
        /// GetTagAlbumsList
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        private static List<tagAlbums> GetTagAlbumsList(string productId)
        {
            // Each link is resolved against the full tag item catalog to add its parent tagId.
            // Links to items no longer in the catalog are left out of the response.
            IEnumerable<TagAlbumsEntity> list = new TagAlbumsBLL().GetList(productId);
            if (list != null)
            {
                List<tagAlbums> modelList = new List<tagAlbums>();
                IEnumerable<TagItemEntity> listAll = new TagItemBLL().GetList("");
                foreach (var item in list)
                {
                    TagItemEntity tagItem = listAll.FirstOrDefault(p => p.TagItemId == item.TagItemId);
                    if (tagItem != null)
                    {
                        tagAlbums model = new tagAlbums();
                        model.tagId = tagItem.TagId;
                        model.tagItemId = tagItem.TagItemId;
                        modelList.Add(model);
                    }
                }
                return modelList;
            }
            return null;
        }

        /// <summary>
        /// ResToGetProductList
        /// </summary>
        /// <param name="productMainEntityList"></param>
        /// <param name="device">浏览设备(0：其他 1：手机端 2：电脑端)</param>
        /// <returns></returns>
        public static List<ResFactoryGetProductListEntity> ResToGetProductList(IEnumerable<ProductMainEntity> productMainEntityList, int device)
        {
            // One summary per product with no extra BLL calls; the argument must be non-null. A
            // null CreateDate becomes an empty string, while downDay and the gold weights are
            // copied unchanged.
            List<ResFactoryGetProductListEntity> resFactoryGetProductListEntityList = new List<ResFactoryGetProductListEntity>();
            foreach (var item in productMainEntityList)
            {
                ResFactoryGetProductListEntity model = ResFactoryGetProductListEntity.GetEntity();
                model.factoryId = item.FactoryId;
                model.productId = item.ProductId;
                model.imgUrl = aliossUrl + item.ImgUrl + OssImage.GetOssImageByDevice(device);
                model.categoryId = item.CategoryId;
                model.goldTypeItemId = item.GoldTypeItemId;
                model.goodsNo = item.GoodsNo;
                model.title = item.Title;
                model.newMark = item.NewMark ?? 0;
                model.fineMark = item.FineMark ?? 0;
                model.createDate = item.CreateDate == null ? "" : CommonMethod.DateToString(item.CreateDate.Value);
                model.goldWeight = item.GoldWeight;
                model.goldWeightB = item.GoldWeightB;
                model.downDay = item.DownDay;
                model.counterId = item.CounterId;
                model.zhaiYao = item.ZhaiYao;
                model.specialMark = item.SpecialMark == null ? 0 : item.SpecialMark.Value;
                model.internalGoodsNo = item.InternalGoodsNo;
                model.internalNo = item.InternalNo;
                resFactoryGetProductListEntityList.Add(model);
            }
            return resFactoryGetProductListEntityList;
        }
        /// <summary>
        /// ResToGetUserList
        /// </summary>
        /// <param name="userContactEntityList"></param>
        /// <returns></returns>
        public static List<ResFactoryGetUserListEntity> ResToGetUserList(IEnumerable<UserContactEntity> userContactEntityList)
        {
            // Builds one row per user with null marks as 0 and the avatar prefixed by aliossUrl
            // when present.
            List<ResFactoryGetUserListEntity> list = new List<ResFactoryGetUserListEntity>();
            foreach (var item in userContactEntityList)
            {
                ResFactoryGetUserListEntity model = ResFactoryGetUserListEntity.GetEntity();
                model.userContactId = item.UserContactId;
                model.userName = item.UserName;
                model.contact = item.Contact;
                model.mobile = item.Mobile;
                model.sysMark = item.SysMark ?? 0;
                model.createDate = CommonMethod.DateToString(item.CreateDate);
                model.deleteMark = item.DeleteMark ?? 0;
                if (!string.IsNullOrEmpty(item.Avatar))
                {
                    model.avatar = aliossUrl + item.Avatar;
                }
                list.Add(model);
            }
            // Empty input produces null rather than an empty list, so callers have to treat null
            // as meaning no users.
            if (list.Count > 0)
            {
                return list;
            }
            return null;
        }

        /// <summary>
        /// ResToGetUser
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static ResFactoryGetUserEntity ResToGetUser(UserContactEntity data)
        {
            if (data != null)
            {
                // Same field rules as ResToUserContact, but without ids or the factory lookup, and
                // with the creation date added.
                ResFactoryGetUserEntity model = ResFactoryGetUserEntity.GetEntity();
                model.userName = data.UserName;
                model.contact = data.Contact;
                model.gender = data.Gender ?? 0;
                model.mobile = data.Mobile;
                model.tel = data.Tel;
                model.qq = data.QQ;
                model.email = data.Email;
                model.sysMark = data.SysMark ?? 0;
                model.createDate = CommonMethod.DateToString(data.CreateDate);
                if (!string.IsNullOrEmpty(data.Avatar))
                {
                    model.avatar = aliossUrl + data.Avatar;
                }
                return model;
            }
            return null;
        }
        #endregion
   

        #region 增量库存处理
        /// <summary>
        /// CompareStock
        /// </summary>
        /// <param name="data"></param>
        /// <param name="manageId"></param>
        /// <param name="userId"></param>
        /// <param name="boolFlag"></param>
        /// <returns></returns>
        public static Dictionary<OperationType, List<StockEntity>> CompareStock(List<StockEntity> data, string manageId, string userId, bool boolFlag = false)
        {
            // Null or empty input returns null, which is different from the empty dictionary
            // returned when nothing changed.
            if (data == null || data.Count < 1)
            {
                return null;
            }
            Dictionary<OperationType, List<StockEntity>> dicOperation = new Dictionary<OperationType, List<StockEntity>>();
            List<StockEntity> listAdd = new List<StockEntity>();
            List<StockEntity> listEdit = new List<StockEntity>();
            List<StockEntity> listDelete = new List<StockEntity>();
            // All stock rows for manageId are loaded once and matched to incoming rows by Barcode;
            // the first stored row with that barcode is used.
            IEnumerable<StockEntity> list = new StockBLL().GetList(manageId);
            foreach (StockEntity newEntity in data)
            {
                StockEntity item = list.FirstOrDefault(p => p.Barcode == newEntity.Barcode);
                // An unmatched row becomes an insert, as does a null incoming barcode that matched
                // a stored null one. The incoming entity itself gets the factory, OutSale status,
                // Create, the creator and the product stock type.
                if (item == null || item.Barcode == null)
                {
                    newEntity.FactoryId = manageId;
                    newEntity.Status = (int)StockType.OutSale;
                    newEntity.Create();
                    newEntity.CreateUserId = userId;
                    //新增库存类型
                    newEntity.StockType = (int)StockProductEnum.product;//库存产品
                    listAdd.Add(newEntity);
                }
                else
                {
                    // A matched row first takes the stored StockId and FactoryId, so either entity
                    // below refers to the same record.
                    newEntity.StockId = item.StockId;
                    newEntity.FactoryId = item.FactoryId;
                    // boolFlag chooses the merge style. When true, boolCompareEntity copies
                    // non-empty incoming values onto the stored row, and the stored row is saved.
                    // When false, the incoming row is queued as soon as any compared field
                    // differs.
                    if (boolFlag)
                    {
                        if (boolCompareEntity(item, newEntity, boolFlag))
                        {
                            item.Modify(item.StockId);
                            item.ModifyUserId = userId;
                            listEdit.Add(item);
                        }
                    }
                    else
                    {
                        if (boolCompareEntity(item, newEntity, boolFlag))
                        {
                            // In replace mode, the incoming entity, not the stored one, is marked
                            // as Modify and queued with the modifier id.
                            newEntity.Modify(newEntity.StockId);
                            newEntity.ModifyUserId = userId;
                            listEdit.Add(newEntity);
                        }

                    }



                }
            }
            if (listAdd != null && listAdd.Count > 0)
            {
                dicOperation.Add(OperationType.Add, listAdd);
            }
            if (listEdit != null && listEdit.Count > 0)
            {
                dicOperation.Add(OperationType.Modify, listEdit);
            }
            if (listDelete != null && listDelete.Count > 0)
            {
                dicOperation.Add(OperationType.Delete, listDelete);
            }
            return dicOperation;
        }
        /// <summary>
        /// CreateTestData
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static List<StockEntity> CreateTestData(ReqFactoryStockEntity data)
        {
            // Builds data.Stock.Count synthetic stock rows numbered from 1; only the count of
            // data.Stock is used, not its contents. For example, i = 3 gives Barcode "3", GoodsNo
            // "GoodsNo3", and every weight, price and quantity equal to 3.
            List<StockEntity> list = new List<StockEntity>();
            for (int i = 1; i <= data.Stock.Count; i++)
            {
                StockEntity model = new StockEntity();
                model.Barcode = i.ToString();
                // MainStoneName is the only field built from the request, data.Update followed by
                // the index. Two calls that differ only in Update therefore yield rows that
                // boolCompareEntity sees as different.
                model.MainStoneName = data.Update + i.ToString();
                model.GoldTypeName = "GoldTypeName" + i.ToString();
                model.CategoryName = "CategoryName" + i.ToString();
                model.GoodsNo = "GoodsNo" + i.ToString();
                model.Certificate = "Certificate" + i.ToString();
                model.TotalGoldWeight = Convert.ToDecimal(i);
                model.GoldWeight = Convert.ToDecimal(i);
                model.AccessoriesGoldWeight = Convert.ToDecimal(i);
                model.GoldPrice = Convert.ToDecimal(i);
                model.GoldLoss = Convert.ToDecimal(i);
                model.GoldWeightPrice = Convert.ToDecimal(i);
                model.Size = Convert.ToDecimal(i);
                // Type fields use fixed values: 2 for the second accessory and 1 for the first
                // accessory, the main stone, both deputy stones and the fee.
                model.Accessories1Type = 1;
                model.Accessories1Name = "Accessories1Name" + i.ToString();
                model.Accessories1Quantity = i;
                model.Accessories1Weight = Convert.ToDecimal(i);
                model.Accessories1Price = Convert.ToDecimal(i);
                model.Accessories2Type = 2;
                model.Accessories2Name = "Accessories2Name" + i.ToString();
                model.Accessories2Quantity = i;
                model.Accessories2Weight = Convert.ToDecimal(i);
                model.Accessories2Price = Convert.ToDecimal(i);
                model.MainStoneType = 1;
                model.MainStoneNo = "MainStoneNo" + i.ToString();
                model.MainStoneSize = "MainStoneSize" + i.ToString();
                model.MainStoneQuantity = i;
                model.MainStoneWeight = Convert.ToDecimal(i);
                model.MainStoneUnit = "MainStoneUnit" + i.ToString();
                model.MainStoneShape = "MainStoneShape" + i.ToString();
                model.MainStoneColor = "MainStoneColor" + i.ToString();
                model.MainStoneClea = "MainStoneClea" + i.ToString();
                model.MainStoneCut = "MainStoneCut" + i.ToString();
                model.MainStoneUnitPrice = Convert.ToDecimal(i);
                model.MainStonePrice = Convert.ToDecimal(i);
                model.Deputy1StoneType = 1;
                model.Deputy1StoneName = "Deputy1StoneName" + i.ToString();
                model.Deputy1StoneNo = "Deputy1StoneNo" + i.ToString();
                model.Deputy1StoneSize = "Deputy1StoneSize" + i.ToString();
                model.Deputy1StoneQuantity = i;
                model.Deputy1StoneWeight = Convert.ToDecimal(i);
                model.Deputy1StoneUnit = "Deputy1StoneUnit" + i.ToString();
                model.Deputy1StoneShape = "Deputy1StoneShape" + i.ToString();
                model.Deputy1StoneColor = "Deputy1StoneColor" + i.ToString();
                model.Deputy1StoneClea = "Deputy1StoneClea" + i.ToString();
                model.Deputy1StoneCut = "Deputy1StoneCut" + i.ToString();
                model.Deputy1StoneUnitPrice = Convert.ToDecimal(i);
                model.Deputy1StonePrice = Convert.ToDecimal(i);
                model.Deputy2StoneType = 1;
                model.Deputy2StoneName = "Deputy2StoneName" + i.ToString();
                model.Deputy2StoneNo = "Deputy2StoneNo" + i.ToString();
                model.Deputy2StoneSize = "Deputy2StoneSize" + i.ToString();
                model.Deputy2StoneQuantity = i;
                model.Deputy2StoneWeight = Convert.ToDecimal(i);
                model.Deputy2StoneUnit = "Deputy2StoneUnit" + i.ToString();
                model.Deputy2StoneShape = "Deputy2StoneShape" + i.ToString();
                model.Deputy2StoneColor = "Deputy2StoneColor" + i.ToString();
                model.Deputy2StoneClea = "Deputy2StoneClea" + i.ToString();
                model.Deputy2StoneCut = "Deputy2StoneCut" + i.ToString();
                model.Deputy2StoneUnitPrice = Convert.ToDecimal(i);
                model.Deputy2StonePrice = Convert.ToDecimal(i);
                model.FeeType = 1;
                model.FeeName = "FeeName" + i.ToString();
                model.FeePrice = Convert.ToDecimal(i);
                model.CertificatePrice = Convert.ToDecimal(i);
                model.OtherPrice = Convert.ToDecimal(i);
                model.Price = Convert.ToDecimal(i);
                model.Cost = Convert.ToDecimal(i);
                model.Remarks = "Remarks" + i.ToString();
                list.Add(model);
            }
            return list;
        }
        /// <summary>
        /// Compares a stored stock row a with an incoming row b field by field, in two modes. With
        /// boolFlag false it only tests: it returns true at the first differing field and changes
        /// nothing. With boolFlag true it merges: each differing field where b has a value, meaning
        /// a non-empty string or a non-null number, is copied onto a and the result becomes true.
        /// </summary>
        private static bool boolCompareEntity(StockEntity a, StockEntity b, bool boolFlag)
        {
            // boolOn is set to true only in merge mode. In test mode the method either returns
            // true early or falls through to return false.
            bool boolOn = false;
            // Status is handled apart from the rest. In merge mode it is copied even when b is
            // null, and without setting boolOn; in test mode a status difference alone does not
            // count. For example, Status 1 versus 2 with all else equal returns false in both
            // modes, but merge mode has set a.Status to 2.
            if (a.Status != b.Status)
            {
                if (boolFlag)
                {
                    a.Status = b.Status;
                }
            }
            // String fields in merge mode test b with string.IsNullOrEmpty. An incoming "" against
            // a stored value counts as a difference in test mode but is skipped in merge mode, so
            // a blank never erases stored text.
            if (a.MainStoneName != b.MainStoneName)
            {
                if (boolFlag)
                {
                    if (!string.IsNullOrEmpty(b.MainStoneName))
                    {
                        boolOn = true;
                        a.MainStoneName = b.MainStoneName;
                    }
                }
                else
                {
                    return true;
                }
            }
            // Gold type, category, goods number and certificate follow the same string rule as the
            // main stone name.
            if (a.GoldTypeName != b.GoldTypeName)
            {
                if (boolFlag)
                {
                    if (!string.IsNullOrEmpty(b.GoldTypeName))
                    {
                        boolOn = true;
                        a.GoldTypeName = b.GoldTypeName;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.CategoryName != b.CategoryName)
            {
                if (boolFlag)
                {
                    if (!string.IsNullOrEmpty(b.CategoryName))
                    {
                        boolOn = true;
                        a.CategoryName = b.CategoryName;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.GoodsNo != b.GoodsNo)
            {
                if (boolFlag)
                {
                    if (!string.IsNullOrEmpty(b.GoodsNo))
                    {
                        boolOn = true;
                        a.GoodsNo = b.GoodsNo;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.Certificate != b.Certificate)
            {
                if (boolFlag)
                {
                    if (!string.IsNullOrEmpty(b.Certificate))
                    {
                        boolOn = true;
                        a.Certificate = b.Certificate;
                    }
                }
                else
                {
                    return true;
                }
            }
            // Numeric fields are compared with != on nullables, so null against a value differs
            // and two nulls are equal. For example, a.TotalGoldWeight 5.2 against b null returns
            // true in test mode, while merge mode keeps 5.2 and flags nothing.
            if (a.TotalGoldWeight != b.TotalGoldWeight)
            {
                if (boolFlag)
                {
                    if (b.TotalGoldWeight != null)
                    {
                        boolOn = true;
                        a.TotalGoldWeight = b.TotalGoldWeight;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.GoldWeight != b.GoldWeight)
            {
                if (boolFlag)
                {
                    if (b.GoldWeight != null)
                    {
                        boolOn = true;
                        a.GoldWeight = b.GoldWeight;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.AccessoriesGoldWeight != b.AccessoriesGoldWeight)
            {
                if (boolFlag)
                {
                    if (b.AccessoriesGoldWeight != null)
                    {
                        boolOn = true;
                        a.AccessoriesGoldWeight = b.AccessoriesGoldWeight;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.GoldPrice != b.GoldPrice)
            {
                if (boolFlag)
                {
                    if (b.GoldPrice != null)
                    {
                        boolOn = true;
                        a.GoldPrice = b.GoldPrice;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.GoldLoss != b.GoldLoss)
            {
                if (boolFlag)
                {
                    if (b.GoldLoss != null)
                    {
                        boolOn = true;
                        a.GoldLoss = b.GoldLoss;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.GoldWeightPrice != b.GoldWeightPrice)
            {
                if (boolFlag)
                {
                    if (b.GoldWeightPrice != null)
                    {
                        boolOn = true;
                        a.GoldWeightPrice = b.GoldWeightPrice;
                    }
                }
                else
                {
                    return true;
                }
            }
            // Size uses the same nullable rule as the weights and prices before it.
            if (a.Size != b.Size)
            {
                if (boolFlag)
                {
                    if (b.Size != null)
                    {
                        boolOn = true;
                        a.Size = b.Size;
                    }
                }
                else
                {
                    return true;
                }
            }
            // The two accessory blocks repeat one pattern: type, name, quantity, weight and price,
            // with the numeric and string rules above.
            if (a.Accessories1Type != b.Accessories1Type)
            {
                if (boolFlag)
                {
                    if (b.Accessories1Type != null)
                    {
                        boolOn = true;
                        a.Accessories1Type = b.Accessories1Type;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.Accessories1Name != b.Accessories1Name)
            {
                if (boolFlag)
                {
                    if (!string.IsNullOrEmpty(b.Accessories1Name))
                    {
                        boolOn = true;
                        a.Accessories1Name = b.Accessories1Name;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.Accessories1Quantity != b.Accessories1Quantity)
            {
                if (boolFlag)
                {
                    if (b.Accessories1Quantity != null)
                    {
                        boolOn = true;
                        a.Accessories1Quantity = b.Accessories1Quantity;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.Accessories1Weight != b.Accessories1Weight)
            {
                if (boolFlag)
                {
                    if (b.Accessories1Weight != null)
                    {
                        boolOn = true;
                        a.Accessories1Weight = b.Accessories1Weight;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.Accessories1Price != b.Accessories1Price)
            {
                if (boolFlag)
                {
                    if (b.Accessories1Price != null)
                    {
                        boolOn = true;
                        a.Accessories1Price = b.Accessories1Price;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.Accessories2Type != b.Accessories2Type)
            {
                if (boolFlag)
                {
                    if (b.Accessories2Type != null)
                    {
                        boolOn = true;
                        a.Accessories2Type = b.Accessories2Type;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.Accessories2Name != b.Accessories2Name)
            {
                if (boolFlag)
                {
                    if (!string.IsNullOrEmpty(b.Accessories2Name))
                    {
                        boolOn = true;
                        a.Accessories2Name = b.Accessories2Name;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.Accessories2Quantity != b.Accessories2Quantity)
            {
                if (boolFlag)
                {
                    if (b.Accessories2Quantity != null)
                    {
                        boolOn = true;
                        a.Accessories2Quantity = b.Accessories2Quantity;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.Accessories2Weight != b.Accessories2Weight)
            {
                if (boolFlag)
                {
                    if (b.Accessories2Weight != null)
                    {
                        boolOn = true;
                        a.Accessories2Weight = b.Accessories2Weight;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.Accessories2Price != b.Accessories2Price)
            {
                if (boolFlag)
                {
                    if (b.Accessories2Price != null)
                    {
                        boolOn = true;
                        a.Accessories2Price = b.Accessories2Price;
                    }
                }
                else
                {
                    return true;
                }
            }


            // Main stone fields come next. The order of checks only affects which difference ends
            // test mode first, not the final answer in either mode.
            if (a.MainStoneType != b.MainStoneType)
            {
                if (boolFlag)
                {
                    if (b.MainStoneType != null)
                    {
                        boolOn = true;
                        a.MainStoneType = b.MainStoneType;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.MainStoneNo != b.MainStoneNo)
            {
                if (boolFlag)
                {
                    if (!string.IsNullOrEmpty(b.MainStoneNo))
                    {
                        boolOn = true;
                        a.MainStoneNo = b.MainStoneNo;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.MainStoneSize != b.MainStoneSize)
            {
                if (boolFlag)
                {
                    if (!string.IsNullOrEmpty(b.MainStoneSize))
                    {
                        boolOn = true;
                        a.MainStoneSize = b.MainStoneSize;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.MainStoneQuantity != b.MainStoneQuantity)
            {
                if (boolFlag)
                {
                    if (b.MainStoneQuantity != null)
                    {
                        boolOn = true;
                        a.MainStoneQuantity = b.MainStoneQuantity;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.MainStoneWeight != b.MainStoneWeight)
            {
                if (boolFlag)
                {
                    if (b.MainStoneWeight != null)
                    {
                        boolOn = true;
                        a.MainStoneWeight = b.MainStoneWeight;
                    }
                }
                else
                {
                    return true;
                }
            }

            if (a.MainStoneUnit != b.MainStoneUnit)
            {
                if (boolFlag)
                {
                    if (!string.IsNullOrEmpty(b.MainStoneUnit))
                    {
                        boolOn = true;
                        a.MainStoneUnit = b.MainStoneUnit;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.MainStoneShape != b.MainStoneShape)
            {
                if (boolFlag)
                {
                    if (!string.IsNullOrEmpty(b.MainStoneShape))
                    {
                        boolOn = true;
                        a.MainStoneShape = b.MainStoneShape;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.MainStoneColor != b.MainStoneColor)
            {
                if (boolFlag)
                {
                    if (!string.IsNullOrEmpty(b.MainStoneColor))
                    {
                        boolOn = true;
                        a.MainStoneColor = b.MainStoneColor;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.MainStoneClea != b.MainStoneClea)
            {
                if (boolFlag)
                {
                    if (!string.IsNullOrEmpty(b.MainStoneClea))
                    {
                        boolOn = true;
                        a.MainStoneClea = b.MainStoneClea;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.MainStoneCut != b.MainStoneCut)
            {
                if (boolFlag)
                {
                    if (!string.IsNullOrEmpty(b.MainStoneCut))
                    {
                        boolOn = true;
                        a.MainStoneCut = b.MainStoneCut;
                    }
                }
                else
                {
                    return true;
                }
            }
            // Unit price and total price of the main stone are compared as nullable numbers, like
            // the weights.
            if (a.MainStoneUnitPrice != b.MainStoneUnitPrice)
            {
                if (boolFlag)
                {
                    if (b.MainStoneUnitPrice != null)
                    {
                        boolOn = true;
                        a.MainStoneUnitPrice = b.MainStoneUnitPrice;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.MainStonePrice != b.MainStonePrice)
            {
                if (boolFlag)
                {
                    if (b.MainStonePrice != null)
                    {
                        boolOn = true;
                        a.MainStonePrice = b.MainStonePrice;
                    }
                }
                else
                {
                    return true;
                }
            }
            // The two deputy stone blocks repeat the main stone's set of fields under their own
            // property names.
            if (a.Deputy1StoneType != b.Deputy1StoneType)
            {
                if (boolFlag)
                {
                    if (b.Deputy1StoneType != null)
                    {
                        boolOn = true;
                        a.Deputy1StoneType = b.Deputy1StoneType;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.Deputy1StoneName != b.Deputy1StoneName)
            {
                if (boolFlag)
                {
                    if (!string.IsNullOrEmpty(b.Deputy1StoneName))
                    {
                        boolOn = true;
                        a.Deputy1StoneName = b.Deputy1StoneName;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.Deputy1StoneNo != b.Deputy1StoneNo)
            {
                if (boolFlag)
                {
                    if (!string.IsNullOrEmpty(b.Deputy1StoneNo))
                    {
                        boolOn = true;
                        a.Deputy1StoneNo = b.Deputy1StoneNo;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.Deputy1StoneSize != b.Deputy1StoneSize)
            {
                if (boolFlag)
                {
                    if (!string.IsNullOrEmpty(b.Deputy1StoneSize))
                    {
                        boolOn = true;
                        a.Deputy1StoneSize = b.Deputy1StoneSize;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.Deputy1StoneQuantity != b.Deputy1StoneQuantity)
            {
                if (boolFlag)
                {
                    if (b.Deputy1StoneQuantity != null)
                    {
                        boolOn = true;
                        a.Deputy1StoneQuantity = b.Deputy1StoneQuantity;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.Deputy1StoneWeight != b.Deputy1StoneWeight)
            {
                if (boolFlag)
                {
                    if (b.Deputy1StoneWeight != null)
                    {
                        boolOn = true;
                        a.Deputy1StoneWeight = b.Deputy1StoneWeight;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.Deputy1StoneUnit != b.Deputy1StoneUnit)
            {
                if (boolFlag)
                {
                    if (!string.IsNullOrEmpty(b.Deputy1StoneUnit))
                    {
                        boolOn = true;
                        a.Deputy1StoneUnit = b.Deputy1StoneUnit;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.Deputy1StoneShape != b.Deputy1StoneShape)
            {
                if (boolFlag)
                {
                    if (!string.IsNullOrEmpty(b.Deputy1StoneShape))
                    {
                        boolOn = true;
                        a.Deputy1StoneShape = b.Deputy1StoneShape;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.Deputy1StoneColor != b.Deputy1StoneColor)
            {
                if (boolFlag)
                {
                    if (!string.IsNullOrEmpty(b.Deputy1StoneColor))
                    {
                        boolOn = true;
                        a.Deputy1StoneColor = b.Deputy1StoneColor;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.Deputy1StoneClea != b.Deputy1StoneClea)
            {
                if (boolFlag)
                {
                    if (!string.IsNullOrEmpty(b.Deputy1StoneClea))
                    {
                        boolOn = true;
                        a.Deputy1StoneClea = b.Deputy1StoneClea;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.Deputy1StoneCut != b.Deputy1StoneCut)
            {
                if (boolFlag)
                {
                    if (!string.IsNullOrEmpty(b.Deputy1StoneCut))
                    {
                        boolOn = true;
                        a.Deputy1StoneCut = b.Deputy1StoneCut;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.Deputy1StoneUnitPrice != b.Deputy1StoneUnitPrice)
            {
                if (boolFlag)
                {
                    if (b.Deputy1StoneUnitPrice != null)
                    {
                        boolOn = true;
                        a.Deputy1StoneUnitPrice = b.Deputy1StoneUnitPrice;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.Deputy1StonePrice != b.Deputy1StonePrice)
            {
                if (boolFlag)
                {
                    if (b.Deputy1StonePrice != null)
                    {
                        boolOn = true;
                        a.Deputy1StonePrice = b.Deputy1StonePrice;
                    }
                }
                else
                {
                    return true;
                }
            }
            // Second deputy stone block, with the same field rules as the first.
            if (a.Deputy2StoneType != b.Deputy2StoneType)
            {
                if (boolFlag)
                {
                    if (b.Deputy2StoneType != null)
                    {
                        boolOn = true;
                        a.Deputy2StoneType = b.Deputy2StoneType;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.Deputy2StoneName != b.Deputy2StoneName)
            {
                if (boolFlag)
                {
                    if (!string.IsNullOrEmpty(b.Deputy2StoneName))
                    {
                        boolOn = true;
                        a.Deputy2StoneName = b.Deputy2StoneName;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.Deputy2StoneNo != b.Deputy2StoneNo)
            {
                if (boolFlag)
                {
                    if (!string.IsNullOrEmpty(b.Deputy2StoneNo))
                    {
                        boolOn = true;
                        a.Deputy2StoneNo = b.Deputy2StoneNo;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.Deputy2StoneSize != b.Deputy2StoneSize)
            {
                if (boolFlag)
                {
                    if (!string.IsNullOrEmpty(b.Deputy2StoneSize))
                    {
                        boolOn = true;
                        a.Deputy2StoneSize = b.Deputy2StoneSize;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.Deputy2StoneQuantity != b.Deputy2StoneQuantity)
            {
                if (boolFlag)
                {
                    if (b.Deputy2StoneQuantity != null)
                    {
                        boolOn = true;
                        a.Deputy2StoneQuantity = b.Deputy2StoneQuantity;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.Deputy2StoneWeight != b.Deputy2StoneWeight)
            {
                if (boolFlag)
                {
                    if (b.Deputy2StoneWeight != null)
                    {
                        boolOn = true;
                        a.Deputy2StoneWeight = b.Deputy2StoneWeight;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.Deputy2StoneUnit != b.Deputy2StoneUnit)
            {
                if (boolFlag)
                {
                    if (!string.IsNullOrEmpty(b.Deputy2StoneUnit))
                    {
                        boolOn = true;
                        a.Deputy2StoneUnit = b.Deputy2StoneUnit;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.Deputy2StoneShape != b.Deputy2StoneShape)
            {
                if (boolFlag)
                {
                    if (!string.IsNullOrEmpty(b.Deputy2StoneShape))
                    {
                        boolOn = true;
                        a.Deputy2StoneShape = b.Deputy2StoneShape;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.Deputy2StoneColor != b.Deputy2StoneColor)
            {
                if (boolFlag)
                {
                    if (!string.IsNullOrEmpty(b.Deputy2StoneColor))
                    {
                        boolOn = true;
                        a.Deputy2StoneColor = b.Deputy2StoneColor;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.Deputy2StoneClea != b.Deputy2StoneClea)
            {
                if (boolFlag)
                {
                    if (!string.IsNullOrEmpty(b.Deputy2StoneClea))
                    {
                        boolOn = true;
                        a.Deputy2StoneClea = b.Deputy2StoneClea;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.Deputy2StoneCut != b.Deputy2StoneCut)
            {
                if (boolFlag)
                {
                    if (!string.IsNullOrEmpty(b.Deputy2StoneCut))
                    {
                        boolOn = true;
                        a.Deputy2StoneCut = b.Deputy2StoneCut;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.Deputy2StoneUnitPrice != b.Deputy2StoneUnitPrice)
            {
                if (boolFlag)
                {
                    if (b.Deputy2StoneUnitPrice != null)
                    {
                        boolOn = true;
                        a.Deputy2StoneUnitPrice = b.Deputy2StoneUnitPrice;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.Deputy2StonePrice != b.Deputy2StonePrice)
            {
                if (boolFlag)
                {
                    if (b.Deputy2StonePrice != null)
                    {
                        boolOn = true;
                        a.Deputy2StonePrice = b.Deputy2StonePrice;
                    }
                }
                else
                {
                    return true;
                }
            }
            // Fee fields, the price totals and Remarks close the list. Barcode, StockId and
            // FactoryId are not compared or copied here; CompareStock handles them itself.
            if (a.FeeType != b.FeeType)
            {
                if (boolFlag)
                {
                    if (b.FeeType != null)
                    {
                        boolOn = true;
                        a.FeeType = b.FeeType;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.FeeName != b.FeeName)
            {
                if (boolFlag)
                {
                    if (!string.IsNullOrEmpty(b.FeeName))
                    {
                        boolOn = true;
                        a.FeeName = b.FeeName;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.FeePrice != b.FeePrice)
            {
                if (boolFlag)
                {
                    if (b.FeePrice != null)
                    {
                        boolOn = true;
                        a.FeePrice = b.FeePrice;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.CertificatePrice != b.CertificatePrice)
            {
                if (boolFlag)
                {
                    if (b.CertificatePrice != null)
                    {
                        boolOn = true;
                        a.CertificatePrice = b.CertificatePrice;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.OtherPrice != b.OtherPrice)
            {
                if (boolFlag)
                {
                    if (b.OtherPrice != null)
                    {
                        boolOn = true;
                        a.OtherPrice = b.OtherPrice;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.Price != b.Price)
            {
                if (boolFlag)
                {
                    if (b.Price != null)
                    {
                        boolOn = true;
                        a.Price = b.Price;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.Cost != b.Cost)
            {
                if (boolFlag)
                {
                    if (b.Cost != null)
                    {
                        boolOn = true;
                        a.Cost = b.Cost;
                    }
                }
                else
                {
                    return true;
                }
            }
            if (a.Remarks != b.Remarks)
            {
                if (boolFlag)
                {
                    if (!string.IsNullOrEmpty(b.Remarks))
                    {
                        boolOn = true;
                        a.Remarks = b.Remarks;
                    }
                }
                else
                {
                    return true;
                }
            }
            // In merge mode, true means at least one field of a was overwritten with a non-empty
            // incoming value. A change to Status alone returns false.
            return boolOn;
        }
        #endregion


        #region 库存
        /// <summary>
        /// 获取库存返回实体
        /// </summary>
        /// <param name="entityList">flyStock实体列表</param>
        /// <returns></returns>
        public static List<ResFactoryGetListStockEntity> ResToGetListStock(IEnumerable<FlyStockEntity> entityList)
        {
            // Returns an empty list, never null, for null or empty input. Count() may enumerate
            // the source once before the loop enumerates it again.
            List<ResFactoryGetListStockEntity> list = new List<ResFactoryGetListStockEntity>();
            if (entityList != null && entityList.Count() > 0)
            {
                foreach (FlyStockEntity item in entityList)
                {
                    ResFactoryGetListStockEntity entity = ResFactoryGetListStockEntity.GetEntity();
                    entity.Barcode = item.Barcode;
                    entity.MainStoneName = item.MainStoneName;
                    entity.GoldTypeName = item.GoldTypeName;
                    entity.CategoryName = item.CategoryName;
                    entity.GoodsNo = item.GoodsNo;
                    entity.ImgUrl = item.ImgUrl;
                    entity.Status = item.Status;
                    entity.GoldWeight = item.GoldWeight;
                    entity.TotalGoldWeight = item.TotalGoldWeight;
                    entity.Price = item.Price;
                    entity.Cost = item.Cost;
                    entity.Remarks = item.Remarks;
                    entity.CreateDate = CommonMethod.DateToString(item.CreateDate);
                    list.Add(entity);
                }
            }
            return list;
        }
        /// <summary>
        /// 获取库存返回实体
        /// </summary>
        /// <param name="entityList">flyStock实体列表</param>
        /// <returns></returns>
        public static List<ResFactoryGetListKTStockEntity> ResToGetListKTStock(IEnumerable<FlyStockEntity> entityList)
        {
            // Same as ResToGetListStock, except ModifyDate is added, TotalGoldWeight, Cost and
            // Remarks are left out, and a null Price is sent as 0.
            List<ResFactoryGetListKTStockEntity> list = new List<ResFactoryGetListKTStockEntity>();
            if (entityList != null && entityList.Count() > 0)
            {
                foreach (FlyStockEntity item in entityList)
                {
                    ResFactoryGetListKTStockEntity entity = ResFactoryGetListKTStockEntity.GetEntity();
                    entity.Barcode = item.Barcode;
                    entity.MainStoneName = item.MainStoneName;
                    entity.GoldTypeName = item.GoldTypeName;
                    entity.CategoryName = item.CategoryName;
                    entity.GoodsNo = item.GoodsNo;
                    entity.ImgUrl = item.ImgUrl;
                    entity.Status = item.Status;
                    entity.GoldWeight = item.GoldWeight;
                    entity.Price = item.Price ?? 0m;
                    entity.CreateDate = CommonMethod.DateToString(item.CreateDate);
                    entity.ModifyDate = CommonMethod.DateToString(item.ModifyDate);
                    list.Add(entity);
                }
            }
            return list;
        }
        /// <summary>
        /// 获取钻石列表返回实体
        /// </summary>
        /// <param name="entityList"></param>
        /// <returns></returns>
        public static List<ResFactoryGetListDiamondEntity> ResToGetListDiamond(IEnumerable<FlyDiamondEntity> entityList)
        {
            // Straight field copy of diamond rows. Only the two dates are turned into strings;
            // every other field keeps the entity's type.
            List<ResFactoryGetListDiamondEntity> list = new List<ResFactoryGetListDiamondEntity>();
            if (entityList != null && entityList.Count() > 0)
            {
                foreach (FlyDiamondEntity item in entityList)
                {
                    ResFactoryGetListDiamondEntity entity = ResFactoryGetListDiamondEntity.GetEntity();
                    entity.DiamondId = item.DiamondId;
                    entity.No = item.No;
                    entity.Status = item.Status;
                    entity.Spot = item.Spot;
                    entity.Label = item.Label;
                    entity.Certificate = item.Certificate;
                    entity.Carat = item.Carat;
                    entity.Color = item.Color;
                    entity.Clarity = item.Clarity;
                    entity.Cut = item.Cut;
                    entity.Polish = item.Polish;
                    entity.Symmetry = item.Symmetry;
                    entity.Fluorescence = item.Fluorescence;
                    entity.Shape = item.Shape;
                    entity.Wide = item.Wide;
                    entity.Depth = item.Depth;
                    entity.Meas = item.Meas;
                    entity.Rapaport = item.Rapaport;
                    entity.Discount = item.Discount;
                    entity.Coffee = item.Coffee;
                    entity.Cream = item.Cream;
                    entity.BlackSpot = item.BlackSpot;
                    entity.Green = item.Green;
                    entity.Location = item.Location;
                    entity.Cost = item.Cost;
                    entity.Price = item.Price;
                    entity.CreateDate = CommonMethod.DateToString(item.CreateDate);
                    entity.CreateUserName = item.CreateUserName;
                    entity.ModifyDate = CommonMethod.DateToString(item.ModifyDate);
                    entity.ModifyUserName = item.ModifyUserName;
                    entity.SortCode = item.SortCode;
                    entity.Remarks = item.Remarks;
                    list.Add(entity);
                }
            }
            return list;
        }

        /// <summary>
        /// 请求转换
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static List<TemProductMainEntity> ReqToEditProductStock(ReqFactoryEditProductStockEntity data)
        {
            // Each stock line becomes a new temporary product row, created with Create, tagged
            // with manageId and holding only goods number and quantity. Null data gives an empty
            // list, while non-null data needs a non-null Stock list.
            List<TemProductMainEntity> list = new List<TemProductMainEntity>();
            if (data != null)
            {
                foreach (EditStock item in data.Stock)
                {
                    TemProductMainEntity entity = new TemProductMainEntity();
                    entity.Create();
                    entity.FactoryId = data.manageId;
                    entity.GoodsNo = item.GoodsNo;
                    entity.StockQuantity = item.StockQuantity;
                    list.Add(entity);
                }
            }
            return list;
        }

        /// <summary>
        /// Builds the customer quote list. For each factory contact it resolves the customer's full
        /// name and the channels this factory assigned to that customer, each through its own
        /// lookup per row.
        /// </summary>
        public static List<ResFactoryCustomerQuoteEntity> ResToGetListCustomerQuote(IEnumerable<FactoryContactEntity> entityList)
        {
            FactoryProductChannelBLL factoryProductChannelBLL = new FactoryProductChannelBLL();
            List<ResFactoryCustomerQuoteEntity> list = new List<ResFactoryCustomerQuoteEntity>();
            if (entityList != null && entityList.Count() > 0)
            {
                foreach (FactoryContactEntity item in entityList)
                {
                    ResFactoryCustomerQuoteEntity entity = new ResFactoryCustomerQuoteEntity();
                    entity.FactoryContactId = item.FactoryContactId;
                    entity.CustomerId = item.CustomerId;
                    // A missing customer leaves CustomerName unset instead of failing the whole
                    // list.
                    CustomerEntity customer = CommonMethod.GetCustomer(item.CustomerId);
                    if (customer != null)
                    {
                        entity.CustomerName = customer.FullName;
                    }

                    entity.DiamondDiscount = item.DiamondDiscount;
                    entity.RingDiscount = item.RingDiscount;
                    entity.StockDiscount = item.StockDiscount;
                    entity.DiamondDiscountType = item.DiamondDiscountType;
                    IEnumerable<FactoryProductChannelEntity> factoryProductChannelList = factoryProductChannelBLL.GetList(item.CustomerId, item.FactoryId);
                    // Channel keeps the response type's default when the customer has no channels
                    // with this factory; otherwise each link becomes an id and name pair.
                    if (factoryProductChannelList.Count() > 0)
                    {
                        List<Channel> channelList = new List<Channel>();
                        foreach (FactoryProductChannelEntity channel in factoryProductChannelList)
                        {
                            Channel modelChannel = new Channel();
                            modelChannel.ChannelId = channel.ChannelId;
                            modelChannel.ChannelName = channel.ChannelName;
                            channelList.Add(modelChannel);
                        }
                        entity.Channel = channelList;
                    }
                    list.Add(entity);
                }
            }
            return list;
        }
        #endregion


        #region 商品规格
        /// <summary>
        /// 获取商品规格返回实体
        /// </summary>
        /// <param name="entityList">商品规格列表</param>
        /// <returns></returns>
        public static List<ResFactoryGetProductSpecEntity> ResToGetProductSpecList(IEnumerable<Product_SpecEntity> entityList)
        {
            // Returns an empty list for null or empty input; only id and title of each spec are
            // sent.
            List<ResFactoryGetProductSpecEntity> list = new List<ResFactoryGetProductSpecEntity>();
            if (entityList != null && entityList.Count() > 0)
            {
                foreach (Product_SpecEntity item in entityList)
                {
                    ResFactoryGetProductSpecEntity entity = new ResFactoryGetProductSpecEntity();
                    entity.SpecId = item.SpecId;
                    entity.Title = item.Title;
                    list.Add(entity);
                }
            }
            return list;
        }


        /// <summary>
        /// 获取商品规格返回实体
        /// </summary>
        /// <param name="data">商品规格实体</param> 
        /// <param name="entityList">商品规格值列表</param> 
        /// <returns></returns>
        public static ResFactoryGetProductSpecEntity ResToGetProductSpec(Product_SpecEntity data, IEnumerable<GoodsSpecEntity> entityList)
        {
            // The model is returned even when data is null, with SpecId and Title unset. GoodsSpec
            // is filled only when values exist.
            ResFactoryGetProductSpecEntity model = new ResFactoryGetProductSpecEntity();
            if (data != null)
            {
                model.SpecId = data.SpecId;
                model.Title = data.Title;
            }
            if (entityList != null && entityList.Count() > 0)
            {
                List<GoodsSpec> list = new List<GoodsSpec>();
                foreach (var item in entityList)
                {
                    GoodsSpec entity = new GoodsSpec();
                    entity.GoodsSpecId = item.GoodsSpecId;
                    entity.ProductId = item.ProductId;
                    entity.SpecName = item.SpecName;
                    // Spec images use the fixed OssImage.i150 suffix instead of a device-dependent
                    // one.
                    entity.SpecImgUrl = aliossUrl + item.SpecImgUrl + OssImage.i150;
                    // A null SortCode becomes 0, and CreateDate is formatted by
                    // CommonMethod.DateToString.
                    entity.SortCode = item.SortCode == null ? 0 : item.SortCode.Value;
                    entity.CreateDate = CommonMethod.DateToString(item.CreateDate);
                    list.Add(entity);
                }
                model.GoodsSpec = list;
            }
            return model;
        }
        #endregion

        #region 订单参数
        /// <summary>
        /// 获取订单要求参数返回实体
        /// </summary>
        /// <param name="entityList">订单参数列表</param> 
        /// <param name="paramEntryList">订单参数明细</param> 
        /// <returns></returns>
        public static List<ResGetListOrderParametersEntity> ResToGetListOrderParameters(IEnumerable<OrderParametersEntity> entityList, IEnumerable<OrderParametersEntryEntity> paramEntryList)
        {
            // Converts order parameter definitions, letting factory-specific entry rows replace
            // the option list.
            List<ResGetListOrderParametersEntity> list = new List<ResGetListOrderParametersEntity>();
            if (entityList != null && entityList.Count() > 0)
            {
                foreach (OrderParametersEntity item in entityList)
                {
                    ResGetListOrderParametersEntity model = new ResGetListOrderParametersEntity();
                    model.OrderParametersId = item.OrderParametersId;
                    model.FactoryId = item.FactoryId;
                    model.ChannelId = item.ChannelId;
                    model.ParametersKey = item.ParametersKey;
                    model.ParametersName = item.ParametersName;
                    model.ControlType = item.ControlType;
                    model.DataType = item.DataType;
                    model.DataLength = item.DataLength;
                    model.DataPlace = item.DataPlace;
                    // For each parameter, the first entry row with the same OrderParametersId
                    // replaces ItemOption; without one, the parameter's own ItemOption is used.
                    // For example, parameter P with default options and an entry for P is sent
                    // with the entry's options.
                    if (paramEntryList != null && paramEntryList.Count() > 0)
                    {
                        OrderParametersEntryEntity entryEntity = paramEntryList.FirstOrDefault(p => p.OrderParametersId == item.OrderParametersId);
                        if (entryEntity != null)
                        {
                            model.ItemOption = entryEntity.ItemOption;
                        }
                        else
                        {
                            model.ItemOption = item.ItemOption;
                        }
                    }
                    else
                    {
                        model.ItemOption = item.ItemOption;
                    }
                    model.DefaultValue = item.DefaultValue;
                    // RequiredMark null becomes 0 and SortCode null becomes 99; validation texts
                    // and patterns are copied as stored.
                    model.RequiredMark = item.RequiredMark == null ? 0 : item.RequiredMark.Value;
                    model.ValidTipMsg = item.ValidTipMsg;
                    model.ValidErrorMsg = item.ValidErrorMsg;
                    model.ValidPattern = item.ValidPattern;
                    model.SortCode = item.SortCode == null ? 99 : item.SortCode.Value;
                    model.CategoryIds = item.CategoryIds;
                    list.Add(model);
                }
            }
            return list;
        }


        /// <summary>
        /// 获取订单要求参数返回实体
        /// </summary>
        /// <param name="entityList">订单参数列表</param> 
        /// <returns></returns>
        public static List<ResFactoryGetListOrderParametersEntryEntity> ResToGetListOrderParametersEntry(IEnumerable<OrderParametersEntryEntity> entityList)
        {
            // Returns only the parameter id and its option text per entry, and an empty list for
            // null or empty input.
            List<ResFactoryGetListOrderParametersEntryEntity> list = new List<ResFactoryGetListOrderParametersEntryEntity>();
            if (entityList != null && entityList.Count() > 0)
            {
                foreach (OrderParametersEntryEntity item in entityList)
                {
                    ResFactoryGetListOrderParametersEntryEntity model = new ResFactoryGetListOrderParametersEntryEntity();
                    model.OrderParametersId = item.OrderParametersId;
                    model.ItemOption = item.ItemOption;
                    list.Add(model);
                }
            }
            return list;
        }
        #endregion

        #region 获取库存调拨列表

        /// <summary>
        /// entityList must be non-null. Dates use the fixed format yyyy-MM-dd HH:mm:ss directly
        /// instead of CommonMethod.DateToString, and null dates become empty strings.
        /// </summary>
        public static List<ResFactoryGetStockAddressList> ResToGetStockAddressLisEntry(IEnumerable<StockAddressEntity> entityList)
        {
            List<ResFactoryGetStockAddressList> list = new List<ResFactoryGetStockAddressList>();
            foreach (var item in entityList)
            {
                ResFactoryGetStockAddressList entity = new ResFactoryGetStockAddressList();
                entity.Barcode = item.Barcode;
                entity.FactoryId = item.FactoryId;
                entity.AddressMark = item.AddressMark;
                entity.AddressAttachMark = item.AddressAttachMark;
                entity.CreateDate = item.CreateDate == null ? "" : item.CreateDate.Value.ToString("yyyy-MM-dd HH:mm:ss");
                entity.ModifyDate = item.ModifyDate == null ? "" : item.ModifyDate.Value.ToString("yyyy-MM-dd HH:mm:ss");
                list.Add(entity);
            }
            return list;
        }
        #endregion

        #region 添加订单入库
        /// <summary>
        /// 添加订单入库
        /// </summary> 
        /// <param name="data"></param>
        public static void ReqToAddOrderPurchaseEntity(out List<OrderPurchaseEntryEntity> listDetail, out FactoryOrderPurchaseEntity model, ReqFactoryAddOrderPurchaseEntity data)
        {
            // Fills both out parameters: a new purchase header and one entry per requested line,
            // with the header totals summed from the lines.
            List<OrderPurchaseEntryEntity> list = new List<OrderPurchaseEntryEntity>();
            int intQuantity = 0;
            decimal decTotalGoldWeight = 0;
            FactoryOrderPurchaseEntity orderPurchase = new FactoryOrderPurchaseEntity();
            orderPurchase.Create();
            orderPurchase.FactoryId = data.FactoryId;
            // OrderCode is taken from CommonMethod.GetNewId.
            orderPurchase.OrderCode = CommonMethod.GetNewId();
            orderPurchase.AcceptName = data.AcceptName;
            orderPurchase.AcceptAddress = data.AcceptAddress;
            orderPurchase.AcceptMobile = data.AcceptMobile;
            orderPurchase.Lettering = data.Lettering;
            orderPurchase.Certificate = data.Certificate;
            orderPurchase.GoldTag = data.GoldTag;
            orderPurchase.HotMark = data.HotMark;
            orderPurchase.CreateUserId = data.userId;
            // A new order starts in the FactoryOrderPuechase.Set state.
            orderPurchase.OrderState = (int)FactoryOrderPuechase.Set;

            ProductMainBLL productMainBLL = new ProductMainBLL();
            // All referenced products are fetched in one BLL call with an id list built by
            // Str.GetWhereIds, then matched in memory for each line.
            string strIds = Str.GetWhereIds(data.OrderPurchaseEntry.Select(p => p.ProductId).ToList());
            IEnumerable<ProductMainEntity> listProduct = productMainBLL.GetList(strIds);
            foreach (ReqFactoryAddOrderPurchaseEntryEntity item in data.OrderPurchaseEntry)
            {
                OrderPurchaseEntryEntity entry = new OrderPurchaseEntryEntity();
                // Every line's ProductId has to be in that result, because the product's fields
                // are read below without a null check.
                ProductMainEntity product = listProduct.FirstOrDefault(p => p.ProductId == item.ProductId);
                entry.Create();
                entry.ProductId = item.ProductId;
                entry.Number = item.Number;
                entry.Length = item.Length;
                entry.Width = item.Width;
                entry.Print = item.Print;
                entry.GoldWeight = item.GoldWeight;
                entry.Quantity = item.Quantity;
                // A sort code of 0 is stored as 99; any other value is kept.
                entry.SortCode = item.SortCode == 0 ? 99 : item.SortCode;
                entry.Description = item.Description;
                entry.ProductId = item.ProductId;
                // Entries take the header's OrderPurchaseId as it stands after
                // orderPurchase.Create().
                entry.OrderPurchaseId = orderPurchase.OrderPurchaseId;
                // Product details are copied onto the line when it is created, rather than
                // referenced later.
                entry.ProductCode = product.GoodsNo;//货号
                entry.InternalGoodsNo = product.InternalGoodsNo;//货号2
                entry.InternalNo = product.InternalNo;//内部编号
                entry.ProductName = product.Title;//标题
                entry.ImgUrl = product.ImgUrl;//图片
                entry.ChannelId = product.ChannelId;//渠道
                entry.GoldTypeItemId = product.GoldTypeItemId;//成色
                entry.CategoryId = product.CategoryId;//分类
                //商品克重
                entry.ProductGoldWeight = product.GoldWeight + "g-" + product.GoldWeightB + "g";
                // For example, GoldWeight 5 and GoldWeightB 8 give "5g-8g", while GoldWeightB null
                // or 0 gives just "5g".
                if (product.GoldWeightB == null || product.GoldWeightB == 0)
                {
                    entry.ProductGoldWeight = product.GoldWeight + "g";
                }
                // Quantity and GoldWeight must be non-null, because the cast and .Value need a
                // value. For example, lines of 2 × 3.5 and 1 × 4 give TotalQuantity 3 and
                // TotalGoldWeight 11.0.
                intQuantity += (int)entry.Quantity;
                decTotalGoldWeight = decTotalGoldWeight + entry.Quantity.Value * entry.GoldWeight.Value;
                list.Add(entry);
            }
            orderPurchase.TotalQuantity = intQuantity;
            orderPurchase.TotalGoldWeight = decTotalGoldWeight;
            model = orderPurchase;
            listDetail = list;
        }
        #endregion

        #region 订单入库列表
        /// <summary>
        /// 订单入库列表
        /// </summary> 
        /// <param name="list"></param>
        public static List<ResFactoryGetOrderPurchaseList> ResToGetOrderPurchaseList(IEnumerable<FactoryOrderPurchaseEntity> list)
        {
            // Converts purchase headers for the list view, resolving creator and modifier names
            // against the user contacts.
            List<ResFactoryGetOrderPurchaseList> modelList = new List<ResFactoryGetOrderPurchaseList>();
            // All user contacts are loaded once, with GetList(null), and searched in memory for
            // every header.
            IEnumerable<UserContactEntity> userList = new UserContactBLL().GetList(null);
            foreach (FactoryOrderPurchaseEntity item in list)
            {
                ResFactoryGetOrderPurchaseList model = new ResFactoryGetOrderPurchaseList();
                model.OrderPurchaseId = item.OrderPurchaseId;
                model.OrderCode = item.OrderCode;
                model.AcceptName = item.AcceptName;
                model.AcceptAddress = item.AcceptAddress;
                model.AcceptMobile = item.AcceptMobile;
                // Null numeric fields become 0, except OrderState and EnabledMark, which become 1.
                // Dates use yyyy-MM-dd HH:mm:ss, or an empty string when missing.
                model.HotMark = item.HotMark == null ? 0 : item.HotMark.Value;
                model.TotalQuantity = item.TotalQuantity == null ? 0 : item.TotalQuantity.Value;
                model.TotalGoldWeight = item.TotalGoldWeight == null ? 0 : item.TotalGoldWeight.Value;
                model.ReceivedQuantity = item.ReceivedQuantity == null ? 0 : item.ReceivedQuantity.Value;
                model.ReceivedGoldWeight = item.ReceivedGoldWeight == null ? 0 : item.ReceivedGoldWeight.Value;
                model.ContractCode = item.ContractCode;
                model.OrderDate = item.OrderDate == null ? "" : item.OrderDate.Value.ToString("yyyy-MM-dd HH:mm:ss");
                model.CheckDate = item.CheckDate == null ? "" : item.CheckDate.Value.ToString("yyyy-MM-dd HH:mm:ss");
                model.OrderState = item.OrderState == null ? 1 : item.OrderState.Value;
                model.EnabledMark = item.EnabledMark == null ? 1 : item.EnabledMark.Value;
                model.CreateDate = item.CreateDate == null ? "" : item.CreateDate.Value.ToString("yyyy-MM-dd HH:mm:ss");
                UserContactEntity create = userList.FirstOrDefault(p => p.UserContactId == item.CreateUserId);
                model.CreateUserName = create == null ? "" : create.Contact;
                model.ModifyUserId = item.ModifyUserId;
                // ModifyUserName is resolved only when a modifier id is set; an id with no
                // matching user gives an empty string.
                if (!model.ModifyUserId.IsEmpty())
                {
                    UserContactEntity modify = userList.FirstOrDefault(p => p.UserContactId == item.ModifyUserId);
                    model.ModifyUserName = modify == null ? "" : modify.Contact;
                }
                modelList.Add(model);
            }
            return modelList;
        }
        #endregion

        #region 获取订单入库
        /// <summary>
        /// ResToGetOrderPurchase
        /// </summary> 
        /// <param name="entity"></param>
        public static ResFactoryGetOrderPurchase ResToGetOrderPurchase(FactoryOrderPurchaseEntity entity)
        {
            // Builds the detailed view of one purchase order, header and lines; entity must be
            // non-null.
            ResFactoryGetOrderPurchase model = new ResFactoryGetOrderPurchase();
            // As in the list version, every user contact is loaded to turn creator and modifier
            // ids into contact names.
            IEnumerable<UserContactEntity> userList = new UserContactBLL().GetList(null);
            model.OrderPurchaseId = entity.OrderPurchaseId;
            model.AbstractInfo = entity.AbstractInfo;
            model.Accounts = entity.Accounts == null ? 0 : entity.Accounts.Value;
            model.AcceptAddress = entity.AcceptAddress;
            model.AcceptMobile = entity.AcceptMobile;
            model.AcceptName = entity.AcceptName;
            model.Certificate = entity.Certificate;
            model.ContractCode = entity.ContractCode;
            model.ContractFile = entity.ContractFile;
            model.DeleteMark = entity.DeleteMark == null ? 0 : entity.DeleteMark.Value;
            model.Description = entity.Description;
            model.EnabledMark = entity.EnabledMark == null ? 1 : entity.EnabledMark.Value;
            model.FactoryId = entity.FactoryId;
            model.GoldTag = entity.GoldTag;
            model.HotMark = entity.HotMark == null ? 0 : entity.HotMark.Value;
            model.Lettering = entity.Lettering;
            model.OrderCode = entity.OrderCode;
            model.OrderDate = entity.OrderDate == null ? "" : entity.OrderDate.Value.ToString("yyyy-MM-dd HH:mm:ss");
            model.OrderState = entity.OrderState == null ? 1 : entity.OrderState.Value;
            model.ReceivedAmount = entity.ReceivedAmount == null ? 0 : entity.ReceivedAmount.Value;
            model.ReceivedGoldWeight = entity.ReceivedGoldWeight == null ? 0 : entity.ReceivedGoldWeight.Value;
            model.ReceivedQuantity = entity.ReceivedQuantity == null ? 0 : entity.ReceivedQuantity.Value;
            model.SaleCost = entity.SaleCost == null ? 0 : entity.SaleCost.Value;
            model.SortCode = entity.SortCode == null ? 0 : entity.SortCode.Value;
            model.TotalQuantity = entity.TotalQuantity == null ? 0 : entity.TotalQuantity.Value;
            model.TotalGoldWeight = entity.TotalGoldWeight == null ? 0 : entity.TotalGoldWeight.Value;
            model.CheckDate = entity.CheckDate == null ? "" : entity.CheckDate.Value.ToString("yyyy-MM-dd HH:mm:ss");
            model.CreateDate = entity.CreateDate == null ? "" : entity.CreateDate.Value.ToString("yyyy-MM-dd HH:mm:ss");
            UserContactEntity create = userList.FirstOrDefault(p => p.UserContactId == entity.CreateUserId);
            model.CreateUserId = entity.CreateUserId;
            model.CreateUserName = create == null ? "" : create.Contact;
            model.ModifyUserId = entity.ModifyUserId;
            if (!model.ModifyUserId.IsEmpty())
            {
                UserContactEntity modify = userList.FirstOrDefault(p => p.UserContactId == entity.ModifyUserId);
                model.ModifyUserName = modify == null ? "" : modify.Contact;
            }
            model.ModifyDate = entity.ModifyDate == null ? "" : entity.ModifyDate.Value.ToString("yyyy-MM-dd HH:mm:ss");
            // Lines are read by the order id and sorted by SortCode; under the default comparer,
            // lines with a null sort code come first.
            IOrderedEnumerable<OrderPurchaseEntryEntity> listDetail = new OrderPurchaseEntryBLL().GetList(model.OrderPurchaseId).OrderBy(p => p.SortCode);
            List<ResOrderPurchaseEntry> listModel = new List<ResOrderPurchaseEntry>();
            foreach (OrderPurchaseEntryEntity item in listDetail)
            {
                ResOrderPurchaseEntry modelDetail = new ResOrderPurchaseEntry();
                modelDetail.CategoryId = item.CategoryId;
                modelDetail.ChannelId = item.ChannelId;
                modelDetail.DeleteMark = item.DeleteMark;
                // On lines, null text fields become empty strings and null numbers become 0.
                // Quantity, DeleteMark and EnabledMark pass through unchanged.
                modelDetail.Description = item.Description == null ? "" : item.Description;
                modelDetail.EnabledMark = item.EnabledMark;
                modelDetail.GoldTypeItemId = item.GoldTypeItemId;
                modelDetail.GoldWeight = item.GoldWeight == null ? 0 : item.GoldWeight.Value;
                modelDetail.ImgUrl = item.ImgUrl;
                modelDetail.InternalGoodsNo = item.InternalGoodsNo;
                modelDetail.InternalNo = item.InternalNo;
                modelDetail.Length = item.Length == null ? "" : item.Length;
                modelDetail.Number = item.Number == null ? "" : item.Number;
                modelDetail.OrderPurchaseEntryId = item.OrderPurchaseEntryId;
                modelDetail.Print = item.Print == null ? "" : item.Print;
                modelDetail.ProductCode = item.ProductCode;
                modelDetail.ProductGoldWeight = item.ProductGoldWeight;
                modelDetail.ProductId = item.ProductId;
                modelDetail.ProductName = item.ProductName;
                modelDetail.Quantity = item.Quantity;
                modelDetail.RealQuantity = item.RealQuantity == null ? 0 : item.RealQuantity.Value;
                modelDetail.RealTotalGoldWeight = item.RealTotalGoldWeight == null ? 0 : item.RealTotalGoldWeight.Value;
                modelDetail.SortCode = item.SortCode == null ? 0 : item.SortCode.Value;
                modelDetail.Width = item.Width == null ? "" : item.Width;
                listModel.Add(modelDetail);
            }
            model.OrderPurchaseEntry = listModel;
            return model;
        }
        #endregion

        #region 编辑订单入库
        /// <summary>
        /// EditOrderPurchase
        /// </summary> 
        /// <param name="data"></param>
        public static void ReqToEditOrderPurchase(out List<OrderPurchaseEntryEntity> listDetail, out FactoryOrderPurchaseEntity model, ReqFactoryEditOrderPurchase data)
        {
            // Fills the out parameters with a header update and the line entities to save.
            List<OrderPurchaseEntryEntity> list = new List<OrderPurchaseEntryEntity>();

            // The stored lines are loaded first, so both the cascade below and the per-line edits
            // work on stored entities.
            IEnumerable<OrderPurchaseEntryEntity> entityList = new OrderPurchaseEntryBLL().GetList(data.OrderPurchaseId);
            FactoryOrderPurchaseEntity orderPurchase = new FactoryOrderPurchaseEntity();
            // The header is a new entity marked as a Modify of the request id, so only the
            // properties assigned below hold values; the rest stay at their defaults.
            orderPurchase.Modify(data.OrderPurchaseId);
            orderPurchase.ModifyUserId = data.userId;
            // Two modes. With an OrderPurchase block, the header's editable fields are replaced.
            // Without it, the request is a status change: EnabledMark takes priority over
            // DeleteMark, only one of them is applied and pushed down to every stored line, and
            // OrderState may be set as well.
            if (data.OrderPurchase != null)
            {
                orderPurchase.Description = data.OrderPurchase.Description;
                orderPurchase.Lettering = data.OrderPurchase.Lettering;
                orderPurchase.Certificate = data.OrderPurchase.Certificate;
                orderPurchase.GoldTag = data.OrderPurchase.GoldTag;
                orderPurchase.HotMark = data.OrderPurchase.HotMark;
                orderPurchase.AbstractInfo = data.OrderPurchase.AbstractInfo;
                orderPurchase.ContractCode = data.OrderPurchase.ContractCode;
                orderPurchase.SortCode = data.OrderPurchase.SortCode;
            }
            else
            {
                if (data.EnabledMark != null)
                {
                    orderPurchase.EnabledMark = data.EnabledMark.Value;
                    // Cascaded lines are added to listDetail without Modify being called on them.
                    foreach (OrderPurchaseEntryEntity item in entityList)
                    {
                        item.EnabledMark = data.EnabledMark.Value;
                        list.Add(item);
                    }
                }
                else if (data.DeleteMark != null)
                {
                    orderPurchase.DeleteMark = data.DeleteMark.Value;
                    foreach (OrderPurchaseEntryEntity item in entityList)
                    {
                        item.DeleteMark = data.DeleteMark.Value;
                        list.Add(item);
                    }
                }
                if (data.OrderState != null)
                {
                    orderPurchase.OrderState = data.OrderState.Value;
                }
            }
            // Per-line edits: lines are matched by OrderPurchaseEntryId among this order's stored
            // lines, and ids that do not belong to it are ignored.
            if (data.OrderPurchaseEntry != null && data.OrderPurchaseEntry.Count > 0)
            {
                foreach (OrderPurchaseEntry item in data.OrderPurchaseEntry)
                {
                    OrderPurchaseEntryEntity entry = entityList.FirstOrDefault(p => p.OrderPurchaseEntryId == item.OrderPurchaseEntryId);
                    if (entry != null)
                    {
                        entry.Modify(item.OrderPurchaseEntryId);
                        // A line that carries DeleteMark is a delete or enable toggle, and only
                        // those two marks change. Otherwise all editable fields, including
                        // received quantity and weight, are overwritten. For example, {DeleteMark
                        // 1, EnabledMark 0} marks the line deleted and keeps its quantities.
                        if (item.DeleteMark != null)
                        {
                            entry.DeleteMark = item.DeleteMark;
                            entry.EnabledMark = item.EnabledMark;
                        }
                        else
                        {
                            entry.Number = item.Number;
                            entry.Length = item.Length;
                            entry.Width = item.Width;
                            entry.Print = item.Print;
                            entry.GoldWeight = item.GoldWeight;
                            entry.Quantity = item.Quantity;
                            entry.SortCode = item.SortCode;
                            entry.Description = item.Description;
                            entry.RealQuantity = item.RealQuantity;
                            entry.RealTotalGoldWeight = item.RealTotalGoldWeight;
                            entry.EnabledMark = item.EnabledMark;
                        }
                        list.Add(entry);
                    }
                }
            }
            // The out values are assigned last; no totals are set on the header here.
            model = orderPurchase;
            listDetail = list;
        }
        #endregion
    }
}
