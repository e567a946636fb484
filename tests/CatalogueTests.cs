/*
 * Tests ClientConvert's retailer-facing conversions: orders, base data and stock-search filters,
 * the product catalogue, and stock pieces and diamonds. Some tests hand in entities built in
 * memory. Others first store, with TestSupport.Insert under NewId ids, the rows the conversion is
 * expected to look up, such as customers, factory links, tags and image albums. Expectations fix
 * output text, image URLs with their OssImage size suffixes, totals, counts and order. The brand
 * id used in some cases is the one CartShop.Brand holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LeaRun.Application.Entity.CustomerManage;
using LeaRun.Application.Entity.ProductManage;
using LeaRun.Application.WCF.Entity;
using LeaRun.Application.WCF.Entity.AliOss;
using LeaRun.Application.WCF.Entity.Client;
using LeaRun.Application.WCF.Entity.ClientUser;
using Xunit;
using static EVRADOR.ConvertObject.Tests.TestSupport;

namespace EVRADOR.ConvertObject.Tests
{
    // C5: orders shown to the retailer.
    public class CatalogueOrderTests
    {
        /// <summary>
        /// Channel id shared by the groups and entries of the first order test; the expected
        /// channel name comes from the group.
        /// </summary>
        private const string Piece = "0e77c6ca-4a31-404f-b5ad-18882a2f15d0";

        private static OrderEntity Order(string code = "SO1")
        {
            // Header values are fixed, so only groups, entries and states differ between tests.
            // CreateDate is a fixed time whose formatted form the note check compares.
            return new OrderEntity
            {
                OrderId = NewId(), OrderCode = code, CheckCState = 1, CheckBState = 0, CheckAState = 0, PurchaseState = 0,
                ExpressState = 1, TotalQuantity = 3, TotalGoldWeight = 5.5m, TotalGoldWeightB = 0, CreateDate = new DateTime(2024, 5, 1, 8, 0, 0)
            };
        }

        private static OrderEntryEntity Entry(string orderId, string goldType, string channel, int qty, decimal weight)
        {
            return new OrderEntryEntity { OrderId = orderId, GoldTypeItemId = goldType, ChannelId = channel, Quantity = qty, GoldWeight = weight, ImgUrl = "o/1.jpg" };
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void OrderShowsGoodsGroupsStateHistoryAndTheBrandsMergedGoldLine(bool brand)
        {
            // With brand set, the customer gets the brand id under which gold types merge;
            // otherwise a fresh id, the plain case.
            string customerId = Insert(new CustomerEntity { CustomerId = NewId(), BrandId = brand ? "971ca80a-ca1a-4813-beff-35ad07ee5567" : NewId() }).CustomerId;
            var order = Order();
            // Three state rows, each by a different user on a different day. The expectations map
            // the first action to EnabledMark and its user, the second to CheckCDate and
            // CheckCUserName, and the third to ExpressUserName; CheckBDate stays empty.
            foreach (var s in new[] { Tuple.Create("订单有效", "甲", 1), Tuple.Create("提交审核B端", "乙", 2), Tuple.Create("订单发货", "丙", 3) })
            {
                Insert(new OrderStateEntity { OrderId = order.OrderId, ActionType = s.Item1, CreateUserName = s.Item2, CreateDate = new DateTime(2024, 5, s.Item3, 9, 0, 0) });
            }
            // Each gold type gets a group of this order and an entry of 2 pieces at 1.25 grams.
            // "o" gets a second entry of 1 piece at 3 grams, making 2 × 1.25 + 1 × 3 = 5.5 grams.
            // The extra group belongs to another order id and is expected not to show.
            string[] goldTypes = { "8250b4b5-4547-45e1-abb3-197ce2c93bc9", "o", "757a4843-cb4e-4790-ad3e-df9bc762fce9" };
            var groups = goldTypes.Select(g => new CartEntityExt { OrderId = order.OrderId, GoldTypeItemId = g, ChannelId = Piece, ChannelName = "件料" }).ToList();
            groups.Add(new CartEntityExt { OrderId = NewId(), GoldTypeItemId = "o", ChannelId = Piece });
            var entries = goldTypes.Select(g => Entry(order.OrderId, g, Piece, 2, 1.25m)).Concat(new[] { Entry(order.OrderId, "o", Piece, 1, 3m) });

            var res = ClientConvert.ResToGetOrder(order, groups, entries, 0, customerId);

            // With the brand, the first and third gold types come back as one group under a third
            // id, placed after "o": 4 pieces, 2 × 1.25 + 2 × 1.25 = 5.00 grams and two lines.
            // Without it, each gold type keeps its own group; the last has 2 pieces, 2.50 grams
            // and one line. Weights show two decimals.
            var ids = brand ? new[] { "o", "93ba8aac-5f13-4d3c-8e41-448189de4f12" } : goldTypes;
            Assert.Equal(ids, res.OrderGoods.Select(p => p.GoldTypeItemId));
            OrderGoods last = res.OrderGoods.Last();
            Assert.Equal(brand ? "4 5.00 2 件料" : "2 2.50 1 件料", last.Quantity + " " + last.GoldWeight + " " + last.GoodsData.Count + " " + last.ChannelName);
            Assert.Equal(5.5m, res.OrderGoods.Single(p => p.GoldTypeItemId == "o").GoldWeight);
            // Line images get the order bucket base and the OssImage.i150 suffix.
            Assert.Equal("https://oss-order.example/o/1.jpg" + OssImage.i150, last.GoodsData[0].ImgUrl);
            Assert.Equal("1 甲", res.State.EnabledMark + " " + res.State.EnabledMarkUserName);
            Assert.Equal("2024-05-02 09:00:00 乙", res.State.CheckCDate + " " + res.State.CheckCUserName);
            Assert.Equal("丙", res.State.CheckBDate + res.State.ExpressUserName);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void OrderListExportAndNotesGiveEachOrderItsOwnGroups(bool withEntries)
        {
            // Order a has no group. Order b has one, and its entries are given only when
            // withEntries is set.
            OrderEntity a = Order(), b = Order("SO2");
            string g = NewId(), ch = NewId();
            var groups = new[] { new CartEntityExt { OrderId = b.OrderId, GoldTypeItemId = g, ChannelId = ch } };
            var entries = withEntries ? new[] { Entry(b.OrderId, g, ch, 3, 1m) } : null;

            var list = ClientConvert.ResToGetListOrder(new[] { a, b });
            var export = ClientConvert.ResGetExportListOrder(new[] { a, b }, groups, entries, 0);
            var note = new OrderNoteEntity { OrderId = a.OrderId, Note = "加急", CreateDate = a.CreateDate };

            Assert.Equal(new[] { "SO1", "SO2" }, list.Select(p => p.OrderCode));
            Assert.Equal("2024-05-01 08:00:00", Assert.Single(ClientConvert.ResToGetListOrderNote(new[] { note })).CreateDate);
            // The list keeps the orders' codes in input order, and the note's CreateDate is
            // formatted yyyy-MM-dd HH:mm:ss. The export keeps one result per order: a's goods are
            // empty. b's single group counts 3 pieces with entries, and 0 pieces and null
            // GoodsData without.
            Assert.Empty(export[0].OrderGoods);
            OrderGoods goods = Assert.Single(export[1].OrderGoods);
            Assert.Equal(withEntries ? 3 : 0, goods.Quantity);
            Assert.Equal(withEntries, goods.GoodsData != null);
        }

        [Theory]
        [InlineData((int)DeviceType.OMS, "D-9")]
        [InlineData(0, null)]
        public void DiamondOrderLinesCarryTheStockSnapshotOnlyForOms(int device, string expectedNo)
        {
            // StockData is a JSON snapshot that the diamond line is expected to parse into
            // DiamondStockData only when the request's device is DeviceType.OMS. The image gets
            // the manage bucket base either way.
            var line = new FlyOrderEntryEntity { ImgUrl = "DiamondImage/a.png", StockData = "{\"No\":\"D-9\"}" };

            var res = Assert.Single(ClientConvert.ResToGetListOrderDiamond(new[] { line }, new ReqClientGetListOrderEntity { device = device }));

            Assert.Equal("https://oss-manage.example/DiamondImage/a.png", res.ImgUrl);
            Assert.Equal(expectedNo, res.DiamondStockData?.No);
        }
    }

    // C6: base data and the stock search filters.
    public class CatalogueBaseDataTests
    {
        [Fact]
        public void BaseDataNewGathersTheCustomersLinksWithBrandChannelNames()
        {
            // f1 is linked twice, named 一 and 重; only its first link, 一, is expected, followed by
            // f2's 二. A channel shows the brand's alias when set (别名), the brand's name when the
            // alias is blank (品牌名 for " "), and the factory link's own name when the brand has no
            // row for it (工厂名).
            string customer = NewId(), brand = NewId(), f1 = NewId(), f2 = NewId(), alias = NewId(), plain = NewId(), own = NewId();
            string[] factories = { f1, f1, f2 }, channels = { alias, plain, own }, names = { "一", "重", "二" };
            for (int i = 0; i < 3; i++)
            {
                Insert(new FactoryContactEntity { FactoryContactId = NewId(), CustomerId = customer, FactoryId = factories[i], FullName = names[i], SortCode = i });
                Insert(new FactoryProductChannelEntity { FactoryProductChannelId = NewId(), CustomerId = customer, ChannelId = channels[i], ChannelName = "工厂名", SortCode = i });
            }
            Insert(new CustomerBrandChannelEntity { BrandId = brand, ChannelId = alias, ChannelName = "品牌名", ChannelAliasName = "别名" });
            Insert(new CustomerBrandChannelEntity { BrandId = brand, ChannelId = plain, ChannelName = "品牌名", ChannelAliasName = " " });
            string tag = NewId(), item = NewId(), category = NewId();
            Insert(new FactoryProductGoldTypeItemEntity { FactoryProductGoldTypeItemId = NewId(), CustomerId = customer, GoldTypeItemId = tag, GoldTypeItemName = "18K" });
            Insert(new FactoryProductTagEntity { FactoryProductTagId = NewId(), CustomerId = customer, TagId = tag, TagItemId = item });
            // There are two tag links: one to a stored tag item and one to an id with no
            // TagItemEntity row. Only the stored 婚戒 is expected back.
            Insert(new FactoryProductTagEntity { FactoryProductTagId = NewId(), CustomerId = customer, TagId = tag, TagItemId = NewId() });
            Insert(new TagItemEntity { TagItemId = item, TagId = tag, TagItemName = "婚戒" });
            Insert(new TagEntity { TagId = tag, TagName = "系列" });
            Insert(new CustomerRemarkEntity { CustomerId = customer, ChannelId = alias, Remark = "备注" });
            Insert(new CategoryEntity { CategoryId = category, CategoryName = "戒指" });

            var res = ClientConvert.ResToGetBaseDataNew(customer, brand);

            Assert.Equal(new[] { "一", "二" }, res.Factory.Select(p => p.FullName));
            Assert.Equal(new[] { "别名", "品牌名", "工厂名" }, res.Channel.Select(p => p.ChannelName));
            Assert.Equal("18K 婚戒 系列 备注", Assert.Single(res.GoldTypeItem).GoldTypeItemName + " " + Assert.Single(res.TagItem).TagItemName
                + " " + Assert.Single(res.Tag).TagName + " " + Assert.Single(res.Remark).RemarkName);
            // The predicate picks this test's category out of any others the result holds; its
            // SortCode is expected to be 0.
            Assert.Equal(0, Assert.Single(res.Category, p => p.CategoryId == category).SortCode);
        }

        [Fact]
        public void BaseDataWithTagChildrenNestsItemsAndKeepsElevenTags()
        {
            // Twelve tags, t0 to t11, plus a second item for t0. With the nesting flag, the result
            // keeps eleven tags, t0 first with both its items nested, and no flat TagItem list.
            // The category's name and SortCode 4 carry into CategoryItem and Category.
            var tags = Enumerable.Range(0, 12).Select(i => new FactoryProductTagEntity { TagId = "t" + i, TagItemId = "i" + i }).ToList();
            tags.Add(new FactoryProductTagEntity { TagId = "t0", TagItemId = "i0b" });
            var categories = new[] { new FactoryProductCategoryEntity { CategoryId = "c", CategoryName = "戒指", SortCode = 4 } };

            var res = ClientConvert.ResToGetBaseData(null, null, null, categories, tags, null, true);

            Assert.Equal(11, res.Tag.Count);
            Assert.Equal(new[] { "i0", "i0b" }, res.Tag[0].TagItem.Select(p => p.TagItemId));
            Assert.Null(res.TagItem);
            Assert.Equal("戒指 4", Assert.Single(res.CategoryItem).CategoryItemName + " " + Assert.Single(res.Category).SortCode);
        }

        private static List<IGrouping<string, T>> Groups<T>(params string[] keys) where T : new()
        {
            // Builds one group per key, in key order, each holding one new T, so tests can feed
            // the filter builders chosen keys, blank and null ones included.
            return keys.Select(k => new { k, v = new T() }).GroupBy(p => p.k, p => p.v).ToList();
        }

        [Fact]
        public void StockSearchFiltersDropBlankKeysAndLeaveMissingListsUnset()
        {
            // Both links name factory "f" and are expected as one. Blank " " and null keys are
            // dropped from the filter lists. A null group list leaves its filter list null, while
            // null factories give an empty Factory list.
            var factories = new[] { new FactoryContactEntity { FactoryId = "f" }, new FactoryContactEntity { FactoryId = "f" } };

            var inlay = ClientConvert.ResToSearchStockInlay(factories, Groups<TempStockInlay2>("18K", " ", "PT950"), null, null, null, null);
            var ring = ClientConvert.ResToSearchStockRing(null, null, null, null, Groups<TempStockRing>("30", null));

            Assert.Single(inlay.Factory);
            Assert.Equal(new[] { "18K", "PT950" }, inlay.StockInlayList.GoldTypeItemList);
            Assert.Null(inlay.StockInlayList.CleaList);
            Assert.Empty(ring.Factory);
            Assert.Equal(new[] { "30" }, ring.StockRingList.MainStoneSizeList);
            Assert.Null(ring.StockRingList.CategoryList);
        }
    }

    // C7: the product catalogue.
    public class CatalogueProductTests
    {
        private const string Oss = "https://oss-bucket.example/";

        /// <summary>
        /// Creates two customers: a top one carrying picturetagMark, and the shop, whose ClassList
        /// runs from the top customer to itself. The shop row sets no mark of its own, so the
        /// watermark cases expect the top customer's mark to decide.
        /// </summary>
        private static string Shop(int picturetagMark)
        {
            string top = NewId(), shop = NewId();
            Insert(new CustomerEntity { CustomerId = top, ClassList = top, PicturetagMark = picturetagMark });
            Insert(new CustomerEntity { CustomerId = shop, ClassList = top + "," + shop });
            return shop;
        }

        /// <summary>
        /// Albums are stored out of order, SortCode 2 before 1, and are expected back as a then b.
        /// StockQuantity 10 less BookQuantity 3 is expected as 7, and Price 12.5 as 12.
        /// </summary>
        private static ProductMainEntity Product(string channel, int watermarkMark)
        {
            var p = new ProductMainEntity { ProductId = NewId(), FactoryId = NewId(), ChannelId = channel, WatermarkMark = watermarkMark, ImgUrl = "f/p.jpg", StockQuantity = 10, BookQuantity = 3, Price = 12.5m };
            Insert(new ImageAlbumsEntity { ImageAlbumsId = NewId(), ProductId = p.ProductId, OriginalPath = "f/b.jpg", SortCode = 2 });
            Insert(new ImageAlbumsEntity { ImageAlbumsId = NewId(), ProductId = p.ProductId, OriginalPath = "f/a.jpg", SortCode = 1 });
            return p;
        }

        private static string Watermark(ProductMainEntity p)
        {
            // Builds the expected watermark suffix. The path is factory id/0000/product id .png
            // with a 25 percent resize. It is Base64-encoded from its ASCII bytes, made URL-safe
            // by turning + into - and / into _, and placed after image_ and before the fixed
            // position part.
            string url = p.FactoryId + "/0000/" + p.ProductId + ".png?x-oss-process=image/resize,P_25";
            return "/watermark,image_" + Convert.ToBase64String(Encoding.ASCII.GetBytes(url)).Replace("+", "-").Replace("/", "_") + ",g_se,x_0,y_0";
        }

        [Theory]
        [InlineData(EnumChannel.BookId, 1, 1, OssImage.i2000, true)]
        [InlineData(EnumChannel.BookId, 0, 1, OssImage.i2000, false)]
        [InlineData(EnumChannel.BookId, 1, 0, OssImage.i2000, false)]
        [InlineData(EnumChannel.GoldId, 1, 1, OssImage.i1000, false)]
        public void ProductShowsTagsStockAndAlbumsWatermarkedOnlyWhenAllConditionsHold(string channel, int watermarkMark, int picturetagMark, string imageSize, bool marked)
        {
            // Watermarks are expected only on album images. They appear only when the channel is
            // BookId, the product's WatermarkMark is 1 and the top customer's PicturetagMark is 1;
            // if any condition fails, the album URLs are bare. The main image takes i2000 on the
            // book channel and i1000 on the gold one. The tag link to an unknown item is dropped.
            var p = Product(channel, watermarkMark);
            string tagId = NewId(), itemId = NewId();
            Insert(new TagItemEntity { TagItemId = itemId, TagId = tagId, TagItemName = "婚戒" });
            Insert(new TagAlbumsEntity { TagAlbumsId = NewId(), ProductId = p.ProductId, TagItemId = itemId });
            Insert(new TagAlbumsEntity { TagAlbumsId = NewId(), ProductId = p.ProductId, TagItemId = NewId() });

            var res = ClientConvert.ResToGetProduct(p, new ReqClientGetProductListEntity { manageId = Shop(picturetagMark) });

            string mark = marked ? Watermark(p) : "";
            Assert.Equal(Oss + "f/p.jpg" + imageSize, res.ImgUrl);
            Assert.Equal(new[] { Oss + "f/a.jpg" + OssImage.i1000 + mark, Oss + "f/b.jpg" + OssImage.i1000 + mark }, res.ImageAlbums.Select(a => a.OriginalPath));
            Assert.Equal(tagId, Assert.Single(res.TagAlbums).TagId);
            Assert.Equal(7, res.StockQuantity);
            Assert.Equal(12, res.Price);
        }

        [Theory]
        [InlineData(1)]
        [InlineData(0)]
        public void ProductListsBuildAlbumsOnlyForSharedRequests(int shareMark)
        {
            // p is a book-channel product with a watermark. q is in another channel, with an image
            // on another host and no stock count.
            var p = Product(EnumChannel.BookId, 1);
            var q = Product(NewId(), 0);
            q.ImgUrl = "https://cdn.other.com/q.jpg";
            q.StockQuantity = null;
            var req = new ReqClientGetProductListEntity { manageId = Shop(1), device = (int)DeviceType.OMS, ChannelId = EnumChannel.BookId, ShareMark = shareMark };

            var res = ClientConvert.ResToGetProductList(new[] { p, q }, req);

            // q's outside URL keeps its host and still gets i1000, and its null stock counts as 0.
            // The new-product list is expected to give the same images and stock. Albums are built
            // only for ShareMark 1. Then p's are watermarked and q's are not, as q's channel and
            // WatermarkMark do not meet the watermark conditions.
            Assert.Equal(Oss + "f/p.jpg" + OssImage.i1000, res[0].ImgUrl);
            Assert.Equal("https://cdn.other.com/q.jpg" + OssImage.i1000, res[1].OriginalImgUrl);
            Assert.Equal(new[] { 7, 0 }, res.Select(r => r.StockQuantity));
            var fresh = ClientConvert.ResToGetNewProductList(new[] { p, q }, req);
            Assert.Equal(res.Select(r => r.ImgUrl + r.StockQuantity), fresh.Select(r => r.ImgUrl + r.StockQuantity));
            Assert.Equal(shareMark == 1 ? Oss + "f/a.jpg" + OssImage.i1000 + Watermark(p) : null, res[0].ImageAlbums?[0].OriginalPath);
            Assert.Equal(shareMark == 1 ? Oss + "f/a.jpg" + OssImage.i1000 : null, res[1].ImageAlbums?[0].OriginalPath);
        }

        [Fact]
        public void ProductSpecsMarkTheViewedProduct()
        {
            var specs = new[] { new GoodsSpecEntity { ProductId = "a", SpecImgUrl = "s/a.jpg" }, new GoodsSpecEntity { ProductId = "b" } };

            var res = ClientConvert.ResToGetProductSpec(specs, "b");

            // SelectMark is 1 only for the spec whose ProductId is the viewed one. Spec images get
            // the i150 suffix, and null specs give an empty list.
            Assert.Equal(new[] { 0, 1 }, res.Select(s => s.SelectMark));
            Assert.Equal(Oss + "s/a.jpg" + OssImage.i150, res[0].SpecImgUrl);
            Assert.Empty(ClientConvert.ResToGetProductSpec(null, "b"));
        }
    }

    // C8: stock pieces and diamonds for the retailer.
    public class CatalogueStockTests
    {
        /// <summary>
        /// Fee bands for classification "cls". Under CategoryId 1, the fee is 12.5 a gram from 0 up
        /// to 5 and 20 a gram from 5 up to 10; CategoryId 2 has one band from 30 to 40.
        /// </summary>
        private static readonly BrandGoldFeeEntity[] Fees =
        {
            new BrandGoldFeeEntity { CategoryId = 1, GoldCategory = "cls", StartValue = 0, EndValue = 5, GoldFee = 12.5m },
            new BrandGoldFeeEntity { CategoryId = 1, GoldCategory = "cls", StartValue = 5, EndValue = 10, GoldFee = 20 },
            new BrandGoldFeeEntity { CategoryId = 2, GoldCategory = "cls", StartValue = 30, EndValue = 40, GoldFee = 2 }
        };

        private static FlyStockEntity Gold(decimal? goldWeight, decimal otherPrice)
        {
            // TotalGoldWeight 3.50 is expected with two decimals; goldWeight and otherPrice vary
            // per test.
            return new FlyStockEntity { Barcode = "B1", MainStoneName = "足金", CategoryName = "戒指", GoldTypeName = "足金999", TotalGoldWeight = 3.50m, GoldWeight = goldWeight, OtherPrice = otherPrice };
        }

        [Fact]
        public void GoldStockListingTextCarriesSpecCodeFeeAndTotalLabour()
        {
            var stock = Gold(3.21m, 35.46m);
            stock.SubtotalsB = "小计B";
            stock.SizeStr = "12#";
            stock.InnerNumber = "N7";

            var res = Assert.Single(ClientConvert.ResToGetListKTStock(new[] { stock }, 1, 0, null, Fees, new ProductMainEntity { ClassificationId = "cls" }));

            // 规格 takes SubtotalsB over the SizeStr also set. OtherPrice 35.46 shows as F35.5. The
            // labour is 12.5 × 3.21 = 40.125, rounded up to 50.
            Assert.Equal("足金（B1）戒指，成色：足金999，总克重：3.50，净金重：3.21g，规格：小计B，编码NO：N7/F35.5，总工费：50", res.StockParameter);
            Assert.Equal("小计B", res.SubtotalsB);
        }

        [Theory]
        [InlineData(5.0, 0, "/F0，总工费：100")]
        [InlineData(4.5, 0, "/F0，总工费：60")]
        [InlineData(20.0, 35, "/F35，总工费：40")]
        [InlineData(20.0, 0, "/F0")]
        [InlineData(null, 35, "/F35")]
        public void LabourFeeBandsAreHalfOpenAndRoundedUpToTens(double? goldWeight, double otherPrice, string tail)
        {
            // 5.0 grams falls in the 5 to 10 band, not 0 to 5, so 20 × 5 = 100. 4.5 grams gives
            // 12.5 × 4.5 = 56.25, rounded up to 60. 20 grams is in no band: the labour then shows
            // as 40 with OtherPrice 35 and not at all with 0. A null net weight also leaves the
            // labour out.
            var stock = Gold((decimal?)goldWeight, (decimal)otherPrice);

            var res = Assert.Single(ClientConvert.ResToGetListKTStock(new[] { stock }, 1, 0, null, Fees, new ProductMainEntity { ClassificationId = "cls" }));

            Assert.EndsWith("g" + tail, res.StockParameter);
        }

        [Fact]
        public void BrandGoldTextLeavesOutFinenessAndFallsBackToSizeText()
        {
            var stock = Gold(2m, 0m);
            stock.SizeStr = "12#";
            stock.DeputyStoneQuantity = 2;
            stock.DeputyStoneWeight = 0.10m;

            // With no fee list and the brand id, 成色 and labour are left out. 规格 falls back to
            // SizeStr because SubtotalsB is unset. The deputy stones follow after "." as a count
            // and a two-decimal weight.
            var res = Assert.Single(ClientConvert.ResToGetListKTStock(new[] { stock }, 1, 0, "971ca80a-ca1a-4813-beff-35ad07ee5567"));

            Assert.Equal("足金（B1）戒指，总克重：3.50，净金重：2g，规格：12#/F0.总辅石：数量2粒 重量0.10", res.StockParameter);
        }

        [Theory]
        [InlineData(1, 1)]
        [InlineData(0, 2)]
        public void InlayStockTextShowsSettingAndSizeAndFirstOnlyWhenAsked(int isFirst, int count)
        {
            // Type 2 gives the inlay text: 金重约 with the gold weight, 镶口 with MainStoneWeight 30.5
            // shown as 30分, and 手寸 with Size 12 as 12#. isFirst 1 keeps only the first piece.
            var items = new[] { "B2", "B3" }.Select(b => new FlyStockEntity { Barcode = b, MainStoneName = "钻石", CategoryName = "戒指", GoldTypeName = "18K", GoldWeight = 2.5m, MainStoneWeight = 30.5m, Size = 12m });

            var res = ClientConvert.ResToGetListKTStock(items, 2, isFirst);

            Assert.Equal(count, res.Count);
            Assert.Equal("钻石（B2）戒指，成色：18K，金重约：2.5g，镶口：30分，手寸：12#", res[0].StockParameter);
        }

        [Fact]
        public void SizeGroupsAreRoundedDistinctAndAscending()
        {
            // MainStoneWeight 1.5, 2.4 and 0.3 round to 2, 2 and 0, which gives "0", "2" once
            // duplicates go and values are sorted ascending. Sizes 12, 11.6 and 13 give "12",
            // "13". An empty input gives null rather than empty lists.
            var stock = new[] { 1.5m, 2.4m, 0.3m }.Select((w, i) => new FlyStockEntity { MainStoneWeight = w, Size = new[] { 12m, 11.6m, 13m }[i] });

            var res = ClientConvert.ResToGetListKTGroupBy(stock);

            Assert.Equal(new[] { "0", "2" }, res.MainStoneWeights);
            Assert.Equal(new[] { "12", "13" }, res.Sizes);
            Assert.Null(ClientConvert.ResToGetListKTGroupBy(new FlyStockEntity[0]));
        }

        [Fact]
        public void DiamondPricesTakeTheCustomersFactoryDiscount()
        {
            string customer = NewId(), factory = NewId();
            Insert(new FactoryContactEntity { FactoryContactId = NewId(), CustomerId = customer, FactoryId = factory, DiamondDiscount = 0.95m });
            // The customer's link to the first factory carries discount 0.95. PriceC 1000.50 ×
            // 0.95 = 950.475 is expected as 950, and PriceB 2000 × 0.95 as AgentPrice 1900. The
            // other factory has no link, so its PriceC 2.5 is expected as 2. A blank No shows as
            // "-", Carat 0.5016 as 0.502, and an unknown shape takes the 圆形 image. Null input
            // gives an empty list.
            var linked = new FlyDiamondEntity { FactoryId = factory, No = " ", Shape = "心形", Carat = 0.5016m, PriceB = 2000, PriceC = 1000.50m };
            var other = new FlyDiamondEntity { FactoryId = NewId(), Shape = "未知", PriceC = 2.5m };

            var res = ClientConvert.ResToGetListDiamond(new[] { linked, other }, new ReqClientGetListDiamondEntity { stringCustomerIds = new List<string> { customer } });

            Assert.Equal(new[] { 950, 2 }, res.Select(d => d.Price));
            Assert.Equal("1900 - 0.502", res[0].AgentPrice + " " + res[0].No + " " + res[0].Carat);
            Assert.Equal(new[] { "心形", "圆形" }.Select(d => "https://oss-manage.example/DiamondImage/" + d + ".png"), res.Select(d => d.ImgUrl));
            Assert.Empty(ClientConvert.ResToGetListDiamond(null, null));
        }
    }
}
