//============================================================================
// Stand-in for the host editor's library ComSystem.BaseClasses.EditDriver,
// which can't be had: only the members that the driver and the example call.
//============================================================================
using System;
using System.Collections;
using System.Globalization;

namespace ComSystem.BaseClasses.EditDriver
{
    //============================================================================
    /// <summary>
    /// The driver API object: the driver's settings by key (null where unset), and
    /// the conversion of device items between their text and their 4 bytes.
    ///
    /// An item is the address as little-endian 16 bits in bytes 0-1 and the type
    /// code as little-endian 16 bits in bytes 2-3. Bit items are written as the
    /// name alone, word items as the name then a decimal address ("I10").
    /// </summary>
    //============================================================================
    public class DriverAPI : Hashtable
    {
        #region member
        private const UInt32 ERROR_RESULT = 0xffffffff;
        /// <summary>
        /// The bit items stand first in the device table.
        /// </summary>
        private const int BIT_ITEM_COUNT = 3;

        /// <summary>
        /// The device table: each name and type code that the device-item pages list.
        /// </summary>
        private static readonly string[] m_strNames =
        {
            "REBOOT", "GIVEARM", "PREFRESH",
            "I", "F", "V", "P", "J", "T", "S", "IO", "TOOL", "WORK", "AREA", "SPDCNF",
            "CREG", "CODE", "ERR", "VER", "AUTO", "ERRCLR", "PMAX", "PNAME", "PNAMED", "PNAMEN",
            "CPOS", "CANG", "CTRN", "RREG", "TOOLN", "WORKN", "PREG", "PSTR", "PSTP", "MTON",
            "TAKEARM", "MSKIP", "DEVH", "MOVE", "DRAW", "DRIVEEX", "SETAREA", "RSTAREA",
            "FILEREAD", "FILEWRITE", "FILELIST", "VARLEN", "RBTNAME",
        };
        private static readonly UInt16[] m_usCodes =
        {
            0x0f, 0x10, 0x1f,
            0x60, 0x61, 0x0, 0x1, 0x2, 0x3, 0x62, 0xe0, 0x5, 0x6, 0x7, 0x68,
            0x80, 0x6b, 0x6c, 0x6d, 0x6e, 0x6f, 0x70, 0x71, 0x7d, 0x7e,
            0x72, 0x73, 0x74, 0x75, 0x76, 0x77, 0x78, 0x79, 0x7a, 0x7b,
            0x90, 0xae, 0x91, 0x92, 0x93, 0x94, 0x95, 0x96,
            0x99, 0x9a, 0x9b, 0xaf, 0xb7,
        };
        #endregion

        #region public methods
        //============================================================================
        /// <summary>
        /// Converts the text of a device item to its bytes; 0 is success.
        /// </summary>
        //============================================================================
        public UInt32 StringToDeviceItem(UInt16 model, string str, out byte[] item, bool bBit)
        {
            item = null;
            if (str == null)
            {
                return ERROR_RESULT;
            }

            // The name runs up to the first digit; the rest is the address.
            int nLength = 0;
            while (nLength < str.Length && (str[nLength] < '0' || '9' < str[nLength]))
            {
                nLength++;
            }
            int nIndex = Array.IndexOf(m_strNames, str.Substring(0, nLength));
            if (nIndex < 0 || (nIndex < BIT_ITEM_COUNT) != bBit)
            {
                return ERROR_RESULT;
            }

            string strAddress = str.Substring(nLength);
            UInt16 usAddress = 0;
            if (bBit ? strAddress.Length != 0
                     : !UInt16.TryParse(strAddress, NumberStyles.None, CultureInfo.InvariantCulture, out usAddress))
            {
                return ERROR_RESULT;
            }

            UInt16 usCode = m_usCodes[nIndex];
            item = new byte[] { (byte)usAddress, (byte)(usAddress >> 8), (byte)usCode, (byte)(usCode >> 8) };
            return 0;
        }

        //============================================================================
        /// <summary>
        /// Converts the bytes of a device item to its text; 0 is success.
        /// </summary>
        //============================================================================
        public UInt32 DeviceItemToString(UInt16 model, byte[] item, out string str, bool bBit)
        {
            str = null;
            if (item == null || item.Length < 4)
            {
                return ERROR_RESULT;
            }

            int nIndex = Array.IndexOf(m_usCodes, (UInt16)(item[2] | item[3] << 8));
            if (nIndex < 0 || (nIndex < BIT_ITEM_COUNT) != bBit)
            {
                return ERROR_RESULT;
            }

            str = bBit ? m_strNames[nIndex] : m_strNames[nIndex] + (item[0] | item[1] << 8);
            return 0;
        }

        //============================================================================
        /// <summary>
        /// The default item of a kind: I0 for mode 0 (system) and 2 (word), PREFRESH
        /// for mode 1 (bit); both models list them.
        /// </summary>
        //============================================================================
        public UInt32 GetDefaultAddress(UInt16 model, byte mode, out byte[] item)
        {
            return StringToDeviceItem(model, mode == 1 ? "PREFRESH" : "I0", out item, mode == 1);
        }
        #endregion
    }
}
