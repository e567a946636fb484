/*
 * Covers ClientConvert and CommonMethod for placing client orders and showing shipments. This
 * means building the order head and its approval states from a customer's ClassList, and turning
 * cart rows into order lines with quantity and gold totals. It also covers copying line images
 * from zbsdata to zbsorder, sending SMS to manager contacts, generating order codes and ids, and
 * reading shipment tracking. Helpers seed customers, contacts and carts through
 * TestSupport.Insert. Side effects are checked through stub files: images under OssFolder, SMS
 * under OutboxFolder and tracking replies under ExpressFolder. ReqToOrder runs before
 * ReqToOrderEntry, whose lines take the new OrderId.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EVRADOR.ConvertObject;
using LeaRun.Application.Entity.CustomerManage;
using LeaRun.Application.Entity.ProductManage;
using LeaRun.Application.WCF.Entity;
using LeaRun.Application.WCF.Entity.Client;
using Xunit;

namespace EVRADOR.ConvertObject.Tests
{
    /// <summary>
    /// C3: placing an order from the cart (approval chain, order lines, image copies, SMS).
    /// </summary>
    public class OrderPlaceTests
    {
        private static readonly Random Rnd = new Random();

        /// <summary>
        /// Inserts a customer with the given CheckMark and returns its id. ClassList defaults to
        /// the customer's own id. A given id lets a test place the customer at a chosen spot in its
        /// own ClassList; it needs at least four characters for FullName.
        /// </summary>
        private static string NewCustomer(int? checkMark, string classList = null, string id = null)
        {
            id = id ?? TestSupport.NewId();
            TestSupport.Insert(new CustomerEntity { CustomerId = id, FullName = "Shop " + id.Substring(0, 4), CheckMark = checkMark, ClassList = classList ?? id });
            return id;
        }

        /// <summary>
        /// Inserts a contact of the customer named Seller, with IsSys defaulting to 1. The SMS test
        /// expects SmsMobile to be sent when the Mobile is not a usable number.
        /// </summary>
        private static string NewContact(string customerId, string mobile, int isSys = 1, string smsMobile = null)
        {
            string id = TestSupport.NewId();
            TestSupport.Insert(new CustomerContactEntity { CustomerContactId = id, CustomerId = customerId, Contact = "Seller", Mobile = mobile, SmsMobile = smsMobile, IsSys = isSys });
            return id;
        }

        /// <summary>
        /// The optional set callback runs before the insert, so tests can change channel-specific
        /// fields of the stored cart. Factory and product ids are fresh unless the callback
        /// replaces them.
        /// </summary>
        private static string NewCart(string customerId, string userId, string channelId, Action<CartEntity> set = null)
        {
            var cart = new CartEntity { CartId = TestSupport.NewId(), CustomerId = customerId, CustomerContactId = userId, ChannelId = channelId, FactoryId = TestSupport.NewId(), ProductId = TestSupport.NewId(), Title = "Ring", Quantity = 1, CreateDate = DateTime.Now };
            set?.Invoke(cart);
            TestSupport.Insert(cart);
            return cart.CartId;
        }

        /// <summary>
        /// Writes a stub image under zbsdata/ and returns its key without that prefix. Placing an
        /// order is expected to copy it to zbsorder/ followed by the key.
        /// </summary>
        private static string NewImage()
        {
            string key = "User/" + TestSupport.NewId() + "/a.png";
            TestSupport.WriteStubFile("OssFolder", "zbsdata/" + key, "png");
            return key;
        }

        private static string Mobile()
        {
            lock (Rnd)
            {
                // The lock keeps the shared Random from being used by two threads at once. 13
                // followed by nine digits gives an 11-digit number.
                return "13" + Rnd.Next(100000000, 999999999);
            }
        }

        /// <summary>
        /// Reads the outbox stub and keeps only lines whose JSON carries this order number, so SMS
        /// written by other tests are ignored. A missing file means no SMS was sent.
        /// </summary>
        private static List<string> SmsLines(string orderNo)
        {
            string path = TestSupport.StubPath("OutboxFolder", "sms.txt");
            return File.Exists(path) ? File.ReadAllLines(path).Where(l => l.Contains("\"orderno\":\"" + orderNo + "\"")).ToList() : new List<string>();
        }

        private static ReqClientOrderEntity Request(string manageId, string userId, params string[] cartIds)
        {
            return new ReqClientOrderEntity { manageId = manageId, userId = userId, OrderCartIds = cartIds.ToList() };
        }

        /// <summary>
        /// Builds lines against a bare order that holds only a fresh OrderId, for tests that check
        /// cart validation and totals; goldB is discarded.
        /// </summary>
        private static List<OrderEntryEntity> Lines(ReqClientOrderEntity req, out string msg, out int qty, out decimal gold)
        {
            OrderEntity order = new OrderEntity { OrderId = TestSupport.NewId() };
            return ClientConvert.ReqToOrderEntry(order, req, out qty, out gold, out decimal goldB, out msg);
        }

        [Fact]
        public void PlaceOrder_FromCart_MakesLinesCopiesImagesAndTellsManagers()
        {
            string c = NewCustomer(1);
            string mobile = Mobile();
            string user = NewContact(c, mobile);
            string img = NewImage();
            // GoodsData is JSON, and its Fee of 30 is expected on the order line.
            string cart = NewCart(c, user, EnumChannel.InlayId, x => { x.ImgUrl = img; x.Quantity = 2; x.GoldWeight = 1.5m; x.GoodsData = "{\"Fee\":30,\"AddFee\":5}"; });
            var req = Request(c, user, cart);
            req.Accept = new Accept { AcceptName = "Li" };

            OrderEntity order = ClientConvert.ReqToOrder(req);
            // qty is the summed Quantity, 2, and gold is quantity times gold weight: 2 × 1.5 =
            // 3.0.
            List<OrderEntryEntity> lines = ClientConvert.ReqToOrderEntry(order, req, out int qty, out decimal gold, out decimal goldB, out string msg);
            // The contact's mobile must appear in the single outbox line for this order code.
            CommonMethod.SendOrderSMS(c, "Shop", order.OrderCode);

            // CheckMark 1 on the only customer in its ClassList gives the first-level unconfirmed
            // state, and the order code is 16 digits.
            Assert.Equal(OrderState.客户未确认.ToString(), order.OrderState);
            Assert.Matches("^\\d{16}$", order.OrderCode);
            Assert.Equal("Seller", order.SellerName);
            Assert.Equal("Li", order.AcceptName);
            Assert.Equal("", msg);
            OrderEntryEntity line = Assert.Single(lines);
            Assert.Equal(order.OrderId, line.OrderId);
            Assert.Equal(30m, line.Fee);
            Assert.Equal(img, line.ImgUrl);
            Assert.Equal(2, qty);
            Assert.Equal(3.0m, gold);
            Assert.True(File.Exists(TestSupport.StubPath("OssFolder", "zbsorder/" + img)));
            Assert.Contains(mobile, Assert.Single(SmsLines(order.OrderCode)));
        }

        /// <summary>
        /// ClassList a,b,cId places a, b and c at the A, B and C levels. The state comes from the
        /// first level, checked C then B then A, whose mark is not 0, with null counted as 1. Rows
        /// 1 and 2 stop at C, rows 3 and 4 at B and row 5 at A, while all zeros gives the valid
        /// state. Each CheckXState holds its mark with null turned into 1.
        /// </summary>
        [Theory]
        [InlineData(1, 1, 1, "客户未确认")]
        [InlineData(null, 0, 0, "客户未确认")]
        [InlineData(0, 1, 1, "工厂未确认")]
        [InlineData(0, null, 0, "工厂未确认")]
        [InlineData(0, 0, 1, "供应商未确认")]
        [InlineData(0, 0, 0, "订单有效")]
        public void ReqToOrder_StateComesFromFirstLevelNeedingApproval(int? cMark, int? bMark, int? aMark, string state)
        {
            string a = NewCustomer(aMark), b = NewCustomer(bMark), cId = TestSupport.NewId();
            string c = NewCustomer(cMark, a + "," + b + "," + cId, cId);

            OrderEntity order = ClientConvert.ReqToOrder(Request(c, NewContact(c, Mobile())));

            Assert.Equal(state, order.OrderState);
            Assert.Equal(cMark ?? 1, order.CheckCState);
            Assert.Equal(bMark ?? 1, order.CheckBState);
            Assert.Equal(aMark ?? 1, order.CheckAState);
            Assert.Equal(new[] { a, b, c }, new[] { order.CustomerAId, order.CustomerBId, order.CustomerCId });
        }

        /// <summary>
        /// With a two-item ClassList, neither an A nor a B customer is set and the order is valid,
        /// although a has CheckMark 1. With three items whose middle id has no stored customer, B
        /// is skipped with CheckBState 0, and A = a stops the order at the A-level state.
        /// </summary>
        [Theory]
        [InlineData(false, "订单有效")]
        [InlineData(true, "供应商未确认")]
        public void ReqToOrder_ShortClassListOrMissingB_SkipsThatLevel(bool longListMissingB, string state)
        {
            string a = NewCustomer(1), cId = TestSupport.NewId();
            string list = longListMissingB ? a + "," + TestSupport.NewId() + "," + cId : a + "," + cId;
            string c = NewCustomer(0, list, cId);

            OrderEntity order = ClientConvert.ReqToOrder(Request(c, NewContact(c, Mobile())));

            Assert.Equal(state, order.OrderState);
            Assert.Null(order.CustomerBId);
            Assert.Equal(0, order.CheckBState);
            Assert.Equal(longListMissingB ? a : null, order.CustomerAId);
            // The order readers take these with .Value: Create() gives them.
            Assert.Equal(1, order.ExpressState.Value);
            Assert.Equal(0, order.PurchaseState.Value + order.TotalQuantity.Value);
        }

        /// <summary>
        /// manageId is a fresh unknown id in both rows. An unknown user gives the user message, and
        /// a known user gives the customer message, so the user is checked first. Assert.Throws
        /// requires the exact Exception type.
        /// </summary>
        [Theory]
        [InlineData(false, "当前用户Id不存在")]
        [InlineData(true, "当前企业Id不存在")]
        public void ReqToOrder_UnknownUserOrCustomer_Throws(bool knownUser, string message)
        {
            string c = NewCustomer(0);
            string user = knownUser ? NewContact(c, Mobile()) : TestSupport.NewId();

            Exception ex = Assert.Throws<Exception>(() => ClientConvert.ReqToOrder(Request(TestSupport.NewId(), user)));

            Assert.Equal(message, ex.Message);
        }

        /// <summary>
        /// When an OrderId is given the id is kept and OrderHead fields such as Lettering are
        /// copied, but no OrderCode or OrderState is generated.
        /// </summary>
        [Fact]
        public void ReqToOrder_ExistingOrder_KeepsIdAndTakesOnlyTheHead()
        {
            string id = TestSupport.NewId();
            var req = new ReqClientOrderEntity { OrderId = id, OrderHead = new OrderHead { Lettering = "LOVE" } };

            OrderEntity order = ClientConvert.ReqToOrder(req);

            Assert.Equal(id, order.OrderId);
            Assert.Equal("LOVE", order.Lettering);
            Assert.Null(order.OrderCode);
            Assert.Null(order.OrderState);
        }

        /// <summary>
        /// A cart id with no stored cart fails. A stone cart fails when the diamond's Status is 2
        /// or 3, each with its own message naming certificate C-1, and passes when Status is null.
        /// An Inlay2 cart fails on stock Status 2 when the cart belongs to another contact and
        /// passes when it belongs to the ordering user. Status 3 fails even for the user's own
        /// cart. Any failure returns null lines with the given message ending.
        /// </summary>
        [Theory]
        [InlineData("none", null, false, "不存在")]
        [InlineData("stone", 2, false, "当前裸石【C-1】已被他人预定")]
        [InlineData("stone", 3, false, "当前裸石【C-1】已销售")]
        [InlineData("stone", null, false, "")]
        [InlineData("inlay2", 2, false, "】已被他人预定")]
        [InlineData("inlay2", 2, true, "")]
        [InlineData("inlay2", 3, true, "】已销售")]
        public void ReqToOrderEntry_ChecksCartStoneAndStock(string kind, int? status, bool ownReservation, string message)
        {
            string c = NewCustomer(0), user = NewContact(c, Mobile()), other = TestSupport.NewId();
            string cart = TestSupport.NewId();
            if (kind == "stone")
            {
                string stone = TestSupport.NewId();
                TestSupport.Insert(new DiamondEntity { DiamondId = stone, Certificate = "C-1", Status = status });
                cart = NewCart(c, user, EnumChannel.StoneId, x => x.ProductId = stone);
            }
            else if (kind == "inlay2")
            {
                // The cart points at this stock row through its FactoryId and Barcode.
                string factory = TestSupport.NewId(), barcode = "B" + Rnd.Next();
                TestSupport.Insert(new StockEntity { StockId = TestSupport.NewId(), FactoryId = factory, Barcode = barcode, Status = status });
                cart = NewCart(c, ownReservation ? user : other, EnumChannel.Inlay2Id, x => { x.FactoryId = factory; x.Barcode = barcode; });
            }

            List<OrderEntryEntity> lines = Lines(Request(c, user, cart), out string msg, out int qty, out decimal gold);

            if (message == "")
            {
                Assert.Equal("", msg);
                Assert.Single(lines);
            }
            else
            {
                Assert.Null(lines);
                Assert.EndsWith(message, msg);
            }
        }

        [Fact]
        public void ReqToOrderEntry_TakesStockPricesWeighsGoldAndCopiesAllButStoneImages()
        {
            string c = NewCustomer(0), user = NewContact(c, Mobile());
            string factory = TestSupport.NewId(), barcode = "B" + Rnd.Next();
            TestSupport.Insert(new StockEntity { StockId = TestSupport.NewId(), FactoryId = factory, Barcode = barcode, Status = 1 });
            string markImg = NewImage(), goldImg = NewImage(), stoneImg = "User/" + TestSupport.NewId() + "/s.png";
            // StockData prices take precedence over GoodsData: FeePrice 80 and OtherPrice 20
            // become the line's Fee and AddFee instead of 1 and 1.
            string inlay2 = NewCart(c, user, EnumChannel.Inlay2Id, x =>
            {
                x.FactoryId = factory; x.Barcode = barcode; x.Quantity = 3; x.GoldWeight = 2m; x.MarkImgUrl = markImg;
                x.GoodsData = "{\"Fee\":1,\"AddFee\":1}"; x.StockData = "{\"FeePrice\":80,\"OtherPrice\":20}";
            });
            // The gold cart's image comes from GoodsData ImgUrl and lands in MarkImgUrl after a
            // leading comma.
            string gold = NewCart(c, user, EnumChannel.GoldId, x => { x.GoldWeight = 1.5m; x.GoldWeightB = 1m; x.GoodsData = "{\"ImgUrl\":\"" + goldImg + "\"}"; });
            string stoneId = TestSupport.NewId();
            TestSupport.Insert(new DiamondEntity { DiamondId = stoneId, Status = 1 });
            // stoneImg is never written, yet the order still succeeds, so stone-channel images are
            // not copied.
            string stone = NewCart(c, user, EnumChannel.StoneId, x => { x.ProductId = stoneId; x.ImgUrl = stoneImg; });

            List<OrderEntryEntity> lines = Lines(Request(c, user, inlay2, gold, stone), out string msg, out int qty, out decimal weight);

            Assert.Equal("", msg);
            Assert.Equal(3, lines.Count);
            Assert.Equal(80m, lines[0].Fee);
            Assert.Equal(20m, lines[0].AddFee);
            Assert.Equal("," + goldImg, lines[1].MarkImgUrl);
            // qty is 3 + 1 + 1 = 5, using the default cart Quantity of 1. Weight is 3 × 2 + 1 ×
            // 1.5 = 7.5, so GoldWeightB and the stone add nothing to it.
            Assert.Equal(5, qty);
            Assert.Equal(7.5m, weight);
            Assert.True(File.Exists(TestSupport.StubPath("OssFolder", "zbsorder/" + markImg)));
            Assert.True(File.Exists(TestSupport.StubPath("OssFolder", "zbsorder/" + goldImg)));
        }

        /// <summary>
        /// The image key has no stub file, so the copy fails, lines are null and the message starts
        /// with the fixed backup text. Nothing is written under zbsorder.
        /// </summary>
        [Fact]
        public void ReqToOrderEntry_MissingImage_ReturnsNullWithMessage()
        {
            string c = NewCustomer(0), user = NewContact(c, Mobile());
            string img = "User/" + TestSupport.NewId() + "/missing.png";
            string cart = NewCart(c, user, EnumChannel.InlayId, x => x.ImgUrl = img);

            List<OrderEntryEntity> lines = Lines(Request(c, user, cart), out string msg, out int qty, out decimal gold);

            Assert.Null(lines);
            Assert.StartsWith("图片未找到，备份阿里云服务器zbsdata至zbsorder", msg);
            Assert.False(File.Exists(TestSupport.StubPath("OssFolder", "zbsorder/" + img)));
        }

        /// <summary>
        /// Three contacts are made. The first has IsSys 1 and a Mobile that is either valid or
        /// 12345678901. The second has IsSys 1, a landline Mobile and an SmsMobile that is valid or
        /// empty. The third has IsSys 0 and a valid mobile. Only the two valid numbers of IsSys
        /// contacts should be sent, comma-joined in phoneNumbers in any order. With none valid, no
        /// SMS line is written.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void SendOrderSMS_SendsOnlyManagersValidNumbers(bool anyValid)
        {
            string c = NewCustomer(0), good = Mobile(), sms = Mobile(), orderNo = TestSupport.NewId();
            NewContact(c, anyValid ? good : "12345678901");
            NewContact(c, "010-8888", 1, anyValid ? sms : "");
            NewContact(c, Mobile(), 0);

            CommonMethod.SendOrderSMS(c, "Shop", orderNo);

            List<string> sent = SmsLines(orderNo);
            if (anyValid)
            {
                string line = Assert.Single(sent);
                // Cuts the phoneNumbers value out of the JSON line up to its closing quote.
                string numbers = line.Split(new[] { "\"phoneNumbers\":\"" }, StringSplitOptions.None)[1].Split('"')[0];
                Assert.Equal(new[] { good, sms }.OrderBy(s => s), numbers.Split(',').OrderBy(s => s));
            }
            else
            {
                Assert.Empty(sent);
            }
        }

        /// <summary>
        /// The order code is four leading digits followed by the milliseconds from
        /// DateTime.Now.Ticks / 10000, so that number must fall between the two readings taken
        /// around the call. New ids are 16 digits starting with the date as yyMMdd, and five made
        /// in a row must differ.
        /// </summary>
        [Fact]
        public void OrderCodes_AreDigitsFromTheClockAndDistinct()
        {
            long before = DateTime.Now.Ticks / 10000L;
            string code = CommonMethod.CreateOrderCode();
            long after = DateTime.Now.Ticks / 10000L;
            string[] ids = Enumerable.Range(0, 5).Select(i => CommonMethod.GetNewId()).ToArray();

            Assert.Matches("^\\d{4}\\d+$", code);
            long millis = long.Parse(code.Substring(4));
            Assert.InRange(millis, before, after);
            Assert.All(ids, id => Assert.Matches("^\\d{16}$", id));
            Assert.StartsWith(DateTime.Now.ToString("yyMMdd"), ids[0]);
            Assert.Equal(ids.Length, ids.Distinct().Count());
        }
    }

    /// <summary>
    /// C4: recording an order's shipment and showing its tracking.
    /// </summary>
    public class OrderExpressTests
    {
        /// <summary>
        /// Writes a stub tracking reply named company_number.json with the given status and one
        /// timed entry per context. It returns a fresh 12-character number, so tracking kept by
        /// other tests does not match.
        /// </summary>
        private static string NewTracking(string company, int status, params string[] contexts)
        {
            string number = Guid.NewGuid().ToString("N").Substring(0, 12);
            string data = string.Join(",", contexts.Select((t, i) => "{\"time\":\"2024-05-0" + (i + 1) + " 10:00\",\"context\":\"" + t + "\"}"));
            TestSupport.WriteStubFile("ExpressFolder", company + "_" + number + ".json",
                "{\"showapi_res_code\":0,\"showapi_res_body\":{\"status\":" + status + ",\"data\":[" + data + "]}}");
            return number;
        }

        /// <summary>
        /// Passes an empty, not null, entry list; a null list makes the converter skip tracking.
        /// </summary>
        private static List<ResClientGetListOrderExpressEntity> Show(OrderExpressEntity express)
        {
            return ClientConvert.ResToGetListOrderExpress(new[] { express }, new List<OrderExpressEntryEntity>());
        }

        [Fact]
        public void Shipment_IsRecordedAndShowsItsTracking()
        {
            string number = NewTracking("sf", 3, "picked up", "in transit");
            var req = new ReqClientOrderExpressEntity { OrderExpress = new OrderExpress { ExpressId = "sf", ExpressName = "SF", ExpressNo = number, ExpressFee = 12.5m } };

            // Without an OrderExpressId a new id is made. Tracking entries are read from the stub
            // for ExpressId and ExpressNo, in file order, with each time as written.
            OrderExpressEntity express = ClientConvert.ReqToOrderExpress(req);
            ResClientGetListOrderExpressEntity shown = Assert.Single(Show(express));

            Assert.False(string.IsNullOrEmpty(express.OrderExpressId));
            Assert.Equal(express.OrderExpressId, shown.OrderExpressId);
            Assert.Equal(number, shown.ExpressNo);
            Assert.Equal(12.5m, shown.ExpressFee);
            Assert.Equal(new[] { "picked up", "in transit" }, shown.OrderExpressEntry.Select(e => e.ExpressRemark));
            Assert.Equal("2024-05-01 10:00", shown.OrderExpressEntry[0].ExpressTime);
        }

        [Fact]
        public void ReqToOrderExpress_WithId_ModifiesThatShipment()
        {
            string id = TestSupport.NewId();
            var req = new ReqClientOrderExpressEntity { OrderExpressId = id, OrderExpress = new OrderExpress { ExpressId = "yt", ExpressNo = "1" } };

            // With a given id the shipment is treated as modified: ModifyDate is set and
            // CreateDate is left null.
            OrderExpressEntity express = ClientConvert.ReqToOrderExpress(req);

            Assert.Equal(id, express.OrderExpressId);
            Assert.NotNull(express.ModifyDate);
            Assert.Null(express.CreateDate);
        }

        /// <summary>
        /// Replies with status 3 and with status 5 are both kept after the first read. The stub is
        /// then overwritten with changed, yet the second Show still gives first.
        /// </summary>
        [Theory]
        [InlineData(3)]
        [InlineData(5)]
        public void ResToGetListOrderExpress_CachesFoundTracking(int status)
        {
            string number = NewTracking("zt", status, "first");
            var express = new OrderExpressEntity { OrderExpressId = TestSupport.NewId(), ExpressId = "zt", ExpressNo = number };
            Show(express);
            NewTrackingAt("zt", number, "changed");

            Assert.Equal("first", Assert.Single(Show(express)[0].OrderExpressEntry).ExpressRemark);
        }

        /// <summary>
        /// With no stub the entries are null, and that miss is not kept. After the stub is written,
        /// a null entry list still skips tracking, and the next Show finds arrived.
        /// </summary>
        [Fact]
        public void ResToGetListOrderExpress_NotFoundIsNotCachedAndNoEntryListSkipsTracking()
        {
            string number = Guid.NewGuid().ToString("N").Substring(0, 12);
            var express = new OrderExpressEntity { OrderExpressId = TestSupport.NewId(), ExpressId = "ems", ExpressNo = number };

            Assert.Null(Show(express)[0].OrderExpressEntry);
            NewTrackingAt("ems", number, "arrived");
            Assert.Null(ClientConvert.ResToGetListOrderExpress(new[] { express }, null)[0].OrderExpressEntry);
            Assert.Equal("arrived", Assert.Single(Show(express)[0].OrderExpressEntry).ExpressRemark);
        }

        /// <summary>
        /// Overwrites the stub for an existing number with status 1 and one entry whose time is the
        /// placeholder t.
        /// </summary>
        private static void NewTrackingAt(string company, string number, string context)
        {
            TestSupport.WriteStubFile("ExpressFolder", company + "_" + number + ".json",
                "{\"showapi_res_code\":0,\"showapi_res_body\":{\"status\":1,\"data\":[{\"time\":\"t\",\"context\":\"" + context + "\"}]}}");
        }
    }
}
