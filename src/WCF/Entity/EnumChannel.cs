/*
 * Fixed channel id strings, gathered as constants so that code can compare against them by name.
 */
namespace LeaRun.Application.WCF.Entity
{
    /// <summary>
    /// 频道Id
    /// </summary>
    public static class EnumChannel
    {
        /// <summary>
        /// Because these are const, each value is copied into every assembly that uses it at
        /// compile time, so changing one requires rebuilding those assemblies.
        /// </summary>
        public const string StoneId = "4fa883fc-cc0f-463b-99bd-d8b0ab763321";
        public const string GoldId = "3c082e50-bd6d-4bdb-aba1-2b79ffb405a6";
        public const string InlayId = "7d8eb173-6a6a-4d53-b113-45885c7e4dc2";
        public const string Inlay2Id = "0e77c6ca-4a31-404f-b5ad-18882a2f15d0";
        public const string RingId = "2f6e88ee-6315-4b25-bce8-57d9f8167239";
        public const string BookId = "325f2efd-362a-4769-9b7e-0735dbd702ab";
    }
}
