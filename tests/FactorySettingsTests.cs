/*
 * Exercises FactoryConvert, which maps factory request and response objects to and from stored
 * entities, in four xUnit classes: user contacts, product edits, factory setting lists, and base
 * data lookups. Many tests first store rows through the shared Insert and NewId helpers. Converter
 * methods that take only a factory id then read those rows back by that id, and a fresh id per
 * test keeps other tests' rows out of the results. The comparison methods return dictionaries
 * keyed by OperationType, and the tests check which ids land under Add, Modify and Delete and
 * which sort codes each carries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LeaRun.Application.Busines.FactoryManage;
using LeaRun.Application.Entity.FactoryManage;
using LeaRun.Application.Entity.ProductManage;
using LeaRun.Application.WCF.Entity.FactoryBase;
using LeaRun.Application.WCF.Entity.FactoryUser;
using Xunit;
using Op = LeaRun.Application.Code.OperationType;
using static EVRADOR.ConvertObject.Tests.TestSupport;

namespace EVRADOR.ConvertObject.Tests.FactorySettings
{
    // F1: factory users.
    public class FactoryUserTests
    {
        /// <summary>
        /// Round-trips one user: request to entity, into the store, read back through
        /// UserContactBLL, then mapped to the three response shapes.
        /// </summary>
        [Fact]
        public void StoredUserShowsWithFactoryNameAvatarAndDate()
        {
            // The factory row is stored first so the response mapping can find its full name
            // through the user's FactoryId.
            string factoryId = Insert(new ManufacturersEntity { FactoryId = NewId(), FullName = "金坊" }).FactoryId;
            UserContactEntity user = FactoryConvert.ReqToUserContact(new FactoryUserEntity
            {
                userName = "zhang", userPassword = "pw", contact = "张三", gender = 1, mobile = "13800000000",
                avatar = "https://oss-bucket.example/avatar/a.png"
            });
            // The request here carries no key, factory link or date, so the test supplies them;
            // the fixed creation time makes the formatted date checkable below.
            user.UserContactId = NewId();
            user.FactoryId = factoryId;
            user.CreateDate = new DateTime(2024, 5, 6, 7, 8, 9);
            Insert(user);
            // Reading back through UserContactBLL checks the mapping on what the store returns,
            // not only on the in-memory object.
            var stored = new UserContactBLL().GetEntity(user.UserContactId);

            var res = FactoryConvert.ResToUserContact(stored);
            // The request side stores only the storage key (see the theory below), so
            // ResToUserContact must put the host back in front to return the same full address
            // that was sent in.
            Assert.Equal(new[] { "金坊", "zhang", "张三", "https://oss-bucket.example/avatar/a.png" },
                new[] { res.factoryFullName, res.userName, res.contact, res.avatar });
            // createDate is formatted as year-month-day and 24-hour time, with zero-padded fields
            // and a space between date and time.
            Assert.Equal("2024-05-06 07:08:09", Assert.Single(FactoryConvert.ResToGetUserList(new[] { stored })).createDate);
            var one = FactoryConvert.ResToGetUser(stored);
            Assert.Equal(new[] { "13800000000", "2024-05-06 07:08:09", res.avatar }, new[] { one.mobile, one.createDate, one.avatar });
            // Neither response shape echoes the password, even though one was stored.
            Assert.Equal(new string[] { null, null }, new[] { res.userPassword, one.userPassword });
        }

        /// <summary>
        /// The storage key is the path after the host, whichever host it came from; an empty avatar
        /// stays empty instead of becoming null.
        /// </summary>
        [Theory]
        [InlineData("https://oss-bucket.example/u/a.png", "u/a.png")]
        [InlineData("https://img-cdn.example/u/a.png", "u/a.png")]
        [InlineData("", "")]
        public void RequestStoresAvatarAsStorageKey(string avatar, string expected)
        {
            Assert.Equal(expected, FactoryConvert.ReqToUserContact(new FactoryUserEntity { avatar = avatar }).Avatar);
        }

        [Fact]
        public void BlankIdNameAndPasswordAreLeftUnset()
        {
            // Empty or whitespace-only id, name and password are left null rather than copied,
            // while other text such as contact is copied as given.
            UserContactEntity user = FactoryConvert.ReqToUserContact(new FactoryUserEntity { userContactId = " ", userName = "", userPassword = " ", contact = "c" });
            Assert.Equal(new string[] { null, null, null, "c" }, new[] { user.UserContactId, user.UserName, user.UserPassword, user.Contact });
        }

        [Fact]
        public void UnknownFactoryAndEmptyValuesGiveDefaults()
        {
            // FactoryId points at a factory that was never stored, and every other field is left
            // at its default.
            UserContactEntity user = new UserContactEntity { FactoryId = NewId() };
            var res = FactoryConvert.ResToUserContact(user);
            // A missing factory gives an empty full name, not null; a null avatar stays null
            // instead of getting a host prefix.
            Assert.Equal("", res.factoryFullName);
            Assert.Equal(0, res.gender);
            Assert.Null(res.avatar);
            // An empty input list gives null, not an empty list.
            Assert.Null(FactoryConvert.ResToGetUserList(new UserContactEntity[0]));
        }
    }

    // F2: editing products, albums and stock.
    public class FactoryProductEditTests
    {
        [Fact]
        public void NewProductGetsKeyDefaultsAlbumsAndTags()
        {
            // The second tag id is whitespace only and should be skipped.
            addproduct req = new addproduct
            {
                title = "戒指", fee = 12.5m, imageAlbums = new List<string> { "a.jpg", "b.jpg" },
                tagAlbums = new List<string> { "t1", " " }
            };
            // The second argument is the goods number assigned to the new product.
            ProductMainEntity product = FactoryConvert.ReqToProductMain(req, "G001");
            Assert.NotNull(product.CreateDate);
            // New products default to sort code 99 with new and fine marks 0.
            Assert.Equal(new object[] { "G001", "戒指", 12.5m, 99, 0, 0 },
                new object[] { product.GoodsNo, product.Title, product.Fee, product.SortCode, product.NewMark, product.FineMark });

            // Album rows link to the product through productId, so the generated key is copied
            // back into the request before building them.
            req.productId = product.ProductId;
            var images = FactoryConvert.ReqToImageAlbums(req);
            // Sort codes follow list order starting at 1, and a request with no album list gives
            // null.
            Assert.Equal(new[] { "a.jpg:1", "b.jpg:2" }, images.Select(i => i.OriginalPath + ":" + i.SortCode));
            Assert.Null(FactoryConvert.ReqToImageAlbums(new addproduct()));

            // The whitespace entry is skipped, t1 takes its name from the given tag items, and the
            // error text is empty because every id was found.
            var tags = FactoryConvert.ReqToTagAlbums(req, new[] { new TagItemEntity { TagItemId = "t1", TagItemName = "18K" } }, out string error);
            Assert.Equal("", error);
            Assert.Equal("18K", Assert.Single(tags[Op.Add]).TagItemName);
        }

        [Fact]
        public void EditedProductKeepsItsKeyAndGoodsNo()
        {
            // With productId set the product is an edit: the key is kept, ModifyDate is set, and
            // the empty goods number is not applied, so GoodsNo stays null.
            ProductMainEntity product = FactoryConvert.ReqToProductMain(new addproduct { productId = "p1" }, "");
            Assert.Equal("p1", product.ProductId);
            Assert.NotNull(product.ModifyDate);
            Assert.Null(product.GoodsNo);
        }

        [Theory]
        [InlineData(1, "新", "新")]
        [InlineData(0, " ", null)]
        public void BatchEditMarksDeletionAndSetsOnlyGivenText(int deleteMark, string title, string expectedTitle)
        {
            // One entity is built per product id, each carrying the same batch fields.
            var list = FactoryConvert.ReqToBatchProduct(new ReqFactoryBatchProductEntity
            {
                productIds = new List<string> { "p1", "p2" }, deleteMark = deleteMark, title = title
            });
            Assert.Equal(new[] { "p1", "p2" }, list.Select(p => p.ProductId));
            // deleteMark 1 sets DeleteMark to 1 and stamps DeleteDate; 0 leaves both null; a
            // whitespace title is left null, so only given text is set.
            Assert.All(list, p =>
            {
                Assert.Equal(expectedTitle, p.Title);
                Assert.Equal(deleteMark == 1, p.DeleteDate.HasValue);
                Assert.Equal(deleteMark == 1 ? 1 : (int?)null, p.DeleteMark);
            });
        }

        [Fact]
        public void ImageAlbumsSplitIntoAddReorderAndDelete()
        {
            // Stored albums are a:0, b:1, c:2, keyed and matched by path.
            List<ImageAlbumsEntity> stored = new[] { "a", "b", "c" }
                .Select((p, i) => new ImageAlbumsEntity { ImageAlbumsId = p, OriginalPath = p, SortCode = i }).ToList();
            // Requested order b, a, d gets 0-based positions 0, 1, 2, unlike ReqToImageAlbums,
            // which starts at 1. Known paths go to Modify with their new position, d goes to Add
            // with 2, and c, which was not requested, goes to Delete.
            var split = FactoryConvert.CompareImageAlbums(new addproduct { productId = "p", imageAlbums = new List<string> { "b", "a", "d" } }, stored);
            Assert.Equal(new[] { "d:2" }, split[Op.Add].Select(i => i.OriginalPath + ":" + i.SortCode));
            Assert.Equal(new[] { "b:0", "a:1" }, split[Op.Modify].Select(i => i.OriginalPath + ":" + i.SortCode));
            Assert.Equal("c", Assert.Single(split[Op.Delete]).OriginalPath);

            // With no album list there is no Add or Modify key at all, and all three stored albums
            // go to Delete.
            var none = FactoryConvert.CompareImageAlbums(new addproduct(), stored);
            Assert.Equal(Op.Delete, Assert.Single(none).Key);
            Assert.Equal(3, none[Op.Delete].Count);
        }

        [Fact]
        public void TagAlbumsSplitIntoAddAndDeleteAndNameUnknownTags()
        {
            // Stored t1 and t2; only t3 is a known tag item.
            TagAlbumsEntity[] stored = { new TagAlbumsEntity { TagItemId = "t1" }, new TagAlbumsEntity { TagItemId = "t2" } };
            TagItemEntity[] items = { new TagItemEntity { TagItemId = "t3", TagItemName = "镶嵌" } };
            // t1 is both stored and requested, so it is in neither bucket. t3 is added with its
            // name. t9 is added with an empty name and reported in the error text. t2 was not
            // requested, so it is deleted.
            var split = FactoryConvert.CompareTagAlbums(new addproduct { productId = "p", tagAlbums = new List<string> { "t1", "t3", "t9" } }, stored, items, out string error);
            Assert.Equal(new[] { "t3:镶嵌", "t9:" }, split[Op.Add].Select(t => t.TagItemId + ":" + t.TagItemName));
            Assert.Equal("t2", Assert.Single(split[Op.Delete]).TagItemId);
            Assert.Equal("标签[t9]不存在，", error);

            // With no tag list every stored tag is deleted and the result has no Add key.
            var none = FactoryConvert.CompareTagAlbums(new addproduct(), stored, items, out error);
            Assert.Equal(2, none[Op.Delete].Count);
            Assert.False(none.ContainsKey(Op.Add));
        }

        [Fact]
        public void UnknownTagInNewProductIsReported()
        {
            // An unknown id is reported the same way for a new product.
            FactoryConvert.ReqToTagAlbums(new addproduct { tagAlbums = new List<string> { "t9" } }, new TagItemEntity[0], out string error);
            Assert.Equal("标签[t9]不存在，", error);
            // With no tag list ReqToTagAlbums returns an empty collection, unlike
            // ReqToImageAlbums, which returns null.
            Assert.Empty(FactoryConvert.ReqToTagAlbums(new addproduct(), new TagItemEntity[0], out error));
        }

        [Fact]
        public void StockEditGivesOneTemporaryRowPerGoodsNo()
        {
            // Builds one row per stock entry, with FactoryId taken from manageId; a zero quantity
            // is still kept as a row.
            var rows = FactoryConvert.ReqToEditProductStock(new ReqFactoryEditProductStockEntity
            {
                manageId = "f", Stock = new List<EditStock> { new EditStock { GoodsNo = "G1", StockQuantity = 5 }, new EditStock { GoodsNo = "G2", StockQuantity = 0 } }
            });
            Assert.Equal(new[] { "f:G1:5", "f:G2:0" }, rows.Select(r => r.FactoryId + ":" + r.GoodsNo + ":" + r.StockQuantity));
            // A null request gives an empty result rather than throwing.
            Assert.Empty(FactoryConvert.ReqToEditProductStock(null));
        }
    }

    // F3: the factory's settings compared with the stored rows.
    public class FactorySettingsEditTests
    {
        /// <summary>
        /// Flattens each bucket to "id:sort" strings so the five setting types can be compared the
        /// same way.
        /// </summary>
        private static Dictionary<Op, string[]> Split<T>(Dictionary<Op, List<T>> d, Func<T, string> id, Func<T, int?> sort)
        {
            return d.ToDictionary(k => k.Key, k => k.Value.Select(v => id(v) + ":" + sort(v)).ToArray());
        }

        // Stores keep:1, move:2, drop:3 for a fresh factory and asks for keep:1, move:5, add:4.
        private static Dictionary<Op, string[]> Compare(string kind)
        {
            // A fresh factory id means the converter, which reads the stored rows itself from this
            // id, sees only the three rows inserted below.
            string f = NewId();
            var stored = new[] { ("keep", 1), ("move", 2), ("drop", 3) };
            var req = new[] { ("keep", 1), ("move", 5), ("add", 4) };
            // Each case stores rows of one setting type and calls its matching converter; the
            // default case covers main stones.
            switch (kind)
            {
                case "channel":
                    foreach (var (id, s) in stored) Insert(new ProductChannelEntity { ProductChannelId = NewId(), FactoryId = f, ChannelId = id, SortCode = s });
                    return Split(FactoryConvert.ReqToChannel(req.Select(r => new channel { channelId = r.Item1, sortCode = r.Item2 }).ToList(), f), e => e.ChannelId, e => e.SortCode);
                case "category":
                    foreach (var (id, s) in stored) Insert(new ProductCategoryEntity { ProductCategoryId = NewId(), FactoryId = f, CategoryId = id, SortCode = s });
                    return Split(FactoryConvert.ReqToCategory(req.Select(r => new category { categoryId = r.Item1, sortCode = r.Item2 }).ToList(), f), e => e.CategoryId, e => e.SortCode);
                case "tag":
                    foreach (var (id, s) in stored) Insert(new ProductTagEntity { ProductTagId = NewId(), FactoryId = f, TagId = id, SortCode = s });
                    return Split(FactoryConvert.ReqToTag(req.Select(r => new tag { tagId = r.Item1, sortCode = r.Item2 }).ToList(), f), e => e.TagId, e => e.SortCode);
                case "tagItem":
                    foreach (var (id, s) in stored) Insert(new ProductTagItemEntity { ProductTagItemId = NewId(), FactoryId = f, TagItemId = id, SortCode = s });
                    return Split(FactoryConvert.ReqToTagItem(req.Select(r => new tagItem { tagItemId = r.Item1, sortCode = r.Item2 }).ToList(), f), e => e.TagItemId, e => e.SortCode);
                default:
                    foreach (var (id, s) in stored) Insert(new ProductMainStoneEntity { ProductMainStoneId = NewId(), FactoryId = f, MainStoneId = id, SortCode = s });
                    return Split(FactoryConvert.ReqToMainStone(req.Select(r => new mainStone { mainStoneId = r.Item1, sortCode = r.Item2 }).ToList(), f), e => e.MainStoneId, e => e.SortCode);
            }
        }

        [Theory]
        [InlineData("channel")]
        [InlineData("category")]
        [InlineData("tag")]
        [InlineData("tagItem")]
        [InlineData("mainStone")]
        public void SettingsSplitIntoAddModifyDeleteAgainstStoredRows(string kind)
        {
            // keep has the same sort in both lists, so it is in no bucket. move changes from 2 to
            // 5 and goes to Modify with the requested 5. add goes to Add with 4. drop goes to
            // Delete with its stored 3.
            var split = Compare(kind);
            Assert.Equal(new[] { "add:4" }, split[Op.Add]);
            Assert.Equal(new[] { "move:5" }, split[Op.Modify]);
            Assert.Equal(new[] { "drop:3" }, split[Op.Delete]);
        }

        [Fact]
        public void GoldTypesModifyEveryKeptRowAndZeroTheAutomaticPrice()
        {
            // The stored keep row has price 300, and the drop row has no price.
            string f = NewId();
            Insert(new ProductGoldTypeItemEntity { ProductGoldTypeItemId = NewId(), FactoryId = f, GoldTypeItemId = "keep", Price = 300m });
            Insert(new ProductGoldTypeItemEntity { ProductGoldTypeItemId = NewId(), FactoryId = f, GoldTypeItemId = "drop" });
            // Unlike the other settings, a gold type that is both stored and requested goes to
            // Modify even when unchanged.
            var split = FactoryConvert.ReqToGoldTypeItem(new List<goldTypeBase>
            {
                new goldTypeBase { goldTypeItemId = "keep", autoExecGoldPriceMark = 1, price = 300m },
                new goldTypeBase { goldTypeItemId = "fixed", autoExecGoldPriceMark = 0, price = 5m },
                new goldTypeBase { goldTypeItemId = "auto", autoExecGoldPriceMark = 1, price = 9m }
            }, f);
            // Added rows with autoExecGoldPriceMark 1 get price 0 (auto: 9 becomes 0), while mark
            // 0 keeps the given price (fixed stays 5).
            Assert.Equal(new[] { "fixed:5", "auto:0" }, split[Op.Add].Select(e => e.GoldTypeItemId + ":" + e.Price.Value.ToString("0")));
            // The same rule zeroes the kept row: keep is sent with mark 1 and 300, so its Modify
            // price is 0.
            Assert.Equal("keep:0", split[Op.Modify].Select(e => e.GoldTypeItemId + ":" + e.Price.Value.ToString("0")).Single());
            Assert.Equal("drop", Assert.Single(split[Op.Delete]).GoldTypeItemId);
        }

        [Theory]
        [InlineData(null)]
        [InlineData("c1")]
        public void CounterIsCreatedOrModified(string counterId)
        {
            // FactoryId comes from manageId and CreateUserId from userId whether the counter is
            // new or edited.
            CounterEntity counter = FactoryConvert.ReqToCounter(new ReqFactoryCounterEntity
            {
                counterId = counterId, manageId = "f", userId = "u", deleteMark = 1, counter = new counter { counterName = "一号柜", sortCode = 2 }
            });
            Assert.Equal(new object[] { "f", "一号柜", 2, "u", 1 }, new object[] { counter.FactoryId, counter.CounterName, counter.SortCode, counter.CreateUserId, counter.DeleteMark });
            // When no id is given, a new key is generated, so this only proves that a given id is
            // kept.
            Assert.Equal(counterId ?? counter.CounterId, counter.CounterId);
            // A new counter gets CreateDate; an edited one gets ModifyDate.
            Assert.NotNull(counterId == null ? counter.CreateDate : counter.ModifyDate);
        }
    }

    // F4: the factory's base data and the full lists.
    public class FactoryBaseDataTests
    {
        // A gold type with one item (list price 400), chosen by the factory at its own price 350.
        private static string GoldItem(string factoryId, int autoMark, bool withParent)
        {
            // With withParent false the item points at a gold type id that has no row, which the
            // throwing test relies on.
            string typeId = NewId(), itemId = NewId();
            if (withParent) Insert(new GoldTypeEntity { GoldTypeId = typeId, GoldTypeName = "K金" });
            Insert(new GoldTypeItemEntity { GoldTypeItemId = itemId, GoldTypeId = typeId, GoldTypeItemName = "18K", Price = 400m });
            Insert(new ProductGoldTypeItemEntity { ProductGoldTypeItemId = NewId(), FactoryId = factoryId, GoldTypeItemId = itemId, Price = 350m, AutoExecGoldPriceMark = autoMark });
            return typeId;
        }

        [Fact]
        public void FactoryBaseGathersTheChosenSettingsWithTheirNames()
        {
            // Each setting is stored both as a list row and as the factory's choice; some choices
            // point at missing ids, and some list rows are not chosen.
            string f = NewId(), ch = NewId(), cat = NewId(), tagId = NewId(), item = NewId(), stone = NewId();
            Insert(new ChannelEntity { ChannelId = ch, ChannelName = "素金" });
            Insert(new ProductChannelEntity { ProductChannelId = NewId(), FactoryId = f, ChannelId = ch });
            Insert(new CategoryEntity { CategoryId = cat, CategoryName = "戒指", ParentId = "0" });
            Insert(new ProductCategoryEntity { ProductCategoryId = NewId(), FactoryId = f, CategoryId = cat });
            // This category choice has no category row and must not appear in the result.
            Insert(new ProductCategoryEntity { ProductCategoryId = NewId(), FactoryId = f, CategoryId = NewId() });
            GoldItem(f, 0, true);
            Insert(new TagEntity { TagId = tagId, FactoryId = f, TagName = "风格" });
            Insert(new TagItemEntity { TagItemId = item, TagId = tagId, TagItemName = "简约" });
            // This item belongs to the chosen tag but is not chosen itself, so it is left out.
            Insert(new TagItemEntity { TagItemId = NewId(), TagId = tagId, TagItemName = "未选" });
            Insert(new ProductTagItemEntity { ProductTagItemId = NewId(), FactoryId = f, TagItemId = item, SortCode = 5 });
            Insert(new CounterEntity { CounterId = NewId(), FactoryId = f, CounterName = "一号柜" });
            // The counter with DeleteMark 1 is left out of the result.
            Insert(new CounterEntity { CounterId = NewId(), FactoryId = f, CounterName = "已删", DeleteMark = 1 });
            Insert(new MainStoneEntity { MainStoneId = stone, MainStoneName = "钻石" });
            Insert(new ProductMainStoneEntity { ProductMainStoneId = NewId(), FactoryId = f, MainStoneId = stone, SortCode = 4 });

            var res = FactoryConvert.ResToFactoryBase(f);
            Assert.Equal("素金", Assert.Single(res.channel).channelName);
            // The category's parentId is carried over as stored.
            Assert.Equal("戒指:0", res.category.Select(c => c.categoryName + ":" + c.parentId).Single());
            goldTypeItem g = Assert.Single(Assert.Single(res.goldType).goldTypeItem);
            Assert.Equal("18K", g.goldTypeItemName);
            // autoMark is 0 here, so the factory's own 350 is reported rather than the list price
            // 400.
            Assert.Equal(350m, g.price);
            tag t = Assert.Single(res.tag);
            Assert.Equal("风格", t.tagName);
            // The item's sort code comes from the factory's choice row (5), not from the item row.
            Assert.Equal(new[] { "简约:5" }, t.tagItem.Select(i => i.tagItemName + ":" + i.sortCode));
            Assert.Equal("一号柜", Assert.Single(res.counter).counterName);
            Assert.Equal("钻石:4", res.mainStone.Select(m => m.mainStoneName + ":" + m.sortCode).Single());
        }

        [Theory]
        [InlineData(1, 400)]
        [InlineData(0, 350)]
        public void GoldPriceComesFromTheListWhenAutomatic(int autoMark, int expected)
        {
            string f = NewId();
            GoldItem(f, autoMark, true);
            // Mark 1 reports the list price 400; mark 0 reports the factory's price 350.
            Assert.Equal((decimal?)expected, Assert.Single(Assert.Single(FactoryConvert.ResToGoldType(f)).goldTypeItem).price);
        }

        [Fact]
        public void MissingParentGoldTypeThrows()
        {
            string f = NewId();
            string typeId = GoldItem(f, 0, false);
            // A chosen item whose gold type is missing raises a plain Exception whose message
            // contains that gold type id.
            Exception ex = Assert.Throws<Exception>(() => FactoryConvert.ResToGoldType(f));
            Assert.Contains(typeId, ex.Message);
        }

        [Fact]
        public void TagsChosenWholeListAllTheirItemsInOrder()
        {
            // Tag a is named B with sort 2, and tag b is named A with sort 1, so ordering by name
            // and by sort code agree.
            string f = NewId(), a = NewId(), b = NewId();
            Insert(new TagEntity { TagId = a, FactoryId = f, TagName = "B", SortCode = 2 });
            Insert(new TagEntity { TagId = b, FactoryId = f, TagName = "A", SortCode = 1 });
            Insert(new TagItemEntity { TagItemId = NewId(), TagId = a, TagItemName = "x" });
            Insert(new ProductTagEntity { ProductTagId = NewId(), FactoryId = f, TagId = a });
            Insert(new ProductTagEntity { ProductTagId = NewId(), FactoryId = f, TagId = b });
            // This chosen tag id has no tag row and must be dropped.
            Insert(new ProductTagEntity { ProductTagId = NewId(), FactoryId = f, TagId = NewId() });

            var tags = FactoryConvert.ResToTag(f);
            // Tags come out by SortCode, A (1) then B (2), and the chosen unknown id is absent.
            Assert.Equal(new[] { "A", "B" }, tags.Select(t => t.tagName));
            // The item x stores no sort code yet is reported with sortCode 1.
            Assert.Equal(new[] { "x:1" }, tags[1].tagItem.Select(i => i.tagItemName + ":" + i.sortCode));
            Assert.Empty(tags[0].tagItem);

            var all = FactoryConvert.ResToTagAll(f);
            // ResToTagAll gives the same order, with item counts 0 for A and 1 for B.
            Assert.Equal(new[] { "A:0", "B:1" }, all.Select(t => t.TagName + ":" + t.TagItem.Count));
        }

        [Fact]
        public void FullListsOfGoldTypesClassificationsAndMainStones()
        {
            string typeId = NewId(), classId = NewId();
            Insert(new GoldTypeEntity { GoldTypeId = typeId, GoldTypeName = "铂金", SortCode = 7 });
            Insert(new GoldTypeItemEntity { GoldTypeItemId = NewId(), GoldTypeId = typeId, GoldTypeItemName = "PT950", SortCode = 3 });
            Insert(new ClassificationEntity { ClassificationId = classId, ClassificationName = "婚嫁" });

            // These lists are not tied to a factory, and rows from other tests share them, so each
            // check picks its own row by id.
            var gold = FactoryConvert.ResToGoldTypeAll().Single(g => g.GoldTypeId == typeId);
            Assert.Equal(7, gold.SortCode);
            Assert.Equal("PT950:3", gold.GoldTypeItem.Select(i => i.GoldTypeItemName + ":" + i.SortCode).Single());
            var cls = FactoryConvert.ResToClassificationAll().Single(c => c.ClassificationId == classId);
            // A classification stored without a sort code comes out with 0.
            Assert.Equal("婚嫁:0", cls.ClassificationName + ":" + cls.Sortcode);
            // ResToGetMainStoneList maps only the entities passed in; an unset SortCode comes out
            // 0.
            var stones = FactoryConvert.ResToGetMainStoneList(new[] { new MainStoneEntity { MainStoneId = "m", MainStoneName = "红宝石" } });
            Assert.Equal("红宝石:0", stones.Select(s => s.MainStoneName + ":" + s.SortCode).Single());
        }
    }
}
