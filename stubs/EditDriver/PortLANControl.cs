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
    /// The base of the LAN port page.
    /// </summary>
    //============================================================================
    public class PortLANControl : DriverControl
    {
        public enum enMode
        {
            TCP,
            UDP,
        }

        private enMode m_TcpMode = enMode.TCP;

        public PortLANControl()
        {
            AddLabeled("Auto port", new CheckBox(), "chAutoAlloc");
            ((NumericUpDown)AddLabeled("My port", new NumericUpDown(), "udMyPort")).Maximum = 65535;
            AddLabeled("Timeout", new NumericUpDown(), "udTimeout");
            AddLabeled("Retry", new NumericUpDown(), "udRetry");
            AddLabeled("Tx wait", new NumericUpDown(), "udTxWait");
        }

        public enMode TcpMode
        {
            get { return m_TcpMode; }
            set { m_TcpMode = value; }
        }
    }
}
