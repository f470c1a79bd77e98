using System;
using System.ComponentModel;
using System.Windows.Forms;

using ComSystem.BaseClasses.EditDriver;

namespace ComSystem.Drivers.MELDAVEL_BCAP
{
    /// <summary>
    /// PortLANControl の概要の説明です。
    ///
    /// PortLANControl 概述说明。
    /// </summary>
    public class PortLANControl : ComSystem.BaseClasses.EditDriver.PortLANControl
    {
        private IContainer components;

        //============================================================================
        /// <summary>
        /// 数値入力ボックスのDownキー押下時のデフォルト値保存
        /// 
        /// 数值输入框中Down键按压时的默认值的保存。
        /// 
        /// Default value protection at the time of the Down key pressing of the numerical value input box
        /// </summary>
        //============================================================================ 
        private decimal decTimeoutOldVal = 3;
        /// <summary>
        /// These fields hold the last accepted values, restored when the input is too long or out
        /// of range. They start at 3, 2 and 2.
        /// </summary>
        private decimal decRetryOldVal = 2;
        private decimal decTxWaitOldVal = 2;

        public PortLANControl()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            // 
            InitializeComponent();

            // Ports are limited to 1024–65535, which keeps out 0–1023.
            NumericUpDown ControludMyPort = (NumericUpDown)ControlGet("udMyPort");
            ControludMyPort.Maximum = 65535;
            ControludMyPort.Minimum = 1024;

            // CAUTION MELDAVEL_BCAP cannot communicate UDP
            TcpMode = enMode.TCP;

            // This matches the 1–127 check in SetTimeoutValue.
            NumericUpDown ControludTimeout = (NumericUpDown)ControlGet("udTimeout");
            ControludTimeout.Maximum = 127;
            ControludTimeout.Minimum = 1;

            // Minimum and Maximum are both 0, so the spinner can only hold 0.
            NumericUpDown ControludRetry = (NumericUpDown)ControlGet("udRetry");
            ControludRetry.Maximum = 0;
            ControludRetry.Minimum = 0;

            // The spinner holds 0–255.
            NumericUpDown ControludTxWait = (NumericUpDown)ControlGet("udTxWait");
            ControludTxWait.Maximum = 255;
            ControludTxWait.Minimum = 0;
        }

        //============================================================================
        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// 
        /// 使用されている者资源に後処置を實行します。
        /// 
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
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// 
        /// デザイナ サポートに必要的方法です。
        /// このメソッドの内容を コード エディタで変更しないでください。
        /// 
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
        /// データの交換を通知します。
        /// 
        /// The ComSys component that confirms it and sets configurations in value of GUI window passes in true when I call it, passes in false instead.
        /// </summary>
        //============================================================================ 
        public override uint DoDataExchange(bool bSave)
        {
            // Each step exchanges one "[lan]" key. All five always run, and the result is always
            // 0.
            CheckPortAuto(bSave);
            SetPortNo(bSave);
            SetTimeoutValue(bSave);
            SetRetryValue(bSave);
            SetTxWaitValue(bSave);

            return 0;
        }
        #endregion

        #region private methods

        //============================================================================
        /// <summary>
        /// The port number is chosen automatically?
        ///
        /// ポート番号を自動で振るか？
        /// </summary>
        //============================================================================
        private void CheckPortAuto(bool bSave)
        {
            CheckBox ControlchAutoAlloc = (CheckBox)ControlGet("chAutoAlloc");
            // Key built as "[lan],portauto".
            DDX_Check(bSave,ControlchAutoAlloc, String.Format("[lan],{0}", "portauto"));
        }

        //============================================================================
        /// <summary>
        /// ポート番号を設定する。
        /// </summary>
        //============================================================================
        private void SetPortNo(bool bSave)
        {
            NumericUpDown ControludMyPort = (NumericUpDown)ControlGet("udMyPort");
            DDX_Text(bSave, ControludMyPort, String.Format("[lan],{0}", "myport"));
        }

        //============================================================================
        /// <summary>
        /// 設定されるタイムアウト値がTimeout(1～127)の範囲内かどうかチェックする。
        ///
        /// 检查设定的超时值是否在Timeout(1～127)范围内
        ///
        /// It confirms whether the set timeout value is within range of Timeout (1 to 127)
        /// </summary>
        //============================================================================ 
        private void SetTimeoutValue(bool bSave)
        {
            NumericUpDown ControludTimeout = (NumericUpDown)ControlGet("udTimeout");
            // At most three characters reach the parse. "128" is parsed and then rejected, while
            // "1000", empty or non-digit text reverts at once.
            uint nVal;
            if (ControludTimeout.Text.Length <= 3 && UInt32.TryParse(ControludTimeout.Text, out nVal))
            {
                // The range check applies only when saving. Values being loaded are not checked.
                if (bSave && (nVal < 1 || 127 < nVal))
                {
                    ControludTimeout.Text = decTimeoutOldVal.ToString();
                    // Both Text and Value are set so the shown text and the value agree.
                    ControludTimeout.Value = decTimeoutOldVal;
                }
            }
            else
            {
                ControludTimeout.Text = decTimeoutOldVal.ToString();
                ControludTimeout.Value = decTimeoutOldVal;
            }
            DDX_Text(bSave, ControludTimeout, String.Format("[lan],{0}", "timeout"));

            // The value after the exchange becomes the one to revert to next time.
            decTimeoutOldVal = ControludTimeout.Value;
        }

        //============================================================================
        /// <summary>
        /// 設定されるリトライ値がRetry(0～255)の範囲内かどうかチェックする。
        /// 
        /// 检查设定的回圈值是否在Retry(0～255)范围内
        /// 
        /// It checks whether the set retry value is within range of Retry (0 to 255)
        /// </summary>
        //============================================================================ 
        private void SetRetryValue(bool bSave)
        {
            NumericUpDown ControludRetry = (NumericUpDown)ControlGet("udRetry");
            // Up to three digits are parsed; longer, empty or non-digit text reverts to the last
            // accepted value.
            uint nVal;
            if (ControludRetry.Text.Length <= 3 && UInt32.TryParse(ControludRetry.Text, out nVal))
            {
                // The range check applies only when saving.
                if (bSave && (nVal < 0 || 255 < nVal))
                {
                    ControludRetry.Text = decRetryOldVal.ToString();
                    ControludRetry.Value = decRetryOldVal;
                }
            }
            else
            {
                ControludRetry.Text = decRetryOldVal.ToString();
                ControludRetry.Value = decRetryOldVal;
            }
            DDX_Text(bSave, ControludRetry, String.Format("[lan],{0}", "retry"));

            decRetryOldVal = ControludRetry.Value;
        }

        //============================================================================
        /// <summary>
        /// 設定される送信待ち値がTxWait(0～5000)の範囲内かどうかチェックする。
        /// 
        /// 检查设定的送信待ち値是否在TxWait(0～5000)范围内
        /// 
        /// It checks whether the transmission wait value is within TxWait(0 to 5000).
        /// </summary>
        //============================================================================ 
        private void SetTxWaitValue(bool bSave)
        {
            NumericUpDown ControludTxWait = (NumericUpDown)ControlGet("udTxWait");
            // Four characters are allowed so that "5000" can be parsed. "10000", empty or non-digit
            // text reverts at once.
            uint nVal;
            if (ControludTxWait.Text.Length <= 4 && UInt32.TryParse(ControludTxWait.Text, out nVal))
            {
                // The check applies on save only, with an upper bound of 5000.
                if (bSave && (nVal < 0 || 5000 < nVal))
                {

                    ControludTxWait.Text = decTxWaitOldVal.ToString();
                    ControludTxWait.Value = decTxWaitOldVal;
                }
            }
            else
            {
                ControludTxWait.Text = decTxWaitOldVal.ToString();
                ControludTxWait.Value = decTxWaitOldVal;
            }
            DDX_Text(bSave, ControludTxWait, String.Format("[lan],{0}", "txwait"));

            // The value after the exchange becomes the one to revert to next time.
            decTxWaitOldVal = ControludTxWait.Value;
        }

        #endregion
    }
}
