/*
 * One name and value pair of a cart line's parameters, both kept as plain strings.
 */
namespace LeaRun.Application.Entity.CustomerManage
{
    /// <summary>
    /// 购物车商品参数
    /// </summary>
    public class CartParamEntity
    {
        public string ParametersName { get; set; }
        public string ParametersValue { get; set; }
    }
}
