using System;

namespace ComSystem.Drivers.MELDAVEL_BCAP
{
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
