/*
 * Data operation kinds, numbered implicitly from Add = 0 through Delete = 3 in declared order.
 */
namespace LeaRun.Application.Code
{
    /// <summary>
    /// 数据操作类型
    /// </summary>
    public enum OperationType
    {
        Add,
        Modify,
        Update,
        Delete
    }
}
