/*
 * Holds one product's catalogue data and the inventory-planning values kept for it per store and
 * supplier, such as costs, demand, lead time, capacity and spoilage figures. The class only stores
 * values: nothing here computes EOQ, ROP or SafetyStock, it only keeps and returns them. A product
 * starts from its three identifying keys and is filled in through setters, or it is cloned whole
 * from an existing product.
 */
namespace DataTypes
{
    public class Product
    {
        private int m_StoreId;
        private long m_ProductId;
        private int m_SupplierId;
        private string m_Name;
        private string m_Category;
        private string m_Description;
        private int m_ItemsPerUnit;
        private int m_LifeTime;
        /// <summary>
        /// Money and rate values use double, unlike the float totals in Order and Store.
        /// </summary>
        private double m_UnitCost;
        private double m_UnitSellPrice;
        private double m_EOQ;
        private int m_EstDemand;
        private double m_OrderCost;
        private double m_HoldingCost;
        private double m_OrderInterval;
        private double m_ValueLoss;
        /// <summary>
        /// These three values are kept as raw strings. No parsing or format check happens in this
        /// class, so their layout is decided by whoever sets and reads them.
        /// </summary>
        private string m_PeriodicSpoilage;
        private string m_PeriodicDiscount;
        private string m_DiscountPerQuantity;
        private int m_LeadTime;
        /// <summary>
        /// ROP and SafetyStock are whole numbers while EOQ is a double. A computed double value
        /// therefore needs an explicit cast by the caller before it can be stored here.
        /// </summary>
        private int m_ROP;
        private int m_MaxCapacity;
        private int m_SingleOrderMaxQuantity;
        private double m_AnnualInterest;
        private int m_SafetyStock;
        private double m_ServiceLevel;
        private double m_SpoilCoef;
        private double m_SpoilRateExp;

        /// <summary>
        /// Sets only the three keys; every other field keeps its default until a setter runs.
        /// Numbers read as 0, for example UnitCost 0.0 and LeadTime 0. Name, Category, Description
        /// and the three string fields read as null. The parameter names match the property names,
        /// and inside the body the parameters shadow the properties, so the right-hand sides are
        /// the arguments.
        /// </summary>
        public Product(int StoreId, long ProductId, int SupplierId)
        {
            m_StoreId = StoreId;
            m_ProductId = ProductId;
            m_SupplierId = SupplierId;
        }

        /// <summary>
        /// Copies all 28 fields through the source's getters. Adding a field to this class also
        /// needs a line here, or clones will carry the new field's default. Strings are shared by
        /// reference, and because they are immutable, a later setter on one product replaces only
        /// that product's reference. A null source throws NullReferenceException.
        /// </summary>
        public Product(Product i_Product)
        {
            m_StoreId = i_Product.StoreId;
            m_ProductId = i_Product.ProductId;
            m_SupplierId = i_Product.SupplierId;
            m_Name = i_Product.Name;
            m_Category = i_Product.Category;
            m_Description = i_Product.Description;
            m_ItemsPerUnit = i_Product.ItemsPerUnit;
            m_LifeTime = i_Product.LifeTime;
            m_UnitCost = i_Product.UnitCost;
            m_UnitSellPrice = i_Product.UnitSellPrice;
            m_EOQ = i_Product.EOQ;
            m_EstDemand = i_Product.EstDemand;
            m_OrderCost = i_Product.OrderCost;
            m_HoldingCost = i_Product.HoldingCost;
            m_OrderInterval = i_Product.OrderInterval;
            m_ValueLoss = i_Product.ValueLoss;
            m_LeadTime = i_Product.LeadTime;
            m_MaxCapacity = i_Product.MaxCapacity;
            m_PeriodicSpoilage = i_Product.PeriodicSpoilage;
            m_PeriodicDiscount = i_Product.PeriodicDiscount;
            m_DiscountPerQuantity = i_Product.DiscountPerQuantity;
            m_ROP = i_Product.ROP;
            m_AnnualInterest = i_Product.AnnualInterest;
            m_SingleOrderMaxQuantity = i_Product.SingleOrderMaxQuantity;
            m_SafetyStock = i_Product.SafetyStock;
            m_ServiceLevel = i_Product.ServiceLevel;
            m_SpoilCoef = i_Product.SpoilCoef;
            m_SpoilRateExp = i_Product.SpoilRateExp;
        }

        /// <summary>
        /// Like every property here, this setter accepts any value, including negatives or NaN,
        /// with no check.
        /// </summary>
        public double SpoilCoef
        {
            get { return m_SpoilCoef; }
            set { m_SpoilCoef = value; }
        }

        public double SpoilRateExp
        {
            get { return m_SpoilRateExp; }
            set { m_SpoilRateExp = value; }
        }

        public int SafetyStock
        {
            get { return m_SafetyStock; }
            set { m_SafetyStock = value; }
        }

        public double ServiceLevel
        {
            get { return m_ServiceLevel; }
            set { m_ServiceLevel = value; }
        }

        public int SupplierId
        {
            get { return m_SupplierId; }
            set { m_SupplierId = value; }
        }

        public double AnnualInterest
        {
            get { return m_AnnualInterest; }
            set { m_AnnualInterest =  value; }
        }

        public int SingleOrderMaxQuantity
        {
            get { return m_SingleOrderMaxQuantity; }
            set { m_SingleOrderMaxQuantity = value; }
        }

        public int ItemsPerUnit
        {
            get { return m_ItemsPerUnit; }
            set { m_ItemsPerUnit = value; }
        }

        public double UnitSellPrice
        {
            get { return m_UnitSellPrice; }
            set { m_UnitSellPrice = value; }
        }

        /// <summary>
        /// Stored as a double, so a fractional value read here needs an explicit conversion
        /// wherever an int count is expected, such as SingleOrderMaxQuantity or Inventory.Quantity.
        /// </summary>
        public double EOQ
        {
            get { return m_EOQ; }
            set { m_EOQ = value; }
        }

        public double UnitCost
        {
            get { return m_UnitCost; }
            set { m_UnitCost = value; }
        }

        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }

        public string Category
        {
            get { return m_Category; }
            set { m_Category = value; }
        }

        public long ProductId
        {
            get { return m_ProductId; }
            set { m_ProductId = value; }
        }

        public int EstDemand
        {
            get { return m_EstDemand; }
            set { m_EstDemand = value; }
        }

        public int StoreId
        {
            get { return m_StoreId; }
            set { m_StoreId = value; }
        }

        public int LifeTime
        {
            get { return m_LifeTime; }
            set { m_LifeTime = value; }
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public double OrderCost
        {
            get { return m_OrderCost;}
            set { m_OrderCost = value; }
        }

        public double HoldingCost
        {
            get { return m_HoldingCost; }
            set { m_HoldingCost = value; }
        }

        public double OrderInterval
        {
            get { return m_OrderInterval;}
            set { m_OrderInterval = value;}
        }

        public double ValueLoss
        {
            get { return m_ValueLoss; }
            set { m_ValueLoss = value; }
        }

        public string PeriodicSpoilage
        {
            get { return m_PeriodicSpoilage; }
            set { m_PeriodicSpoilage = value; }
        }

        public string PeriodicDiscount
        {
            get { return m_PeriodicDiscount; }
            set { m_PeriodicDiscount = value; }
        }

        public string DiscountPerQuantity
        {
            get { return m_DiscountPerQuantity; }
            set { m_DiscountPerQuantity = value; }
        }

        public int LeadTime
        {
            get { return m_LeadTime; }
            set { m_LeadTime = value; }
        }

        public int ROP
        {
            get { return m_ROP; }
            set { m_ROP = value; }
        }

        public int MaxCapacity
        {
            get { return m_MaxCapacity; }
            set { m_MaxCapacity = value; }
        }
    }
}
