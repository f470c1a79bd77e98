//============================================================================
// Stand-in for the host editor's library ComSystem.BaseClasses.EditDriver,
// which can't be had: only the members that the driver and the example call.
//============================================================================
using System;
using System.Windows.Forms;

namespace ComSystem.BaseClasses.EditDriver
{
    //============================================================================
    /// <summary>
    /// The base of the machine LAN page: the connected controller's IP address
    /// and port.
    /// </summary>
    //============================================================================
    public class MachineLanControl : DriverControl
    {
        public MachineLanControl()
        {
            AddLabeled("IP address", new TextBox(), "txtIPAddress");
            ((NumericUpDown)AddLabeled("Port", new NumericUpDown(), "udPort")).Maximum = 65535;
        }
    }
}
