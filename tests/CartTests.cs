/*
 * Tests ClientConvert's cart conversions in both directions: ReqToCart, which turns an app's
 * add-to-cart request into CartEntity rows or refuses it with a message, and ResToGetListCart,
 * which groups stored cart rows for display with totals and availability marks. Each test builds a
 * CartShop, whose constructor stores a customer, factory, category, gold type, main stone and
 * product through TestSupport.Insert. It then adds the stock, diamond, opening-time or cart rows
 * its case needs. AddToCart and ViewCart are this file's only calls into the converter, so the
 * request shape, manageId and user id, stays in one place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LeaRun.Application.Busines.CustomerManage;
using LeaRun.Application.Entity.CustomerManage;
using LeaRun.Application.Entity.FactoryManage;
using LeaRun.Application.Entity.ProductManage;
using LeaRun.Application.WCF.Entity;
using LeaRun.Application.WCF.Entity.Client;
using Newtonsoft.Json;
using Xunit;

namespace EVRADOR.ConvertObject.Tests
{
    /// <summary>
    /// A retailer with one factory product (category 戒指, gold type 18K白, main stone 钻石).
    /// </summary>
    internal class CartShop
    {
        /// <summary>
        /// Brand id that the tests put on the customer where brand-specific output is expected. The
        /// inlay II text then leaves out the gold type and takes its spec from SubtotalsB, and the
        /// cart view folds the zuJin9999 inlay II group into the zuJin999 one.
        /// </summary>
        public const string Brand = "971ca80a-ca1a-4813-beff-35ad07ee5567";
        public string CustomerId { get; set; } = TestSupport.NewId();
        public string FactoryId { get; set; } = TestSupport.NewId();
        public string ProductId { get; set; } = TestSupport.NewId();
        public string GoldTypeItemId { get; set; } = TestSupport.NewId();
        public string CategoryId { get; set; } = TestSupport.NewId();
        /// <summary>
        /// One barcode per shop, "BC" plus the first eight hex digits of a new Guid. The stock
        /// rows, the KTStock snapshot and the cart rows all carry it, so each test's rows name the
        /// same piece; it also fills {0} in expected messages.
        /// </summary>
        public string Barcode { get; set; } = "BC" + Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// brandId and timeOpenMark go onto the stored customer, and null leaves them unset, which
        /// the tests use as the plain case. The main stone id stays local because only the product
        /// row refers to it.
        /// </summary>
        public CartShop(string brandId = null, int? timeOpenMark = null)
        {
            string mainStoneId = TestSupport.NewId();
            TestSupport.Insert(new CustomerEntity { CustomerId = CustomerId, ClassList = CustomerId, BrandId = brandId, TimeOpenMark = timeOpenMark });
            TestSupport.Insert(new ManufacturersEntity { FactoryId = FactoryId, FullName = "工厂" + FactoryId });
            TestSupport.Insert(new CategoryEntity { CategoryId = CategoryId, CategoryName = "戒指" });
            TestSupport.Insert(new GoldTypeItemEntity { GoldTypeItemId = GoldTypeItemId, GoldTypeItemName = "18K白" });
            TestSupport.Insert(new MainStoneEntity { MainStoneId = mainStoneId, MainStoneName = "钻石" });
            TestSupport.Insert(new ProductMainEntity
            {
                ProductId = ProductId, FactoryId = FactoryId, CategoryId = CategoryId,
                GoldTypeItemId = GoldTypeItemId, MainStoneId = mainStoneId, GoodsNo = "G-001", Title = "钻戒"
            });
        }

        public void AddStock(int status, int stockType)
        {
            // As the tests use them, status 1 is on sale, 2 reserved, 3 sold and 0 off the shelf;
            // stockType is 1 for an inlay II piece and 2 for a ring mount.
            TestSupport.Insert(new StockEntity { StockId = TestSupport.NewId(), FactoryId = FactoryId, Barcode = Barcode, Status = status, StockType = stockType, CreateDate = DateTime.Now });
        }

        public void AddDiamond(int status)
        {
            // DiamondId is the shop's ProductId, the same id Item puts in the loose-stone
            // snapshot. The values are picked to show up in expected text: Carat 0.5012 comes out
            // as 0.501ct, the Certificate becomes the cart row's Barcode and the Shape picks the
            // image path.
            TestSupport.Insert(new DiamondEntity
            {
                DiamondId = ProductId, Status = status, Certificate = "GIA123", Label = "GIA", Shape = "圆形", Carat = 0.5012m,
                Color = "D", Clarity = "VS1", Cut = "EX", Polish = "EX", Symmetry = "VG", Fluorescence = "N", Wide = 57.5m, Depth = 61.2m, Meas = "5.1x5.1x3.1"
            });
        }

        /// <summary>The stock snapshot the app sends with an inlay II or ring mount item.</summary>
        public string KTStock(string subtotalsB = null)
        {
            // Each value can be traced into the expected text. TotalGoldWeight 3.456 shows as
            // 3.46g. GoldWeight 2.34 shows as 2.34g, or 2.3g for a ring mount. OtherPrice 12.6
            // shows as F13 and DeputyStoneWeight 0.123 as 0.12. MainStoneWeight 0.3 appears as 镶口
            // 0.3分 and Size 13.5 as 手寸 13.5#. Price 1500, SupplyPrice 1000 and AgentPrice 1200 are
            // the prices the rows are expected to carry. A null subtotalsB leaves 规格 to SizeStr
            // #12.
            return JsonConvert.SerializeObject(new ResClientGetListKTStockEntity
            {
                FactoryId = FactoryId, Barcode = Barcode, SupplyPrice = 1000, EnterprisePrice = 1100, AgentPrice = 1200, Price = 1500,
                GoldWeight = 2.34m, TotalGoldWeight = 3.456m, Size = 13.5m, MainStoneWeight = 0.3m, OtherPrice = 12.6m, FeePrice = 80,
                SubtotalsB = subtotalsB, SizeStr = "#12", InnerNumber = "N1",
                DeputyStoneQuantity = 10, DeputyStoneWeight = 0.123m, Deputy1StoneName = "碎钻", Deputy1StoneQuantity = 10, Deputy1StoneWeight = 0.123m, Deputy1StoneUnit = "ct"
            });
        }

        public Products Item(string channelId, string stockData = null, string userData = null)
        {
            // For the loose-stone channel the stockData argument is always replaced by a snapshot
            // of the shop's diamond, so callers may pass null. Its Price 8000 and FactoryId are
            // what the loose-stone test expects back.
            if (channelId == EnumChannel.StoneId)
            {
                stockData = JsonConvert.SerializeObject(new ResClientGetListDiamondEntity { DiamondId = ProductId, FactoryId = FactoryId, Shape = "圆形", SupplyPrice = 5000, EnterprisePrice = 5500, AgentPrice = 6000, Price = 8000 });
            }
            // GoldWeight 3.2, GoldWeightB 5.6 and MarkNum 2 feed the product-based text. The gold
            // channel expects them as 克重：3g - 6g and 标记：2; the sample and inlay channels expect
            // 3.2g（±5.6）g with 尺寸 12.5. GoodsData carries the product id, title and image that the
            // row takes over.
            return new Products
            {
                ChannelId = channelId, Quantity = 1, ImgUrl = "cart/1.jpg", StockData = stockData, UserData = userData,
                GoodsData = JsonConvert.SerializeObject(new ResClientFactoryGetProductEntity { ProductId = ProductId, Title = "钻戒", ImgUrl = "product/1.jpg" }),
                GoldWeight = 3.2m, GoldWeightB = 5.6m, Size = 12.5m, MarkNum = 2
            };
        }

        public List<CartEntity> AddToCart(Products item, out string msg)
        {
            // Each request holds just the one item, with manageId set to the shop's customer and a
            // fixed user id. A test that needs the item already in the cart inserts the returned
            // row itself.
            return ClientConvert.ReqToCart(new ReqClientAddCartEntity { manageId = CustomerId, userId = "u1", Products = new List<Products> { item } }, out msg);
        }

        /// <summary>A stored cart row of this customer.</summary>
        public string CartRow(string channelId, string goldTypeItemId, int quantity = 1, decimal? goldWeight = null, DateTime? createDate = null, string stockData = null)
        {
            // Price is fixed at 100 and CreateDate defaults to one minute ago. The availability
            // test passes its own createDate to set the row's age, and stockData lets inlay II
            // rows carry Fee80.
            var cart = new CartEntity
            {
                CartId = TestSupport.NewId(), CustomerId = CustomerId, ChannelId = channelId, FactoryId = FactoryId, ProductId = ProductId,
                Barcode = Barcode, GoldTypeItemId = goldTypeItemId, Quantity = quantity, GoldWeight = goldWeight, Price = 100,
                ImgUrl = "cart/1.jpg", StockData = stockData, CreateDate = createDate ?? DateTime.Now.AddMinutes(-1)
            };
            TestSupport.Insert(cart);
            return cart.CartId;
        }

        /// <summary>The cart as the service shows it: the stored rows by id, in the given groups.</summary>
        public List<ResClientGetListCartEntity> ViewCart(IEnumerable<string> cartIds, params CartEntityExt[] groups)
        {
            // The request names the cart ids, and CartBLL.GetListByIds loads those rows. The tests
            // expect the groups back in the order passed, with the rows of any group not passed
            // left out.
            var request = new ReqClientEditListCutEntity { manageId = CustomerId, userId = "u1", CartIds = cartIds.ToList() };
            return ClientConvert.ResToGetListCart(groups, new CartBLL().GetListByIds(request), request);
        }

        public static CartEntityExt Group(string channelId, string goldTypeItemId, string name = "")
        {
            // Both names are a fixed prefix plus the caller's suffix, so a test can tell which
            // group came back; for example, suffix 金 gives the channel name 频道金.
            return new CartEntityExt { ChannelId = channelId, ChannelName = "频道" + name, GoldTypeItemId = goldTypeItemId, GoldTypeItemName = "成色" + name };
        }
    }

    public class CartAddTests
    {
        [Fact]
        public void ReqToCart_GoldItem_TakesProductDataAndParameterText()
        {
            var shop = new CartShop();

            var rows = shop.AddToCart(shop.Item(EnumChannel.GoldId), out string msg);

            Assert.Equal("", msg);
            var row = Assert.Single(rows);
            Assert.Equal(shop.CustomerId, row.CustomerId);
            Assert.Equal("钻戒", row.Title);
            Assert.Equal("G-001", row.GoodsNo);
            Assert.Equal(shop.FactoryId, row.FactoryId);
            Assert.Equal(shop.GoldTypeItemId, row.GoldTypeItemId);
            Assert.Equal("product/1.jpg", row.ProductImgUrl);
            // The expected gold-channel text is the category, then 成色 from the gold type row, then
            // Item's GoldWeight 3.2 and GoldWeightB 5.6 as the range 3g - 6g, then MarkNum 2.
            Assert.Equal("戒指，成色：18K白，克重：3g - 6g，标记：2", row.Parameter);
        }

        /// <summary>
        /// A sample item, and an inlay item whose parameter list is "[]", both get the product text
        /// with weight 3.2g（±5.6）g and size 12.5. An inlay item with user parameters gets only
        /// those, each as name：value, joined by "，".
        /// </summary>
        [Theory]
        [InlineData(EnumChannel.BookId, null, "戒指，成色：18K白，克重：3.2g（±5.6）g，尺寸：12.5")]
        [InlineData(EnumChannel.InlayId, "[]", "戒指，成色：18K白，克重：3.2g（±5.6）g，尺寸：12.5")]
        [InlineData(EnumChannel.InlayId, "[{\"ParametersName\":\"手寸\",\"ParametersValue\":\"12\"},{\"ParametersName\":\"刻字\",\"ParametersValue\":\"LOVE\"}]", "手寸：12，刻字：LOVE")]
        public void ReqToCart_SampleAndInlay_ParameterFromUserDataOrProduct(string channelId, string userData, string expected)
        {
            var shop = new CartShop();

            var rows = shop.AddToCart(shop.Item(channelId, userData: userData), out string msg);

            Assert.Equal("", msg);
            Assert.Equal(expected, Assert.Single(rows).Parameter);
        }

        /// <summary>
        /// The brand case differs in two places: 成色 is left out, and 规格 takes the snapshot's
        /// SubtotalsB, 5分, instead of SizeStr #12. {0} in the expected text is filled with the
        /// shop's barcode when asserting.
        /// </summary>
        [Theory]
        [InlineData(null, null, "钻石（条码：{0}） 戒指，成色：18K白，总克重：3.46g，净金重：2.34g，规格：#12，编码NO：N1/F13.总辅石：数量10粒 重量0.12，辅石1：碎钻 10粒 0.12ct")]
        [InlineData(CartShop.Brand, "5分", "钻石（条码：{0}） 戒指，总克重：3.46g，净金重：2.34g，规格：5分，编码NO：N1/F13.总辅石：数量10粒 重量0.12，辅石1：碎钻 10粒 0.12ct")]
        public void ReqToCart_Inlay2Piece_OnSale_TakesStockPricesAndParameterText(string brandId, string subtotalsB, string expected)
        {
            var shop = new CartShop(brandId);
            // An on-sale inlay II stock row under the snapshot's barcode; with status 3 instead,
            // ReqToCart_RefusesItem expects the item to be refused.
            shop.AddStock(1, 1);

            var rows = shop.AddToCart(shop.Item(EnumChannel.Inlay2Id, shop.KTStock(subtotalsB)), out string msg);

            Assert.Equal("", msg);
            var row = Assert.Single(rows);
            Assert.Equal(shop.Barcode, row.Barcode);
            // Both prices are the snapshot's, 1500 and 1000.
            Assert.Equal(1500m, row.Price);
            Assert.Equal(1000m, row.SupplyPrice);
            Assert.Equal(string.Format(expected, shop.Barcode), row.Parameter);
        }

        [Fact]
        public void ReqToCart_RingMount_TakesStockAndParameterText()
        {
            // No stock row is added here, yet the ring mount item is expected to go in. Size is
            // the snapshot's 13.5, not Item's 12.5, and the text shows GoldWeight 2.34 as
            // 金重约：2.3g.
            var shop = new CartShop();

            var row = Assert.Single(shop.AddToCart(shop.Item(EnumChannel.RingId, shop.KTStock()), out string msg));

            Assert.Equal("", msg);
            Assert.Equal(13.5m, row.Size);
            Assert.Equal(1200m, row.AgentPrice);
            Assert.Equal("钻石（条码：" + shop.Barcode + "） 戒指，成色：18K白，金重约：2.3g，镶口：0.3分，手寸：13.5#，"
                + "总辅石：数量10粒 重量0.12，辅石1：碎钻 10粒 0.12ct", row.Parameter);
        }

        [Fact]
        public void ReqToCart_LooseStone_TitleAndParameterFromDiamond()
        {
            // The diamond row with status 1 is the one the snapshot names. FactoryId and the 8000
            // price are expected from the snapshot, and Barcode from the certificate. The image
            // path is built from the shape. The title runs label, shape, carat to three places,
            // clarity, colour and cut.
            var shop = new CartShop();
            shop.AddDiamond(1);

            var row = Assert.Single(shop.AddToCart(shop.Item(EnumChannel.StoneId), out string msg));

            Assert.Equal("", msg);
            Assert.Equal(shop.FactoryId, row.FactoryId);
            Assert.Equal(8000m, row.Price);
            Assert.Equal("GIA123", row.Barcode);
            Assert.Equal("DiamondImage/圆形.png", row.ImgUrl);
            Assert.Equal("GIA 圆形钻石（0.501ct，VS1，D，EX）", row.Title);
            // Only the start and end of the parameter text are pinned, so whatever lies between
            // Wide 57.5 and the Meas value is not checked.
            Assert.StartsWith("GIA（GIA123）0.501ct，圆形，VS1，D，EX，EX，VG，N，57.5", row.Parameter);
            Assert.EndsWith("%，5.1x5.1x3.1", row.Parameter);
        }

        /// <summary>
        /// The per-channel checks: {0} in the message stands for the item's barcode, {1} for its
        /// gold type id. "inCart": the item was added (and stored) before.
        /// </summary>
        [Theory]
        [InlineData("", "", "频道不能为空")]
        [InlineData("no-such-channel", "", "当前频道【no-such-channel】不存在")]
        [InlineData(EnumChannel.StoneId, "inCart", "当前裸石已添加至购物车")]
        [InlineData(EnumChannel.RingId, "inCart", "当前空托商品已添加至购物车")]
        [InlineData(EnumChannel.Inlay2Id, "inCart", "")]
        [InlineData(EnumChannel.Inlay2Id, "reserved", "当前计件成品({0})已被预订！")]
        [InlineData(EnumChannel.Inlay2Id, "sold", "当前计件成品GoodsData为空")]
        [InlineData(EnumChannel.GoldId, "noGoldType", "当前成色【{1}】对象不存在")]
        public void ReqToCart_RefusesItem(string channelId, string setup, string expected)
        {
            // Every case starts with a diamond on sale and a stock row. Its status is 2 for
            // "reserved", 3 for "sold" and 1 otherwise, so only the named setup changes between
            // cases.
            var shop = new CartShop();
            shop.AddDiamond(1);
            shop.AddStock(setup == "reserved" ? 2 : setup == "sold" ? 3 : 1, 1);
            if (setup == "noGoldType")
            {
                // For "noGoldType" the product is replaced by a new one whose gold type id has no
                // GoldTypeItemEntity row. The chained assignment also points shop.ProductId at it,
                // so Item's GoodsData names the new product and {1} in the message is the new gold
                // type id.
                shop.GoldTypeItemId = TestSupport.NewId();
                TestSupport.Insert(new ProductMainEntity { ProductId = shop.ProductId = TestSupport.NewId(), CategoryId = shop.CategoryId, GoldTypeItemId = shop.GoldTypeItemId });
            }
            // Every channel but the loose stone gets the KT snapshot, the gold and unknown
            // channels included. The loose stone's null is replaced inside Item anyway.
            var item = shop.Item(channelId, channelId == EnumChannel.StoneId ? null : shop.KTStock());
            if (setup == "inCart")
            {
                // "inCart" adds the item once and stores its single row, so the second call below
                // meets it already in the cart. The first message is not checked.
                TestSupport.Insert(Assert.Single(shop.AddToCart(item, out string first)));
            }

            var rows = shop.AddToCart(item, out string msg);

            Assert.Equal(string.Format(expected, shop.Barcode, shop.GoldTypeItemId), msg);
            // A non-empty message is expected to come with null rows, an empty one with a list.
            if (expected == "")
            {
                Assert.Empty(rows); // an inlay II piece already in the cart is skipped
            }
            else
            {
                Assert.Null(rows);
            }
        }
    }

    public class CartViewTests
    {
        /// <summary>
        /// A snapshot with only FeePrice 80 and OtherPrice 12.5 set; the inlay II line is expected
        /// to show them as Fee and AddFee.
        /// </summary>
        private static readonly string Fee80 = JsonConvert.SerializeObject(new ResClientGetListKTStockEntity { FeePrice = 80, OtherPrice = 12.5m });

        [Fact]
        public void ResToGetListCart_GroupsRowsWithTotalsAndMarks()
        {
            var shop = new CartShop();
            // Puts the inlay II row's piece on sale, so its line is enabled.
            shop.AddStock(1, 1);
            var ids = new List<string>
            {
                shop.CartRow(EnumChannel.GoldId, shop.GoldTypeItemId, 2, 3.5m),
                shop.CartRow(EnumChannel.GoldId, shop.GoldTypeItemId, 1, 2m),
                shop.CartRow(EnumChannel.Inlay2Id, shop.GoldTypeItemId, 1, 1.5m, stockData: Fee80),
                shop.CartRow(EnumChannel.RingId, shop.GoldTypeItemId) // its group is not asked for
            };

            var groups = shop.ViewCart(ids, CartShop.Group(EnumChannel.GoldId, shop.GoldTypeItemId, "金"), CartShop.Group(EnumChannel.Inlay2Id, shop.GoldTypeItemId, "II"));

            // Gold group totals are per-piece weight times quantity: 2 × 3.5 + 1 × 2 = 9 grams
            // over 3 pieces. The ring row's group is not passed, so only two groups come back.
            // FactoryName comes from the factory row, and the image gets the bucket base and a
            // 1000-wide resize.
            Assert.Equal(2, groups.Count);
            var gold = groups[0];
            Assert.Equal("频道金", gold.ChannelName);
            Assert.Equal(3, gold.Quantity);
            Assert.Equal(9m, gold.GoldWeight);
            Assert.Equal(2, gold.CartData.Count);
            var line = gold.CartData[0];
            Assert.Equal(1, line.EnabledMark);
            Assert.Equal("工厂" + shop.FactoryId, line.FactoryName);
            Assert.Equal("https://oss-bucket.example/cart/1.jpg?x-oss-process=image/resize,w_1000", line.ImgUrl);
            var piece = Assert.Single(groups[1].CartData);
            Assert.Equal(1, piece.EnabledMark);
            Assert.Equal(80m, piece.Fee);
            Assert.Equal(12.5m, piece.AddFee);
        }

        [Theory]
        [InlineData(1, 0)]
        [InlineData(0, 1)]
        public void ResToGetListCart_ClosedShopDisablesItems(int timeOpenMark, int expectedMark)
        {
            // With TimeOpenMark 1, the closed day disables the line, and a message names the open
            // weekday. With 0, the opening times are expected to be ignored, leaving the line
            // enabled and with no message.
            var shop = new CartShop(timeOpenMark: timeOpenMark);
            // The only open day is tomorrow's weekday, so today is always closed for the gold
            // channel; on a Saturday, (6 + 1) % 7 = 0 gives Sunday.
            int otherDay = ((int)DateTime.Now.DayOfWeek + 1) % 7;
            TestSupport.Insert(new CustomerOpenTimeEntity
            {
                CustomerId = shop.CustomerId, ChannelId = EnumChannel.GoldId, OpenUnit = 1, OpenDays = "[" + otherDay + "]",
                OpenTimeStart = TimeSpan.FromHours(0), OpenTimeEnd = TimeSpan.FromHours(23)
            });
            string id = shop.CartRow(EnumChannel.GoldId, shop.GoldTypeItemId);

            var line = Assert.Single(shop.ViewCart(new[] { id }, CartShop.Group(EnumChannel.GoldId, shop.GoldTypeItemId))[0].CartData);

            Assert.Equal(expectedMark, line.EnabledMark);
            // Day names are indexed like DayOfWeek, Sunday first, so days[otherDay] matches the
            // stored day.
            string[] days = { "星期日", "星期一", "星期二", "星期三", "星期四", "星期五", "星期六" };
            Assert.Equal(expectedMark == 0 ? "当前频道开放周为【" + days[otherDay] + "】。" : null, line.EnabledMsg);
        }

        /// <summary>
        /// Whether a cart item can still be had. stockStatus: the stock row's (or diamond's)
        /// Status, -1 for none; {0} in the message stands for the expiry time.
        /// </summary>
        [Theory]
        [InlineData(EnumChannel.Inlay2Id, 3, 1, 0, "当前计件成品已销售。")]
        [InlineData(EnumChannel.Inlay2Id, 1, 22, 2, "【计件成品】{0}即将失效！")]
        [InlineData(EnumChannel.RingId, 1, 1, 1, null)]
        [InlineData(EnumChannel.RingId, 2, 1, 0, "当前商品已预定。")]
        [InlineData(EnumChannel.RingId, 0, 1, 0, "当前空托现货已下架。")]
        [InlineData(EnumChannel.RingId, 3, 1, 0, "当前空托现货已销售。")]
        [InlineData(EnumChannel.StoneId, 1, 1, 1, null)]
        [InlineData(EnumChannel.StoneId, 2, 1, 0, "当前商品已预定。")]
        [InlineData(EnumChannel.StoneId, -1, 1, 0, "当前裸石现货已销售。")]
        public void ResToGetListCart_MarksWhetherItemCanBeHad(string channelId, int stockStatus, int hoursAgo, int expectedMark, string expectedMsg)
        {
            var shop = new CartShop();
            // stockStatus -1 adds no row at all. Otherwise the stone channel gets a diamond row,
            // the ring mount a stock row of type 2 and inlay II a stock row of type 1.
            if (stockStatus >= 0)
            {
                if (channelId == EnumChannel.StoneId)
                {
                    shop.AddDiamond(stockStatus);
                }
                else
                {
                    shop.AddStock(stockStatus, channelId == EnumChannel.RingId ? 2 : 1);
                }
            }
            // created is today at the current hour minus hoursAgo, with the current minute and no
            // seconds. A negative hour lands on yesterday: at 03:40 with hoursAgo 22,
            // Today.AddHours(-19) plus 40 minutes gives 05:40 the day before. An inlay II piece 22
            // hours old is expected to get mark 2 and a warning.
            DateTime created = DateTime.Today.AddHours(DateTime.Now.Hour - hoursAgo).AddMinutes(DateTime.Now.Minute);
            string id = shop.CartRow(channelId, shop.GoldTypeItemId, createDate: created, stockData: Fee80);

            var line = Assert.Single(shop.ViewCart(new[] { id }, CartShop.Group(channelId, shop.GoldTypeItemId))[0].CartData);

            Assert.Equal(expectedMark, line.EnabledMark);
            // The warning names the expiry as created plus one day, formatted yyyy-MM-dd HH:mm:ss.
            Assert.Equal(expectedMsg == null ? null : string.Format(expectedMsg, created.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss")), line.EnabledMsg);
        }

        [Theory]
        [InlineData(CartShop.Brand, new[] { "金", "II" })]
        [InlineData(null, new[] { "金", "II", "II9" })]
        public void ResToGetListCart_BrandMergesZuJinInlay2Groups(string brandId, string[] expectedChannels)
        {
            const string zuJin999 = "93ba8aac-5f13-4d3c-8e41-448189de4f12", zuJin9999 = "8250b4b5-4547-45e1-abb3-197ce2c93bc9";
            var shop = new CartShop(brandId);
            // The rows are a gold row in zuJin9999, an inlay II row of 2 pieces at 1 gram in
            // zuJin999, and one of 1 piece at 3 grams in zuJin9999.
            var ids = new[]
            {
                shop.CartRow(EnumChannel.GoldId, zuJin9999),
                shop.CartRow(EnumChannel.Inlay2Id, zuJin999, 2, 1m),
                shop.CartRow(EnumChannel.Inlay2Id, zuJin9999, 1, 3m)
            };

            var groups = shop.ViewCart(ids, CartShop.Group(EnumChannel.GoldId, zuJin9999, "金"),
                CartShop.Group(EnumChannel.Inlay2Id, zuJin999, "II"), CartShop.Group(EnumChannel.Inlay2Id, zuJin9999, "II9"));

            Assert.Equal(expectedChannels.Select(p => "频道" + p), groups.Select(p => p.ChannelName));
            var last = groups.Last();
            // With the brand, the zuJin9999 inlay II group folds into the zuJin999 one: 3 pieces,
            // 2 × 1 + 1 × 3 = 5 grams and two lines, named 足金999 instead of the group's own name.
            // The gold channel group keeps zuJin9999. Without the brand, the last group is the
            // zuJin9999 inlay II group alone, 1 piece at 3 grams.
            Assert.Equal(brandId == null ? zuJin9999 : zuJin999, last.GoldTypeItemId);
            Assert.Equal(brandId == null ? 1 : 3, last.Quantity);
            Assert.Equal(brandId == null ? 3m : 5m, last.GoldWeight);
            if (brandId != null)
            {
                Assert.Equal("足金999", last.GoldTypeItemName);
                Assert.Equal(2, last.CartData.Count);
            }
        }
    }
}
