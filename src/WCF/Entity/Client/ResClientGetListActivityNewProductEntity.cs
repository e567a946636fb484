/*
 * Carries one new-product activity listing row: IDs, titles, image URL, open date, enabled and
 * delete flags and two dates, with no nested entries.
 */
namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 产品上新列表返回实体
    /// </summary>
    public class ResClientGetListActivityNewProductEntity
    {
        public string NewProductId { get; set; }
        public string CustomerId { get; set; }
        public string Title { get; set; }
        public string SubTitle { get; set; }
        public string ImgUrl { get; set; }
        /// <summary>
        /// OpenDate, like the other dates, is a string, so comparing it as a date needs parsing
        /// first.
        /// </summary>
        public string OpenDate { get; set; }
        public int EnabledMark { get; set; }
        public int DeleteMark { get; set; }
        public string CreateDate { get; set; }
        public string ModifyDate { get; set; }

        public static ResClientGetListActivityNewProductEntity GetEntity()
        {
            return new ResClientGetListActivityNewProductEntity();
        }
    }
}
