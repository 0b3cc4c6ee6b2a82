/*
 * A named log category holding a list of log sources. Its name and list are saved to and restored
 * from a serialization element under the keys Name and ProgramList.
 */
using System;
using System.Collections.Generic;
using ELDALIN.LogSharp.Common;

namespace ELDALIN.LogSharp.Services
{
    internal class LogCategory : ILogCategory, IXSerializable
    {
        private string mName;

        /// <summary>
        /// Starts with an empty name, which the Name setter would reject; the constructor bypasses
        /// that check.
        /// </summary>
        public LogCategory()
            : this(string.Empty)
        {
        }

        public LogCategory(string pName)
        {
            if (pName == null)
            {
                throw new ArgumentNullException("pName");
            }

            mName = pName;
            ProgramList = new List<ILogSource>();
        }

        #region ILogCategory Members

        public string Name
        {
            get { return mName; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                if (value == string.Empty)
                {
                    throw new ArgumentException("Name cannot be empty");
                }

                mName = value;
            }
        }

        public List<ILogSource> ProgramList
        {
            get;
            private set;
        }

        public void Save(IOutputXSerializationElement pElem)
        {
            pElem.Write("Name", mName);
            pElem.WriteList("ProgramList", ProgramList, false);
        }

        public void Load(IInputXSerializationElement pElem)
        {
            // Reads straight into the field, so the setter's null and empty checks are skipped on
            // load.
            pElem.Read<string>("Name", out mName);
            // Fills the list the constructor created rather than replacing it, passing LogSource
            // as the type for its entries.
            pElem.ReadListInto("ProgramList", ProgramList, typeof(LogSource));
        }

        #endregion
    }
}
