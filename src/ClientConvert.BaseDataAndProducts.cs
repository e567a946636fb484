/*
 * Turns factory, channel, gold type, category, tag, remark and product rows into the client
 * response entities of ClientConvert. ResToGetBaseData dedupes each source list by its id, keeping
 * the first row and the input order, and builds tags either nested from the given rows or flat
 * through TagItemBLL and TagBLL lookups. The two stock search methods copy factories the same way
 * and then keep only the non-blank keys of pre-grouped rows as filter option lists. The two
 * product list methods map each ProductMainEntity to a response row, building image URLs from
 * aliossUrl and OssImage suffixes and turning null numbers into 0; the full list can also build
 * image albums with an optional watermark.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using LeaRun.Util.WebControl;
using LeaRun.Application.Entity.CustomerManage;
using LeaRun.Application.WCF.Entity;
using LeaRun.Application.WCF.Entity.AliOss;
using LeaRun.Application.WCF.Entity.ClientUser;
using LeaRun.Application.Entity.ProductManage;
using LeaRun.Application.Busines.ProductManage;
using LeaRun.Application.Busines.CustomerManage;

namespace EVRADOR.ConvertObject
{
    public partial class ClientConvert
    {
        /// <summary>
        /// ResClientBaseEntity
        /// </summary>
        public static ResClientBaseEntity ResToGetBaseData(IEnumerable<FactoryContactEntity> factoryList,
              IEnumerable<FactoryProductChannelEntity> channelList, IEnumerable<FactoryProductGoldTypeItemEntity> goldTypeItemList,
              IEnumerable<FactoryProductCategoryEntity> categoryList, IEnumerable<FactoryProductTagEntity> factoryTagList,
            IEnumerable<CustomerRemarkEntity> customerRemarkList, bool boolTagHasChildren = false)
        {

            // ResClientBaseEntity.GetEntity supplies the response object; each section below
            // builds a fresh list and assigns it, so every list property set here is replaced
            // rather than appended to.
            ResClientBaseEntity resEntity = ResClientBaseEntity.GetEntity();

            List<BaseFactory> factoryListc = new List<BaseFactory>();

            // A null factory list leaves Factory as an empty list rather than null.
            if (factoryList != null)
            {
                // Ids seen so far. List.Contains is a linear scan and the first row for an id
                // wins: for rows A(name x), B, A(name y) the result is A with name x, then B.
                List<String> compareFactoryIds = new List<String>();

                foreach (var item in factoryList)
                {
                    if (!compareFactoryIds.Contains(item.FactoryId))
                    {
                        compareFactoryIds.Add(item.FactoryId);
                        // A null SortCode becomes 0, so factories without one sort together with
                        // those that have an explicit zero.
                        BaseFactory bFactoryEntity = new BaseFactory
                        {
                            FactoryId = item.FactoryId,
                            FullName = item.FullName,
                            SortCode = item.SortCode ?? 0
                        };
                        factoryListc.Add(bFactoryEntity);
                    }
                }
            }


            resEntity.Factory = factoryListc;

            List<Channel> channelListc = new List<Channel>();
            // Channels follow the same first-wins dedupe by ChannelId; a null channelList yields
            // an empty list.
            if (channelList != null)
            {
                List<String> compareChannelIds = new List<String>();

                foreach (var item in channelList)
                {
                    if (!compareChannelIds.Contains(item.ChannelId))
                    {
                        compareChannelIds.Add(item.ChannelId);
                        Channel bChannelEntity = new Channel
                        {
                            ChannelId = item.ChannelId,
                            ChannelName = item.ChannelName,
                            SortCode = item.SortCode ?? 0
                        };

                        channelListc.Add(bChannelEntity);
                    }
                }
            }

            resEntity.Channel = channelListc;

            List<GoldTypeItem> goldTypeItemListc = new List<GoldTypeItem>();
            // Gold type items are deduped by GoldTypeItemId, keeping the first row's name and sort
            // code.
            if (goldTypeItemList != null)
            {
                List<String> compareGoldTypeItemIds = new List<String>();

                foreach (var item in goldTypeItemList)
                {
                    if (!compareGoldTypeItemIds.Contains(item.GoldTypeItemId))
                    {
                        compareGoldTypeItemIds.Add(item.GoldTypeItemId);
                        GoldTypeItem goldTypeItem = new GoldTypeItem
                        {
                            GoldTypeItemId = item.GoldTypeItemId,
                            GoldTypeItemName = item.GoldTypeItemName,
                            SortCode = item.SortCode ?? 0
                        };

                        goldTypeItemListc.Add(goldTypeItem);
                    }
                }
            }

            resEntity.GoldTypeItem = goldTypeItemListc;

            List<Category> categoryListc = new List<Category>();
            if (categoryList != null)
            {
                List<String> compareCategoryIds = new List<String>();

                foreach (var item in categoryList)
                {
                    if (!compareCategoryIds.Contains(item.CategoryId))
                    {
                        compareCategoryIds.Add(item.CategoryId);
                        // ParentId is copied unchanged, so the flat list still carries each
                        // category's parent link.
                        Category category = new Category
                        {
                            CategoryId = item.CategoryId,
                            CategoryName = item.CategoryName,
                            ParentId = item.ParentId,
                            SortCode = item.SortCode ?? 0
                        };

                        categoryListc.Add(category);
                    }
                }
            }

            resEntity.Category = categoryListc;

            // CategoryItem is built from the same categoryList with its own seen-id list, so it
            // holds the same categories in the same order as Category, only under CategoryItemId
            // and CategoryItemName.
            List<CategoryItem> categoryItemListc = new List<CategoryItem>();
            if (categoryList != null)
            {
                List<String> compareCategoryIds = new List<String>();

                foreach (var item in categoryList)
                {
                    if (!compareCategoryIds.Contains(item.CategoryId))
                    {
                        compareCategoryIds.Add(item.CategoryId);
                        CategoryItem categoryItem = new CategoryItem
                        {
                            CategoryItemId = item.CategoryId,
                            CategoryItemName = item.CategoryName,
                            ParentId = item.ParentId,
                            SortCode = item.SortCode ?? 0
                        };

                        categoryItemListc.Add(categoryItem);
                    }
                }
            }

            resEntity.CategoryItem = categoryItemListc;

            // boolTagHasChildren chooses between two tag shapes: when true, each Tag carries its
            // TagItem children built from factoryTagList itself; when false, tags and tag items
            // are loaded separately through TagBLL and TagItemBLL and returned as two flat lists.
            if (boolTagHasChildren)
            {
                List<Tag> tagList = new List<Tag>();

                List<String> compareTagIds = new List<String>();
                // The loop keeps distinct TagIds in first-seen order; a null or empty
                // factoryTagList leaves tagList empty.
                if (factoryTagList != null && factoryTagList.Count() > 0)
                {
                    foreach (var item in factoryTagList)
                    {
                        if (!compareTagIds.Contains(item.TagId))
                        {
                            // Ids are added only while fewer than 11 are stored, so at most 11
                            // distinct tags are kept: with 15 distinct TagIds, the 12th through
                            // 15th are skipped and their items never appear.
                            if (compareTagIds.Count < 11)
                            {
                                compareTagIds.Add(item.TagId);
                                Tag tag = new Tag
                                {
                                    TagId = item.TagId,
                                    TagName = item.TagName
                                };
                                tagList.Add(tag);
                            }
                        }
                    }
                }

                if (tagList != null && tagList.Count > 0)
                {
                    foreach (var item in tagList)
                    {
                        // The Where rescans the whole input for each kept tag, and every matching
                        // row becomes a TagItem with no dedupe, so two rows with the same
                        // TagItemId under one tag give two identical entries.
                        IEnumerable<FactoryProductTagEntity> tagRows = factoryTagList.Where(p => p.TagId == item.TagId);
                        List<TagItem> tagItemList = new List<TagItem>();
                        foreach (var tagRow in tagRows)
                        {
                            TagItem tagItem = new TagItem
                            {
                                TagItemId = tagRow.TagItemId,
                                TagItemName = tagRow.TagItemName
                            };
                            tagItemList.Add(tagItem);
                        }

                        item.TagItem = tagItemList;
                    }
                }

                // In this branch resEntity.TagItem is not assigned; the items travel only inside
                // each Tag.
                resEntity.Tag = tagList;
            }
            else
            {
                // Collects every TagItemId from the rows, duplicates included, as the lookup keys
                // for TagItemBLL.GetList.
                List<string> tagItemIds = factoryTagList.Select(u => u.TagItemId).ToList();

                List<Tag> tagListc = new List<Tag>();
                List<TagItem> tagItemListc = new List<TagItem>();

                // The tag items returned by the lookup, not the input rows, drive both the flat
                // TagItem list and the set of TagIds loaded next, so ids with no stored item drop
                // out.
                IEnumerable<TagItemEntity> tagItemListResult = new TagItemBLL().GetList(tagItemIds);
                if (tagItemListResult != null)
                {
                    foreach (var item in tagItemListResult)
                    {
                        TagItem tagItem = new TagItem
                        {
                            TagItemId = item.TagItemId,
                            TagItemName = item.TagItemName
                        };

                        tagItemListc.Add(tagItem);
                    }
                }

                resEntity.TagItem = tagItemListc;
                // Distinct makes each TagId appear once in the request to TagBLL.GetList; Tag is
                // then filled in the order that result enumerates.
                List<string> tagIds = tagItemListResult.Select(u => u.TagId).Distinct().ToList();
                IEnumerable<TagEntity> tagListResult = new TagBLL().GetList(tagIds);
                if (tagListResult != null)
                {
                    foreach (var item in tagListResult)
                    {
                        Tag tag = new Tag
                        {
                            TagId = item.TagId,
                            TagName = item.TagName
                        };

                        tagListc.Add(tag);
                    }
                }

                // Tags here hold only id and name; the TagItem entries built above get no TagId in
                // this code, so the two lists reach the client side by side.
                resEntity.Tag = tagListc;
            }

            List<Remark> remarkList = new List<Remark>();

            // Remarks are deduped by ChannelId: only the first remark for each channel is kept, so
            // with two remarks for the same channel the later one is dropped.
            if (customerRemarkList != null)
            {
                List<String> compareRemarkIds = new List<String>();

                foreach (var item in customerRemarkList)
                {
                    if (!compareRemarkIds.Contains(item.ChannelId))
                    {
                        compareRemarkIds.Add(item.ChannelId);
                        Remark remark = new Remark
                        {
                            ChannelId = item.ChannelId,
                            RemarkName = item.Remark
                        };

                        remarkList.Add(remark);
                    }
                }
            }

            resEntity.Remark = remarkList;

            return resEntity;
        }


        /// <summary>
        /// ResToSearchStockInlay
        /// </summary>
        public static ResClientBaseEntity ResToSearchStockInlay(IEnumerable<FactoryContactEntity> entityList,
            List<IGrouping<string, TempStockInlay2>> goldTypeItemList,
            List<IGrouping<string, TempStockInlay2>> shapeList, List<IGrouping<string, TempStockInlay2>> colorList,
            List<IGrouping<string, TempStockInlay2>> cleaList, List<IGrouping<string, TempStockInlay2>> cutList)
        {
            // Base-data sections this search does not fill are set to empty lists, so the response
            // carries them as empty.
            ResClientBaseEntity resEntity = ResClientBaseEntity.GetEntity();

            resEntity.Channel = new List<Channel>();
            resEntity.GoldTypeItem = new List<GoldTypeItem>();
            resEntity.Category = new List<Category>();
            resEntity.Tag = new List<Tag>();
            resEntity.TagItem = new List<TagItem>();

            List<BaseFactory> factoryList = new List<BaseFactory>();

            // Factories are built exactly as in ResToGetBaseData: first row per FactoryId wins and
            // a null SortCode becomes 0.
            if (entityList != null)
            {
                List<String> compareFactoryIds = new List<String>();

                foreach (var item in entityList)
                {
                    if (!compareFactoryIds.Contains(item.FactoryId))
                    {
                        compareFactoryIds.Add(item.FactoryId);
                        BaseFactory bFactoryEntity = new BaseFactory
                        {
                            FactoryId = item.FactoryId,
                            FullName = item.FullName,
                            SortCode = item.SortCode ?? 0
                        };
                        factoryList.Add(bFactoryEntity);
                    }
                }
            }

            resEntity.Factory = factoryList;

            // Each filter list below comes from the keys of groups the caller already formed; the
            // rows inside each group are not read.
            StockInlayList stockInlayList = new StockInlayList();


            // A null grouping list leaves the matching StockInlayList property unassigned, while a
            // non-null one yields a list even if every key is blank.
            if (goldTypeItemList != null)
            {
                List<String> goldTypeItem = new List<string>();
                foreach (var item in goldTypeItemList)
                {
                    // Keys that are null, empty or whitespace only are skipped, so rows with no
                    // value for the attribute do not become an option. No dedupe happens here; a
                    // key repeats only if the caller's list repeats it.
                    if (!string.IsNullOrWhiteSpace(item.Key))
                    {
                        goldTypeItem.Add(item.Key);
                    }
                }
                stockInlayList.GoldTypeItemList = goldTypeItem;
            }

            if (shapeList != null)
            {
                List<String> shapeItem = new List<string>();
                foreach (var item in shapeList)
                {
                    if (!string.IsNullOrWhiteSpace(item.Key))
                    {
                        shapeItem.Add(item.Key);
                    }
                }
                stockInlayList.ShapeList = shapeItem;
            }

            if (colorList != null)
            {
                List<String> colorItem = new List<string>();
                foreach (var item in colorList)
                {
                    if (!string.IsNullOrWhiteSpace(item.Key))
                    {
                        colorItem.Add(item.Key);
                    }
                }
                stockInlayList.ColorList = colorItem;
            }

            // cleaList keys go into CleaList under the same blank-key filter.
            if (cleaList != null)
            {
                List<String> cleaItem = new List<string>();
                foreach (var item in cleaList)
                {
                    if (!string.IsNullOrWhiteSpace(item.Key))
                    {
                        cleaItem.Add(item.Key);
                    }
                }
                stockInlayList.CleaList = cleaItem;
            }

            if (cutList != null)
            {
                List<String> cutItem = new List<string>();
                foreach (var item in cutList)
                {
                    if (!string.IsNullOrWhiteSpace(item.Key))
                    {
                        cutItem.Add(item.Key);
                    }
                }
                stockInlayList.CutList = cutItem;
            }

            resEntity.StockInlayList = stockInlayList;

            return resEntity;
        }

        /// <summary>
        /// ResToSearchStockRing
        /// </summary>
        public static ResClientBaseEntity ResToSearchStockRing(IEnumerable<FactoryContactEntity> entityList,
            List<IGrouping<string, TempStockRing>> goldTypeItemList,
            List<IGrouping<string, TempStockRing>> categoryList, List<IGrouping<string, TempStockRing>> sizeList,
            List<IGrouping<string, TempStockRing>> mainStoneSizeList)
        {
            // As in the inlay search, the base-data sections this search does not use are set to
            // empty lists.
            ResClientBaseEntity resEntity = ResClientBaseEntity.GetEntity();

            resEntity.Channel = new List<Channel>();
            resEntity.GoldTypeItem = new List<GoldTypeItem>();
            resEntity.Category = new List<Category>();
            resEntity.Tag = new List<Tag>();
            resEntity.TagItem = new List<TagItem>();

            List<BaseFactory> factoryList = new List<BaseFactory>();

            if (entityList != null)
            {
                List<String> compareFactoryIds = new List<String>();

                foreach (var item in entityList)
                {
                    if (!compareFactoryIds.Contains(item.FactoryId))
                    {
                        compareFactoryIds.Add(item.FactoryId);
                        BaseFactory bFactoryEntity = new BaseFactory
                        {
                            FactoryId = item.FactoryId,
                            FullName = item.FullName,
                            SortCode = item.SortCode ?? 0
                        };
                        factoryList.Add(bFactoryEntity);
                    }
                }
            }

            resEntity.Factory = factoryList;

            // Ring filters follow the inlay pattern: the keys of the gold type, category, size and
            // main stone size groups, minus blank keys.
            StockRingList stockRingList = new StockRingList();


            if (goldTypeItemList != null)
            {
                List<String> goldTypeItem = new List<string>();
                foreach (var item in goldTypeItemList)
                {
                    if (!string.IsNullOrWhiteSpace(item.Key))
                    {
                        goldTypeItem.Add(item.Key);
                    }
                }
                stockRingList.GoldTypeItemList = goldTypeItem;
            }

            if (categoryList != null)
            {
                List<String> categoryItem = new List<string>();
                foreach (var item in categoryList)
                {
                    if (!string.IsNullOrWhiteSpace(item.Key))
                    {
                        categoryItem.Add(item.Key);
                    }
                }
                stockRingList.CategoryList = categoryItem;
            }

            if (sizeList != null)
            {
                List<String> sizeItem = new List<string>();
                foreach (var item in sizeList)
                {
                    if (!string.IsNullOrWhiteSpace(item.Key))
                    {
                        sizeItem.Add(item.Key);
                    }
                }
                stockRingList.SizeList = sizeItem;
            }

            // Main stone sizes stay as the string keys given; nothing here parses or sorts them.
            if (mainStoneSizeList != null)
            {
                List<String> mainStoneSizeItem = new List<string>();
                foreach (var item in mainStoneSizeList)
                {
                    if (!string.IsNullOrWhiteSpace(item.Key))
                    {
                        mainStoneSizeItem.Add(item.Key);
                    }
                }
                stockRingList.MainStoneSizeList = mainStoneSizeItem;
            }


            resEntity.StockRingList = stockRingList;

            return resEntity;
        }


        /// <summary>
        /// ResClientGetProductListEntity
        /// </summary>
        public static List<ResClientGetProductListEntity> ResToGetProductList(IEnumerable<ProductMainEntity> productMainEntityList,
            ReqClientGetProductListEntity data)
        {
            List<ResClientGetProductListEntity> resEntity = new List<ResClientGetProductListEntity>();

            // The top customer for data.manageId is loaded once per call and reused in every
            // product's watermark check; a null result turns the watermark off for all products.
            CustomerEntity parentCustomerEntity = new CustomerBLL().GetTopEntity(data.manageId);




            // One response row per ProductMainEntity, in input order.
            foreach (var productMainEntity in productMainEntityList)
            {
                ResClientGetProductListEntity dataEntity = ResClientGetProductListEntity.GetEntity();

                dataEntity.FactoryId = productMainEntity.FactoryId;

                dataEntity.ProductId = productMainEntity.ProductId;
                // An ImgUrl without ".com" is treated as a stored path and prefixed with
                // aliossUrl; one containing ".com" is used as is. ImgUrl then gets the size suffix
                // from OssImage.GetOssImageByDevice for the request's device, while OriginalImgUrl
                // always gets the fixed OssImage.i1000 suffix.
                if (!productMainEntity.ImgUrl.Contains(".com"))
                {
                    dataEntity.ImgUrl = aliossUrl + productMainEntity.ImgUrl + OssImage.GetOssImageByDevice(data.device);

                    dataEntity.OriginalImgUrl = aliossUrl + productMainEntity.ImgUrl + OssImage.i1000;
                }
                else
                {
                    dataEntity.ImgUrl = productMainEntity.ImgUrl + OssImage.GetOssImageByDevice(data.device);

                    dataEntity.OriginalImgUrl = productMainEntity.ImgUrl + OssImage.i1000;
                }

                dataEntity.GoodsNo = productMainEntity.GoodsNo;

                dataEntity.Title = productMainEntity.Title;

                dataEntity.ZhaiYao = productMainEntity.ZhaiYao;

                // CreateDate is sent as a string formatted by CommonMethod.DateToString.
                dataEntity.CreateDate = CommonMethod.DateToString(productMainEntity.CreateDate);
                // Null marks become 0, so each of the three marks is always a number in the
                // response.
                dataEntity.NewMark = productMainEntity.NewMark == null ? 0 : (int)productMainEntity.NewMark;
                dataEntity.FineMark = productMainEntity.FineMark == null ? 0 : (int)productMainEntity.FineMark;
                dataEntity.SpecialMark = productMainEntity.SpecialMark == null ? 0 : (int)productMainEntity.SpecialMark;

                dataEntity.Unit = productMainEntity.Unit;

                // The booked quantity counts as 0 when null.
                int bookQuantity = productMainEntity.BookQuantity == null ? 0 : (int)productMainEntity.BookQuantity;

                // The subtraction sits in the non-null branch of the conditional: a null
                // StockQuantity gives 0 whatever is booked, stock 10 with 3 booked gives 7, and
                // stock 2 with 5 booked gives -3, since nothing clamps the result.
                dataEntity.StockQuantity = productMainEntity.StockQuantity == null ? 0 : (int)productMainEntity.StockQuantity - bookQuantity;

                // Weights and fees become 0 when null and are otherwise cast to decimal.
                dataEntity.GoldWeight = productMainEntity.GoldWeight == null ? 0 : (decimal)productMainEntity.GoldWeight;

                dataEntity.GoldWeightB = productMainEntity.GoldWeightB == null ? 0 : (decimal)productMainEntity.GoldWeightB;

                dataEntity.AddFee = productMainEntity.AddFee == null ? 0 : (decimal)productMainEntity.AddFee;

                dataEntity.Fee = productMainEntity.Fee == null ? 0 : (decimal)productMainEntity.Fee;

                // Price is always 0 in this response; no price is computed here.
                dataEntity.Price = 0;

                // CycleDay becomes ReserveDay, or 0 when unset.
                dataEntity.ReserveDay = productMainEntity.CycleDay == null ? 0 : (int)productMainEntity.CycleDay;

                // Albums are built only when ShareMark is 1; otherwise ImageAlbums keeps whatever
                // GetEntity gave it.
                if (data.ShareMark == 1)
                {
                    String waterMark = string.Empty;
                    if (data.ChannelId == EnumChannel.BookId)
                    {
                        // A watermark is added only when all four hold: the request channel is
                        // EnumChannel.BookId, the product's WatermarkMark is 1, a top customer was
                        // found and its PicturetagMark is 1.
                        if (productMainEntity.WatermarkMark == 1 && parentCustomerEntity != null && parentCustomerEntity.PicturetagMark == 1)
                        {
                            // The watermark image path is built from FactoryId and ProductId with
                            // "/0000/" between them, as a PNG carrying an OSS resize parameter
                            // that scales it to 25 percent.
                            string url = productMainEntity.FactoryId + "/0000/" + productMainEntity.ProductId +
                                         ".png?x-oss-process=image/resize,P_25";
                            // The path's Encoding.Default bytes are Base64 encoded and then made
                            // URL-safe by turning + into - and / into _, with any = padding left
                            // in place; an encoded value containing "a+b/" is sent as "a-b_".
                            string waterMarkValue = Convert.ToBase64String(Encoding.Default.GetBytes(url)).Replace("+", "-").Replace("/", "_");
                            // The result is an OSS image watermark step: image_ carries the
                            // encoded path, g_se anchors it at the bottom-right corner, and
                            // x_0,y_0 give it no offset.
                            waterMark = "/watermark,image_" + waterMarkValue + ",g_se,x_0,y_0";
                        }
                    }
                    // When the conditions fail, waterMark stays an empty string, so
                    // GetImageAlbumsList gets no watermark step.
                    dataEntity.ImageAlbums = GetImageAlbumsList(dataEntity.ProductId, data.device, waterMark);
                }

                resEntity.Add(dataEntity);
            }

            // The list has one row per input product, and an empty input gives an empty list.
            return resEntity;
        }

        /// <summary>
        /// ResClientGetNewProductListEntity
        /// </summary>
        public static List<ResClientGetNewProductListEntity> ResToGetNewProductList(IEnumerable<ProductMainEntity> productMainEntityList,
                    ReqClientGetProductListEntity data)
        {
            // Maps the same source fields as ResToGetProductList into a smaller row: no ZhaiYao,
            // no OriginalImgUrl and no image albums.
            List<ResClientGetNewProductListEntity> resEntity = new List<ResClientGetNewProductListEntity>();

            CustomerEntity parentCustomerEntity = new CustomerBLL().GetTopEntity(data.manageId);

            foreach (var productMainEntity in productMainEntityList)
            {
                ResClientGetNewProductListEntity dataEntity = ResClientGetNewProductListEntity.GetEntity();

                dataEntity.FactoryId = productMainEntity.FactoryId;

                dataEntity.ProductId = productMainEntity.ProductId;

                // Same ImgUrl rule as the full list: a path without ".com" gets aliossUrl in
                // front, then the device size suffix.
                if (!productMainEntity.ImgUrl.Contains(".com"))
                {
                    dataEntity.ImgUrl = aliossUrl + productMainEntity.ImgUrl + OssImage.GetOssImageByDevice(data.device);
                }
                else
                {
                    dataEntity.ImgUrl = productMainEntity.ImgUrl + OssImage.GetOssImageByDevice(data.device);
                }

                dataEntity.GoodsNo = productMainEntity.GoodsNo;

                dataEntity.Title = productMainEntity.Title;

                dataEntity.CreateDate = CommonMethod.DateToString(productMainEntity.CreateDate);

                // Null marks become 0, as in the full product list.
                dataEntity.NewMark = productMainEntity.NewMark == null ? 0 : (int)productMainEntity.NewMark;
                dataEntity.FineMark = productMainEntity.FineMark == null ? 0 : (int)productMainEntity.FineMark;
                dataEntity.SpecialMark = productMainEntity.SpecialMark == null ? 0 : (int)productMainEntity.SpecialMark;

                dataEntity.Unit = productMainEntity.Unit;

                int bookQuantity = productMainEntity.BookQuantity == null ? 0 : (int)productMainEntity.BookQuantity;

                // Same stock rule as the full list: 0 when stock is null, otherwise stock minus
                // booked quantity, with no clamping.
                dataEntity.StockQuantity = productMainEntity.StockQuantity == null ? 0 : (int)productMainEntity.StockQuantity - bookQuantity;

                dataEntity.GoldWeight = productMainEntity.GoldWeight == null ? 0 : (decimal)productMainEntity.GoldWeight;

                dataEntity.GoldWeightB = productMainEntity.GoldWeightB == null ? 0 : (decimal)productMainEntity.GoldWeightB;

                dataEntity.AddFee = productMainEntity.AddFee == null ? 0 : (decimal)productMainEntity.AddFee;

                dataEntity.Fee = productMainEntity.Fee == null ? 0 : (decimal)productMainEntity.Fee;

                // Price is fixed at 0 here as well, and a null CycleDay gives a ReserveDay of 0.
                dataEntity.Price = 0;
                dataEntity.ReserveDay = productMainEntity.CycleDay == null ? 0 : (int)productMainEntity.CycleDay;

                resEntity.Add(dataEntity);
            }

            return resEntity;
        }
    }
}
