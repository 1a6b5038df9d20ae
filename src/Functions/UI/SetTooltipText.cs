namespace LorveTia.Functions.UI
{
    /// <summary>
    /// Tooltip text holder created by the plugin.
    /// </summary>
    public class SetTooltipText
    {
    }
}
