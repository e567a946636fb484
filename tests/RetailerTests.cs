/*
 * Tests for the retailer-side conversions between client requests, stored entities and client
 * replies, run against a live database. Each test makes fresh ids with NewId and seeds rows with
 * Insert, so its reads, which filter by those ids, see only its own rows. Saves go through
 * CommonMethod.ClientSaveFactoryProduct and are read back through the BLL classes before the ResTo
 * converters shape the reply. The ReqTo converters compare a request with stored rows and return
 * lists keyed by OperationType, which Split renders as short text so one assert can check a whole
 * add / modify / delete result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LeaRun.Application.Busines.CustomerManage;
using LeaRun.Application.Code;
using LeaRun.Application.Entity.ActivityManage;
using LeaRun.Application.Entity.CustomerManage;
using LeaRun.Application.Entity.FactoryManage;
using LeaRun.Application.Entity.ProductManage;
using LeaRun.Application.Entity.PublicInfoManage;
using LeaRun.Application.WCF.Entity;
using LeaRun.Application.WCF.Entity.Client;
using LeaRun.Data.Repository;
using Xunit;
using static EVRADOR.ConvertObject.ClientConvert;
using static EVRADOR.ConvertObject.Tests.TestSupport;

namespace EVRADOR.ConvertObject.Tests
{
    // C9: a retailer's link to a factory with its channels, gold types and diamond settings.
    public class RetailerFactoryLinkTests
    {
        /// <summary>
        /// The prefix the converters are expected to put in front of stored relative image paths;
        /// the other test classes reuse it so all expectations share one value.
        /// </summary>
        internal const string Oss = "https://oss-bucket.example/";

        // An add / modify / delete split as text: "Add:a,b Delete:c".
        internal static string Split<T>(Dictionary<OperationType, List<T>> split, Func<T, string> id)
        {
            // Keys appear in the dictionary's enumeration order, for example {Add:[a,b],
            // Delete:[c]} gives "Add:a,b Delete:c". An empty dictionary gives "", so an
            // expectation of "" means the converter returned no keys at all, not keys with empty
            // lists.
            return string.Join(" ", split.Select(p => p.Key + ":" + string.Join(",", p.Value.Select(id))));
        }

        /// <summary>
        /// Each channel's SortCode is its 1-based position, so passing Stone then Gold stores
        /// Stone:1 and Gold:2. With diamond false the diamond object is null, which the
        /// stone-channel case relies on to make the save throw. The fixed FullName is the name the
        /// duplicate reply quotes.
        /// </summary>
        private static ReqClientFactoryProductEntity Request(string customer, string factory, string gold, bool diamond, params string[] channels)
        {
            return new ReqClientFactoryProductEntity
            {
                manageId = customer,
                FactoryData = new FactoryData
                {
                    FactoryId = factory, FullName = "金铺工厂", SortCode = 2,
                    FactoryProductChannel = channels.Select((c, i) => new FactoryProductChannel { ChannelId = c, SortCode = i + 1 }).ToList(),
                    FactoryProductGoldTypeItem = new List<FactoryProductGoldTypeItem> { new FactoryProductGoldTypeItem { GoldTypeItemId = gold, SortCode = 1 } },
                    FactoryDiamondChannel = diamond ? new FactoryDiamondChannel { Color = "D", CaratStart = 0.3m, CaratEnd = 1m } : null
                }
            };
        }

        /// <summary>
        /// Seeds a gold type and one item under it and returns the item id; the type name is what
        /// the first test expects to be joined onto the gold items it reads back.
        /// </summary>
        private static string GoldItem()
        {
            string goldType = NewId(), item = NewId();
            Insert(new GoldTypeEntity { GoldTypeId = goldType, GoldTypeName = "K金" });
            Insert(new GoldTypeItemEntity { GoldTypeItemId = item, GoldTypeId = goldType, GoldTypeItemName = "18K白" });
            return item;
        }

        [Fact]
        public void SaveLink_StoresChannelsGoldTypesAndDiamond_AndShowsThem()
        {
            string customer = NewId(), factory = NewId(), gold = GoldItem();
            // A new link, since no FactoryContactId is set, with a diamond object and two
            // channels.
            Assert.Equal("操作成功。", CommonMethod.ClientSaveFactoryProduct(Request(customer, factory, gold, true, EnumChannel.StoneId, EnumChannel.GoldId)));

            var links = new FactoryContactBLL().GetList(customer);
            var channels = new FactoryProductChannelBLL().GetList(customer);
            var golds = new FactoryProductGoldTypeItemBLL().GetList(customer);
            // The reply is built from the stored link, channel rows, gold rows and diamond rows,
            // each read back separately by customer.
            var reply = ResToGetFactoryProduct(links.Single(), channels, golds, new FactoryProductDiamondBLL().GetList(customer, factory));
            // Name and sort come from the request, and the diamond part comes from the stored row,
            // so CaratEnd 1 shows the diamond settings were saved.
            Assert.Equal(new object[] { "金铺工厂", 2, "D", 1m }, new object[] { reply.FullName, reply.SortCode, reply.FactoryDiamondChannel.Color, reply.FactoryDiamondChannel.CaratEnd });
            // Channel order follows the saved SortCode, Stone 1 before Gold 2.
            Assert.Equal(new[] { EnumChannel.StoneId, EnumChannel.GoldId }, reply.FactoryProductChannel.Select(c => c.ChannelId));
            // A new gold item takes its gold type from the stored gold items.
            Assert.Equal(gold + "K金", reply.FactoryProductGoldTypeItem.Single().GoldTypeItemId + golds.Single().GoldTypeName);
            // The list overload and the ManufacturersEntity overload must both attach the same two
            // stored channels.
            Assert.Equal(2, ResToGetListFactoryProduct(links, channels, golds).Single().FactoryProductChannel.Count);
            Assert.Equal(2, ResToGetFactoryProduct(new ManufacturersEntity { FactoryId = factory }, channels, golds).FactoryProductChannel.Count);

            var baseData = new ReqClientFactoryProductEntity { manageId = customer, FactoryData = new FactoryData { FactoryId = factory } };
            // Fills the request's FactoryData in place from stored rows, given only the customer
            // and factory ids.
            CommonMethod.GetFactoryBaseData(baseData);
            Assert.Equal(new[] { EnumChannel.StoneId, EnumChannel.GoldId }, baseData.FactoryData.FactoryProductChannel.Select(c => c.ChannelId));

            // A new link leaves the factory's diamond prices unscaled; an edit keeps the stored discount.
            var diamonds = new[] { new FlyDiamondEntity { FactoryId = factory, PriceA = 3000, PriceB = 2000, PriceC = 1005, Price = 500 } };
            // The lambda reruns the conversion on each call, so the second call sees the discount
            // written by the UPDATE. The fields map PriceA to EnterprisePrice, PriceB to
            // AgentPrice, PriceC to Price and Price to SupplyPrice.
            Func<int[]> prices = () => ResToGetListDiamond(diamonds, new ReqClientGetListDiamondEntity { stringCustomerIds = new List<string> { customer } })
                .Select(d => new[] { d.EnterprisePrice, d.AgentPrice, d.Price, d.SupplyPrice }).Single();
            Assert.Equal(new[] { 3000, 2000, 1005, 500 }, prices());
            using (Database db = new Database())
            {
                // The discount is written straight to the table because the save request carries
                // no discount field; the edit below must keep it.
                db.ExecuteBySql("UPDATE FactoryContact SET DiamondDiscount = 0.9 WHERE CustomerId = @customer", new { customer });
            }
            var edit = Request(customer, factory, gold, true, EnumChannel.StoneId, EnumChannel.GoldId);
            // Setting the stored link id makes the save an edit; without it a second save for the
            // same factory gets the duplicate reply.
            edit.FactoryContactId = links.Single().FactoryContactId;
            edit.FactoryData.FullName = "改名";
            edit.FactoryData.SortCode = 5;
            Assert.Equal("操作成功。", CommonMethod.ClientSaveFactoryProduct(edit));
            // Each price is scaled by 0.9: 3000 to 2700, 2000 to 1800, 500 to 450, and 1005 gives
            // 904.5, which comes back as 904.
            Assert.Equal(new[] { 2700, 1800, 904, 450 }, prices());
        }

        [Fact]
        public void SaveLink_Edit_AddsModifiesAndDeletesStoredRows()
        {
            string customer = NewId(), factory = NewId(), gold = GoldItem();
            CommonMethod.ClientSaveFactoryProduct(Request(customer, factory, gold, true, EnumChannel.StoneId, EnumChannel.GoldId));
            // The id is kept to prove the edit modifies the same diamond row rather than deleting
            // it and adding a new one.
            string diamondId = new FactoryProductDiamondBLL().GetList(customer, factory).Single().FactoryProductDiamondId;

            // Inlay comes first and Stone second, so the new sort codes are Inlay:1 and Stone:2.
            var edit = Request(customer, factory, gold, true, EnumChannel.InlayId, EnumChannel.StoneId);
            edit.FactoryContactId = new FactoryContactBLL().GetList(customer).Single().FactoryContactId;
            edit.FactoryData.FullName = "改名";
            // Only the sort changes, so the single stored gold row must be modified in place.
            edit.FactoryData.FactoryProductGoldTypeItem[0].SortCode = 9;
            edit.FactoryData.FactoryDiamondChannel.Color = "E";
            Assert.Equal("操作成功。", CommonMethod.ClientSaveFactoryProduct(edit));

            Assert.Equal("改名", new FactoryContactBLL().GetList(customer).Single().FullName);
            // Stone moves from 1 to 2 (modify), inlay is added, gold is dropped.
            var channels = new FactoryProductChannelBLL().GetList(customer).Select(c => c.ChannelId + ":" + c.SortCode);
            // The stored channels now read back in sort order.
            Assert.Equal(new[] { EnumChannel.InlayId + ":1", EnumChannel.StoneId + ":2" }, channels);
            Assert.Equal(9, new FactoryProductGoldTypeItemBLL().GetList(customer).Single().SortCode);
            var diamond = new FactoryProductDiamondBLL().GetList(customer, factory).Single();
            Assert.Equal(new[] { diamondId, "E" }, new[] { diamond.FactoryProductDiamondId, diamond.Color });
        }

        [Fact]
        public void SaveLink_RefusesDuplicate_ThrowsOnStoneWithoutDiamond_AndRemoves()
        {
            string customer = NewId(), factory = NewId(), other = NewId(), gold = GoldItem();
            // Without a stone channel, a missing diamond object is accepted.
            CommonMethod.ClientSaveFactoryProduct(Request(customer, factory, gold, false, EnumChannel.GoldId));
            // A second add for the same customer and factory returns the duplicate reply, naming
            // the factory's FullName, instead of throwing.
            Assert.Equal("当前工厂【金铺工厂】已被引用，请勿重复添加。", CommonMethod.ClientSaveFactoryProduct(Request(customer, factory, gold, false, EnumChannel.GoldId)));
            string linkId = new FactoryContactBLL().GetList(customer).Single().FactoryContactId;

            // A different factory avoids the duplicate check; the stone channel without a diamond
            // object then throws a plain Exception.
            var ex = Assert.Throws<Exception>(() => CommonMethod.ClientSaveFactoryProduct(Request(customer, other, gold, false, EnumChannel.StoneId)));
            Assert.Equal("已选择钻石频道，但对应的钻石参数对象未传值。", ex.Message);

            // A delete needs only DeleteMark 1 and the link id, and it also removes the link's
            // channel rows, as the next asserts check.
            Assert.Equal("删除成功。", CommonMethod.ClientSaveFactoryProduct(new ReqClientFactoryProductEntity { DeleteMark = 1, FactoryContactId = linkId }));
            Assert.Empty(new FactoryContactBLL().GetList(customer));
            Assert.Empty(new FactoryProductChannelBLL().GetList(customer));
        }

        [Theory]
        [InlineData(true, "f", "")]
        [InlineData(false, "f", "Delete:f")]
        [InlineData(true, "g", "Add:g")]
        public void DiamondSettings_UnchangedStaysAndUnselectedStoneDeletes(bool stone, string factory, string expected)
        {
            // One stored diamond row for customer c and factory f. Its carats of 0 match the
            // request's unset values, so only the stone flag and the factory decide the result.
            var stored = new[] { new FactoryProductDiamondEntity { FactoryProductDiamondId = "d", CustomerId = "c", FactoryId = "f", Color = "D", CaratStart = 0, CaratEnd = 0 } };
            // Same factory with stone selected and equal fields gives no keys. Stone unselected
            // deletes the f row. Stone for factory g adds g and leaves the f row, which belongs to
            // another factory, untouched.
            var split = ReqToFactoryProductDiamond(new FactoryDiamondChannel { Color = "D" }, stored, "c", factory, stone);
            Assert.Equal(expected, Split(split, x => x.FactoryId));
        }

        [Fact]
        public void ProductCategoryTagSplits_AddUpdateDelete()
        {
            string cats, products;
            // Requested P1 and P2 against stored P1 and P3: P2 is added, P1 is updated with sort 5
            // against the stored 1, and P3 is deleted. The out strings list the quoted category
            // and product ids of the added then the updated rows.
            var main = GetFactoryProductMain(
                new[] { new ProductMainEntity { ProductId = "P1", CategoryId = "C1", SortCode = 5 }, new ProductMainEntity { ProductId = "P2", CategoryId = "C2" } },
                new[] { new FactoryProductMainEntity { FactoryId = "f", ProductId = "P1", SortCode = 1 }, new FactoryProductMainEntity { FactoryId = "f", ProductId = "P3" } },
                "c", "f", out cats, out products);
            Assert.Equal("Add:P2 Update:P1 Delete:P3 'C2','C1' 'P2','P1'", Split(main, x => x.ProductId) + " " + cats + " " + products);

            // A category the customer holds under another factory is not added again.
            var category = GetCategoryByFactoryProduct(
                new[] { new CategoryEntity { CategoryId = "K1", SortCode = 2 }, new CategoryEntity { CategoryId = "K2" } },
                new[] { new FactoryProductCategoryEntity { CustomerId = "c", FactoryId = "f", CategoryId = "K1", SortCode = 1 },
                        new FactoryProductCategoryEntity { CustomerId = "c", FactoryId = "g", CategoryId = "K2" },
                        new FactoryProductCategoryEntity { FactoryId = "f", CategoryId = "K3" } }, "c", "f");
            Assert.Equal("Update:K1 Delete:K3", Split(category, x => x.CategoryId));

            // A blank tag item is skipped; a new name updates.
            var tags = GetTagByFactoryProduct(
                new[] { new TagAlbumsEntity { TagItemId = " " }, new TagAlbumsEntity { TagItemId = "T1", TagItemName = "新" }, new TagAlbumsEntity { TagItemId = "T2" } },
                new[] { new FactoryProductTagEntity { CustomerId = "c", FactoryId = "f", TagItemId = "T1", TagItemName = "旧" }, new FactoryProductTagEntity { FactoryId = "f", TagItemId = "T9" } }, "c", "f");
            Assert.Equal("Add:T2 Update:T1新 Delete:T9", Split(tags, x => x.TagItemId + x.TagItemName));
        }
    }

    // C10: customers, brands, rates and addresses.
    public class RetailerCustomerTests
    {
        /// <summary>
        /// The same image prefix as the factory-link tests.
        /// </summary>
        private const string Oss = RetailerFactoryLinkTests.Oss;

        [Fact]
        public void Customer_ReadsParent_PrefixesImages_AndFindsTop()
        {
            string top = NewId(), parent = NewId(), child = NewId();
            Insert(new CustomerEntity { CustomerId = parent, FullName = "上级公司" });
            // ClassList is the comma path from the top customer down to this one. Image paths mix
            // one relative path with one absolute URL.
            Insert(new CustomerEntity { CustomerId = child, ParentId = parent, ClassList = top + "," + parent + "," + child, LegalPersonIdUrl = "C/id.png", BusinessLicenseUrl = "https://x.com/l.png", CheckMark = 1 });

            // A relative path gets the prefix, an absolute URL is kept as it is, and a missing
            // RegUrl stays null. The parent's name is looked up by ParentId.
            var reply = ResToGetCustomer(CommonMethod.GetCustomer(child));
            Assert.Equal(new[] { "上级公司", Oss + "C/id.png", "https://x.com/l.png", null }, new[] { reply.ParentFullName, reply.LegalPersonIdUrl, reply.BusinessLicenseUrl, reply.RegUrl });
            // The unset marks come back as 0 for delete and 1 for enabled.
            Assert.Equal(new[] { 1, 0, 1 }, new[] { reply.CheckMark, reply.DeleteMark, reply.EnabledMark });
            // The top id is the first entry of ClassList; an unknown customer gives null.
            Assert.Equal(new[] { top, null }, new[] { CommonMethod.GetTopCustomerId(child), CommonMethod.GetTopCustomerId(NewId()) });
            Assert.Equal("B1", ResToGetCustomerDomain(new CustomerEntity { BrandId = "B1" }).BrandId);

            var list = ResToGetListCustomer(new[] { new CustomerEntity { CustomerId = "p", FullName = "总部" }, new CustomerEntity { ParentId = "p" }, new CustomerEntity { ParentId = "x", EnabledMark = 0 } });
            // Parent names are found among the listed rows, so "p" resolves, while an unlisted
            // parent or no parent gives an empty name. An unset EnabledMark becomes 1, and an
            // explicit 0 is kept.
            Assert.Equal(new[] { "1", "1总部", "0" }, list.Select(x => x.EnabledMark + x.ParentFullName));
        }

        [Fact]
        public void TemRateBrandAddress_Defaults()
        {
            // Unlike the customer conversion, the temporary customer's image path is returned
            // without the prefix.
            var tem = ResToGetCustomerTem(new CustomerTemEntity { LegalPersonIdUrl = "C/id.png" });
            Assert.Equal("C/id.png", tem.LegalPersonIdUrl);
            Assert.Equal(0, ResToGetListCustomerTem(new[] { new CustomerTemEntity() }).Single().CheckMark);

            // Only the first rate row counts; a missing rate is 1.
            var rate = ResToGetCustomerRate(new[] { new CustomerRateEntity { CustomerRateId = "r1", Ring = 0.9m }, new CustomerRateEntity { CustomerRateId = "r2" } });
            Assert.Equal(new object[] { "r1", 0.9m, 1m }, new object[] { rate.CustomerRateId, rate.Ring, rate.Dia1000Fen });

            // A channel alias replaces its name when given. A channel without its own iPhone image
            // gets one under the static brandImage path, while an image that is set is kept.
            var brand = ResToGetBrand(new CustomerBrandEntity(), new[]
            {
                new CustomerBrandChannelEntity { ChannelId = EnumChannel.GoldId, ChannelName = "黄金", ChannelAliasName = "足金" },
                new CustomerBrandChannelEntity { ChannelId = EnumChannel.RingId, ChannelName = "戒托", ImgUrliPhone = "own.png" }
            });
            Assert.Equal(new[] { "足金", "own.png" }, new[] { brand.Channel[0].ChannelName, brand.Channel[1].ImgUrliPhone });
            Assert.StartsWith("http://static-one.example/brandImage/", brand.Channel[0].ImgUrliPhone);

            Assert.Equal(3, ResToGetListCustomerBrands(new[] { new CustomerBrandsEntity { SortCode = 3 } }).Single().SortCode);
            // An unset SortCode becomes 0, DefaultMark is kept, and a missing CreateDate is
            // returned as an empty string.
            var address = ResToGetListAddress(new[] { new CustomerAddressEntity { DefaultMark = 1 } }).Single();
            Assert.Equal(new object[] { 0, 1, "" }, new object[] { address.SortCode, address.DefaultMark, address.CreateDate });
        }
    }

    // C11: users, groups and their permissions.
    public class RetailerUserTests
    {
        private const string Oss = RetailerFactoryLinkTests.Oss;

        /// <summary>
        /// Builds one requested right for a navigation name with its list of action types.
        /// </summary>
        private static Authorize Right(string nav, params string[] actions)
        {
            return new Authorize { NavName = nav, ActionType = actions.ToList() };
        }

        [Fact]
        public void GroupAuthorize_SplitsAgainstStoredRights_AndShowsThem()
        {
            // The stored rights hold 订单 with view, 库存 with view,edit, and 用户 with view; each
            // stored ActionType is one comma-joined string.
            string group = NewId(), order = NewId();
            Insert(new CustomerAuthorizeEntity { ActionId = order, GroupId = group, NavName = "订单", ActionType = "view" });
            Insert(new CustomerAuthorizeEntity { ActionId = NewId(), GroupId = group, NavName = "库存", ActionType = "view,edit" });
            Insert(new CustomerAuthorizeEntity { ActionId = NewId(), GroupId = group, NavName = "用户", ActionType = "view" });
            var request = new CustomerGroup { GroupId = group, GroupName = "店员", Authorize = new List<Authorize> { Right("订单", "view", "edit"), Right("库存", "view", "edit"), Right("新闻", "view") } };

            // 新闻 is new and is added. 订单 changes from view to view,edit and is updated with its
            // stored ActionId kept. 库存 is equal and does not appear. 用户 is not requested and is
            // deleted.
            var split = ReqToCustomerAuthorize(request, new CustomerAuthorizeBLL().GetList(group), group);
            Assert.Equal("Add:新闻 Update:订单view,edit" + order + " Delete:用户", RetailerFactoryLinkTests.Split(split, x => x.NavName + (x.NavName == "订单" ? x.ActionType + x.ActionId : "")));
            Assert.Equal(group + "店员", ReqToCustomerGroup(request).GroupId + ReqToCustomerGroup(request).GroupName);

            var reply = ResToGetCustomerGroup(new CustomerGroupEntity { GroupId = group });
            // The reply reads the stored rights by group and splits each ActionType back into a
            // list on the commas.
            Assert.Equal(new[] { "库存view,edit", "用户view", "订单view" }, reply.Authorize.Select(a => a.NavName + string.Join(",", a.ActionType)));
            Assert.Equal(0, ResToGetListCustomerGroup(new[] { new CustomerGroupEntity { GroupId = group } }).Single().IsSys);
        }

        [Fact]
        public void Users_AvatarPerDevice_GroupNames_Requests_AndSysMarks()
        {
            string user = NewId(), factoryUser = NewId();
            Insert(new CustomerContactEntity { CustomerContactId = user, Avatar = "U/a.png", IsSys = 1, UserPassword = "pw" });
            Insert(new UserContactEntity { UserContactId = factoryUser, SysMark = 1 });
            var stored = new CustomerContactBLL().GetEntity(user);
            // The expected avatar for device 0: the prefix plus a resize suffix with width 150.
            string small = Oss + "U/a.png?x-oss-process=image/resize,w_150";

            // The OMS device gets the width-1000 version of the same avatar.
            Assert.Equal(Oss + "U/a.png?x-oss-process=image/resize,w_1000", ResToGetUser(stored, (int)DeviceType.OMS).Avatar);
            // An absolute avatar URL is kept unchanged, and GroupName comes from the group whose
            // GroupId matches.
            var list = ResToGetUserList(new[] { stored, new CustomerContactEntity { Avatar = "https://a.com/b.png", GroupId = "g" } }, new[] { new CustomerGroupEntity { GroupId = "g", GroupName = "店长" } }, 0);
            Assert.Equal(new[] { small, "https://a.com/b.png店长" }, list.Select(x => x.Avatar + x.GroupName));
            // With no groups passed, GroupName is an empty string rather than null.
            var contact = ResToCustomerContact(stored, null, 0);
            Assert.Equal(new object[] { small, "", 1 }, new object[] { contact.Avatar, contact.GroupName, contact.IsSys });
            // The stored password is never sent back.
            Assert.Equal(new string[] { null, null }, new[] { ResToGetUser(stored, 0).UserPassword, contact.UserPassword });

            // A request avatar loses the storage host; only a new user gets the customer.
            var add = ReqToCustomerContact(new ReqClientUserEntity { manageId = "c", Avatar = "https://storage.example/U/a.png" });
            // An edit leaves CustomerId null even when manageId is set, while the contact fields
            // are copied across.
            var edit = ReqToCustomerContact(new ReqClientEditUserEntity { manageId = "c", CustomerContactId = "u1", CustomerContact = new CustomerContact { Hobby = "茶" } });
            Assert.Equal(new object[] { "c", "U/a.png", 1, null, "茶" }, new object[] { add.CustomerId, add.Avatar, add.EnabledMark, edit.CustomerId, edit.Hobby });
            // An edit with no CustomerContact object still copies the marks and leaves Contact
            // null.
            var marksOnly = ReqToCustomerContact(new ReqClientEditUserEntity { CustomerContactId = "u1", CheckMark = 1 });
            Assert.Equal(new object[] { 1, null }, new object[] { marksOnly.CheckMark, marksOnly.Contact });
            // The sys checks return 1 for a stored IsSys or SysMark of 1, and 0 for an id with no
            // row.
            Assert.Equal(new[] { 1, 1, 0, 0 }, new[] { CommonMethod.GetCustomerSysById(user), CommonMethod.GetFactorySysById(factoryUser), CommonMethod.GetCustomerSysById(NewId()), CommonMethod.GetFactorySysById(NewId()) });
        }
    }

    // C12: news.
    public class RetailerNewsTests
    {
        [Fact]
        public void News_RequestToRecordAndBack()
        {
            // A converted news item gets TypeId 2, and its text ReleaseTime is parsed into a
            // DateTime.
            var news = ReqToNews(new News { FullHead = "上新", ReleaseTime = "2024-03-01 10:00:00", SortCode = 4 });
            Assert.Equal(new object[] { 2, new DateTime(2024, 3, 1, 10, 0, 0), 4 }, new object[] { news.TypeId, news.ReleaseTime, news.SortCode });
            // A given NewsId is kept, and a date-only ReleaseTime also parses.
            Assert.Equal("n1", ReqToNews(new News { NewsId = "n1", ReleaseTime = "2024-03-01" }).NewsId);

            var reply = ResToGetNews(news);
            // PV defaults to 0 and EnabledMark to 1, and ReleaseTime is formatted back with
            // seconds.
            Assert.Equal(new object[] { "上新", 2, 0, 1, "2024-03-01 10:00:00" }, new object[] { reply.FullHead, reply.TypeId, reply.PV, reply.EnabledMark, reply.ReleaseTime });
            var list = ResToGetListNews(new[] { news, new NewsEntity { EnabledMark = 0 } });
            // A missing ReleaseTime becomes an empty string, and an explicit EnabledMark of 0 is
            // kept.
            Assert.Equal(new[] { "1:2024-03-01 10:00:00", "0:" }, list.Select(x => x.EnabledMark + ":" + x.ReleaseTime));
        }
    }

    // C13: new-product activities and their entries.
    public class RetailerActivityTests
    {
        private const string Oss = RetailerFactoryLinkTests.Oss;

        [Fact]
        public void Activities_EntriesWithAvatarAlbumsAndCode()
        {
            // The first entry's product has a creator, an album image and a code; the second entry
            // points at a product with none of these.
            string activity = NewId(), product = NewId(), user = NewId(), entry = NewId();
            Insert(new UserContactEntity { UserContactId = user, Avatar = "U/f.png" });
            Insert(new ProductMainEntity { ProductId = product, CreateUserId = user });
            Insert(new ImageAlbumsEntity { ImageAlbumsId = NewId(), ProductId = product, OriginalPath = "P/1.jpg" });
            Insert(new ActivityNewProductEntryEntity { NewProductEntryId = entry, NewProductId = activity, ProductId = product, ImgUrl = "A/1.jpg", SortCode = 1 });
            Insert(new ActivityNewProductEntryEntity { NewProductEntryId = NewId(), NewProductId = activity, ProductId = NewId(), ImgUrl = "https://cdn.com/2.jpg", SortCode = 2 });
            Insert(new ActivityCodeEntity { CodeId = NewId(), ValueId = entry, CodeNo = "X123" });

            // Entries are loaded by the activity id. The avatar comes from the product creator's
            // contact, with the prefix added. An entry without such a creator gets the default
            // avatar. A relative ImgUrl is prefixed and an absolute one is kept. CodeNo comes from
            // the code row whose ValueId is the entry id, otherwise it is empty.
            var reply = ResToGetListActivityNewProductB(new[] { new ActivityNewProductEntity { NewProductId = activity } }).Single();
            Assert.Equal(new[] { Oss + "U/f.png " + Oss + "A/1.jpg X123", "https://oss-manage.example/Common/defaultAvatar.png https://cdn.com/2.jpg " }, reply.NewProductEntry.Select(e => e.Avatar + " " + e.ImgUrl + " " + e.CodeNo));
            // Album paths get the prefix plus the width-1000 resize suffix.
            Assert.Equal(Oss + "P/1.jpg?x-oss-process=image/resize,w_1000", reply.NewProductEntry[0].ImageAlbums.Single().OriginalPath);

            // The single-entry conversion does the same avatar and code lookups as the list.
            var one = ResToGetActivityNewProductEntry(new ActivityNewProductEntryEntity { NewProductEntryId = entry, ProductId = product, ImgUrl = "A/1.jpg" });
            Assert.Equal(new[] { Oss + "U/f.png", "X123" }, new[] { one.Avatar, one.CodeNo });

            // Unset marks become 1 for enabled and 0 for deleted; OpenDate is formatted with
            // seconds, and a missing CreateDate becomes an empty string.
            var item = ResToGetListActivityNewProduct(new[] { new ActivityNewProductEntity { OpenDate = new DateTime(2024, 1, 2) } }).Single();
            Assert.Equal(new object[] { 1, 0, "2024-01-02 00:00:00", "" }, new object[] { item.EnabledMark, item.DeleteMark, item.OpenDate, item.CreateDate });
        }
    }
}
