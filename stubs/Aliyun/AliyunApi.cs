// Stand-in for EVRADOR.Aliyun.AliyunApi (express tracking through the Aliyun API market): reads
// the reply for a company and number from <company>_<number>.json in the folder named by the
// ExpressFolder setting; without such a file it answers "not found" (showapi_res_code -1).
using System.IO;
using System.Text;

namespace EVRADOR.Aliyun
{
    /// <summary>
    /// 阿里云API市场（快递查询）
    /// </summary>
    public static class AliyunApi
    {
        private const string NotFound = "{\"showapi_res_code\":-1,\"showapi_res_error\":\"not found\",\"showapi_res_body\":{}}";

        public static string expInfo(string com, string nu)
        {
            string path = Path.Combine(StubFolder.Get("ExpressFolder"), com + "_" + nu + ".json");
            if (!File.Exists(path))
            {
                return NotFound;
            }
            return File.ReadAllText(path, Encoding.UTF8);
        }
    }
}
