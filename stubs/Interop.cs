// Stand-in for Office's interop assembly (Microsoft.Office.Core), which no registry serves:
// only the members that the add-in uses. Extensibility comes from Microsoft.VisualStudio.Interop.
namespace Microsoft.Office.Core
{
    public interface IRibbonExtensibility
    {
        string GetCustomUI(string RibbonID);
    }

    public interface IRibbonControl
    {
        string Id { get; }
    }

    public interface IRibbonUI
    {
    }
}
