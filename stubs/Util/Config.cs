// Stand-in for LeaRun.Util.Config (the framework's settings reader): reads appSettings.
using System.Configuration;

namespace LeaRun.Util
{
    /// <summary>
    /// 配置文件读取
    /// </summary>
    public static class Config
    {
        public static string GetValue(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }
    }
}
