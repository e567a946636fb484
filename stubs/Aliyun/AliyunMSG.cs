// Stand-in for EVRADOR.Aliyun.AliyunMSG (Aliyun SMS): appends each SMS it would send, as one
// JSON line, to sms.txt in the folder named by the OutboxFolder setting.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace EVRADOR.Aliyun
{
    /// <summary>
    /// 阿里云短信
    /// </summary>
    public static class AliyunMSG
    {
        public static void EVRADORSendSMS(string templateCode, string phoneNumbers, Dictionary<string, string> templateParam)
        {
            var sms = new
            {
                time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                templateCode = templateCode,
                phoneNumbers = phoneNumbers,
                templateParam = templateParam
            };
            StubFolder.AppendOutbox("sms.txt", JsonConvert.SerializeObject(sms, Formatting.None));
        }
    }
}
