/*
 * Device selection editor that pairs a type combo box with an address text box. ControlInitialize
 * fills the combo box, and the inherited m_Tbl hashtable, with the type names allowed for the
 * group and the controller model, each keyed by a 16-bit type code. DoDataExchange passes the
 * joined text through m_api to get a device byte array, reads the type code from bytes 2 and 3,
 * looks up its name in m_Tbl and splits the normalized string back into the two boxes.
 * ControlInitialize must run first, because DoDataExchange fails while m_Tbl is empty.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using System.Reflection;
using ComSystem.BaseClasses.EditDriver;

namespace ComSystem.Drivers.MELDAVEL_BCAP
{
	/// <summary>
	/// DeviceControl の概要の説明です。
    /// DeviceControl displays outline.
	/// </summary>
	public class DeviceControl : ComSystem.BaseClasses.EditDriver.DeviceControl
	{
        #region Enum Definition
        ///============================================================================
        /// <summary>
        /// Controller model that distinguishes the device items.
        /// (It distinguishes RC710,RC810)
        /// </summary>
        //============================================================================
        private enum PLC_Model
        {
            /// <summary>
            /// ControlInitialize compares these values with its usModel argument to add the items
            /// for one model only; any other model value gets just the items shared by both.
            /// </summary>
            RC7M = 0,
            RC8 = 1,
        }
        #endregion
        #region member
        private System.Resources.ResourceManager    m_resxString = null;
        private IContainer components;
        private System.Windows.Forms.ComboBox ComboDeviceType;
        private System.Windows.Forms.TextBox EditAddress;

        //============================================================================
        //
        // It is the member to correspond to assortment of device item.
        public string strDeviceType = null;
        /// <summary>
        /// When it is not null, EditAddress_Paint copies it into the address box.
        /// </summary>
        public string strAddress = null;
        //
        //============================================================================

        public string bitStr = null;
        public string path = null;
        /// <summary>
        /// ControlInitialize stores its model argument here; DoDataExchange reads the model from
        /// m_api["dev,model"] instead.
        /// </summary>
        public UInt16 usModelSeries = 0;

        public static bool SignalFlag = false;
        /// <summary>
        /// DoDataExchange sets this to true for the bit group. When loading it resets it to false
        /// for the other groups; when saving it only ever sets it to true.
        /// </summary>
        public bool BitFlag = false;


        #endregion

        #region 構築/消滅
        //============================================================================
        /// <summary>
        /// デバイスコントロールクラス
        ///  Device control class
        /// </summary>
        //============================================================================ 
		public DeviceControl()
		{
            // The fields keep the base class's named controls so that DoDataExchange can read and
            // write them directly; ControlInitialize fetches the same names again into locals.
            ComboDeviceType = (ComboBox)ControlGet("ComboDeviceType");
            EditAddress     = (TextBox)ControlGet("EditAddress");

			//
			// Window デザイナ サポートに必要なメソッド

            // Necessary method for Window designer support
			InitializeComponent();
            // Maps a type code to its type name. It starts empty, so DoDataExchange returns the
            // error value until ControlInitialize has filled it.
            m_Tbl = new Hashtable();
            m_resxString = new System.Resources.ResourceManager("ComSystem.Drivers.MELDAVEL_BCAP.String", System.Reflection.Assembly.GetExecutingAssembly());
		}

        /// <summary>
        /// Only an explicit Dispose call releases the components container, and the null check
        /// covers a container that was never created; the base class is disposed in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
            
			base. Dispose( disposing );
		}

		#region Windows フォーム デザイナ生成コード

        //============================================================================
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// It is necessary method in designer support. Please do not change the contents of this method in a code editor. 
        /// </summary>
        //============================================================================ 
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ComSystem.Drivers.MELDAVEL_BCAP.DeviceControl));
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "DeviceControl";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
		}
		#endregion
        #endregion
        #region オーバーライド メソッド
        //============================================================================
        /// <summary>
        /// This is a API that initializes the component that becomes affiliate.
        /// 
        /// アフィリエイトになるコンポーネントの初期化をするAPIです。
        /// 
        /// GUI bar dress Name
        /// 
        /// 
        /// strGroup：
        ///         guibitdevice      = bit type device
        ///         guiworddevice     = word type device
        ///         guidsystemdevice  = usemd type device
        /// usModel:
        ///      Kind of PLC(0:RC710 , 1:RC810) 
        /// strAddress:
        ///      Address of the device
        /// </summary>
        //============================================================================ 
        public override void ControlInitialize(string strGroup, UInt16 usModel, string strAddress)
        {
            ComboBox ControlComboDeviceType = (ComboBox)ControlGet("ComboDeviceType");
            TextBox  ControlEditAddress     = (TextBox)ControlGet("EditAddress");

            // The combo box is 104 wide and the address box starts at x = 104, so the two sit edge
            // to edge on one row.
            ControlComboDeviceType.Size = new Size(104,20);
            ControlEditAddress.Size = new Size(72 ,19);
            ControlEditAddress.Location = new Point(104, 0);
            // Hides the six buttons the base layout provides; only the combo box and the address
            // box stay visible.
            ControlShow("BtnA",     false);
            ControlShow("BtnB",     false);
            ControlShow("BtnC",     false);
            ControlShow("BtnD",     false);
            ControlShow("BtnE",     false);
            ControlShow("BtnF",     false);

            usModelSeries = usModel;

            // A group that matches no case leaves the combo box and m_Tbl empty, so later
            // exchanges fail. Calling this again adds the items to the combo box a second time,
            // while m_Tbl entries are just overwritten with the same names.
            switch (strGroup)
            {
                // The system group offers only "I", under the same code 0x60 that the word group
                // uses for "I".
                case "guidsystemdevice":
                    ControlComboDeviceType.Items.Add("I");        
                    m_Tbl[0x60] = "I";                            
                    break;
                // Bit group: REBOOT is added only for RC7M and GIVEARM only for RC8, while
                // PREFRESH is always added. For model 1 the list is GIVEARM, PREFRESH.
                case "guibitdevice":
                    //
                    // Unless REBOOT is not necessary for RC710        
                    // 

                    if (usModel == (int)PLC_Model.RC7M)
                    {
                        ControlComboDeviceType.Items.Add("REBOOT");     
                        m_Tbl[0x0f] = "REBOOT";                         
                    }

                    //
                    // Unless GIVEARM is not necessary for RC810 
                    //
                    if (usModel == (int)PLC_Model.RC8)
                    {
                        ControlComboDeviceType.Items.Add("GIVEARM");    
                        m_Tbl[0x10] = "GIVEARM";                        
                    }
                    
                    ControlComboDeviceType.Items.Add("PREFRESH");   
                    m_Tbl[0x1f] = "PREFRESH";                       

                    // Bit devices are chosen by type name alone. The disabled box's text is still
                    // joined to the type in DoDataExchange.
                    ControlEditAddress.Enabled = false; 

                    break;
                // The combo box order is the insertion order, not the code order. Each key must
                // equal the code that StringToDeviceItem writes into bytes 2 and 3, or the lookup
                // in DoDataExchange misses.
                case "guiworddevice":
                    ControlComboDeviceType.Items.Add("I");     
                    m_Tbl[0x60]     = "I";                     
                    ControlComboDeviceType.Items.Add("F");    
                    m_Tbl[0x61]     = "F";                     
                    ControlComboDeviceType.Items.Add("V");     
                    m_Tbl[0x0]      = "V";                     
                    ControlComboDeviceType.Items.Add("P");     
                    m_Tbl[0x1]      = "P";                     
                    ControlComboDeviceType.Items.Add("J");     
                    m_Tbl[0x2]      = "J";                     
                    ControlComboDeviceType.Items.Add("T");     
                    m_Tbl[0x3]      = "T";                     
                    ControlComboDeviceType.Items.Add("S");     
                    m_Tbl[0x62]     = "S";                     
                    ControlComboDeviceType.Items.Add("IO");    
                    m_Tbl[0xe0]     = "IO";                    
                    ControlComboDeviceType.Items.Add("TOOL");  
                    m_Tbl[0x5]      = "TOOL";                  
                    ControlComboDeviceType.Items.Add("WORK");  
                    m_Tbl[0x6]      = "WORK";                  
                    ControlComboDeviceType.Items.Add("AREA");  
                    m_Tbl[0x7]      = "AREA";                  

                    //
                    // Unless SPDCNF is not necessary for RC810
                    // 

                    if (usModel == (int)PLC_Model.RC7M)
                    {
                        // SPDCNF, and AUTO further down, are added only for RC7M.
                        ControlComboDeviceType.Items.Add("SPDCNF"); 
                        m_Tbl[0x68] = "SPDCNF";                     
                    }

                    ControlComboDeviceType.Items.Add("CREG");   
                    m_Tbl[0x80]     = "CREG";                   
                    ControlComboDeviceType.Items.Add("CODE");   
                    m_Tbl[0x6b]     = "CODE";                   
                    ControlComboDeviceType.Items.Add("ERR");    
                    m_Tbl[0x6c]     = "ERR";                    
                    ControlComboDeviceType.Items.Add("VER");    
                    m_Tbl[0x6d]     = "VER";                    

                    //
                    // Unless AUTO is not necessary for RC810
                    //
                    if (usModel == (int)PLC_Model.RC7M)
                    {
                        ControlComboDeviceType.Items.Add("AUTO"); 
                        m_Tbl[0x6e]     = "AUTO";                 
                    }

                    ControlComboDeviceType.Items.Add("ERRCLR"); 
                    m_Tbl[0x6f]     = "ERRCLR";                 
                    ControlComboDeviceType.Items.Add("PMAX");   
                    m_Tbl[0x70]     = "PMAX";                   
                    ControlComboDeviceType.Items.Add("PNAME");  
                    m_Tbl[0x71]     = "PNAME";                  
                    ControlComboDeviceType.Items.Add("PNAMED"); 
                    m_Tbl[0x7d]     = "PNAMED";                 
                    ControlComboDeviceType.Items.Add("PNAMEN"); 
                    m_Tbl[0x7e]     = "PNAMEN";                 
                    ControlComboDeviceType.Items.Add("CPOS");   
                    m_Tbl[0x72]     = "CPOS";                   
                    ControlComboDeviceType.Items.Add("CANG");   
                    m_Tbl[0x73]     = "CANG";                   
                    ControlComboDeviceType.Items.Add("CTRN");   
                    m_Tbl[0x74]     = "CTRN";                   
                    ControlComboDeviceType.Items.Add("RREG");   
                    m_Tbl[0x75]     = "RREG";                   
                    ControlComboDeviceType.Items.Add("TOOLN");  
                    m_Tbl[0x76]     = "TOOLN";                  
                    ControlComboDeviceType.Items.Add("WORKN");  
                    m_Tbl[0x77]     = "WORKN";                  
                    ControlComboDeviceType.Items.Add("PREG");   
                    m_Tbl[0x78]     = "PREG";                   
                    ControlComboDeviceType.Items.Add("PSTR");   
                    m_Tbl[0x79]     = "PSTR";                   
                    ControlComboDeviceType.Items.Add("PSTP");   
                    m_Tbl[0x7a]     = "PSTP";                   
                    ControlComboDeviceType.Items.Add("MTON");   
                    m_Tbl[0x7b]     = "MTON";                   

                    //
                    // Unless error is not necessary for RC710
                    // RC810 dedicated
                    // 

                    if (usModel == (int)PLC_Model.RC8)
                    {
                        // Items for RC8 only; with RC7M none of these codes are in m_Tbl, so
                        // addresses of these types are rejected.
                        ControlComboDeviceType.Items.Add("TAKEARM");   
                        m_Tbl[0x90] = "TAKEARM";                       
                        ControlComboDeviceType.Items.Add("MSKIP");     
                        m_Tbl[0xae] = "MSKIP";                         
                        ControlComboDeviceType.Items.Add("DEVH");      
                        m_Tbl[0x91] = "DEVH";                          
                        ControlComboDeviceType.Items.Add("MOVE");      
                        m_Tbl[0x92] = "MOVE";                          
                        ControlComboDeviceType.Items.Add("DRAW");      
                        m_Tbl[0x93] = "DRAW";                          
                        ControlComboDeviceType.Items.Add("DRIVEEX");   
                        m_Tbl[0x94] = "DRIVEEX";                       
                        ControlComboDeviceType.Items.Add("SETAREA");   
                        m_Tbl[0x95] = "SETAREA";                       
                        ControlComboDeviceType.Items.Add("RSTAREA");   
                        m_Tbl[0x96] = "RSTAREA";                       
                        ControlComboDeviceType.Items.Add("FILEREAD");  
                        m_Tbl[0x99] = "FILEREAD";                      
                        ControlComboDeviceType.Items.Add("FILEWRITE"); 
                        m_Tbl[0x9a] = "FILEWRITE";                     
                        ControlComboDeviceType.Items.Add("FILELIST");  
                        m_Tbl[0x9b] = "FILELIST";                      
                        ControlComboDeviceType.Items.Add("VARLEN");    
                        m_Tbl[0xaf] = "VARLEN";                        
                        ControlComboDeviceType.Items.Add("RBTNAME");   
                        m_Tbl[0xb7] = "RBTNAME";                       
                    }
                    // Only the word group calls SetSeparator with "."; the other groups keep the
                    // base setting.
                    SetSeparator(".");          
                    break;
            }
        }

        #endregion
        #region protected Methods
        //============================================================================
        /// <summary>
        /// Notification of the data exchange
        ///
        /// データの交換を通知します。
        /// </summary>
        //============================================================================ 
        public override UInt32 DoDataExchange(bool bSave)
        {
            UInt32 ret;

            // Guards against use before ControlInitialize, or after a group that matched no case.
            if (m_Tbl.Count == 0)
            {
                return 0xffffffff; // 何かエラー
            } 

            // The model comes from the stored settings, not from usModelSeries.
            UInt16 usModel = Convert.ToUInt16(m_api["dev,model"]);

            if (bSave) 
            {
                // Joins type and address, for example "I" and "10" into "I10".
                string strDev = ComboDeviceType.Text + EditAddress.Text;

                Boolean bBitType = false;
                // The bit flag decides how both m_api calls below parse and format the text.
                if (Group == "guibitdevice")
                {
                    bBitType = true;
                    BitFlag = true;
                }

                //
                // The following API contracts strings and DVCADR. First check here and change 
                // the string.
                //

                byte [] dvcAdr;

                // dev,code copys.
                if (m_api.StringToDeviceItem(usModel, strDev, out dvcAdr, bBitType) == 0)
                {
                    // Parsing and then formatting back gives the normalized string. A failure in
                    // either step returns the error value without changing the boxes or the stored
                    // address.
                    if (m_api.DeviceItemToString(usModel, dvcAdr, out strDev, bBitType) != 0)
                    {
                        return 0xffffffff; // 何かエラー
                    }
                }
                else
                {
                    return 0xffffffff; // 何かエラー
                }

                
                int  DevType   = 0;
                // Little-endian type code from bytes 2 and 3. For example, bytes 0x60 and 0x00
                // give 0x60, which maps to "I".
                DevType       |= (dvcAdr[2]);
                DevType       |= (dvcAdr[3] << 8);

                // A code missing from m_Tbl, such as a type that is not offered for this group or
                // model, gives null and falls through to the error return at the end.
                string TypeStr = (string)m_Tbl[DevType];           
        
                if ((TypeStr != null)  && (TypeStr != "")) 
                {
                    ComboDeviceType.Text = TypeStr;
                    // Takes the address as the rest of the normalized string after the type name,
                    // so "I10" minus "I" leaves "10". This relies on the formatted string starting
                    // with exactly that name.
                    EditAddress.Text = strDev.Substring(TypeStr.Length);
                    // Only a fully valid save writes the normalized string back to the stored
                    // settings.
                    m_api["dev,address"] = strDev;
                    return 0;
                }
            }
            else
            {
                //
                // In dev,code don't stop because it exists, limit it in byte
                //

                if (Group == "guidsystemdevice")
                {
                    BitFlag = false;
                }
                else if (Group == "guibitdevice")
                {
                    BitFlag = true;
                }
                else
                {
                    BitFlag = false;
                }

                // Load path: start from the stored address string.
                string Dev = (string)m_api["dev,address"];
                byte[] usercode;
                byte[] defaultcode;
                
                bool bBitType = false;
                if (this.Group == "guibitdevice")
                {
                    bBitType = true;
                }

                // 「変数文字列」をD機種独自ユーザ文字列へ変換、妥当性チェックを行います。

                ret = m_api.StringToDeviceItem(usModel, Dev, out usercode, bBitType);
                if (ret == 0)
                {
                    // The return value is ignored; the type check below decides whether the stored
                    // value is shown.
                    m_api.DeviceItemToString(usModel, usercode, out Dev, bBitType);
                    int  DevType  = 0;
                    DevType      |= (usercode[2]);
                    DevType      |= (usercode[3] << 8);

                    string TypeStr = (string)m_Tbl[DevType];

                
                    if ((TypeStr != null)&&(TypeStr != "")) 
                    {
                        ComboDeviceType.Text = TypeStr;
                        EditAddress.Text = Dev.Substring(TypeStr.Length);
                        return 0;
                    }
                }

                // Picks the default address kind: 0 for the system group, 1 for the bit group, 2
                // for anything else, including the word group.
                int mode;
                if (this.Group == "guidsystemdevice")
                {
                    mode = 0;
                }
                else if (this.Group == "guibitdevice")
                {
                    mode = 1;
                }
                else
                {
                    mode = 2;
                }

                // Replaces an unusable stored address with the model's default for this kind and
                // writes it back to the settings.
                m_api.GetDefaultAddress(usModel, (byte)mode, out defaultcode);
                m_api.DeviceItemToString(usModel, defaultcode, out Dev, bBitType);
                m_api["dev,address"] = Dev;
                // Runs the load again with the default now stored, so it takes the success path
                // when the default's type code is in m_Tbl.
                return this.DoDataExchange(bSave);
            }
            // Reached only on the save path, when the parsed type code has no name in m_Tbl.
            return 0xffffffff; // 何かエラー
        }
        #endregion

        //============================================================================
        /// <summary>
        /// EditAddress Paint Event
        /// 
        /// EditAddress Paint イベント
        /// </summary>
        //============================================================================ 
        private void EditAddress_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // A null strAddress leaves whatever the exchange last wrote in the box.
            if (strAddress != null)
            {
                EditAddress.Text = strAddress;
            }
        }
	}
}
