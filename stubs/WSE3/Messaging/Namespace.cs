// Stands in for WSE 3.0's Microsoft.Web.Services3.Messaging namespace, which the callers import and use nothing from.
namespace Microsoft.Web.Services3.Messaging
{
    internal static class NamespaceHolder
    {
    }
}
