using System;
using System.IO;
using LeaRun.Data.Repository;
using LeaRun.Util;

namespace EVRADOR.ConvertObject.Tests
{
    /// <summary>
    /// Rows and stand-in folders for the tests: each test inserts its own rows under fresh ids.
    /// </summary>
    internal static class TestSupport
    {
        public static string NewId()
        {
            return Guid.NewGuid().ToString();
        }

        public static T Insert<T>(T record)
        {
            using (Database db = new Database())
            {
                db.Insert(record);
            }
            return record;
        }

        /// <summary>The full path of a file under the stand-in folder that a setting names.</summary>
        public static string StubPath(string settingKey, string relativePath)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Config.GetValue(settingKey), relativePath);
        }

        public static void WriteStubFile(string settingKey, string relativePath, string text)
        {
            string path = StubPath(settingKey, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }
    }
}
