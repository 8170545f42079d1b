namespace SolveTra
{
    /// <summary>
    /// RibbonContent 选中后显示的大小
    /// </summary>
    public enum RibbonContentItemSize
    {
        Small,
        Large
    }
}
