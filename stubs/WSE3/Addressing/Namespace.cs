// Stands in for WSE 3.0's Microsoft.Web.Services3.Addressing namespace, which the callers import and use nothing from.
namespace Microsoft.Web.Services3.Addressing
{
    internal static class NamespaceHolder
    {
    }
}
