// Stand-in for LeaRun.Util.CommonHelper (the framework's general helper): random digits.
using System;
using System.Text;

namespace LeaRun.Util
{
    /// <summary>
    /// 常用公共类
    /// </summary>
    public static class CommonHelper
    {
        private static readonly Random Rnd = new Random();
        private static readonly object RndLock = new object();

        public static string RndNum(int codeNum)
        {
            StringBuilder sb = new StringBuilder(Math.Max(codeNum, 0));
            lock (RndLock)
            {
                for (int i = 0; i < codeNum; i++)
                {
                    sb.Append((char)('0' + Rnd.Next(10)));
                }
            }
            return sb.ToString();
        }
    }
}
