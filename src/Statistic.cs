/*
 * Captures one per-product snapshot for a store: a time-unit value, the counts sold and expired in
 * that unit, the stock on hand and the date. It is filled by the seven-argument constructor or
 * copied from another snapshot. Each field is exposed through an unchecked read/write property.
 */
using System;

namespace DataTypes
{
    public class Statistic
    {
        private int m_StoreId;
        private long m_ProductId;
        /// <summary>
        /// TimeUnit is stored as a bare int. The class attaches no meaning or range to it and does
        /// not relate it to Date.
        /// </summary>
        private int m_TimeUnit;
        private int m_ItemSoldPerTimeUnit;
        private int m_ItemsExpiredPerTimeUnit;
        /// <summary>
        /// ItemsInStock is held separately from Inventory.Quantity, and nothing here keeps the two
        /// in step.
        /// </summary>
        private int m_ItemsInStock;
        private DateTime m_Date;

        #region C'tors
        public Statistic(int i_StoreId, long i_ProductId, int i_TimeUnit, 
            int i_ItemSoldPerTimeUnit, int i_ItemsExpiredPerTimeUnit, int i_ItemsInStock, DateTime i_Date)
        {
            m_StoreId = i_StoreId;
            m_ProductId = i_ProductId;
            m_TimeUnit = i_TimeUnit;
            m_ItemSoldPerTimeUnit = i_ItemSoldPerTimeUnit;
            m_ItemsExpiredPerTimeUnit = i_ItemsExpiredPerTimeUnit;
            m_ItemsInStock = i_ItemsInStock;
            m_Date = i_Date;
        }

        /// <summary>
        /// Copies all seven fields. Each is a value type, DateTime included, so the snapshot is
        /// fully independent of the source afterwards. A null argument throws
        /// NullReferenceException.
        /// </summary>
        public Statistic(Statistic i_Statistic)
        {
            m_StoreId = i_Statistic.StoreId;
            m_ProductId = i_Statistic.ProductId;
            m_TimeUnit = i_Statistic.TimeUnit;
            m_ItemSoldPerTimeUnit = i_Statistic.ItemSoldPerTimeUnit;
            m_ItemsExpiredPerTimeUnit = i_Statistic.ItemsExpiredPerTimeUnit;
            m_ItemsInStock = i_Statistic.ItemsInStock;
            m_Date = i_Statistic.Date;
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

        public int TimeUnit
        {
            get { return m_TimeUnit; }
            set { m_TimeUnit = value; }
        }

        public int ItemSoldPerTimeUnit
        {
            get { return m_ItemSoldPerTimeUnit; }
            set { m_ItemSoldPerTimeUnit = value; }
        }

        public int ItemsExpiredPerTimeUnit
        {
            get { return m_ItemsExpiredPerTimeUnit; }
            set { m_ItemsExpiredPerTimeUnit = value; }
        }

        public int ItemsInStock
        {
            get { return m_ItemsInStock; }
            set { m_ItemsInStock = value; }
        }

        public DateTime Date
        {
            get { return m_Date; }
            set { m_Date = value; }
        }
        #endregion
    }
}
