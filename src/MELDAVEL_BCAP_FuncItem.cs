/*
 * Value struct of seven public UInt32 fields and no methods, so a default instance has every field
 * zero and each copy is independent.
 */
using System;

namespace ComSystem.Drivers.MELDAVEL_BCAP
{

    //-----------------------------------------------------------------------------
    public struct MELDAVEL_BCAP_FuncItem
    {
        public UInt32 uiDevCode;
        public UInt32 uiAddress;
        public UInt32 uiRange;
        public UInt32 uiReadFunc;
        public UInt32 uiReadBoundary;
        public UInt32 uiWriteFunc;
        public UInt32 uiWriteBoundary;
    }

}
