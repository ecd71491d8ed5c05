// Stand-in for FastReport's UI styles: only the one the editor sets; the preview ignores it.
namespace FastReport.Utils
{
    public enum UIStyle
    {
        Office2007Black
    }
}
