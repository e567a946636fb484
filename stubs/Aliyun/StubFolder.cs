// Part of the stand-in for EVRADOR.Aliyun (Aliyun cloud services): the local folders that
// replace the servers, named by the appSettings OssFolder, OutboxFolder and ExpressFolder.
using System;
using System.IO;
using System.Text;
using LeaRun.Util;

namespace EVRADOR.Aliyun
{
    /// <summary>
    /// 本地替身目录
    /// </summary>
    internal static class StubFolder
    {
        private static readonly object OutboxLock = new object();

        internal static string Get(string settingKey)
        {
            string value = Config.GetValue(settingKey);
            if (string.IsNullOrWhiteSpace(value))
            {
                throw new InvalidOperationException("appSettings key '" + settingKey + "' is not set.");
            }
            return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, value));
        }

        internal static void AppendOutbox(string fileName, string line)
        {
            string folder = Get("OutboxFolder");
            lock (OutboxLock)
            {
                Directory.CreateDirectory(folder);
                File.AppendAllText(Path.Combine(folder, fileName), line + "\n", new UTF8Encoding(false));
            }
        }
    }
}
