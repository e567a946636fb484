// Stand-in for EVRADOR.Aliyun.AliyunPush (Aliyun mobile push): appends each push it would send,
// as one JSON line, to push.txt in the folder named by the OutboxFolder setting (the keys and
// secrets are not written).
using System;
using Newtonsoft.Json;

namespace EVRADOR.Aliyun
{
    /// <summary>
    /// 阿里云移动推送
    /// </summary>
    public static class AliyunPush
    {
        public static string regionId { get; set; }
        public static string accessKeyId { get; set; }
        public static string secret { get; set; }
        public static string Target { get; set; }
        public static string TargetValue { get; set; }
        public static string AppKey { get; set; }
        public static string AppSecret { get; set; }

        public static void Push(string title, string body, string apns)
        {
            var push = new
            {
                time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                appKey = AppKey,
                target = Target,
                targetValue = TargetValue,
                title = title,
                body = body,
                apns = apns
            };
            StubFolder.AppendOutbox("push.txt", JsonConvert.SerializeObject(push, Formatting.None));
        }
    }
}
