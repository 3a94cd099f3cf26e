/*
 * Holds one stock record as a mutable set of values: a product's quantity at a location in a
 * store, plus its entry time. It is built from its five values or cloned from another record.
 * Every property reads and writes its backing field directly, with no checks.
 */
using System;

namespace DataTypes
{
    public class Inventory
    {
        private int m_StoreId;
        private long m_ProductId;
        private int m_Quantity;
        private string m_Location;
        private DateTime m_EnterDate;       

        #region C'tors

        public Inventory(int i_StoreId, long i_ProductId, int i_Quantity, string i_Location, DateTime i_EnterDate)
        {
            m_StoreId = i_StoreId;
            m_ProductId = i_ProductId;
            m_Quantity = i_Quantity;
            m_Location = i_Location;
            m_EnterDate = i_EnterDate;
        }

        /// <summary>
        /// Copies the values through the source's getters, so a null source throws
        /// NullReferenceException. Strings are immutable and DateTime is a value type, so a later
        /// setter call on either record never changes the other.
        /// </summary>
        public Inventory(Inventory i_Inventory)
        {
            m_StoreId = i_Inventory.StoreId;
            m_ProductId = i_Inventory.ProductId;
            m_Quantity = i_Inventory.Quantity;
            m_Location = i_Inventory.Location;
            m_EnterDate = i_Inventory.EnterDate;
        }

        #endregion

        #region Getters Setters

        public int StoreId
        {
            get { return m_StoreId; }
            set { m_StoreId = value; }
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

        public string Location
        {
            get { return m_Location; }
            set { m_Location = value; }
        }

        public DateTime EnterDate
        {
            get { return m_EnterDate; }
            set { m_EnterDate = value; }
        }

        #endregion
    }
}
