// Stand-in for EVRADOR.Aliyun.AliyunOSS (Aliyun OSS object storage): each bucket is a
// subfolder of the folder named by the OssFolder setting, each object key a file path in it.
using System.IO;

namespace EVRADOR.Aliyun
{
    /// <summary>
    /// 阿里云OSS
    /// </summary>
    public static class AliyunOSS
    {
        public static void CopyObect(string sourceBucket, string sourceKey, string targetBucket, string targetKey)
        {
            string source = ObjectPath(sourceBucket, sourceKey);
            string target = ObjectPath(targetBucket, targetKey);
            if (!File.Exists(source))
            {
                throw new FileNotFoundException("OSS object not found: " + sourceBucket + "/" + sourceKey, source);
            }
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(source, target, true);
        }

        private static string ObjectPath(string bucket, string key)
        {
            return Path.Combine(StubFolder.Get("OssFolder"), bucket, key.TrimStart('/'));
        }
    }
}
