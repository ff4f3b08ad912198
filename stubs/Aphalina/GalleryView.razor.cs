// Stands in for Aphalina's gallery page (Aphalina.Drawing.Blazor), which no registry serves:
// lists the gallery's groups and opens a document that code creates. A file item is shown disabled,
// as its file is the maker's sample data, which is not here.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Aphalina.Diagrams;
using Aphalina.Diagrams.UI;
using Aphalina.Drawing.UI;

namespace Aphalina.Drawing.Blazor
{
    public class GalleryView : ComponentBase
    {
        [Inject]
        IGalleryService GalleryService { get; set; }

        [Inject]
        DemoEnvironment Env { get; set; }

        private List<GalleryGroup> groups;

        protected override void OnInitialized() => groups = GalleryService.GetGroups();

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            foreach (var group in groups)
            {
                builder.OpenElement(0, "section");
                builder.OpenElement(1, "h2");
                builder.AddContent(2, group.Title);
                builder.CloseElement();
                foreach (var item in group.Items)
                {
                    builder.OpenElement(3, "button");
                    builder.AddAttribute(4, "type", "button");
                    if (item is CodeGalleryItem<Document> codeItem)
                        builder.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Open(codeItem)));
                    else
                        builder.AddAttribute(6, "disabled", true);
                    builder.AddContent(7, item.Title);
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
        }

        private void Open(CodeGalleryItem<Document> item) =>
            ((DesignerModelBase<DocumentModel>)Env.MainModel).DocumentModel = new DocumentModel(item.CreateDocument());
    }
}
