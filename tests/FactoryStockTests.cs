/*
 * Exercises FactoryConvert's factory-side conversions: product and spec views, comparing incoming
 * stock for sync, the stock, diamond and stock-move lists, customer quotes, order parameters and
 * purchase orders. Tests save rows through TestSupport.Insert and give every row a fresh NewId, so
 * each lookup finds only the rows that test made. Where a conversion reads related rows (albums,
 * tags, stored stock, customers, channels, user names, purchase lines), the test passes only ids
 * and the asserts show which stored rows were picked up. Pure mappings get unsaved entities.
 * Expected image URLs are built from the configured aliossUrl plus a size suffix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LeaRun.Application.Code;
using LeaRun.Application.Entity.CustomerManage;
using LeaRun.Application.Entity.FactoryManage;
using LeaRun.Application.Entity.ProductManage;
using LeaRun.Application.WCF.Entity;
using LeaRun.Application.WCF.Entity.AliOss;
using LeaRun.Application.WCF.Entity.FactoryBase;
using LeaRun.Util;
using Xunit;
using static EVRADOR.ConvertObject.Tests.TestSupport;

namespace EVRADOR.ConvertObject.Tests
{
    /// <summary>
    /// F5: products shown to the factory.
    /// </summary>
    public class FactoryStockProductTests
    {
        /// <summary>
        /// Prefix that every expected image URL starts with; it is read from configuration once per
        /// class, so the asserts follow whatever aliossUrl is set to.
        /// </summary>
        private static readonly string Url = Config.GetValue("aliossUrl");

        [Fact]
        public void ProductShowsItsAlbumsAndKnownTags()
        {
            string productId = NewId(), tagId = NewId(), tagItemId = NewId();
            ProductMainEntity product = Insert(new ProductMainEntity { ProductId = productId, FactoryId = NewId(), GoodsNo = "G-1", Title = "Ring", ImgUrl = "p/1.jpg", CreateDate = new DateTime(2024, 5, 6, 7, 8, 9) });
            // The second album has no SortCode; the assert below expects it to be shown as 99.
            Insert(new ImageAlbumsEntity { ImageAlbumsId = NewId(), ProductId = productId, OriginalPath = "p/a.jpg", SortCode = 1 });
            Insert(new ImageAlbumsEntity { ImageAlbumsId = NewId(), ProductId = productId, OriginalPath = "p/b.jpg" });
            Insert(new TagItemEntity { TagItemId = tagItemId, TagId = tagId, TagItemName = "Big" });
            // Only the first tag album points at a stored TagItemEntity. The second uses a fresh
            // item id with no row, and the test expects it to be dropped; the shown tagId is taken
            // from the item row.
            Insert(new TagAlbumsEntity { TagAlbumsId = NewId(), ProductId = productId, TagItemId = tagItemId });
            Insert(new TagAlbumsEntity { TagAlbumsId = NewId(), ProductId = productId, TagItemId = NewId() });

            // The one-argument call returns a wrapper whose product member holds the converted
            // product. Albums and tags are picked up from the rows inserted above by ProductId.
            getproduct p = FactoryConvert.ResToGetProduct(product).product;

            // createDate is formatted to the second as year-month-day hours:minutes:seconds. The
            // unset ModifyDate comes back as an empty string, not null.
            Assert.Equal((productId, "G-1", "Ring", "2024-05-06 07:08:09", ""), (p.productId, p.goodsNo, p.title, p.createDate, p.modifyDate));
            // The main image URL is the prefix, then the stored ImgUrl, then the OssImage.i150
            // suffix.
            Assert.Equal(Url + "p/1.jpg" + OssImage.i150, p.imgUrl);
            // Each album is shown as its sort code, its stored path and a thumbnail URL (prefix +
            // path + i150). The check orders by sortCode, so it does not depend on the order the
            // converter returns.
            Assert.Equal(new[] { "1 p/a.jpg " + Url + "p/a.jpg" + OssImage.i150, "99 p/b.jpg " + Url + "p/b.jpg" + OssImage.i150 },
                p.imageAlbums.OrderBy(a => a.sortCode).Select(a => a.sortCode + " " + a.originalPath + " " + a.thumbPath));
            tagAlbums tag = Assert.Single(p.tagAlbums);
            Assert.Equal((tagId, tagItemId), (tag.tagId, tag.tagItemId));
        }

        /// <summary>
        /// Device 0 gives the i150 suffix and DeviceType.OMS gives i1000, both for the stock-goods
        /// item and for the product-list item.
        /// </summary>
        [Theory]
        [InlineData(0, OssImage.i150)]
        [InlineData((int)DeviceType.OMS, OssImage.i1000)]
        public void ImageSizeFollowsTheDevice(int device, string suffix)
        {
            ProductMainEntity product = new ProductMainEntity { ProductId = NewId(), GoodsNo = "G-2", Title = "Pendant", ImgUrl = "p/2.jpg" };

            ResFactoryStockGoodsNoEntity goods = FactoryConvert.ResToStockGoods(product, device);
            ResFactoryGetProductListEntity listed = Assert.Single(FactoryConvert.ResToGetProductList(new[] { product }, device));

            Assert.Equal((product.ProductId, "G-2", "Pendant", Url + "p/2.jpg" + suffix), (goods.productId, goods.goodsNo, goods.title, goods.imgUrl));
            Assert.Equal(Url + "p/2.jpg" + suffix, listed.imgUrl);
        }

        [Fact]
        public void MissingProductGivesNoReply()
        {
            // A null product gives a null reply rather than an empty object; the second argument
            // is the device.
            Assert.Null(FactoryConvert.ResToGetProduct(null, 0));
            Assert.Null(FactoryConvert.ResToStockGoods(null, 0));
        }

        [Fact]
        public void ProductListFillsUnsetMarksAndDate()
        {
            ProductMainEntity product = new ProductMainEntity { ProductId = NewId(), NewMark = 1, GoldWeight = 2.5m, DownDay = 3 };

            ResFactoryGetProductListEntity listed = Assert.Single(FactoryConvert.ResToGetProductList(new[] { product }, 0));

            // Unset FineMark and SpecialMark come out as 0 and an unset CreateDate as an empty
            // string. Set values such as GoldWeight 2.5 and DownDay 3 pass through unchanged.
            Assert.Equal((1, 0, 0, "", 2.5m, (int?)3), (listed.newMark, listed.fineMark, listed.specialMark, listed.createDate, listed.goldWeight, listed.downDay));
        }

        [Fact]
        public void SpecShowsItsValues()
        {
            Product_SpecEntity spec = new Product_SpecEntity { SpecId = NewId(), Title = "Size" };
            GoodsSpecEntity value = new GoodsSpecEntity { GoodsSpecId = NewId(), ProductId = NewId(), SpecName = "12", SpecImgUrl = "s/12.jpg", CreateDate = new DateTime(2024, 1, 2) };

            ResFactoryGetProductSpecEntity listed = Assert.Single(FactoryConvert.ResToGetProductSpecList(new[] { spec }));
            ResFactoryGetProductSpecEntity shown = FactoryConvert.ResToGetProductSpec(spec, new[] { value });
            // With a null spec the reply is still an object, but both SpecId and GoodsSpec are
            // null even though an empty value list was passed.
            ResFactoryGetProductSpecEntity bare = FactoryConvert.ResToGetProductSpec(null, new GoodsSpecEntity[0]);

            Assert.Equal((spec.SpecId, "Size"), (listed.SpecId, listed.Title));
            GoodsSpec v = Assert.Single(shown.GoodsSpec);
            // The value's image gets the prefix and the i150 suffix, and its date gets the seconds
            // format. Its unset SortCode comes back as 0, unlike the 99 used for unsorted albums
            // and order parameters.
            Assert.Equal(("12", Url + "s/12.jpg" + OssImage.i150, 0, "2024-01-02 00:00:00"), (v.SpecName, v.SpecImgUrl, v.SortCode, v.CreateDate));
            Assert.Null(bare.SpecId);
            Assert.Null(bare.GoodsSpec);
        }
    }

    /// <summary>
    /// F6: stock sync and the stock, diamond and stock move lists.
    /// </summary>
    public class FactoryStockSyncTests
    {
        /// <summary>
        /// Saves a stock row under the given factory with StockType 1 and a fresh StockId. The sync
        /// tests send incoming pieces with the same barcode to be compared against it.
        /// </summary>
        private static StockEntity Stored(string factoryId, string barcode, string goodsNo, decimal price, int status)
        {
            return Insert(new StockEntity { StockId = NewId(), FactoryId = factoryId, Barcode = barcode, GoodsNo = goodsNo, Price = price, Status = status, StockType = 1, CreateDate = DateTime.Now });
        }

        [Fact]
        public void SyncAddsNewPiecesAndModifiesChangedOnes()
        {
            string factoryId = NewId();
            // The three empty StockEntity items only set the count. CreateTestData fills them, and
            // calling it twice on the same request gives two lists with equal values: one to store
            // and one to send.
            ReqFactoryStockEntity req = new ReqFactoryStockEntity { Stock = new List<StockEntity> { new StockEntity(), new StockEntity(), new StockEntity() } };
            List<StockEntity> stored = FactoryConvert.CreateTestData(req);
            List<StockEntity> incoming = FactoryConvert.CreateTestData(req);
            // Barcodes are numbered from 1, and the second piece's MainStoneName is req.Update
            // followed by its number.
            Assert.Equal(new[] { "1", "2", "3" }, incoming.Select(s => s.Barcode));
            Assert.Equal(req.Update + "2", incoming[1].MainStoneName);
            // Only the first two pieces are stored, so piece 3 must come back as an add.
            foreach (StockEntity s in stored.Take(2))
            {
                s.StockId = NewId();
                s.FactoryId = factoryId;
                s.Status = 1;
                s.CreateDate = DateTime.Now;
            }
            // The stored price of 99 differs from the incoming price of 2, so piece 2 is the only
            // modification. Piece 1 is stored exactly as sent and produces no entry.
            stored[1].Price = 99m;
            Insert(stored[0]);
            Insert(stored[1]);

            // The result holds a key only for operations that have pieces. No stored piece of this
            // factory is missing from the incoming list, so no Delete key is expected.
            Dictionary<OperationType, List<StockEntity>> result = FactoryConvert.CompareStock(incoming, factoryId, "u1");

            StockEntity added = Assert.Single(result[OperationType.Add]);
            // The added piece gets the factory id and the user. Its Status is set to the value of
            // StockType.OutSale and its StockType to StockProductEnum.product.
            Assert.Equal(("3", factoryId, (int?)StockType.OutSale, (int?)StockProductEnum.product, "u1"), (added.Barcode, added.FactoryId, added.Status, added.StockType, added.CreateUserId));
            StockEntity modified = Assert.Single(result[OperationType.Modify]);
            // The modified piece keeps the stored StockId but carries the incoming price of 2,
            // with the user as ModifyUserId and ModifyDate filled in.
            Assert.Equal((stored[1].StockId, factoryId, (decimal?)2m, "u1"), (modified.StockId, modified.FactoryId, modified.Price, modified.ModifyUserId));
            Assert.NotNull(modified.ModifyDate);
            Assert.False(result.ContainsKey(OperationType.Delete));
        }

        /// <summary>
        /// The stored row is barcode A, GoodsNo G, price 10, status 1. Without merge, a null
        /// GoodsNo counts as a change and replaces G (row 1). With merge, a null is skipped and
        /// nothing changes (row 2), while a new price of 12 still modifies and keeps G (row 3).
        /// Status 3 against the stored 1 gives no modify in either mode (rows 4 and 5).
        /// </summary>
        [Theory]
        [InlineData(false, null, 10, 1, true)]
        [InlineData(true, null, 10, 1, false)]
        [InlineData(true, null, 12, 1, true)]
        [InlineData(false, "G", 10, 3, false)]
        [InlineData(true, "G", 10, 3, false)]
        public void ReplaceCountsEmptyValuesMergeKeepsStoredOnes(bool merge, string goodsNo, int price, int status, bool modified)
        {
            string factoryId = NewId();
            StockEntity stored = Stored(factoryId, "A", "G", 10m, 1);
            StockEntity incoming = new StockEntity { Barcode = "A", GoodsNo = goodsNo, Price = price, Status = status };

            Dictionary<OperationType, List<StockEntity>> result = FactoryConvert.CompareStock(new List<StockEntity> { incoming }, factoryId, "u2", merge);

            Assert.False(result.ContainsKey(OperationType.Add));
            Assert.Equal(modified, result.ContainsKey(OperationType.Modify));
            if (modified)
            {
                StockEntity edited = Assert.Single(result[OperationType.Modify]);
                Assert.Equal((stored.StockId, merge ? "G" : goodsNo, (decimal?)price, "u2"), (edited.StockId, edited.GoodsNo, edited.Price, edited.ModifyUserId));
            }
        }

        [Fact]
        public void EmptySyncGivesNothing()
        {
            // An empty incoming list gives null, not a dictionary with no keys.
            Assert.Null(FactoryConvert.CompareStock(new List<StockEntity>(), NewId(), "u3"));
        }

        [Fact]
        public void StockDiamondAndMoveListsShowTheRows()
        {
            DateTime created = new DateTime(2024, 3, 4, 5, 6, 7);
            FlyStockEntity stock = new FlyStockEntity { Barcode = "B1", GoodsNo = "G", Status = 1, GoldWeight = 1.2m, TotalGoldWeight = 1.5m, Price = 300m, Cost = 200m, CreateDate = created };
            // Holds only a barcode, to show how the KT list fills an unset price and unset dates.
            FlyStockEntity noPrice = new FlyStockEntity { Barcode = "B2" };
            FlyDiamondEntity diamond = new FlyDiamondEntity { DiamondId = NewId(), No = "D1", Carat = 0.5m, Color = "D", Price = 900m, ModifyDate = created, SortCode = 4 };
            StockAddressEntity move = new StockAddressEntity { Barcode = "B1", FactoryId = "f", AddressMark = 2, CreateDate = created };

            ResFactoryGetListStockEntity s = Assert.Single(FactoryConvert.ResToGetListStock(new[] { stock }));
            List<ResFactoryGetListKTStockEntity> kt = FactoryConvert.ResToGetListKTStock(new[] { stock, noPrice });
            ResFactoryGetListDiamondEntity d = Assert.Single(FactoryConvert.ResToGetListDiamond(new[] { diamond }));
            ResFactoryGetStockAddressList m = Assert.Single(FactoryConvert.ResToGetStockAddressLisEntry(new[] { move }));

            // Stock list values pass through as given, and CreateDate gets the seconds format.
            Assert.Equal(("B1", 1.5m, 300m, 200m, "2024-03-04 05:06:07"), (s.Barcode, s.TotalGoldWeight.Value, s.Price.Value, s.Cost.Value, s.CreateDate));
            // The KT list keeps input order. B1 shows price 300 and its create date with an empty
            // ModifyDate; B2, with nothing set, shows price 0 and two empty dates.
            Assert.Equal(new[] { "B1 300 2024-03-04 05:06:07 ", "B2 0  " }, kt.Select(k => $"{k.Barcode} {k.Price:0} {k.CreateDate} {k.ModifyDate}"));
            // For diamonds the unset CreateDate comes back empty while the set ModifyDate is
            // formatted.
            Assert.Equal(("D1", 0.5m, "D", 900m, "", "2024-03-04 05:06:07"), (d.No, d.Carat.Value, d.Color, d.Price.Value, d.CreateDate, d.ModifyDate));
            // Stock moves keep Barcode and AddressMark; the unset ModifyDate comes back empty.
            Assert.Equal(("B1", (int?)2, "2024-03-04 05:06:07", ""), (m.Barcode, m.AddressMark, m.CreateDate, m.ModifyDate));
            // A null source gives an empty list rather than null.
            Assert.Empty(FactoryConvert.ResToGetListStock(null));
        }
    }

    /// <summary>
    /// F7: customer quotes and order parameters.
    /// </summary>
    public class FactoryStockQuoteTests
    {
        [Fact]
        public void QuoteShowsTheCustomerAndItsChannelsForTheFactory()
        {
            string factoryId = NewId(), customerId = NewId();
            Insert(new CustomerEntity { CustomerId = customerId, FullName = "Shop A" });
            // Two channels belong to this customer and this factory. The third has the same
            // customer under another factory and must not appear in the quote.
            Insert(new FactoryProductChannelEntity { FactoryProductChannelId = NewId(), CustomerId = customerId, FactoryId = factoryId, ChannelId = "c1", ChannelName = "Inlay", SortCode = 1 });
            Insert(new FactoryProductChannelEntity { FactoryProductChannelId = NewId(), CustomerId = customerId, FactoryId = factoryId, ChannelId = "c2", ChannelName = "Gold", SortCode = 2 });
            Insert(new FactoryProductChannelEntity { FactoryProductChannelId = NewId(), CustomerId = customerId, FactoryId = NewId(), ChannelId = "c3", ChannelName = "Other", SortCode = 3 });
            FactoryContactEntity linked = new FactoryContactEntity { FactoryContactId = NewId(), CustomerId = customerId, FactoryId = factoryId, DiamondDiscount = 0.9m, RingDiscount = 0.8m, DiamondDiscountType = 1 };
            // Points at a customer id that has no stored row.
            FactoryContactEntity unknown = new FactoryContactEntity { FactoryContactId = NewId(), CustomerId = NewId(), FactoryId = factoryId };

            // Quotes come back in input order. Each quote's customer name and channels are looked
            // up by CustomerId, and channels are further limited to the contact's FactoryId.
            List<ResFactoryCustomerQuoteEntity> quotes = FactoryConvert.ResToGetListCustomerQuote(new[] { linked, unknown });

            Assert.Equal((linked.FactoryContactId, "Shop A", (decimal?)0.9m, (decimal?)0.8m, (int?)1), (quotes[0].FactoryContactId, quotes[0].CustomerName, quotes[0].DiamondDiscount, quotes[0].RingDiscount, quotes[0].DiamondDiscountType));
            Assert.Equal(new[] { "c1 Inlay", "c2 Gold" }, quotes[0].Channel.Select(c => c.ChannelId + " " + c.ChannelName));
            // Without a stored customer, both the name and the channel list stay null rather than
            // empty.
            Assert.Null(quotes[1].CustomerName);
            Assert.Null(quotes[1].Channel);
        }

        [Fact]
        public void OrderParametersTakeTheCustomersOptionWhereThereIsOne()
        {
            OrderParametersEntity size = new OrderParametersEntity { OrderParametersId = NewId(), ParametersKey = "size", ItemOption = "10,11", RequiredMark = 1, SortCode = 2 };
            OrderParametersEntity engraving = new OrderParametersEntity { OrderParametersId = NewId(), ParametersKey = "text", ItemOption = "any" };
            // The entry overrides the size parameter's options through a matching
            // OrderParametersId. The engraving parameter has no entry and no RequiredMark or
            // SortCode.
            OrderParametersEntryEntity entry = new OrderParametersEntryEntity { OrderParametersId = size.OrderParametersId, ItemOption = "12,13" };

            List<ResGetListOrderParametersEntity> withEntry = FactoryConvert.ResToGetListOrderParameters(new[] { size, engraving }, new[] { entry });
            // A null entry list is accepted and leaves each parameter's own ItemOption in place.
            List<ResGetListOrderParametersEntity> without = FactoryConvert.ResToGetListOrderParameters(new[] { size }, null);
            ResFactoryGetListOrderParametersEntryEntity shownEntry = Assert.Single(FactoryConvert.ResToGetListOrderParametersEntry(new[] { entry }));

            // size takes the entry's 12,13 in place of 10,11 and keeps RequiredMark 1 and SortCode
            // 2. text keeps its own option, with the unset RequiredMark shown as 0 and the unset
            // SortCode as 99.
            Assert.Equal(new[] { "size 12,13 1 2", "text any 0 99" }, withEntry.Select(p => $"{p.ParametersKey} {p.ItemOption} {p.RequiredMark} {p.SortCode}"));
            Assert.Equal("10,11", Assert.Single(without).ItemOption);
            Assert.Equal((size.OrderParametersId, "12,13"), (shownEntry.OrderParametersId, shownEntry.ItemOption));
        }
    }

    /// <summary>
    /// F8: the factory's own purchase orders.
    /// </summary>
    public class FactoryStockPurchaseTests
    {
        /// <summary>
        /// Stores two lines of one purchase order, n1 with quantity 2 and n2 with quantity 3, and
        /// returns the order id. The edit tests send this id and the line ids back.
        /// </summary>
        private static string StoredOrder(out OrderPurchaseEntryEntity first, out OrderPurchaseEntryEntity second)
        {
            string orderId = NewId();
            first = Insert(new OrderPurchaseEntryEntity { OrderPurchaseEntryId = NewId(), OrderPurchaseId = orderId, Number = "n1", Quantity = 2, GoldWeight = 1m, SortCode = 1 });
            second = Insert(new OrderPurchaseEntryEntity { OrderPurchaseEntryId = NewId(), OrderPurchaseId = orderId, Number = "n2", Quantity = 3, GoldWeight = 2m, SortCode = 2 });
            return orderId;
        }

        [Fact]
        public void OrderAddedWithTotalsThenShownAndListed()
        {
            string userId = NewId();
            // This contact's name is expected as both creator name and modifier name, looked up
            // from the order's user ids.
            Insert(new UserContactEntity { UserContactId = userId, Contact = "Li" });
            // ring has GoldWeightB, so its weight is shown as a range; chain has only GoldWeight.
            ProductMainEntity ring = Insert(new ProductMainEntity { ProductId = NewId(), GoodsNo = "R-1", Title = "Ring", ImgUrl = "r.jpg", GoldWeight = 2.5m, GoldWeightB = 3m });
            ProductMainEntity chain = Insert(new ProductMainEntity { ProductId = NewId(), GoodsNo = "C-1", Title = "Chain", GoldWeight = 4m });
            ReqFactoryAddOrderPurchaseEntity req = new ReqFactoryAddOrderPurchaseEntity
            {
                FactoryId = NewId(), AcceptName = "Wang", HotMark = 1, userId = userId,
                OrderPurchaseEntry = new List<ReqFactoryAddOrderPurchaseEntryEntity>
                {
                    new ReqFactoryAddOrderPurchaseEntryEntity { ProductId = ring.ProductId, Quantity = 2, GoldWeight = 1.5m, SortCode = 0 },
                    new ReqFactoryAddOrderPurchaseEntryEntity { ProductId = chain.ProductId, Quantity = 3, GoldWeight = 2m, SortCode = 2 }
                }
            };

            // Totals are built from the request lines as quantity times gold weight: quantity 2 +
            // 3 = 5 and gold 2 × 1.5 + 3 × 2 = 9. The order gets a 16-character OrderCode and
            // state FactoryOrderPuechase.Set, and every line is tied to the new OrderPurchaseId.
            FactoryConvert.ReqToAddOrderPurchaseEntity(out List<OrderPurchaseEntryEntity> lines, out FactoryOrderPurchaseEntity order, req);
            Assert.Equal((5, 9m, (int?)FactoryOrderPuechase.Set, 16), (order.TotalQuantity.Value, order.TotalGoldWeight.Value, order.OrderState, order.OrderCode.Length));
            Assert.All(lines, l => Assert.Equal(order.OrderPurchaseId, l.OrderPurchaseId));
            // Lines are saved so the shown order can read them back by OrderPurchaseId.
            // ModifyUserId is set by hand so that ModifyUserName can be looked up as well.
            lines.ForEach(l => Insert(l));
            order.ModifyUserId = userId;

            ResFactoryGetOrderPurchase shown = FactoryConvert.ResToGetOrderPurchase(order);
            ResFactoryGetOrderPurchaseList listed = Assert.Single(FactoryConvert.ResToGetOrderPurchaseList(new[] { order }));

            Assert.Equal(("Wang", 5, 9m, "Li", "Li"), (shown.AcceptName, shown.TotalQuantity, shown.TotalGoldWeight, shown.CreateUserName, shown.ModifyUserName));
            // Lines show the product code and title from the stored product. Weight is shown as
            // 4.0000g, or as 2.5000g-3.0000g when GoldWeightB is set. Ring's SortCode 0 is shown
            // as 99, and ring comes after chain's 2.
            Assert.Equal(new[] { "C-1 Chain 4.0000g 2", "R-1 Ring 2.5000g-3.0000g 99" },
                shown.OrderPurchaseEntry.Select(e => $"{e.ProductCode} {e.ProductName} {e.ProductGoldWeight} {e.SortCode}"));
            // The list item for the new order shows OrderState 1 and EnabledMark 1.
            Assert.Equal((order.OrderCode, 5, 1, 1, "Li", "Li"), (listed.OrderCode, listed.TotalQuantity, listed.OrderState, listed.EnabledMark, listed.CreateUserName, listed.ModifyUserName));
        }

        [Fact]
        public void EditOfTheHeaderChangesItAndTheGivenLines()
        {
            string orderId = StoredOrder(out OrderPurchaseEntryEntity first, out OrderPurchaseEntryEntity second);
            // The request edits the header and the first stored line, marks the second line
            // disabled and deleted, and names a line id that is not stored.
            ReqFactoryEditOrderPurchase req = new ReqFactoryEditOrderPurchase
            {
                OrderPurchaseId = orderId, userId = "u4", OrderState = 3,
                OrderPurchase = new OrderPurchase { Description = "rush", HotMark = 1, ContractCode = "K-9" },
                OrderPurchaseEntry = new List<OrderPurchaseEntry>
                {
                    new OrderPurchaseEntry { OrderPurchaseEntryId = first.OrderPurchaseEntryId, Number = "n1b", Quantity = 5, GoldWeight = 1.1m, RealQuantity = 4, EnabledMark = 1 },
                    new OrderPurchaseEntry { OrderPurchaseEntryId = second.OrderPurchaseEntryId, DeleteMark = 1, EnabledMark = 0, Quantity = 9 },
                    new OrderPurchaseEntry { OrderPurchaseEntryId = NewId(), Quantity = 7 }
                }
            };

            FactoryConvert.ReqToEditOrderPurchase(out List<OrderPurchaseEntryEntity> lines, out FactoryOrderPurchaseEntity order, req);

            // The header takes the description, hot mark, contract code and user. OrderState stays
            // null here even though the request holds 3.
            Assert.Equal((orderId, "u4", "rush", (int?)1, "K-9", (int?)null), (order.OrderPurchaseId, order.ModifyUserId, order.Description, order.HotMark, order.ContractCode, order.OrderState));
            // The first line takes every given value. The second keeps its stored number n2 and
            // quantity 3 (the request's 9 is not used) and takes only the marks. The unknown line
            // id yields no line.
            Assert.Equal(new[] { "n1b 5 4 1 ", "n2 3  0 1" }, lines.Select(l => $"{l.Number} {l.Quantity} {l.RealQuantity} {l.EnabledMark} {l.DeleteMark}"));
        }

        /// <summary>
        /// Each row puts only a mark on the order and sends no line list. The order and every
        /// stored line, in stored order, take the request's EnabledMark and DeleteMark, and
        /// OrderState 2 is set.
        /// </summary>
        [Theory]
        [InlineData(0, null)]
        [InlineData(null, 1)]
        public void EnablingOrDeletingTheOrderMarksEveryLine(int? enabled, int? deleted)
        {
            string orderId = StoredOrder(out OrderPurchaseEntryEntity first, out OrderPurchaseEntryEntity second);
            ReqFactoryEditOrderPurchase req = new ReqFactoryEditOrderPurchase { OrderPurchaseId = orderId, userId = "u5", EnabledMark = enabled, DeleteMark = deleted, OrderState = 2 };

            FactoryConvert.ReqToEditOrderPurchase(out List<OrderPurchaseEntryEntity> lines, out FactoryOrderPurchaseEntity order, req);

            Assert.Equal((enabled, deleted, (int?)2), (order.EnabledMark, order.DeleteMark, order.OrderState));
            Assert.Equal(new[] { first.OrderPurchaseEntryId, second.OrderPurchaseEntryId }, lines.Select(l => l.OrderPurchaseEntryId));
            Assert.All(lines, l => Assert.Equal((enabled, deleted), (l.EnabledMark, l.DeleteMark)));
        }
    }
}
