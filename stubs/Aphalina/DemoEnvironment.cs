// Stands in for Aphalina's Blazor helpers (Aphalina.Drawing.Blazor), which no registry serves.
using System.ComponentModel;
using Aphalina.Diagrams.UI;
using Aphalina.Drawing.UI;

namespace Aphalina.Drawing.Blazor
{
    public class DemoEnvironment
    {
        public INotifyPropertyChanged MainModel { get; } = new DesignerModelBase<DocumentModel>();
    }

    public static class MarkupHelpers
    {
        public static string Then(bool condition, string whenTrue, string whenFalse = "") => condition ? whenTrue : whenFalse;
    }
}
