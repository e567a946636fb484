using LeaRun.Application.Entity.CustomerManage;
using LeaRun.Data.Repository;

namespace LeaRun.Application.Busines.CustomerManage
{
    /// <summary>
    /// 客户
    /// </summary>
    public class CustomerBLL
    {
        public CustomerEntity GetEntity(string keyValue)
        {
            using (Database db = new Database())
            {
                return db.FindEntity<CustomerEntity>(
                    "SELECT * FROM Customer WHERE CustomerId = @keyValue",
                    new { keyValue });
            }
        }

        /// <summary>
        /// The top customer of the customer's chain: the first id of its ClassList (as in
        /// CommonMethod.GetTopCustomerId); the customer itself when its ClassList is empty; null
        /// when the customer does not exist.
        /// </summary>
        public CustomerEntity GetTopEntity(string keyValue)
        {
            CustomerEntity customer = GetEntity(keyValue);
            if (customer == null || string.IsNullOrWhiteSpace(customer.ClassList))
            {
                return customer;
            }
            string topId = customer.ClassList.Split(',')[0].Trim();
            return topId == customer.CustomerId ? customer : GetEntity(topId);
        }
    }
}
