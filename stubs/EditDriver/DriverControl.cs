//============================================================================
// Stand-in for the host editor's library ComSystem.BaseClasses.EditDriver,
// which can't be had: only the members that the driver and the example call.
//============================================================================
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace ComSystem.BaseClasses.EditDriver
{
    //============================================================================
    /// <summary>
    /// The base of every settings page: exchanges its child controls with the
    /// driver's settings.
    /// </summary>
    //============================================================================
    public class DriverControl : UserControl, IDriverControl
    {
        #region member
        /// <summary>
        /// The driver API object; DriverAPIs sets and gives the same object.
        /// </summary>
        protected DriverAPI m_api = null;
        private string m_strGroup = null;
        /// <summary>
        /// "key=value" of each key that the running exchange touched, for GetSummary.
        /// </summary>
        private ArrayList m_Touched = new ArrayList();
        #endregion

        #region properties
        public DriverAPI DriverAPIs
        {
            get { return m_api; }
            set { m_api = value; }
        }

        public string Group
        {
            get { return m_strGroup; }
            set { m_strGroup = value; }
        }
        #endregion

        #region public methods
        public virtual UInt32 DoDataExchange(bool bSave)
        {
            return 0;
        }

        //============================================================================
        /// <summary>
        /// The child control of that Name, or null.
        /// </summary>
        //============================================================================
        public Control ControlGet(string name)
        {
            return Controls[name];
        }

        public void ControlShow(string name, bool show)
        {
            ControlGet(name).Visible = show;
        }

        //============================================================================
        /// <summary>
        /// Saves the control's text under the key, or loads it where the key is set.
        /// </summary>
        //============================================================================
        public void DDX_Text(bool bSave, Control c, string key)
        {
            if (bSave)
            {
                m_api[key] = c.Text;
            }
            else if (m_api[key] != null)
            {
                c.Text = m_api[key].ToString();
            }
            m_Touched.Add(key + "=" + c.Text);
        }

        public void DDX_Check(bool bSave, CheckBox c, string key)
        {
            if (bSave)
            {
                m_api[key] = c.Checked;
            }
            else if (m_api[key] != null)
            {
                c.Checked = Convert.ToBoolean(m_api[key]);
            }
            m_Touched.Add(key + "=" + c.Checked);
        }

        //============================================================================
        /// <summary>
        /// Loads the page and gives each key that the load touched with its value,
        /// such as "[lan],myport=1025, [lan],timeout=3".
        /// </summary>
        //============================================================================
        public object GetSummary()
        {
            m_Touched.Clear();
            DoDataExchange(false);
            return String.Join(", ", (string[])m_Touched.ToArray(typeof(string)));
        }
        #endregion

        #region protected methods
        //============================================================================
        /// <summary>
        /// Adds a control with its label as the next row of the page.
        /// </summary>
        //============================================================================
        protected Control AddLabeled(string strLabel, Control ctl, string name)
        {
            // Each row holds a label and its control.
            int nTop = 4 + 26 * (Controls.Count / 2);
            Label ControlLabel = new Label();
            ControlLabel.Text = strLabel;
            ControlLabel.Location = new Point(4, nTop + 3);
            ctl.Name = name;
            ctl.Location = new Point(110, nTop);
            Controls.Add(ControlLabel);
            Controls.Add(ctl);
            Size = new Size(240, nTop + 30);
            return ctl;
        }
        #endregion
    }
}
