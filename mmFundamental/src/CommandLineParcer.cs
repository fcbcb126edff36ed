using System;
using System.Collections.Generic;

namespace mmFundamental
{
    /// <summary>
    /// Parses command line text made of key = value pairs.
    /// example format:
    /// "get = status output = \"/opt/my output dir\"
    /// Values that contain spaces are delimited with double quotes; otherwise a value
    /// is comprised of all characters until a space is found.
    /// 
    /// The text before an equal sign is termed the "key" while the value immediately
    /// following the key is termed as a "value"...
    /// 
    /// the data is parsed into an internal dictionary with Key, and Value being elements stored under
    /// the Dictionary Name, CommandList
    /// 
    /// The Dictionary can be queried using the function ContainsKey to determine if a given key was
    /// found in the command line, or GetValue which can be used to retrieve a given value out of
    /// the dictionary based upon a string key index.
    /// </summary>
    public class CommandLineParcer
    {
        #region Inner Class Parser
        /// <summary>
        /// Splits the text once in the constructor; every lookup afterwards reads only the
        /// resulting dictionary.
        /// </summary>
        public class Parser
        {
            #region Internal Variables
            private Dictionary<string, string> m_commandList = new Dictionary<string, string>();
            #endregion

            #region Public Variables
            public Dictionary<string, string> CommandList { get { return m_commandList; } }
            #endregion

            #region Public Functions
            public Object GetValue(string command, Type enumerationType)
            {
                Object value = null;

                // Only Int32-backed enumerations are accepted; any other underlying type is
                // rejected before the lookup.
                if (Enum.GetUnderlyingType(enumerationType) != typeof(Int32))
                {
                    throw new ArgumentException("EnumerationType must contain Int32 values");
                }

                string commandValue = GetValue(command);

                Array arr = Enum.GetNames(enumerationType);
                int count = 0;

                foreach (string enumVal in arr)
                {
                    // Matching is exact and case-sensitive, so "start" does not match a member
                    // named Start.
                    if (commandValue == enumVal)
                    {
                        value = Enum.Parse(enumerationType, (string)arr.GetValue(count));
                        break;
                    }
                    count++;
                }

                // Null means the key was absent or its value names no member of the enumeration.
                return value;

            }
            public bool GetValue(string command, ref CustomCommands value)
            {
                bool ret = false;

                try
                {
                    // Enum.Parse throws on an empty string, so a missing key ends up in the catch
                    // and returns false with value unchanged.
                    object obj = Enum.Parse(value.GetType(), GetValue(command));

                    if (null != obj)
                    {
                        value = (CustomCommands)obj;
                        ret = true;
                    }
                }
                catch { }

                return ret;
            }
            public bool GetValue(string command, ref ServiceCommands value)
            {
                bool ret = false;

                try
                {
                    object obj = Enum.Parse(value.GetType(), GetValue(command));

                    if (null != obj)
                    {
                        value = (ServiceCommands)obj;
                        ret = true;
                    }
                }
                catch { }

                return ret;
            }
            /// <summary>
            /// A missing key yields an empty string rather than null.
            /// </summary>
            public string GetValue(string command)
            {
                string val = string.Empty;

                if (m_commandList.ContainsKey(command))
                {
                    m_commandList.TryGetValue(command, out val);
                }

                return val;

            }
            /// <summary>
            /// The ref argument is left untouched when the key is absent.
            /// </summary>
            public bool GetValue(string command, ref string value)
            {
                bool ret = false;

                string outString = string.Empty;
                if (m_commandList.ContainsKey(command))
                {
                    if (ret = m_commandList.TryGetValue(command, out outString))
                    {
                        value = outString;
                    }
                }
                return ret;
            }
            public bool ContainsKey(string command)
            {
                bool ret = m_commandList.ContainsKey(command);
                return ret;
            }
            /// <summary>
            /// True only when the key exists and its value names a member of the enumeration.
            /// </summary>
            public bool ContainsKey(string command, Type enumerationType)
            {
                bool ret = ContainsKey(command);

                if (ret)
                {
                    ret = (null != GetValue(command, enumerationType));
                }
                return ret;
            }

            #endregion

            #region Constructor
            // "<key> = <value>" pairs to dictionary as key=value
            public Parser(string str)
            {
                int nextPos;
                char[] eqSign = { '=' };
                char[] trimChar;

                while (!String.IsNullOrEmpty(str))
                {
                    // Strips leftover separators and quotes so the next key starts at its first
                    // letter.
                    str = str.TrimStart(new char[] { ' ', '\\', '=', '\"' });

                    nextPos = str.IndexOfAny(eqSign);
                    if (-1 != nextPos)
                    {
                        // Trailing spaces are dropped, so "get = status" stores the key "get".
                        string name = str.Substring(0, nextPos).TrimEnd(new char[] { ' ' });

                        // remove processed name
                        str = str.Remove(0, nextPos);

                        // Skips the equal sign and the spaces around it; a backslash before a
                        // quote is dropped here too.
                        str = str.TrimStart(new char[] { ' ', '=', '\\' });
                        {
                            if (0 < str.Length && '\"' == str[0])
                            {
                                // For "\"/opt/my dir\" x=1" the value becomes "/opt/my dir"; the
                                // closing quote is removed by the trim at the top of the next
                                // pass.
                                str = str.TrimStart(new char[] { ' ', '\"' });
                                nextPos = str.IndexOf('\"');

                                if (-1 == nextPos)
                                {
                                    // An unclosed quote takes the rest of the text as the value.
                                    nextPos = str.Length;
                                }
                            }
                            else
                            {
                                str = str.TrimStart(new char[] { ' ' });
                                nextPos = str.IndexOf(' ');

                                if (-1 == nextPos)
                                {
                                    // The last unquoted value runs to the end of the text.
                                    nextPos = str.Length;
                                }
                            }
                        }

                        string value = str.Substring(0, nextPos);

                        value = value.TrimEnd(new char[] { ' ' });

                        // remove processed value
                        str = str.Remove(0, nextPos);

                        // Add throws ArgumentException when the same key appears twice.
                        m_commandList.Add(name, value);


                    }
                    else
                    {
                        // if no more '=', end while
                        str = String.Empty;
                    }
                }
            }
            #endregion

        }
        #endregion

        #region Constructors
        public CommandLineParcer() { }
        #endregion
    }
}
