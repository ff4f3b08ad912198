// Stands in for Aphalina's designer and gallery models (Aphalina.Drawing.UI), which no registry serves.
using System.ComponentModel;

namespace Aphalina.Drawing.UI
{
    public class DesignerModelBase<T> : INotifyPropertyChanged where T : class
    {
        private T documentModel;

        public event PropertyChangedEventHandler PropertyChanged;

        public T DocumentModel
        {
            get => documentModel;
            set
            {
                if (value != documentModel)
                {
                    documentModel = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("DocumentModel"));
                }
            }
        }
    }

    public interface IGalleryService
    {
        List<GalleryGroup> GetGroups();
    }

    public class GalleryGroup
    {
        public string Title { get; set; }
        public List<GalleryItem> Items { get; } = new List<GalleryItem>();
    }

    public abstract class GalleryItem
    {
        public string Title { get; set; }
        public string PreviewUrl { get; set; }
        public int Rows { get; set; }
        public int Columns { get; set; }
        public string Color { get; set; }
    }

    public class CodeGalleryItem<T> : GalleryItem
    {
        public Func<T> CreateDocument { get; set; }
    }

    public class FileGalleryItem : GalleryItem
    {
        public string FileUrl { get; set; }
    }
}
