// Stand-in for mmCore, the POS system's database synchroniser: native outside code over the POS
// system's own database engine that no registry serves. It holds only the three calls that
// CustomerLink makes and answers them from their input; it synchronises nothing.
using System;
using System.IO;

namespace mmCore
{
    /// <summary>
    /// Each call answers 1 for success and 0 for failure, as the real synchroniser does.
    /// </summary>
    public static class SyncronizeDatabase
    {
        static bool m_netFileDirSet;
        static bool m_sqlConnectionStringSet;

        public static int SetNetFileDir(string netDir)
        {
            m_netFileDirSet = Directory.Exists(netDir);
            return m_netFileDirSet ? 1 : 0;
        }

        public static int SetSQLConnectionString(string connectionString)
        {
            m_sqlConnectionStringSet = !String.IsNullOrEmpty(connectionString);
            return m_sqlConnectionStringSet ? 1 : 0;
        }

        public static int Syncronize()
        {
            return (m_netFileDirSet && m_sqlConnectionStringSet) ? 1 : 0;
        }
    }
}
