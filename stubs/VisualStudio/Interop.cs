// Stand-in for the Visual Studio SDK's Microsoft.VisualStudio.Shell.Interop: only the members this extension names.
namespace Microsoft.VisualStudio.Shell.Interop
{
    /// <summary>Service type under which the host serves its automation object.</summary>
    public interface SDTE
    {
    }

    /// <summary>Message box icon.</summary>
    public enum OLEMSGICON
    {
        OLEMSGICON_WARNING,
    }

    /// <summary>Message box buttons.</summary>
    public enum OLEMSGBUTTON
    {
        OLEMSGBUTTON_OK,
    }

    /// <summary>Message box default button.</summary>
    public enum OLEMSGDEFBUTTON
    {
        OLEMSGDEFBUTTON_FIRST,
    }
}
