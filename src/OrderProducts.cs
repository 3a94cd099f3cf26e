/*
 * Links one product and its quantity to an order within a store. An order with several products is
 * therefore several of these records sharing the same StoreId and OrderId. It has a full-value
 * constructor, a copy constructor and unchecked read/write properties.
 */
namespace DataTypes
{
    public class OrderProducts
    {
        private int m_StoreId;
        private int m_OrderId;
        /// <summary>
        /// ProductId is a long, matching Product and Inventory, while OrderId stays an int, as in
        /// Order.
        /// </summary>
        private long m_ProductId;
        private int m_Quantity;

        #region C'tors

        public OrderProducts(int i_StoreId, int i_OrderId, long i_ProductId, int i_Quantity)
        {
            m_StoreId = i_StoreId;
            m_OrderId = i_OrderId;
            m_ProductId = i_ProductId;
            m_Quantity = i_Quantity;
        }

        /// <summary>
        /// Copies the four value-type fields, so the copy is independent of the source; a null
        /// source throws.
        /// </summary>
        public OrderProducts(OrderProducts i_OrderProducts)
        {
            m_StoreId = i_OrderProducts.StoreId;
            m_OrderId = i_OrderProducts.OrderId;
            m_ProductId = i_OrderProducts.ProductId;
            m_Quantity = i_OrderProducts.Quantity;
        }

        #endregion

        #region Getters Setters

        public int StoreId
        {
            get { return m_StoreId; }
            set { m_StoreId = value; }
        }

        public int OrderId
        {
            get { return m_OrderId; }
            set { m_OrderId = value; }
        }

        public long ProductId
        {
            get { return m_ProductId; }
            set { m_ProductId = value; }
        }

        public int Quantity
        {
            get { return m_Quantity; }
            set { m_Quantity = value; }
        }

        #endregion
    }
}
