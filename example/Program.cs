using System;
using EVRADOR.ConvertObject;
using Newtonsoft.Json;

namespace Example
{
    /// <summary>
    /// Prints the retailer base data (channels, gold types, tags, categories) of a customer and
    /// brand as JSON: Example.exe customerId brandId
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: Example.exe customerId brandId");
                return 2;
            }
            var baseData = ClientConvert.ResToGetBaseDataNew(args[0], args[1]);
            Console.WriteLine(JsonConvert.SerializeObject(baseData, Formatting.Indented));
            return 0;
        }
    }
}
