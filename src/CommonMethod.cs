/*
 * Helpers for the client service that normalise paging, format dates and exceptions, look up
 * factory and customer records, check channel opening hours, and build cache keys, order numbers
 * and ids. They also send SMS and push notifications and save a customer's reference to a
 * factory's product settings. The saving path converts the request through ClientConvert and loads
 * the existing channel, gold-type and diamond rows. It then hands the three add/update/delete sets
 * to one FactoryContactBLL.Save call. Two static lock objects are the only shared state: one
 * spaces out id generation, the other guards the static AliyunPush settings.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading;
using LeaRun.Application.Busines.CustomerManage;
using LeaRun.Application.Busines.FactoryManage;
using LeaRun.Application.Busines.MessageManage;
using LeaRun.Application.Code;
using LeaRun.Application.Entity.CustomerManage;
using LeaRun.Application.Entity.FactoryManage;
using LeaRun.Application.WCF.Entity;
using LeaRun.Application.WCF.Entity.Client;
using LeaRun.Application.WCF.Entity.ClientUser;
using LeaRun.Util;
using LeaRun.Util.WebControl;
using EVRADOR.Aliyun;

namespace EVRADOR.ConvertObject
{
    public class CommonMethod
    {
        /// <summary>
        /// Serialises GetNewId, so only one caller reads the clock at a time.
        /// </summary>
        private static object IdLock = new object();
        /// <summary>
        /// Guards the static AliyunPush fields in SendMsg.
        /// </summary>
        private static object PushLock = new object();

        /// <summary>
        /// Delegate types matching the private list readers below, so a read can be started with
        /// BeginInvoke and collected later with EndInvoke.
        /// </summary>
        private delegate IEnumerable<FactoryProductCategoryEntity> CategoryDelegate(string CustomerId, string FactoryId);
        private delegate IEnumerable<FactoryProductChannelEntity> ChannelDelegate(string CustomerId, string FactoryId = null);
        private delegate IEnumerable<FactoryProductDiamondEntity> DiamondDelegate(string CustomerId, string FactoryId);
        private delegate IEnumerable<FactoryProductGoldTypeItemEntity> GoldTypeItemDelegate(string CustomerId, string FactoryId = null);
        private delegate IEnumerable<FactoryProductMainEntity> ProductMainDelegate(string CustomerId, string FactoryId);
        private delegate IEnumerable<FactoryProductTagEntity> TagDelegate(string CustomerId, string FactoryId);

        /// <summary>
        /// 分页参数转换
        /// </summary>
        public static Pagination ComparePage(pagination pagination)
        {
            Pagination result = new Pagination();
            // A page of 0 becomes 1. Any other value, negative ones included, is passed through
            // unchanged.
            if (pagination.page == 0)
            {
                result.page = 1;
            }
            else
            {
                result.page = pagination.page;
            }
            // Requests above 5000 rows fall back to 100, so 6000 gives 100 while 5000 stays 5000.
            // A row count of 0 is kept as 0.
            if (pagination.rows > 5000)
            {
                result.rows = 100;
            }
            else
            {
                result.rows = pagination.rows;
            }
            if (string.IsNullOrEmpty(pagination.sidx))
            {
                result.sidx = "CreateDate";
            }
            else
            {
                result.sidx = pagination.sidx;
            }
            // Sort order is never null afterwards; a missing value becomes an empty string.
            result.sord = string.IsNullOrEmpty(pagination.sord) ? "" : pagination.sord;
            return result;
        }

        /// <summary>
        /// 时间格式化
        /// </summary>
        public static string DateToString(DateTime? dtTime)
        {
            if (dtTime.HasValue)
            {
                return dtTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
            }
            return "";
        }

        /// <summary>
        /// 获取最内层异常信息
        /// </summary>
        public static string GetException(Exception ex)
        {
            // Recurses down the InnerException chain and keeps only the innermost message, with a
            // fixed prefix that reads "server runtime error:".
            if (ex.InnerException != null)
            {
                return GetException(ex.InnerException);
            }
            return "服务端运行错误：" + ex.Message;
        }

        public static int GetFactorySysById(string userId)
        {
            UserContactEntity userContact = new UserContactBLL().GetEntity(userId);
            if (userContact != null)
            {
                // Both a missing contact and a null SysMark give 0.
                return userContact.SysMark ?? 0;
            }
            return 0;
        }

        public static UserContactEntity GetFactoryUser(string userId)
        {
            return new UserContactBLL().GetEntity(userId);
        }

        public static ManufacturersEntity GetFactory(string factoryId)
        {
            return new ManufacturersBLL().GetEntity(factoryId);
        }

        public static CustomerContactEntity GetCustomerContact(string userId)
        {
            return new CustomerContactBLL().GetEntity(userId);
        }

        public static CustomerEntity GetCustomer(string customerId)
        {
            return new CustomerBLL().GetEntity(customerId);
        }

        /// <summary>
        /// 发送订单短信通知
        /// </summary>
        public static void SendOrderSMS(string customerId, string name, string orderno)
        {
            IEnumerable<string> manageList = new CustomerContactBLL().GetManageList(customerId);
            List<string> mobiles = new List<string>();
            // Only entries matching this pattern are kept. If none match, no SMS is sent at all.
            string pattern = "^[1]+[3,4,5,6,7,8]+\\d{9}$";
            foreach (string mobile in manageList)
            {
                if (Regex.IsMatch(mobile, pattern))
                {
                    mobiles.Add(mobile);
                }
            }
            if (mobiles.Count > 0)
            {
                // Matching numbers go out in one send call as a single comma-separated list,
                // together with the name and order number template values.
                string phoneNumbers = string.Join(",", mobiles);
                Dictionary<string, string> templateParam = new Dictionary<string, string>();
                templateParam.Add("name", name);
                templateParam.Add("orderno", orderno);
                AliyunMSG.EVRADORSendSMS("SMS_TEMPLATE_CODE", phoneNumbers, templateParam);
            }
        }

        public static int GetCustomerSysById(string userId)
        {
            CustomerContactEntity customerContact = new CustomerContactBLL().GetEntity(userId);
            if (customerContact != null)
            {
                // Both a missing contact and a null IsSys give 0.
                return customerContact.IsSys ?? 0;
            }
            return 0;
        }

        public static string GetTopCustomerId(string customerId)
        {
            CustomerEntity customer = GetCustomer(customerId);
            if (customer != null)
            {
                // Takes the first comma-separated entry of ClassList, so "A,B,C" gives "A". An
                // unknown customer gives null.
                return customer.ClassList.Split(',')[0];
            }
            return null;
        }

        public static IEnumerable<CustomerOpenTimeEntity> GetCustomerOpenTime(string customerId)
        {
            return new CustomerOpenTimeBLL().GetList(customerId);
        }

        /// <summary>
        /// 判断频道当前是否未开放
        /// </summary>
        public static bool GetCustomerIsNotOpen(string manageId, string ChannelId, out string stringMsg)
        {
            // Every open-time row for the channel is checked. A row that currently allows access
            // is skipped, and the first row that rejects returns true with a message. The method
            // returns false only when no matching row rejects, which includes a channel with no
            // rows at all.
            stringMsg = "";
            foreach (CustomerOpenTimeEntity openTime in GetCustomerOpenTime(manageId))
            {
                if (openTime.ChannelId != ChannelId)
                {
                    continue;
                }
                // OpenUnit 1 means OpenDays lists weekdays. Any other value treats it as days of
                // the month.
                if (openTime.OpenUnit == 1)
                {
                    // DayOfWeek converts to 0 for Sunday through 6 for Saturday.
                    int week = Convert.ToInt32(DateTime.Now.DayOfWeek);
                    // Brackets become commas, so "[1,3,5]" turns into ",1,3,5," and searching for
                    // ",1," matches only the whole number 1.
                    string openDays = openTime.OpenDays.Replace('[', ',').Replace(']', ',');
                    if (openDays.Contains(string.Format(",{0},", week.ToString())))
                    {
                        string timeStart = DateTime.Now.ToString("yyyy-MM-dd") + " " + openTime.OpenTimeStart.ToString();
                        string timeEnd = DateTime.Now.ToString("yyyy-MM-dd") + " " + openTime.OpenTimeEnd.ToString();
                        // The window includes its start and excludes its end. Inside it, this row
                        // lets the request through and the loop moves on.
                        if (Convert.ToDateTime(timeStart) <= DateTime.Now && DateTime.Now < Convert.ToDateTime(timeEnd))
                        {
                            continue;
                        }
                        stringMsg = string.Format("当前频道开放时间为【{0}-{1}】。", timeStart, timeEnd);
                        return true;
                    }
                    // Builds a weekday list for the message. For ",1,3," the replaces give
                    // "星期一|星期三|,", and the trims leave "星期一|星期三".
                    stringMsg = string.Format("当前频道开放周为【{0}】。", openDays.Replace(",0", "星期日|").Replace(",1", "星期一|").Replace(",2", "星期二|").Replace(",3", "星期三|").Replace(",4", "星期四|").Replace(",5", "星期五|").Replace(",6", "星期六|").TrimEnd(',').TrimEnd('|'));
                    return true;
                }
                int day = DateTime.Now.Day;
                string openMonthDays = openTime.OpenDays.Replace('[', ',').Replace(']', ',');
                // The comma wrapping keeps day 1 from matching ",11,", so only exact days count.
                if (openMonthDays.Contains(string.Format(",{0},", day.ToString())))
                {
                    string timeStart = DateTime.Now.ToString("yyyy-MM-dd") + " " + openTime.OpenTimeStart.ToString();
                    string timeEnd = DateTime.Now.ToString("yyyy-MM-dd") + " " + openTime.OpenTimeEnd.ToString();
                    if (Convert.ToDateTime(timeStart) <= DateTime.Now && DateTime.Now < Convert.ToDateTime(timeEnd))
                    {
                        continue;
                    }
                    stringMsg = string.Format("当前频道开放时间为【{0}-{1}】。", timeStart, timeEnd);
                    return true;
                }
                // Builds a list of month days. For ",5,20," the result is "5号|20号".
                stringMsg = string.Format("当前频道开放月的日期为【{0}】。", openMonthDays.TrimStart(',').Replace(",", "号|").TrimEnd('|'));
                return true;
            }
            return false;
        }

        /// <summary>
        /// 产品搜索缓存Key
        /// </summary>
        public static string GetSearchCacheKey(ReqClientGetProductSearchEntity data)
        {
            string separator = "-";
            // Key is e.g. "ProductSearch-m1-c1-f1,f2-k1-g1"; every id of each list is used, so
            // requests differing only in later ids get their own cache entries.
            string key = EnumCache.ProductSearch.ToString() + separator + data.manageId + separator + data.ChannelId;
            // A null or empty list adds no segment, so the key holds only the filters that were
            // sent.
            if (data.FactoryId != null && data.FactoryId.Count > 0)
            {
                key = key + separator + string.Join(",", data.FactoryId);
            }
            if (data.CategoryId != null && data.CategoryId.Count > 0)
            {
                key = key + separator + string.Join(",", data.CategoryId);
            }
            if (data.GoldTypeItemId != null && data.GoldTypeItemId.Count > 0)
            {
                key = key + separator + string.Join(",", data.GoldTypeItemId);
            }
            return key;
        }

        /// <summary>
        /// 生成订单号
        /// </summary>
        public static string CreateOrderCode()
        {
            // Ticks are 100-nanosecond units, so dividing by 10000 gives milliseconds since
            // DateTime's zero point. The CommonHelper.RndNum(4) prefix is placed in front of that
            // number.
            return CommonHelper.RndNum(4) + (DateTime.Now.Ticks / 10000L).ToString();
        }

        /// <summary>
        /// 生成新Id
        /// </summary>
        public static string GetNewId()
        {
            string id = "";
            lock (IdLock)
            {
                // Under the lock, each call waits at least a millisecond before reading the clock.
                // This spaces successive calls in this process apart before the time is formatted
                // down to ten-thousandths of a second.
                Thread.Sleep(1);
                id = DateTime.Now.ToString("yyMMddHHmmssffff");
            }
            return id;
        }

        /// <summary>
        /// 保存消息并推送
        /// </summary>
        public static void SendMsg(string sendUserId, string toUserId, int MsgType, string MsgTitle, string MsgContent)
        {
            // The message is stored before the push. If the push step throws, the saved message
            // remains.
            new IMContentBLL().Save(sendUserId, toUserId, MsgType, MsgContent);
            // AliyunPush settings are static fields shared by all callers, so they are set and
            // pushed under one lock.
            lock (PushLock)
            {
                AliyunPush.regionId = Config.GetValue("regionId");
                AliyunPush.accessKeyId = Config.GetValue("accessKeyId");
                AliyunPush.secret = Config.GetValue("secret");
                // The push is addressed by account, with the recipient's user id as the target
                // value.
                AliyunPush.Target = "ACCOUNT";
                AliyunPush.TargetValue = toUserId;
                AliyunPush.AppKey = Config.GetValue("PushAPPkey");
                AliyunPush.AppSecret = Config.GetValue("PushAppSecret");
                string apns = Config.GetValue("APNs");
                AliyunPush.Push(MsgTitle, MsgContent, apns);
            }
        }

        private static IEnumerable<FactoryProductChannelEntity> GetChannelListById(string CustomerId, string FactoryId = null)
        {
            return new FactoryProductChannelBLL().GetList(CustomerId, FactoryId);
        }

        private static IEnumerable<FactoryProductGoldTypeItemEntity> GetGoldTypeItemListById(string CustomerId, string FactoryId = null)
        {
            return new FactoryProductGoldTypeItemBLL().GetList(CustomerId, FactoryId);
        }

        private static IEnumerable<FactoryProductMainEntity> GetProductMainListById(string CustomerId, string FactoryId)
        {
            return new FactoryProductMainBLL().GetList(CustomerId, FactoryId);
        }

        private static IEnumerable<FactoryProductCategoryEntity> GetCategoryListById(string CustomerId, string FactoryId)
        {
            return new FactoryProductCategoryBLL().GetList(CustomerId, FactoryId);
        }

        private static IEnumerable<FactoryProductTagEntity> GetTagListById(string CustomerId, string FactoryId)
        {
            return new FactoryProductTagBLL().GetList(CustomerId, FactoryId);
        }

        private static IEnumerable<FactoryProductDiamondEntity> GetDiamondById(string CustomerId, string FactoryId)
        {
            return new FactoryProductDiamondBLL().GetList(CustomerId, FactoryId);
        }

        /// <summary>
        /// 保存客户引用的工厂产品设置
        /// </summary>
        public static string ClientSaveFactoryProduct(ReqClientFactoryProductEntity data)
        {
            FactoryContactBLL factoryContactBLL = new FactoryContactBLL();
            // A DeleteMark of 1 only removes the reference by FactoryContactId and skips every
            // check and list below.
            if (data.DeleteMark == 1)
            {
                factoryContactBLL.Remove(data.FactoryContactId);
                return "删除成功。";
            }
            // The contact id is copied into FactoryData before conversion, so the converted entity
            // carries it.
            data.FactoryData.FactoryContactId = data.FactoryContactId;
            FactoryContactEntity factoryContact = ClientConvert.ReqToFactoryProduct(data.FactoryData);
            factoryContact.CustomerId = data.manageId;
            // If CheckExsit finds an existing reference to the same factory, the method returns a
            // message and saves nothing.
            if (factoryContactBLL.CheckExsit(factoryContact))
            {
                return "当前工厂【" + factoryContact.FullName + "】已被引用，请勿重复添加。";
            }
            ChannelDelegate channelDelegate = new ChannelDelegate(GetChannelListById);
            // Both reads start before either result is awaited, so they can run at the same time.
            // The null fills the FactoryId parameter, so these lists are read for the customer
            // without a factory filter; the last two nulls are the callback and state.
            IAsyncResult channelResult = channelDelegate.BeginInvoke(factoryContact.CustomerId, null, null, null);
            GoldTypeItemDelegate goldTypeItemDelegate = new GoldTypeItemDelegate(GetGoldTypeItemListById);
            IAsyncResult goldTypeItemResult = goldTypeItemDelegate.BeginInvoke(factoryContact.CustomerId, null, null, null);

            IEnumerable<FactoryProductChannelEntity> channelList = channelDelegate.EndInvoke(channelResult);
            string channelMsg = "";
            // ClientConvert compares the requested channels with the stored list and returns rows
            // grouped by OperationType.
            Dictionary<OperationType, List<FactoryProductChannelEntity>> channelData = ClientConvert.ReqToFactoryProductChannel(data.FactoryData.FactoryProductChannel, channelList, factoryContact.CustomerId, factoryContact.FactoryId, out channelMsg);

            IEnumerable<FactoryProductGoldTypeItemEntity> goldTypeItemList = goldTypeItemDelegate.EndInvoke(goldTypeItemResult);
            string goldTypeItemMsg = "";
            Dictionary<OperationType, List<FactoryProductGoldTypeItemEntity>> goldTypeItemData = ClientConvert.ReqToFactoryProductGoldTypeItem(data.FactoryData.FactoryProductGoldTypeItem, goldTypeItemList, factoryContact.CustomerId, factoryContact.FactoryId, out goldTypeItemMsg);

            bool hasDiamondChannel = false;
            if (data.FactoryData.FactoryProductChannel != null)
            {
                foreach (FactoryProductChannel channel in data.FactoryData.FactoryProductChannel)
                {
                    // Only a channel equal to EnumChannel.StoneId switches on the diamond
                    // handling.
                    if (channel.ChannelId == EnumChannel.StoneId)
                    {
                        hasDiamondChannel = true;
                        break;
                    }
                }
            }
            DiamondDelegate diamondDelegate = new DiamondDelegate(GetDiamondById);
            IAsyncResult diamondResult = diamondDelegate.BeginInvoke(factoryContact.CustomerId, factoryContact.FactoryId, null, null);
            // EndInvoke follows straight after BeginInvoke, so the diamond read, for this customer
            // and this factory, finishes here before the code goes on.
            IEnumerable<FactoryProductDiamondEntity> diamondList = diamondDelegate.EndInvoke(diamondResult);
            // The check runs after the diamond rows are read but before anything is saved, so the
            // exception stops the whole save.
            if (hasDiamondChannel && data.FactoryData.FactoryDiamondChannel == null)
            {
                throw new Exception("已选择钻石频道，但对应的钻石参数对象未传值。");
            }
            Dictionary<OperationType, List<FactoryProductDiamondEntity>> diamondData = ClientConvert.ReqToFactoryProductDiamond(data.FactoryData.FactoryDiamondChannel, diamondList, factoryContact.CustomerId, factoryContact.FactoryId, hasDiamondChannel);

            // The contact and the three grouped change sets are saved in one call.
            factoryContactBLL.Save(data.FactoryContactId, factoryContact, channelData, goldTypeItemData, diamondData);
            return "操作成功。";
        }

        /// <summary>
        /// 获取工厂的频道与成色基础数据
        /// </summary>
        public static void GetFactoryBaseData(ReqClientFactoryProductEntity data)
        {
            // The channel and gold-type lists for this customer and factory are written back into
            // the request object itself, which is how results reach the caller. A null list leaves
            // the matching request property as it was.
            IEnumerable<FactoryProductChannelEntity> channelList = GetChannelListById(data.manageId, data.FactoryData.FactoryId);
            if (channelList != null)
            {
                List<FactoryProductChannel> channels = new List<FactoryProductChannel>();
                foreach (FactoryProductChannelEntity item in channelList)
                {
                    FactoryProductChannel channel = new FactoryProductChannel();
                    channel.ChannelId = item.ChannelId;
                    channel.ChannelName = item.ChannelName;
                    // A missing SortCode becomes 0, as it does for gold types below.
                    channel.SortCode = item.SortCode ?? 0;
                    channels.Add(channel);
                }
                data.FactoryData.FactoryProductChannel = channels;
            }
            IEnumerable<FactoryProductGoldTypeItemEntity> goldTypeItemList = GetGoldTypeItemListById(data.manageId, data.FactoryData.FactoryId);
            if (goldTypeItemList != null)
            {
                List<FactoryProductGoldTypeItem> goldTypeItems = new List<FactoryProductGoldTypeItem>();
                foreach (FactoryProductGoldTypeItemEntity item in goldTypeItemList)
                {
                    FactoryProductGoldTypeItem goldTypeItem = new FactoryProductGoldTypeItem();
                    goldTypeItem.GoldTypeItemId = item.GoldTypeItemId;
                    goldTypeItem.GoldTypeItemName = item.GoldTypeItemName;
                    goldTypeItem.SortCode = item.SortCode ?? 0;
                    goldTypeItems.Add(goldTypeItem);
                }
                data.FactoryData.FactoryProductGoldTypeItem = goldTypeItems;
            }
        }
    }
}
