/*
 * Describes one input that a factory asks for on orders of a channel. It holds a key, a label,
 * control and data types, DataLength, DataPlace, ItemOption, a default value, a required flag,
 * validation tip, error and pattern texts, a sort order, and CategoryIds held in one string.
 */
namespace LeaRun.Application.Entity.FactoryManage
{
    /// <summary>
    /// 订单要求参数
    /// </summary>
    public class OrderParametersEntity
    {
        public string OrderParametersId { get; set; }
        public string FactoryId { get; set; }
        public string ChannelId { get; set; }
        public string ParametersKey { get; set; }
        public string ParametersName { get; set; }
        public string ControlType { get; set; }
        public string DataType { get; set; }
        public int? DataLength { get; set; }
        public int? DataPlace { get; set; }
        public string ItemOption { get; set; }
        public string DefaultValue { get; set; }
        public int? RequiredMark { get; set; }
        public string ValidTipMsg { get; set; }
        public string ValidErrorMsg { get; set; }
        public string ValidPattern { get; set; }
        public int? SortCode { get; set; }
        public string CategoryIds { get; set; }
    }
}
