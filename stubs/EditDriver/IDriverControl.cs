//============================================================================
// Stand-in for the host editor's library ComSystem.BaseClasses.EditDriver,
// which can't be had: only the members that the driver and the example call.
//============================================================================
using System;

namespace ComSystem.BaseClasses.EditDriver
{
    //============================================================================
    /// <summary>
    /// What the host calls on a settings page.
    /// </summary>
    //============================================================================
    public interface IDriverControl
    {
        /// <summary>
        /// Loads the page from the settings (false) or saves it to them (true); 0 is success.
        /// </summary>
        UInt32 DoDataExchange(bool bSave);
    }
}
