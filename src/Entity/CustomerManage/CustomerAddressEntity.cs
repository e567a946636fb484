/*
 * A delivery address: contact name and phones, the address split into Province, City, County and
 * Street plus a free-text Address, and nullable SortCode and DefaultMark.
 */
using System;

namespace LeaRun.Application.Entity.CustomerManage
{
    /// <summary>
    /// 客户收货地址
    /// </summary>
    public class CustomerAddressEntity
    {
        public string AddressId { get; set; }
        public string Contacts { get; set; }
        public string Mobile { get; set; }
        public string Tel { get; set; }
        public string Province { get; set; }
        public string City { get; set; }
        public string County { get; set; }
        public string Street { get; set; }
        public string Address { get; set; }
        public int? SortCode { get; set; }
        /// <summary>
        /// DefaultMark is int?, so an unset mark is null and stays distinct from 0 in any
        /// comparison.
        /// </summary>
        public int? DefaultMark { get; set; }
        public DateTime? CreateDate { get; set; }
    }
}
