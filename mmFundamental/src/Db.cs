/*
 * Keeps one shared data context in a static field; Initialize builds a new one from the connection
 * string, stores it and returns it.
 */
namespace mmFundamental
{
    public static class Db
    {
        static mmDbServiceDataContext m_mm;
        public static mmDbServiceDataContext MerchantMagic { get { return m_mm; } set { m_mm = value; } }

        public static mmDbServiceDataContext Initialize(string connectionString)
        {
            m_mm = new mmDbServiceDataContext(connectionString);
            return m_mm;
        }

    }
}
