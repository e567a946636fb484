/*
 * Pairs a navigation name with a list of action type strings.
 */
using System.Collections.Generic;

namespace LeaRun.Application.WCF.Entity
{
    /// <summary>
    /// 权限（导航与操作）
    /// </summary>
    public class Authorize
    {
        public string NavName { get; set; }
        public List<string> ActionType { get; set; }
    }
}
