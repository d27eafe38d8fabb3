namespace PELDEBEX.Library.BaseTabControl
{
    /// <summary>
    /// The client's tab control.
    /// </summary>
    public class ctrlBaseTabControl : DevExpress.XtraTab.XtraTabControl
    {
    }
}
