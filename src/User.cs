/*
 * Holds one store user's login name, password, login count, email and question/answer pair. A user
 * is created from seven values or copied from another user. The properties return the private
 * fields directly and accept any new value.
 */
namespace DataTypes
{
    public class User
    {
        private int m_StoreId;
        private string m_UserName;
        private string m_Password;
        /// <summary>
        /// LoginCount is only stored, and nothing in this class increments it. The caller has to
        /// read it, add one and set it back after each login.
        /// </summary>
        private int m_LoginCount;
        private string m_Email;
        /// <summary>
        /// Question and Answer are kept as independent strings, and no comparison or matching
        /// happens here.
        /// </summary>
        private string m_Question;
        private string m_Answer;

        #region C'tors

        public User(int i_StoreId, string i_UserName, string i_Password, int i_LoginCount, string i_Email, string i_Question, string i_Answer)
        {
            m_StoreId = i_StoreId;
            m_UserName = i_UserName;
            m_Password = i_Password;
            m_LoginCount = i_LoginCount;
            m_Email = i_Email;
            m_Question = i_Question;
            m_Answer = i_Answer;
        }

        /// <summary>
        /// Copies all seven fields through the getters, including Password and Answer as the same
        /// string references. A null source throws NullReferenceException.
        /// </summary>
        public User(User i_User)
        {
            m_StoreId = i_User.StoreId;
            m_UserName = i_User.UserName;
            m_Password = i_User.Password;
            m_LoginCount = i_User.LoginCount;
            m_Email = i_User.Email;
            m_Question = i_User.Question;
            m_Answer = i_User.Answer;
        }

        #endregion

        #region Getters Setters

        public int StoreId
        {
            get { return m_StoreId; }
            set { m_StoreId = value; }
        }

        public string UserName
        {
            get { return m_UserName; }
            set { m_UserName = value; }
        }

        public string Password
        {
            get { return m_Password; }
            set { m_Password = value; }
        }

        public int LoginCount
        {
            get { return m_LoginCount; }
            set { m_LoginCount = value; }
        }
        
        public string Email
        {
            get { return m_Email; }
            set { m_Email = value; }
        }

        public string Question
        {
            get { return m_Question; }
            set { m_Question = value; }
        }

        public string Answer
        {
            get { return m_Answer; }
            set { m_Answer = value; }
        }

        #endregion
    }
}
