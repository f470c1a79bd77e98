using System;
using System.ComponentModel;
using System.Windows.Forms;

using ComSystem.BaseClasses.EditDriver;

namespace ComSystem.Drivers.MELDAVEL_BCAP
{
    /// <summary>
    /// MachineLanControl の概要の説明です。
    ///
    /// The page of the connected controller's LAN address.
    /// </summary>
    public class MachineLanControl : ComSystem.BaseClasses.EditDriver.MachineLanControl
    {
        private IContainer components;

        public MachineLanControl()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            // 
            InitializeComponent();
        }

        //============================================================================
        /// <summary>
        /// This executes post-treatment for the resource that is used. 
        /// </summary>
        //============================================================================ 
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナ生成コード

        //============================================================================
        /// <summary>
        /// It is necessary method in designer support.
        /// Please do not change the contents of this method in a code editor.
        /// </summary>
        //============================================================================ 
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

        #region protected methods

        //============================================================================
        /// <summary>
        /// データの交換を通知します。
        /// 
        /// Exchanges the connected controller's IP address and port with the settings.
        /// </summary>
        //============================================================================ 
        public override uint DoDataExchange(bool bSave)
        {
            SetIPAddress(bSave);
            SetPortNo(bSave);

            return 0;
        }
        #endregion

        #region private methods

        //============================================================================
        /// <summary>
        /// 接続先のIPアドレスを設定する。
        ///
        /// The IP address of the connected controller.
        /// </summary>
        //============================================================================
        private void SetIPAddress(bool bSave)
        {
            TextBox ControltxtIPAddress = (TextBox)ControlGet("txtIPAddress");
            DDX_Text(bSave, ControltxtIPAddress, String.Format("[node],{0}", "ipaddr"));
        }

        //============================================================================
        /// <summary>
        /// 接続先のポート番号を設定する。
        ///
        /// The port number of the connected controller.
        /// </summary>
        //============================================================================
        private void SetPortNo(bool bSave)
        {
            NumericUpDown ControludPort = (NumericUpDown)ControlGet("udPort");
            DDX_Text(bSave, ControludPort, String.Format("[node],{0}", "port"));
        }

        #endregion
    }

    //============================================================================
    /// <summary>
    /// 要素定義のチェック用XMLファイル項目
    /// 
    /// 要素定義的XML確認用文件項目
    /// 
    /// XML file item for component definition check
    /// </summary>
    //============================================================================ 
    enum XMLCheckElement
    {
        XmlDeclaration_Encode = 0,
        ModbusConfiguration	,
        ClearBits			,
        AddressMode			,
        DWORD				,
        FunctionCode		,
        Mode				,
        FrameLength			,
        Setting				,
        Address				,
        Range				,
        Read				,
        Read_FunCode		,
        Read_Boundary		,
        Write				,
        Write_FunCode		,
        Write_Boundary		,
        /// <summary>
        /// Kept last, its value (17) equals the number of items before it. New items go above it.
        /// </summary>
        Max_Check_Item		,
    }

    //============================================================================
    /// <summary>
    /// 要素定義のFunCode情報一覧
    /// 
    /// 要素定義的FunCode一覧
    /// 
    /// FunCode information of component definition enumeration
    /// </summary>
    //============================================================================ 
    enum XMLFunCodeInfor
    {
        /// <summary>
        /// Values 0, 1 and 2 follow the XML FunCode items in order.
        /// </summary>
        FunctionCode = 0,	// XMLのFunctonCode項目
        ReadFunCode,		// XMLのReadFunCode項目
        WriteFunCode,		// XMLのWriteFunCode項目
    }
}
