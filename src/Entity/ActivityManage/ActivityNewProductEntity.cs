/*
 * Property holder for a customer's new-product activity with title, subtitle, image and open date.
 * Nothing in the class sets NewProductId or any of the dates, and its marks are nullable ints.
 */
using System;

namespace LeaRun.Application.Entity.ActivityManage
{
    /// <summary>
    /// 产品上新活动
    /// </summary>
    public class ActivityNewProductEntity
    {
        public string NewProductId { get; set; }
        public string CustomerId { get; set; }
        public string Title { get; set; }
        public string SubTitle { get; set; }
        public string ImgUrl { get; set; }
        public DateTime? OpenDate { get; set; }
        public int? EnabledMark { get; set; }
        public int? DeleteMark { get; set; }
        public DateTime? CreateDate { get; set; }
        public DateTime? ModifyDate { get; set; }
    }
}
