//============================================================================
// Stand-in for the host editor's library ComSystem.BaseClasses.EditDriver,
// which can't be had: only the members that the driver and the example call.
//============================================================================
using System;
using System.Collections;

namespace ComSystem.BaseClasses.EditDriver
{
    //============================================================================
    /// <summary>
    /// What the host asks of a driver: its pages, summaries, name and maker.
    /// </summary>
    //============================================================================
    public class DriverProperty
    {
        /// <summary>
        /// One driver API object a driver ID, kept as the host's project data would.
        /// </summary>
        private Hashtable m_Apis = new Hashtable();

        public virtual IDriverControl NewGUI(UInt32 DriverID, string Group)
        {
            return null;
        }

        public virtual UInt32 InQuiry(UInt32 DriverID, string Key)
        {
            return 0;
        }

        public virtual object GetPropertySummary(UInt32 DriverID, string strKey)
        {
            return null;
        }

        public virtual object GetPropertyName(UInt32 DriverID)
        {
            return null;
        }

        public virtual object GetPropertyMakerName(UInt32 DriverID)
        {
            return null;
        }

        //============================================================================
        /// <summary>
        /// The driver API object of that driver, the same one on every call.
        /// </summary>
        //============================================================================
        public DriverAPI DriverAPIs(UInt32 DriverID)
        {
            if (m_Apis[DriverID] == null)
            {
                m_Apis[DriverID] = new DriverAPI();
            }
            return (DriverAPI)m_Apis[DriverID];
        }
    }
}
