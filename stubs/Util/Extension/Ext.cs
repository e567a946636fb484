// Stand-in for LeaRun.Util.Extension (the framework's extension methods): IsEmpty.
namespace LeaRun.Util.Extension
{
    /// <summary>
    /// 扩展方法
    /// </summary>
    public static class Ext
    {
        public static bool IsEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }
    }
}
