// Stand-in for EVRADOR.Aliyun.Entity.expressEntity (the express tracking reply of the Aliyun
// API market) and the classes inside it.
using System.Collections.Generic;

namespace EVRADOR.Aliyun.Entity
{
    /// <summary>
    /// 快递查询返回
    /// </summary>
    public class expressEntity
    {
        public int showapi_res_code { get; set; }
        public expressBody showapi_res_body { get; set; }
    }

    /// <summary>
    /// 快递查询返回内容
    /// </summary>
    public class expressBody
    {
        public int status { get; set; }
        public List<expressData> data { get; set; }
    }

    /// <summary>
    /// 物流轨迹
    /// </summary>
    public class expressData
    {
        public string time { get; set; }
        public string context { get; set; }
    }
}
