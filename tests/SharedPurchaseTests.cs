using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using LeaRun.Application.Entity.ActivityManage;
using LeaRun.Application.Entity.CommonManage;
using LeaRun.Application.Entity.CustomerManage;
using LeaRun.Application.Entity.MessageManage;
using LeaRun.Application.Entity.SystemManage;
using LeaRun.Application.WCF.Entity;
using LeaRun.Application.WCF.Entity.Client;
using LeaRun.Application.WCF.Entity.Common;
using LeaRun.Application.WCF.Entity.Purchase;
using LeaRun.Data.Repository;
using Newtonsoft.Json.Linq;
using Xunit;
using static EVRADOR.ConvertObject.Tests.SharedPurchaseCommonTests;

namespace EVRADOR.ConvertObject.Tests
{
    // Shared jobs M1-M5.
    public class SharedPurchaseCommonTests
    {
        /// <summary>
        /// Every date part is non-zero, so the "yyyy-MM-dd HH:mm:ss" strings in the assertions show
        /// each part, e.g. "2024-05-06 07:08:09".
        /// </summary>
        private static readonly DateTime Date = new DateTime(2024, 5, 6, 7, 8, 9);

        // The values joined with "|" (null as empty), to compare several fields at once.
        internal static string J(params object[] values)
        {
            // Null elements join as empty text, so J("a", null, 2) gives "a||2". A `string[]`
            // argument passes as the params array itself through array covariance, so its items
            // are joined rather than printed as one object.
            return string.Join("|", values);
        }

        [Fact]
        public void ReqToOSS_RecordsUpload()
        {
            // The stored path is the manage id, then the current month and day folders, then the
            // id with the file type as extension.
            var e = CommonConvert.ReqToOSS(new ReqFileUploadEntity { oSSId = "abc", manageId = "m1", manageType = 2, userId = "u1", fileType = "jpg", state = 1, errorCode = "E0" });
            Assert.Equal("m1/" + DateTime.Now.ToString("yyyyMM/dd") + "/abc.jpg", e.FilePath);
            Assert.Equal("abc|m1|2|u1|jpg|1|E0", J(e.OSSId, e.ManageId, e.ManageType, e.UserId, e.FileType, e.State, e.ErrorCode));
        }

        [Fact]
        public void ReqToOSS_GeneratedIdAndUpdatePath()
        {
            // A null request converts to null, not to an empty entity.
            Assert.Null(CommonConvert.ReqToOSS(null));
            // Without an `oSSId`, a new Guid string becomes the id and also names the file in the
            // path.
            var created = CommonConvert.ReqToOSS(new ReqFileUploadEntity { manageId = "m1", fileType = "png" });
            Assert.True(Guid.TryParse(created.OSSId, out _));
            Assert.EndsWith("/" + created.OSSId + ".png", created.FilePath);

            // In update mode (second argument true), only the id, state and error message are
            // copied. Path, manage id and create date stay null and show as empty fields, while
            // `ModifyDate` is stamped.
            var updated = CommonConvert.ReqToOSS(new ReqFileUploadEntity { oSSId = "abc", manageId = "m1", state = 2, errorMessage = "fail" }, true);
            Assert.Equal("abc|2|fail|||", J(updated.OSSId, updated.State, updated.ErrorMessage, updated.FilePath, updated.ManageId, updated.CreateDate));
            Assert.NotNull(updated.ModifyDate);
        }

        [Fact]
        public void ReferenceDataReplies()
        {
            // An area without a sort code reports 0.
            var area = CommonConvert.ResToGetAreaListJson(new[] { new AreaEntity { AreaName = "SZ", Layer = 2 } }).Single();
            Assert.Equal("SZ|2|0", J(area.AreaName, area.Layer, area.SortCode));
            // The comma-separated `ActionType` string comes back as a list of its parts; an empty
            // string gives null.
            var nav = CommonConvert.ResToGetNavigationistJson(new[] { new NavigationEntity { Title = "Home", ActionType = "add,edit" } }).Single();
            Assert.Equal("Home|add|edit", J(nav.Title, J(nav.ActionType.ToArray())));
            // Details join their item by ItemId in input order; a detail of no listed item is dropped
            // and one without a sort code gets 0.
            Func<string, string, DataItemDetailEntity> detail = (id, name) => new DataItemDetailEntity { ItemId = id, ItemName = name, SortCode = 1 };
            // Trace: "E" and "D" belong to i1 with SortCode 1, "x" matches no item and is dropped,
            // and "F" has no sort code, giving "E1|D1|F0".
            var item = CommonConvert.ResToGetResBaseItemJson(new[] { new DataItemEntity { ItemId = "i1", ItemCode = "Color" } }, new[] { detail("i1", "E"), detail("x", "X"), detail("i1", "D"), new DataItemDetailEntity { ItemId = "i1", ItemName = "F" } }).Single();
            Assert.Equal("Color|E1|D1|F0", J(item.ItemCode, J(item.ItemData.Select(d => d.ItemName + d.SortCode).ToArray())));
            // The version's `CreateDate` is reported as `UpdateDate`, formatted as text.
            var app = CommonConvert.ResToAppVersion(new AppVersionEntity { VersionId = 7, VersionCode = "1.2", CreateDate = Date });
            Assert.Equal("7|1.2|2024-05-06 07:08:09", J(app.VersionId, app.VersionCode, app.UpdateDate));
            // An unset read status is reported as 0.
            var push = CommonConvert.ResToGetListPush(new[] { new FlyIMContentEntity { ContentId = "c1", ToId = "t", MsgContent = "hi" } }).Single();
            Assert.Equal("c1|t|hi|0", J(push.ContentId, push.ToId, push.MsgContent, push.ReadStatus));
            var print = CommonConvert.ResToGetListPrintTemplate(new[] { new PrintTemplateEntity { Title = "pr", SysMark = 1, ModifyDate = Date } }).Single();
            Assert.Equal("pr|1|0|2024-05-06 07:08:09", J(print.Title, print.SysMark, print.SortCode, print.ModifyDate));
            // The last code wins; a missing CodeType is reported as 3.
            var code = CommonConvert.ResToGetCodeNo(new[] { new ActivityCodeEntity { CodeId = "k1", CodeType = 1 }, new ActivityCodeEntity { CodeId = "k2", CodeNo = "222" } });
            Assert.Equal("k2|222|3", J(code.CodeId, code.CodeNo, code.CodeType));
            Assert.Null(CommonConvert.ResToGetNavigationistJson(new[] { new NavigationEntity { ActionType = "" } }).Single().ActionType);
            // A null version still yields an object, with `VersionId` 0.
            Assert.Equal(0, CommonConvert.ResToAppVersion(null).VersionId);
            // An empty code list yields an object whose fields are null.
            Assert.Null(CommonConvert.ResToGetCodeNo(new ActivityCodeEntity[0]).CodeId);
        }

        [Fact]
        public void PagingDatesErrorsAndSearchKey()
        {
            // Page -1 and 5000 rows are returned unchanged.
            var page = CommonMethod.ComparePage(new pagination { page = -1, rows = 5000, sidx = "Price", sord = "desc" });
            Assert.Equal("-1|5000|Price|desc", J(page.page, page.rows, page.sidx, page.sord));
            // 5001 rows exceeds the limit and becomes 100; unset page, sort field and order come
            // back as 1, "CreateDate" and empty.
            page = CommonMethod.ComparePage(new pagination { rows = 5001 });
            Assert.Equal("1|100|CreateDate|", J(page.page, page.rows, page.sidx, page.sord));
            Assert.Equal("2024-05-06 07:08:09", CommonMethod.DateToString(Date));
            // Only the innermost exception's message is kept, after the fixed Chinese prefix.
            Assert.Equal("服务端运行错误：inner", CommonMethod.GetException(new Exception("a", new Exception("b", new Exception("inner")))));
            // The key is "ProductSearch", the manage and channel ids, then each id list
            // comma-joined, all separated by hyphens.
            Assert.Equal("ProductSearch-m1-c1-f1,f2-k1-g1", CommonMethod.GetSearchCacheKey(new ReqClientGetProductSearchEntity
            {
                manageId = "m1", ChannelId = "c1", FactoryId = new List<string> { "f1", "f2" }, CategoryId = new List<string> { "k1" }, GoldTypeItemId = new List<string> { "g1" }
            }));
            Assert.Equal("", CommonMethod.DateToString(null));
            Assert.Equal("服务端运行错误：x", CommonMethod.GetException(new Exception("x")));
            // An empty or null list adds no segment at all.
            Assert.Equal("ProductSearch-m1-c1", CommonMethod.GetSearchCacheKey(new ReqClientGetProductSearchEntity { manageId = "m1", ChannelId = "c1", FactoryId = new List<string>() }));
        }

        /// <summary>
        /// `OpenDays` is stored as a bracketed list such as "[1,3]", and the window runs from
        /// midnight to `end`. Unit 1 lists `DayOfWeek` numbers (Sunday 0); unit 2 lists days of the
        /// month.
        /// </summary>
        private static void InsertOpenTime(string customerId, string channelId, int unit, int[] days, string end)
        {
            TestSupport.Insert(new CustomerOpenTimeEntity { CustomerId = customerId, ChannelId = channelId, OpenUnit = unit, OpenDays = "[" + string.Join(",", days) + "]", OpenTimeStart = TimeSpan.Zero, OpenTimeEnd = TimeSpan.Parse(end) });
        }

        [Fact]
        public void OpenTimes_EveryEntryOfTheChannelMustCoverNow()
        {
            string customerId = TestSupport.NewId(), msg;
            // The gold channel has one entry covering all of today.
            InsertOpenTime(customerId, EnumChannel.GoldId, 1, new[] { (int)DateTime.Now.DayOfWeek }, "23:59:59");
            InsertOpenTime(customerId, EnumChannel.RingId, 2, new[] { DateTime.Now.Day }, "23:59:59");
            // The second ring entry ends at midnight, an empty window, and this alone makes the
            // ring channel closed even though the first entry covers now.
            InsertOpenTime(customerId, EnumChannel.RingId, 2, new[] { DateTime.Now.Day }, "00:00:00");

            // All three rows are returned, whatever their channel.
            Assert.Equal(3, CommonMethod.GetCustomerOpenTime(customerId).Count());
            Assert.False(CommonMethod.GetCustomerIsNotOpen(customerId, EnumChannel.GoldId, out msg));
            Assert.True(CommonMethod.GetCustomerIsNotOpen(customerId, EnumChannel.RingId, out msg));
            Assert.StartsWith("当前频道开放时间为【", msg);
            // A customer with no open-time rows counts as open.
            Assert.False(CommonMethod.GetCustomerIsNotOpen(TestSupport.NewId(), EnumChannel.GoldId, out msg));
        }

        [Theory]
        [InlineData(1, "open")]
        [InlineData(1, "hours")]
        [InlineData(1, "days")]
        [InlineData(2, "open")]
        [InlineData(2, "hours")]
        [InlineData(2, "days")]
        public void GetCustomerIsNotOpen_WeekdayAndMonthDayWindows(int unit, string expect)
        {
            // open: today listed, all-day window; hours: empty window; days: today not listed.
            string end = expect == "hours" ? "00:00:00" : "23:59:59";
            DateTime now = DateTime.Now;
            int today = unit == 1 ? (int)now.DayOfWeek : now.Day;
            // The "days" case picks two days other than today. Weekdays wrap mod 7; month days
            // stay in 1..28 so they exist in every month, e.g. day 28 gives 1 and 2, and day 5
            // gives 6 and 7.
            int[] days = expect != "days" ? new[] { today } : unit == 1 ? new[] { (today + 1) % 7, (today + 2) % 7 } : new[] { today % 28 + 1, (today + 1) % 28 + 1 };
            string customerId = TestSupport.NewId(), msg, date = now.ToString("yyyy-MM-dd");
            InsertOpenTime(customerId, EnumChannel.GoldId, unit, days, end);

            bool closed = CommonMethod.GetCustomerIsNotOpen(customerId, EnumChannel.GoldId, out msg);
            // Open yields an empty message. An hours miss lists today's window. A day miss lists
            // the configured weekdays, each as a character of "日一二三四五六" indexed by its number, or
            // the month days with 号, joined by "|".
            string expected = expect == "open" ? ""
                : expect == "hours" ? "当前频道开放时间为【" + date + " 00:00:00-" + date + " " + end + "】。"
                : unit == 1 ? "当前频道开放周为【星期" + "日一二三四五六"[days[0]] + "|星期" + "日一二三四五六"[days[1]] + "】。"
                : "当前频道开放月的日期为【" + days[0] + "号|" + days[1] + "号】。";
            Assert.Equal(expected, msg);
            Assert.Equal(expect != "open", closed);
        }

        [Fact]
        public void SendMsg_StoresMessageAndLeavesPushInOutbox()
        {
            string sender = TestSupport.NewId(), receiver = TestSupport.NewId();
            CommonMethod.SendMsg(sender, receiver, 3, "Order", "Shipped");

            using (var db = new Database())
            {
                // `CONCAT_WS` joins the row's columns with "|" so the whole row is compared at
                // once.
                string sql = "SELECT CONCAT_WS('|', ToId, MsgType, MsgContent, ReadStatus) FROM IMContent WHERE SendId = @sender";
                Assert.Equal(receiver + "|3|Shipped|0", db.FindList<string>(sql, new { sender }).Single());
            }
            // Other sends share the file, so this test's push is picked by its `targetValue`, the
            // receiver id.
            var push = File.ReadAllLines(TestSupport.StubPath("OutboxFolder", "push.txt")).Select(JObject.Parse).Single(p => (string)p["targetValue"] == receiver);
            Assert.Equal("ACCOUNT|Order|Shipped|DEV|local-push-app-key", J(push["target"], push["title"], push["body"], push["apns"], push["appKey"]));

            // Messages sent at the same time each reach their own receiver.
            string[] receivers = Enumerable.Range(0, 40).Select(i => TestSupport.NewId()).ToArray();
            // Each body is its receiver id, so every pushed line can be matched back to the
            // receiver it should target.
            Parallel.ForEach(receivers, r => CommonMethod.SendMsg(sender, r, 3, "Order", r));
            var pushes = File.ReadAllLines(TestSupport.StubPath("OutboxFolder", "push.txt")).Select(JObject.Parse).Where(p => receivers.Contains((string)p["body"])).ToList();
            // Exactly one line per receiver must appear; a lost or doubled line under concurrent
            // sends changes the count.
            Assert.Equal(receivers.Length, pushes.Count);
            Assert.All(pushes, p => Assert.Equal((string)p["body"], (string)p["targetValue"]));
        }
    }

    // Purchasing jobs P1-P3.
    public class SharedPurchasePurchaseTests
    {
        /// <summary>
        /// With no `hot` value, both marks and the create date stay null; otherwise both marks take
        /// `hot` and the date is fixed.
        /// </summary>
        private static OrderEntity Order(string id, int? hot = null)
        {
            return new OrderEntity { OrderId = id, CustomerCName = "Shop", HotMark = hot, BrandSendMark = hot, CreateDate = hot == null ? (DateTime?)null : new DateTime(2024, 1, 2) };
        }

        /// <summary>
        /// Each factory shows as "id name", so a missing name leaves a trailing space, as in "f2 ".
        /// </summary>
        private static string Names(IEnumerable<Factorys> list)
        {
            return string.Join(",", list.Select(f => f.FactoryId + " " + f.FactoryName));
        }

        [Fact]
        public void AssignAndCount()
        {
            Assert.Equal("u1|Ann", J(PurchaseConvert.ResToGetListUser(new[] { new CustomerContactEntity { CustomerContactId = "u1", Contact = "Ann" } }).Select(u => u.CustomerContactId + "|" + u.Contact).ToArray()));
            Assert.Equal("f1 Gold", Names(PurchaseConvert.ResToGetListFactoryProduct(new[] { new FactoryContactEntity { FactoryId = "f1", FullName = "Gold" } })));
            var factorys = new[] { new Factorys { OrderId = "o1", FactoryId = "f1", FactoryName = "F1" }, new Factorys { OrderId = "o1", FactoryId = "f2" } };
            Assert.Equal("f1 F1,f2 ", Names(PurchaseConvert.ResToGetListAssignChooseFactory(factorys)));

            // Factories and channels are attached by `OrderId`. o2 has neither, so it gets empty
            // lists, its null marks report 0 and its null date shows empty.
            var list = PurchaseConvert.ResToGetListAssignChoose(new[] { Order("o1", 1), Order("o2") }, factorys,
                new[] { new Channels { OrderId = "o1", ChannelName = "Gold", SumQuantity = 3, SumGoldWeight = 4.5m, SumGoldWeightB = 1m } });
            ResGetListAssignChooseEntity o1 = list[0], o2 = list[1];
            Assert.Equal("o1|Shop|1|1|2024-01-02 00:00:00|f1 F1,f2 ", J(o1.OrderId, o1.CustomerName, o1.HotMark, o1.BrandSendMark, o1.CreateDate, Names(o1.Factorys)));
            Assert.Equal("Gold 3 4.5 1", string.Join(",", o1.Channels.Select(c => c.ChannelName + " " + c.SumQuantity + " " + c.SumGoldWeight + " " + c.SumGoldWeightB)));
            Assert.Equal("0|0||0|0", J(o2.HotMark, o2.BrandSendMark, o2.CreateDate, o2.Factorys.Count, o2.Channels.Count));

            // Each entry becomes a purchase row with a new Guid id and `PurchaseState` 2. The
            // requester is the assigner, `manageId` becomes `CustomerAId`, and `ScmId` stays
            // empty.
            var p = PurchaseConvert.ReqToOrderPurchase(new[] { new OrderEntryEntity { OrderEntryId = "e1", OrderId = "o1", FactoryId = "f1", Quantity = 2, RealQuantity = 1 } },
                new ReqAssignChooseEntity { userId = "boss", manageId = "A", ChooseUserId = "u1", ChooseUserName = "Ann" }).Single();
            Assert.True(Guid.TryParse(p.OrderPurchaseId, out _));
            Assert.Equal("e1|o1|f1|2|1|2|boss|Ann|A|", J(p.OrderEntryId, p.OrderId, p.FactoryId, p.Quantity, p.RealQuantity, p.PurchaseState, p.AssignUserId, p.ChooseUserName, p.CustomerAId, p.ScmId));

            // Rounded per order / bag (half to even) before summing; a bag without quantity is not counted.
            var count = PurchaseConvert.ResToGetCountAssign(
                new[] { new OrderEntity { TotalQuantity = 2, TotalGoldWeight = 1.5m, TotalGoldWeightB = 2.5m }, new OrderEntity { TotalGoldWeight = 1.5m } },
                new[] { new OrderBagEntity { BagQuantity = 1, BagGoldWeight = 2.4m }, new OrderBagEntity { BagQuantity = 2 }, new OrderBagEntity { BagGoldWeight = 9m } });
            var c1 = count.AssignChoose;
            // Orders: quantity 2+0=2; weights round(1.5)=2 plus round(1.5)=2 give 4; B
            // round(2.5)=2. Bags with a quantity: 2 bags, weight round(2.4)=2 plus 0 gives 2, and
            // the 9 of the quantity-less bag is left out.
            Assert.Equal("2|2|4|2|2|2", J(c1.SumOrderNums, c1.SumQuantity, c1.SumGoldWeight, c1.SumGoldWeightB, count.AssignRetrieve.SumBagNums, count.AssignRetrieve.SumGoldWeight));

            // Null inputs give empty lists and leave both count sections unset.
            Assert.Empty(PurchaseConvert.ResToGetListUser(null).Cast<object>().Concat(PurchaseConvert.ResToGetListAssignChooseFactory(null))
                .Concat(PurchaseConvert.ResToGetListFactoryProduct(null)).Concat(PurchaseConvert.ReqToOrderPurchase(null, null)));
            // With null inputs, neither count section is created.
            count = PurchaseConvert.ResToGetCountAssign(null, null);
            Assert.True(count.AssignChoose == null && count.AssignRetrieve == null);
        }

        [Fact]
        public void PurchaseList_ChooserOfThisFactory()
        {
            // Each purchase's chooser name depends on its factory: f1 gives Ann, others Bob.
            Func<string, string, OrderPurchaseEntity> buy = (o, f) => new OrderPurchaseEntity { OrderId = o, FactoryId = f, ChooseUserName = f == "f1" ? "Ann" : "Bob" };
            Func<string, string, PurchaseGoodsData> group = (o, g) => new PurchaseGoodsData { OrderId = o, GoldTypeItemId = g };
            // Only f1's chooser is shown, so o2, bought only from f2, has an empty chooser. o3 has
            // neither purchases nor goods groups and does not appear.
            var list = PurchaseConvert.ResToGetListPurchase(new[] { Order("o1", 1), Order("o2"), Order("o3") },
                new[] { buy("o1", "f1"), buy("o1", "f2"), buy("o2", "f2") }, new[] { group("o1", "g1"), group("o1", "g2"), group("o2", "g1") }, "f1");
            Assert.Equal("o1 Ann g1,g2 1|o2  g1 0", J(list.Select(o => o.OrderId + " " + o.ChooseUserName + " " + string.Join(",", o.GoodsData.Select(g => g.GoldTypeItemId)) + " " + o.HotMark).ToArray()));
        }

        [Fact]
        public void Purchase_TotalsKeepFractions()
        {
            var order = Order("o1", 1);
            // Goods groups split the same gold type by channel, so entries land in the group
            // matching their channel.
            var groups = new[] { new PurchaseGoodsData { GoldTypeItemId = "g", ChannelId = EnumChannel.GoldId, ChannelName = "Gold" }, new PurchaseGoodsData { GoldTypeItemId = "g", ChannelId = EnumChannel.StoneId } };
            Func<string, string, int, decimal, string, FlyOrderEntryEntity> line = (id, channel, quantity, weight, mark) =>
                new FlyOrderEntryEntity { OrderEntryId = id, GoldTypeItemId = "g", ChannelId = channel, Quantity = quantity, GoldWeight = weight, ImgUrl = id, MarkImgUrl = mark };
            var entries = new[] { line("e1", EnumChannel.GoldId, 3, 2.6m, "a,b"), line("e2", EnumChannel.GoldId, 2, 1.25m, "m"), line("e3", EnumChannel.StoneId, 1, 0.4m, null) };
            entries[0].GoldWeightB = 1.25m;
            // The OMS device gets the 1000-wide image variant.
            var res = PurchaseConvert.ResToGetPurchase(order, groups, entries, (int)DeviceType.OMS);

            OrderGoods gold = res.OrderGoods[0], stone = res.OrderGoods[1];
            // 2.6 x 3 = 7.8 and 1.25 x 2 = 2.50 add 10.30; 1.25 x 3 = 3.75; 0.4 x 1 = 0.4.
            Assert.Equal("Gold|5|10.30|3.75|e1,e2", J(gold.ChannelName, gold.Quantity, gold.GoldWeight, gold.GoldWeightB, string.Join(",", gold.GoodsData.Select(g => g.OrderEntryId))));
            Assert.Equal("1|0.4|0", J(stone.Quantity, stone.GoldWeight, stone.GoldWeightB));
            GoodsData e1 = gold.GoodsData[0], e2 = gold.GoodsData[1], e3 = stone.GoodsData.Single();
            // Gold-channel entries use the order image host. The first mark image gets the resize
            // suffix, and the second mark, if any, becomes the unresized original.
            string w1000 = "?x-oss-process=image/resize,w_1000", url = "https://oss-order.example/";
            Assert.Equal(J(url + "e1" + w1000, url + "a" + w1000, url + "b"), J(e1.ImgUrl, e1.MarkImgUrl, e1.MarkOriginalImgUrl));
            Assert.Equal(J(url + "m" + w1000, null), J(e2.MarkImgUrl, e2.MarkOriginalImgUrl));
            // The stone entry uses the manage host and gets no resize suffix.
            Assert.Equal("https://oss-manage.example/e3", e3.ImgUrl);
            // Other devices get the small image; without entries a group keeps its names only.
            Assert.EndsWith("w_150", PurchaseConvert.ResToGetPurchase(order, groups, entries, 1).OrderGoods[0].GoodsData[0].ImgUrl);
            OrderGoods bare = PurchaseConvert.ResToGetPurchase(order, groups, null, 1).OrderGoods[0];
            // A group without entries has null `GoodsData` and quantity 0.
            Assert.Equal("Gold|True|0", J(bare.ChannelName, bare.GoodsData == null, bare.Quantity));
        }

        /// <summary>
        /// A delete mark alone sets only that mark, and an enabled mark alone sets only that one.
        /// With neither, quantity, produce mark and date are written, state is 3 when quantity is
        /// above 0 and 2 otherwise, and an unparsable date stays null.
        /// </summary>
        [Theory]
        [InlineData(1, 0, 5, "2024-03-04", "1|||||")]
        [InlineData(0, 1, 5, "2024-03-04", "|1||||")]
        [InlineData(null, null, 5, "2024-03-04", "||5|3|1|2024-03-04")]
        [InlineData(null, null, 0, "not a date", "||0|2|1|")]
        public void UpdatePurchase_ThreeExclusiveModes(int? deleteMark, int? enabledMark, int realQuantity, string produceDate, string expected)
        {
            var req = new ReqUpatePurchaseEntity { DeleteMark = deleteMark, EnabledMark = enabledMark, RealQuantity = realQuantity, ProduceMark = 1, ProduceDate = produceDate, userId = "u9" };
            var e = PurchaseConvert.ReqToUpatePurchase(new[] { new OrderPurchaseEntity { OrderPurchaseId = "p1" } }, req).Single();
            // Every mode records the modifying user and a modify date.
            Assert.Equal("p1|u9|True", J(e.OrderPurchaseId, e.ModifyUserId, e.ModifyDate != null));
            Assert.Equal(expected, J(e.DeleteMark, e.EnabledMark, e.RealQuantity, e.PurchaseState, e.ProduceMark, e.ProduceDate?.ToString("yyyy-MM-dd")));
        }

        [Fact]
        public void NewBag_TakesIdsFromFirstPurchaseRow()
        {
            // Order, factory, customer and SCM ids come from the first purchase row; o2 in the
            // second row is ignored.
            var bag = PurchaseConvert.ReqToGetListFactoryProduct(
                new List<OrderPurchaseEntity> { new OrderPurchaseEntity { OrderId = "o1", FactoryId = "f1", CustomerAId = "A", ScmId = "s1" }, new OrderPurchaseEntity { OrderId = "o2" } },
                new ReqAddBagEntity { CounterName = "K1", GoldTypeItemId = "g", BagQuantity = 4, BagGoldWeight = 12.5m, userId = "u1" });
            Assert.True(Guid.TryParse(bag.OrderBagId, out _) && bag.CreateDate != null);
            Assert.Equal("K1|g|4|12.5|u1|o1|f1|A|s1", J(bag.CounterName, bag.GoldTypeItemId, bag.BagQuantity, bag.BagGoldWeight, bag.CreateUserId, bag.OrderId, bag.FactoryId, bag.CustomerAId, bag.ScmId));
        }

        [Fact]
        public void Retrieve_OrdersWithBagGoods()
        {
            var orders = new[] { Order("o1", 1), Order("o2") };
            var bags = new[] { new OrderBagEntity { OrderBagId = "b1", RetrieveUserName = "Ray" }, new OrderBagEntity { OrderBagId = "b2", RetrieveUserName = "Sue" } };
            var goods = new[] { new OrderBagGoods { OrderId = "o1", OrderBagId = "b2", CounterName = "K1", SumQuantity = 2, SumGoldWeight = 3.5m }, new OrderBagGoods { OrderId = "o1", OrderBagId = "b1" } };
            // Only o1 has bag goods, so o2 is dropped. The retriever is Sue, from b2, the bag of
            // o1's first goods row. The factory for o9 is ignored.
            var o1 = PurchaseConvert.ResToGetListRetrieve(orders, bags, new[] { new Factorys { OrderId = "o1", FactoryId = "f1" }, new Factorys { OrderId = "o9" } }, goods).Single();
            var g = o1.OrderBagGoods[0];
            Assert.Equal("o1|Sue|f1 |2|b2|K1|2|3.5", J(o1.OrderId, o1.RetrieveUserName, Names(o1.Factorys), o1.OrderBagGoods.Count, g.OrderBagId, g.CounterName, g.SumQuantity, g.SumGoldWeight));

            // Without bags or factories, the order remains, with no retriever and an empty factory
            // list.
            var bare = PurchaseConvert.ResToGetListRetrieve(orders, null, null, goods).Single();
            Assert.True(bare.RetrieveUserName == null && bare.Factorys.Count == 0);
            // Without bag goods, no order is returned.
            Assert.Empty(PurchaseConvert.ResToGetListRetrieve(orders, bags, null, null));
        }
    }
}
