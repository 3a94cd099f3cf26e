/*
 * Records the payment state for one store's order with a supplier, as a mutable record keyed by
 * store, supplier and order. Values arrive through the five-argument constructor or as a copy of
 * another payment. They are read or replaced through unchecked properties.
 */
using System;

namespace DataTypes
{
    public class Payment
    {
        private int m_StoreId;
        private int m_SupplierId;
        private int m_OrderId;
        private byte m_PaymentStatus;
        /// <summary>
        /// PaymentMethod is a 16-bit integer here but a byte in Supplier. Copying a supplier's
        /// method into this field is implicit, while copying this one into a Supplier needs an
        /// explicit narrowing cast.
        /// </summary>
        private Int16 m_PaymentMethod;

        #region C'tors

        public Payment(int i_StoreId, int i_SupplierId, int i_OrderId, 
            byte i_PaymentStatus, Int16 i_PaymentMethod)
        {
            m_StoreId = i_StoreId;
            m_SupplierId = i_SupplierId;
            m_OrderId = i_OrderId;
            m_PaymentStatus = i_PaymentStatus;
            m_PaymentMethod = i_PaymentMethod;
        }

        public Payment(Payment i_Payment)
        {
            m_StoreId = i_Payment.StoreId;
            m_SupplierId = i_Payment.SupplierId;
            m_OrderId = i_Payment.OrderId;
            m_PaymentStatus = i_Payment.PaymentStatus;
            m_PaymentMethod = i_Payment.PaymentMethod;
        }
        #endregion

        #region Getters Setters

        public int StoreId
        {
            get { return m_StoreId; }
            set { m_StoreId = value; }
        }

        public int SupplierId
        {
            get { return m_SupplierId; }
            set { m_SupplierId = value; }
        }

        public int OrderId
        {
            get { return m_OrderId; }
            set { m_OrderId = value; }
        }

        public byte PaymentStatus
        {
            get { return m_PaymentStatus; }
            set { m_PaymentStatus = value; }
        }

        public Int16 PaymentMethod
        {
            get { return m_PaymentMethod; }
            set { m_PaymentMethod = value; }
        }
        #endregion

    }
}
