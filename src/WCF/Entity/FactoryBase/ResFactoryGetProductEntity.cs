/*
 * Wraps a single getproduct payload under the property product, which GetEntity leaves null.
 */
namespace LeaRun.Application.WCF.Entity.FactoryBase
{
    /// <summary>
    /// 获取产品返回实体
    /// </summary>
    public class ResFactoryGetProductEntity
    {
        public getproduct product { get; set; }

        public static ResFactoryGetProductEntity GetEntity()
        {
            return new ResFactoryGetProductEntity();
        }
    }
}
