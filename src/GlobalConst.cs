namespace JalviRix
{
    /// <summary>
    /// A4纸的规格定义
    /// </summary>
    public enum EA4Paper
    {
        /// <summary>
        /// 高度
        /// </summary>
        Height = 297,
        /// <summary>
        /// 宽度
        /// </summary>
        Width = 210
    }

    /// <summary>
    /// 文件类型
    /// </summary>
    public enum EFileType
    {
        /// <summary>
        /// pdt文件类型
        /// </summary>
        PDT = 0,
        /// <summary>
        /// pdtx文件类型
        /// </summary>
        PDTX,
        /// <summary>
        /// psd文件类型
        /// </summary>
        PSD,
        /// <summary>
        /// psdx文件类型
        /// </summary>
        PSDX
    }
    /// <summary>
    /// 初始波形显示类型
    /// </summary>
    public enum EInitWaveViewType
    {
        /// <summary>
        /// 无
        /// </summary>
        NONE = 0,
        /// <summary>
        /// 加速度，能量
        /// </summary>
        A_E = 1,
        /// <summary>
        /// 速度，位移
        /// </summary>
        V_D,
        /// <summary>
        /// 速度，力
        /// </summary>
        V_SE,
        /// <summary>
        /// 力速度, 力位移
        /// </summary>
        FVED,
        /// <summary>
        /// 阻抗
        /// </summary>
        F_ZV,
        /// <summary>
        /// 阻抗, 位移
        /// </summary>
        FZV_WDWU,
        /// <summary>
        /// 阻抗, 密实度
        /// </summary>
        FZV_DEN,
        /// <summary>
        /// 阻抗, 锤击次数
        /// </summary>
        FZV_TSCS,
        /// <summary>
        /// 结果一览
        /// </summary>
        RESULT,
        /// <summary>
        /// 解析总表
        /// </summary>
        SUMMARY
    }
    /// <summary>
    /// Text alignment. Values run 0, 1, 2 in declaration order, so keep this order if any integer
    /// is cast to this type.
    /// </summary>
    public enum ETextAlign
    {
        /// <summary>
        /// Zero is the default value, so an unset alignment reads as Left.
        /// </summary>
        Left = 0,
        Center,
        Right
    }

    /// <summary>
    /// 鼠标点击波形类型
    /// </summary>
    public enum EWaveClickType
    {
        /// <summary>
        /// Zero is the default for an unset field of this enum, so a new click type should never
        /// take the value 0.
        /// </summary>
        NONE = 0,
        /// <summary>
        /// 设置所选波形的所有反射点
        /// </summary>
        SET_REFLECT_POINT
    }

    /// <summary>
    /// 当前操作类型
    /// </summary>
    public enum EWaveControlType
    {
        /// <summary>
        /// 指控制当前波形
        /// </summary>
        ORIGINAL=1,
        /// <summary>
        /// 指控制已激活的case波形
        /// </summary>
        CASE=2
    }

    /// <summary>
    /// 波形类型
    /// </summary>
    public enum EWaveType
    {
        /// <summary>
        /// 加速度
        /// </summary>
        Acceleration = 0,

        /// <summary>
        /// 应变
        /// </summary>
        Strain,

        /// <summary>
        /// 速度
        /// </summary>
        Velocity,

        /// <summary>
        /// 应力
        /// </summary>
        Stress,

        /// <summary>
        /// 位移
        /// </summary>
        Displace,

        /// <summary>
        /// 力
        /// </summary>
        Force,

        /// <summary>
        /// 能量
        /// </summary>
        Energy,

        /// <summary>
        /// 阻抗
        /// </summary>
        ZV,

        /// <summary>
        /// 位移
        /// </summary>
        WDWU,

        /// <summary>
        /// Members after Acceleration take implicit values, so FZV is 9 and RSK is 10. Inserting or
        /// reordering a member shifts every later value; for example, TSCS (11), DEN (12) and
        /// SUMMARY (13) would move, breaking any stored or cast integer.
        /// </summary>
        FZV,

        /// <summary>
        /// Inserting a member here would shift TSCS, DEN and SUMMARY.
        /// </summary>
        RSK,

        /// <summary>
        /// 锤击次数
        /// </summary>
        TSCS,

        /// <summary>
        /// 密实度
        /// </summary>
        DEN,

        /// <summary>
        /// 汇总
        /// </summary>
        SUMMARY
    }

}
