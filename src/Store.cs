/*
 * Holds one store's identity, contact phone, allowed balance and order count. A store is created
 * from five values or copied from another store. Every property passes straight through to its
 * field, with no checks.
 */
namespace DataTypes
{
    public class Store
    {
        private int m_StoreId;
        private string m_Name;
        private string m_PhoneNumber;
        /// <summary>
        /// AllowedBalance is a float, like Order.TotalCost, so comparing it with double amounts
        /// from Product widens it implicitly.
        /// </summary>
        private float m_AllowedBalance;
        /// <summary>
        /// OrdersCount is only a stored number. This class does not change it when orders are
        /// created, so callers update it through the setter.
        /// </summary>
        private int m_OrdersCount;      

        #region C'tors

        public Store (int i_StoreId, string i_Name, string i_PhoneNumber, 
            float i_AllowedBalance, int i_OrdersCount)
        {
            m_StoreId = i_StoreId;
            m_Name = i_Name;
            m_PhoneNumber = i_PhoneNumber;
            m_AllowedBalance = i_AllowedBalance;
            m_OrdersCount = i_OrdersCount;
        }

        public Store(Store i_Store)
        {
            m_StoreId = i_Store.StoreId;
            m_Name = i_Store.Name;
            m_PhoneNumber = i_Store.PhoneNumber;
            m_AllowedBalance = i_Store.AllowedBalance;
            m_OrdersCount = i_Store.OrdersCount;
        }

        #endregion

        #region Getters Setters

        public int StoreId
        {
            get { return m_StoreId; }
            set { m_StoreId = value; }
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public string PhoneNumber
        {
            get { return m_PhoneNumber; }
            set { m_PhoneNumber = value; }
        }

        public float AllowedBalance
        {
            get { return m_AllowedBalance; }
            set { m_AllowedBalance = value; }
        }

        public int OrdersCount
        {
            get { return m_OrdersCount; }
            set { m_OrdersCount = value; }
        }

        #endregion
    }
}
