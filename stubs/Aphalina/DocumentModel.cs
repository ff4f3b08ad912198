// Stands in for Aphalina's diagram designer model (Aphalina.Diagrams.UI), which no registry serves.
using System.ComponentModel;
using Aphalina.Diagrams;

namespace Aphalina.Diagrams.UI
{
    public class DocumentModel : INotifyPropertyChanged
    {
        private readonly Stack<(Action Do, Action Undo)> undoStack = new Stack<(Action Do, Action Undo)>();
        private readonly Stack<(Action Do, Action Undo)> redoStack = new Stack<(Action Do, Action Undo)>();
        private Tool tool;

        public DocumentModel(Document document)
        {
            Document = document;
            DefaultTool = new Tool(this, null);
            RecognizeTool = new Tool(this, "circle");
            FreeHandTool = new Tool(this, "polyline");
            PanTool = new Tool(this, null);
            ZoomTool = new Tool(this, null);
            RectangleTool = new Tool(this, "rect");
            EllipseTool = new Tool(this, "ellipse");
            LineTool = new Tool(this, "line");
            tool = DefaultTool;
        }

        public event EventHandler CommandsUpdated;
        public event PropertyChangedEventHandler PropertyChanged;

        public Document Document { get; }
        public DiagramViewModel ViewModel { get; } = new DiagramViewModel();

        public Tool DefaultTool { get; }
        public Tool RecognizeTool { get; }
        public Tool FreeHandTool { get; }
        public Tool PanTool { get; }
        public Tool ZoomTool { get; }
        public Tool RectangleTool { get; }
        public Tool EllipseTool { get; }
        public Tool LineTool { get; }

        public Tool Tool
        {
            get => tool;
            set
            {
                if (value != tool)
                {
                    tool = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Tool"));
                }
            }
        }

        // Does a command and keeps it for Undo; a new command drops what was undone.
        public void Execute(Action doIt, Action undoIt)
        {
            doIt();
            undoStack.Push((doIt, undoIt));
            redoStack.Clear();
            OnCommandsUpdated();
        }

        public bool UndoIsEnabled() => undoStack.Count > 0;
        public bool RedoIsEnabled() => redoStack.Count > 0;

        public void Undo()
        {
            if (undoStack.Count == 0)
                return;
            var command = undoStack.Pop();
            command.Undo();
            redoStack.Push(command);
            OnCommandsUpdated();
        }

        public void Redo()
        {
            if (redoStack.Count == 0)
                return;
            var command = redoStack.Pop();
            command.Do();
            undoStack.Push(command);
            OnCommandsUpdated();
        }

        public void ZoomToActual() => ViewModel.Zoom.Scale = 1;

        private void OnCommandsUpdated()
        {
            CommandsUpdated?.Invoke(this, EventArgs.Empty);
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("CanRedo"));
        }
    }

    public class Tool
    {
        private readonly DocumentModel owner;

        public Tool(DocumentModel owner, string shapeKind)
        {
            this.owner = owner;
            ShapeKind = shapeKind;
        }

        // The kind of shape a click with this tool adds; null for a tool that adds none.
        public string ShapeKind { get; }

        public bool IsActive
        {
            get => owner.Tool == this;
            set
            {
                if (value)
                    owner.Tool = this;
            }
        }
    }

    public class DiagramViewModel
    {
        public DiagramViewModel()
        {
            Zoom = new ZoomModel(this);
        }

        public event EventHandler UpdateScrollBars;

        public ZoomModel Zoom { get; }

        internal void OnUpdateScrollBars() => UpdateScrollBars?.Invoke(this, EventArgs.Empty);
    }

    public class ZoomModel
    {
        private readonly DiagramViewModel view;
        private double scale = 1;

        public ZoomModel(DiagramViewModel view)
        {
            this.view = view;
        }

        public double Scale
        {
            get => scale;
            set
            {
                if (value != scale)
                {
                    scale = value;
                    view.OnUpdateScrollBars();
                }
            }
        }
    }
}
