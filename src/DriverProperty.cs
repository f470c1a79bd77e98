/*
 * Creates the editor control for each settings group and supplies the driver's summary, name and
 * maker text. NewGUI maps a group name to a control class, then hands it the DriverAPIs for the
 * driver ID and the group name that the control branches on. GetPropertySummary builds a temporary
 * LAN control through NewGUI only to read its summary. The name and maker strings come from the
 * namespace's String resource table.
 */
using System;
using System.Reflection;
using System.Resources;
using ComSystem.BaseClasses.EditDriver;

namespace ComSystem.Drivers.MELDAVEL_BCAP
{
    /// <summary>
    /// DriverProperty の概要の説明です。
    /// </summary>
    public class DriverProperty : ComSystem.BaseClasses.EditDriver.DriverProperty
    {
        public DriverProperty()
            : base()
        {
        }

        //============================================================================
        /// <summary>
        ///  It is inherited from DriverProperty and is a class where it overrides and uses it.
        /// </summary>
        //============================================================================ 
        public override IDriverControl NewGUI(UInt32 DriverID, string Group)
        {
            IDriverControl objGUI = null;

            // The three device groups share DeviceControl, which chooses its items and parsing by
            // the Group value set below.
            switch (Group)
            {
                case "guiportlan":
                    objGUI = new PortLANControl();
                    break;
                case "guimachinelan":
                    objGUI = new MachineLanControl();
                    break;
                case "guibitdevice":
                    objGUI = new DeviceControl();
                    break;
                case "guiworddevice":
                    objGUI = new DeviceControl();
                    break;
                case "guidsystemdevice":
                    objGUI = new DeviceControl();
                    break;
            }

            // An unknown group returns null before the casts below, which would otherwise fail on
            // a null control.
            if (objGUI == null)
            {
                return null;
            }

            ((DriverControl)objGUI).DriverAPIs = DriverAPIs(DriverID);
            ((DriverControl)objGUI).Group = Group;
            // The casts require every class created above to derive from DriverControl.
            return objGUI;
        }


        //============================================================================
        /// <summary>
        ///  It is used by peculiar processing concerning a mounting layout.
        /// </summary>
        //============================================================================ 
        public override UInt32 InQuiry (UInt32 DriverID, string Key)
        {
            // Adds nothing to the base behaviour for any key.
            return base.InQuiry (DriverID,Key);
        }


        //============================================================================
        /// <summary>
        /// summaryは、属性値を表示する機能を有します。
        ///
        /// summaryは、属性値を表示する機能を有します。
        /// </summary>
        //============================================================================ 
        public override object GetPropertySummary(UInt32 DriverID, string strKey)
        {
            DriverControl objGUI = null;
            switch (strKey)
            {
                case "[node,summary]":
                    // Each call builds a new control just to read its summary, then disposes it.
                    objGUI = NewGUI(DriverID, "guimachinelan") as DriverControl;
                    break;
                // Any key other than these two yields null, with no control created.
                case "[lan,summary]":
                    objGUI = NewGUI(DriverID, "guiportlan") as DriverControl;
                    break;
            }
            if (objGUI == null)
            {
                return null;
            }
            object objSummary = objGUI.GetSummary();
            objGUI.Dispose();
            return objSummary;
        }

        public override object GetPropertyName(UInt32 DriverID)
        {
            // The resource base name comes from the runtime type's namespace. Here it is
            // "ComSystem.Drivers.MELDAVEL_BCAP.String", the same table DeviceControl names
            // explicitly.
            string strType = String.Format ("{0}.String", GetType().Namespace);
            System.Resources.ResourceManager rm_resxString = new System.Resources.ResourceManager (strType, System.Reflection.Assembly.GetExecutingAssembly ());

            return rm_resxString.GetString ("Name");
        }

        /// <summary>
        /// Builds a new resource manager on every call, just as GetPropertyName does.
        /// </summary>
        public override object GetPropertyMakerName(UInt32 DriverID)
        {
            string strType = String.Format ("{0}.String", GetType().Namespace);
            System.Resources.ResourceManager rm_resxString = new System.Resources.ResourceManager (strType, System.Reflection.Assembly.GetExecutingAssembly ());

            return rm_resxString.GetString ("MakerName");
        }
    }
}
