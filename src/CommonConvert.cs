/*
 * Static mappers for the common service, turning a file-upload request into an OSS record and
 * stored area, navigation, dictionary, app-version, message, print-template and activity-code rows
 * into response objects. Each mapper builds a new result, copies fields one at a time, and turns a
 * missing nullable number into a default, mostly 0. Dates go through CommonMethod.DateToString, so
 * a missing date becomes an empty string. The methods share no state and can be called in any
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LeaRun.Application.Entity.ActivityManage;
using LeaRun.Application.Entity.CommonManage;
using LeaRun.Application.Entity.MessageManage;
using LeaRun.Application.Entity.SystemManage;
using LeaRun.Application.WCF.Entity.Common;

namespace EVRADOR.ConvertObject
{
    /// <summary>
    /// All members are static and the class has no fields, so nothing carries over between calls.
    /// </summary>
    public class CommonConvert
    {
        /// <summary>
        /// 文件上传请求转换为OSS实体
        /// </summary>
        public static OSSEntity ReqToOSS(ReqFileUploadEntity data, bool boolUpdate = false)
        {
            // A null request gives null rather than an empty entity, unlike ResToAppVersion, which
            // always returns an object.
            if (data == null)
            {
                return null;
            }
            // The state and error fields are copied before the branch, so both the update and the
            // create path carry them.
            OSSEntity entity = new OSSEntity();
            entity.State = data.state;
            entity.ErrorCode = data.errorCode;
            entity.ErrorMessage = data.errorMessage;
            // The update path returns before Create runs, so only the request's id, State,
            // ErrorCode and ErrorMessage are set and no file path is.
            if (boolUpdate)
            {
                entity.Modify(data.oSSId);
                return entity;
            }
            if (data != null)
            {
                // Create runs first so the entity gets its own values, and a non-empty request
                // oSSId then replaces the generated OSSId.
                entity.Create();
                if (!string.IsNullOrEmpty(data.oSSId))
                {
                    entity.OSSId = data.oSSId;
                }
                entity.ManageId = data.manageId;
                entity.ManageType = data.manageType;
                entity.UserId = data.userId;
                entity.FileType = data.fileType;
                // OSSId is read after the override, so a caller-supplied id appears in the path.
                // For example, ManageId "m1", OSSId "abc" and FileType "jpg" give
                // "m1/yyyyMM/dd/abc.jpg", with the current month and day filled in.
                entity.FilePath = entity.ManageId + "/" + DateTime.Now.ToString("yyyyMM") + "/" + DateTime.Now.ToString("dd") + "/" + entity.OSSId + "." + entity.FileType;
                return entity;
            }
            return null;
        }

        /// <summary>
        /// 区域列表
        /// </summary>
        public static List<ResAreaEntity> ResToGetAreaListJson(IEnumerable<AreaEntity> data)
        {
            List<ResAreaEntity> list = new List<ResAreaEntity>();
            foreach (AreaEntity item in data)
            {
                // Each row gets its own response object from GetEntity, and the result keeps the
                // input order.
                ResAreaEntity res = ResAreaEntity.GetEntity();
                res.AreaId = item.AreaId;
                res.SortCode = item.SortCode ?? 0;
                res.ParentId = item.ParentId;
                res.AreaName = item.AreaName;
                // Rows with no SortCode or Layer get 0 here, so the response never holds null for
                // either.
                res.Layer = item.Layer ?? 0;
                res.SimpleSpelling = item.SimpleSpelling;
                res.QuickQuery = item.QuickQuery;
                list.Add(res);
            }
            return list;
        }

        /// <summary>
        /// 导航列表
        /// </summary>
        public static List<ResNavigationEntity> ResToGetNavigationistJson(IEnumerable<NavigationEntity> data)
        {
            List<ResNavigationEntity> list = new List<ResNavigationEntity>();
            foreach (NavigationEntity item in data)
            {
                ResNavigationEntity res = ResNavigationEntity.GetEntity();
                res.NavigationId = item.NavigationId;
                res.SortCode = item.SortCode ?? 0;
                res.ParentId = item.ParentId;
                res.NavType = item.NavType;
                res.EnCode = item.EnCode;
                res.Title = item.Title;
                res.SubTitle = item.SubTitle;
                res.LinkUrl = item.LinkUrl;
                res.Remark = item.Remark;
                // An ActionType of "a,b" becomes the list ["a", "b"]. A null or empty value skips
                // the split and leaves ActionType as GetEntity set it.
                if (!string.IsNullOrEmpty(item.ActionType))
                {
                    res.ActionType = item.ActionType.Split(',').ToList();
                }
                // Layer is copied as it is, with no default, unlike SortCode just above.
                res.Layer = item.Layer;
                list.Add(res);
            }
            return list;
        }

        /// <summary>
        /// 数据字典列表
        /// </summary>
        public static List<ResBaseItemEntity> ResToGetResBaseItemJson(IEnumerable<DataItemEntity> data, IEnumerable<DataItemDetailEntity> childData)
        {
            List<ResBaseItemEntity> list = new List<ResBaseItemEntity>();
            foreach (DataItemEntity item in data)
            {
                ResBaseItemEntity res = ResBaseItemEntity.GetEntity();
                res.ItemCode = item.ItemCode;
                res.ItemName = item.ItemName;
                List<ItemData> itemDataList = new List<ItemData>();
                // For each dictionary item, the whole detail sequence is scanned for rows with the
                // same ItemId. An item with no matching details gets an empty ItemData list, not
                // null.
                foreach (DataItemDetailEntity detail in childData.Where(p => p.ItemId == item.ItemId))
                {
                    ItemData itemData = new ItemData();
                    itemData.ItemName = detail.ItemName;
                    itemData.ItemValue = detail.ItemValue;
                    // A detail with no SortCode gets 0.
                    itemData.SortCode = detail.SortCode ?? 0;
                    itemDataList.Add(itemData);
                }
                res.ItemData = itemDataList;
                list.Add(res);
            }
            return list;
        }

        /// <summary>
        /// App版本信息
        /// </summary>
        public static ResAppVersionEntity ResToAppVersion(AppVersionEntity data)
        {
            // A null input still gives a new response with every field at its default, so callers
            // always get an object.
            ResAppVersionEntity res = new ResAppVersionEntity();
            if (data != null)
            {
                res.VersionId = data.VersionId ?? 0;
                res.VersionCode = data.VersionCode;
                res.UpdateMsg = data.UpdateMsg;
                // UpdateDate is filled from the record's CreateDate.
                res.UpdateDate = CommonMethod.DateToString(data.CreateDate);
                res.ApkUrl = data.ApkUrl;
                res.ForcedUpdateMark = data.ForcedUpdateMark;
            }
            return res;
        }

        /// <summary>
        /// 推送消息列表
        /// </summary>
        public static List<ResIMContentEntity> ResToGetListPush(IEnumerable<FlyIMContentEntity> data)
        {
            List<ResIMContentEntity> list = new List<ResIMContentEntity>();
            foreach (FlyIMContentEntity item in data)
            {
                ResIMContentEntity res = ResIMContentEntity.GetEntity();
                res.ContentId = item.ContentId;
                res.SendId = item.SendId;
                res.ToId = item.ToId;
                res.MsgContent = item.MsgContent;
                res.CreateDate = CommonMethod.DateToString(item.CreateDate);
                // A message with no ReadStatus is reported as 0.
                res.ReadStatus = item.ReadStatus ?? 0;
                list.Add(res);
            }
            return list;
        }

        /// <summary>
        /// 打印模板列表
        /// </summary>
        public static List<ResGetListPrintTemplateEntity> ResToGetListPrintTemplate(IEnumerable<PrintTemplateEntity> data)
        {
            List<ResGetListPrintTemplateEntity> list = new List<ResGetListPrintTemplateEntity>();
            foreach (PrintTemplateEntity item in data)
            {
                ResGetListPrintTemplateEntity res = ResGetListPrintTemplateEntity.GetEntity();
                res.PrintId = item.PrintId;
                res.PrintType = item.PrintType;
                res.CustomerId = item.CustomerId;
                res.ChannelId = item.ChannelId;
                res.Title = item.Title;
                res.TemplateJson = item.TemplateJson;
                // A null SysMark, DeleteMark or SortCode each becomes 0.
                res.SysMark = item.SysMark ?? 0;
                res.DeleteMark = item.DeleteMark ?? 0;
                res.SortCode = item.SortCode ?? 0;
                res.CreateDate = CommonMethod.DateToString(item.CreateDate);
                res.ModifyDate = CommonMethod.DateToString(item.ModifyDate);
                list.Add(res);
            }
            return list;
        }

        /// <summary>
        /// 活动码
        /// </summary>
        public static ResActivityCodeEntity ResToGetCodeNo(IEnumerable<ActivityCodeEntity> data)
        {
            // One response object is filled by every row in turn, so it ends up holding the last
            // row's values. An empty sequence returns the object from GetEntity with none of these
            // fields set.
            ResActivityCodeEntity res = ResActivityCodeEntity.GetEntity();
            foreach (ActivityCodeEntity item in data)
            {
                res.CodeId = item.CodeId;
                res.CodeNo = item.CodeNo;
                // A code with no CodeType is reported as 3, not 0.
                res.CodeType = item.CodeType ?? 3;
                res.FromUserId = item.FromUserId;
                res.ToUserId = item.ToUserId;
                res.LinkUrl = item.LinkUrl;
                res.CreateDate = CommonMethod.DateToString(item.CreateDate);
            }
            return res;
        }
    }
}
