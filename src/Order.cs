/*
 * Represents one store order placed with a supplier, holding its dates, its total cost and a
 * received lead time. An order is created from all seven values or copied from another order. Each
 * property passes straight through to its private field, with no validation.
 */
using System;

namespace DataTypes
{
    public class Order
    {
        private int m_StoreId;
        private int m_OrderId;
        private int m_SupplierId;
        private DateTime m_OrderDate;
        private DateTime m_PaymentDate;
        /// <summary>
        /// TotalCost is a float, while Product keeps its costs as double. Assigning a double total
        /// here therefore needs an explicit cast and keeps only about seven significant digits.
        /// </summary>
        private float m_TotalCost;
        private int m_RecievedLeadTime;       

        #region C'tors

        public Order(int i_StoreId, int i_OrderId, int i_SupplierId, DateTime i_OrderDate, DateTime i_PaymentDate, float i_TotalCost, int i_RecievedLeadTime)
        {
            m_StoreId = i_StoreId;
            m_OrderId = i_OrderId;
            m_SupplierId = i_SupplierId;
            m_OrderDate = i_OrderDate;
            m_PaymentDate = i_PaymentDate;
            m_TotalCost = i_TotalCost;
            m_RecievedLeadTime = i_RecievedLeadTime;
        }

        /// <summary>
        /// Copies all seven values field by field. Every field is a value type, so the copy shares
        /// no state with the source. A null argument throws NullReferenceException.
        /// </summary>
        public Order(Order i_Order)
        {
            m_StoreId = i_Order.StoreId;
            m_OrderId = i_Order.OrderId;
            m_SupplierId = i_Order.SupplierId;
            m_OrderDate = i_Order.OrderDate;
            m_PaymentDate = i_Order.PaymentDate;
            m_TotalCost = i_Order.TotalCost;
            m_RecievedLeadTime = i_Order.RecievedLeadTime;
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

        public int SupplierId
        {
            get { return m_SupplierId; }
            set { m_SupplierId = value; }
        }

        public DateTime OrderDate
        {
            get { return m_OrderDate; }
            set { m_OrderDate = value; }
        }

        public DateTime PaymentDate
        {
            get { return m_PaymentDate; }
            set { m_PaymentDate = value; }
        }

        public float TotalCost
        {
            get { return m_TotalCost; }
            set { m_TotalCost = value; }
        }

        public int RecievedLeadTime
        {
            get { return m_RecievedLeadTime; }
            set { m_RecievedLeadTime = value; }
        }

        #endregion
    }
}
