namespace JalviRix
{
    /// <summary>
    /// 波形单击事件
    /// </summary>
    public delegate void WaveClickEventHandler(object sender, WaveClickEventArgs e);

    /// <summary>
    /// 波形双击事件
    /// </summary>
    public delegate void WaveDbClickEventHandler(object sender, WaveDbClickEventArgs e);
  
}
