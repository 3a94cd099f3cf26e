/*
 * Describes one supplier as seen by one store, with contact details, a payment method code and a
 * payment-flow string. Its two-part key of StoreId and SupplierId matches the fields Order,
 * Payment and Product use to point at a supplier. Instances come from the nine-value constructor
 * or from a copy, and all properties are unchecked pass-throughs.
 */
namespace DataTypes
{
    public class Supplier
    {
        private int m_StoreId;
        private int m_SupplierId;
        private string m_Name;
        private string m_Address;
        private string m_PhoneNumber;
        /// <summary>
        /// PaymentMethod is a byte (0 to 255) here, narrower than Payment's Int16. A value such as
        /// 300 fits there but cannot be stored here without a runtime cast, which wraps it so that
        /// 300 becomes 44.
        /// </summary>
        private byte m_PaymentMethod;
        private string m_EmailAddress;
        private string m_FaxNumber;
        /// <summary>
        /// PaymentFlow is free text; this class neither parses nor checks it.
        /// </summary>
        private string m_PaymentFlow;

        #region C'tors

        public Supplier(int i_StoreId, int i_SupplierId, string i_Name, string i_Address, string i_PhoneNumber, 
            byte i_PaymentMethod, string i_EmailAddress, string i_FaxNumber, string i_PaymentFlow)
        {
            m_StoreId = i_StoreId;
            m_SupplierId = i_SupplierId;
            m_Name = i_Name;
            m_Address = i_Address;
            m_PhoneNumber = i_PhoneNumber;
            m_PaymentMethod = i_PaymentMethod;
            m_EmailAddress = i_EmailAddress;
            m_FaxNumber = i_FaxNumber;
            m_PaymentFlow = i_PaymentFlow;
        }

        /// <summary>
        /// Copies all nine fields. The string fields share references with the source, and because
        /// strings are immutable, a later setter on either object leaves the other unchanged. A
        /// null source throws NullReferenceException.
        /// </summary>
        public Supplier(Supplier i_Supplier)
        {
            m_StoreId = i_Supplier.StoreId;
            m_SupplierId = i_Supplier.SupplierId;
            m_Name = i_Supplier.Name;
            m_Address = i_Supplier.Address;
            m_PhoneNumber = i_Supplier.PhoneNumber;
            m_PaymentMethod = i_Supplier.PaymentMethod;
            m_EmailAddress = i_Supplier.EmailAddress;
            m_FaxNumber = i_Supplier.FaxNumber;
            m_PaymentFlow = i_Supplier.PaymentFlow;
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

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public string Address
        {
            get { return m_Address; }
            set { m_Address = value; }
        }

        public string PhoneNumber
        {
            get { return m_PhoneNumber; }
            set { m_PhoneNumber = value; }
        }

        public byte PaymentMethod
        {
            get { return m_PaymentMethod; }
            set { m_PaymentMethod = value; }
        }

        public string EmailAddress
        {
            get { return m_EmailAddress; }
            set { m_EmailAddress = value; }
        }

        public string FaxNumber
        {
            get { return m_FaxNumber; }
            set { m_FaxNumber = value; }
        }

        public string PaymentFlow
        {
            get { return m_PaymentFlow; }
            set { m_PaymentFlow = value; }
        }
        #endregion
    }
}
