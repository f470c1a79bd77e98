//============================================================================
// Stand-in for the host editor's library ComSystem.BaseClasses.EditDriver,
// which can't be had: only the members that the driver and the example call.
//============================================================================
using System;
using System.Collections;
using System.Windows.Forms;

namespace ComSystem.BaseClasses.EditDriver
{
    //============================================================================
    /// <summary>
    /// The base of a device-item page: a type combo, an address box and the
    /// buttons BtnA to BtnF.
    /// </summary>
    //============================================================================
    public class DeviceControl : DriverControl
    {
        /// <summary>
        /// Type code to combo text, filled by ControlInitialize.
        /// </summary>
        protected Hashtable m_Tbl = null;
        private string m_strSeparator = null;

        public DeviceControl()
        {
            ComboBox ControlComboDeviceType = new ComboBox();
            ControlComboDeviceType.Name = "ComboDeviceType";
            ControlComboDeviceType.DropDownStyle = ComboBoxStyle.DropDownList;
            Controls.Add(ControlComboDeviceType);

            TextBox ControlEditAddress = new TextBox();
            ControlEditAddress.Name = "EditAddress";
            Controls.Add(ControlEditAddress);

            foreach (string strName in new string[] { "BtnA", "BtnB", "BtnC", "BtnD", "BtnE", "BtnF" })
            {
                Button ControlBtn = new Button();
                ControlBtn.Name = strName;
                ControlBtn.Text = strName.Substring(3);
                Controls.Add(ControlBtn);
            }
        }

        public virtual void ControlInitialize(string strGroup, UInt16 usModel, string strAddress)
        {
        }

        public void SetSeparator(string strSeparator)
        {
            m_strSeparator = strSeparator;
        }
    }
}
