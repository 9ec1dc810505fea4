// Stand-in for the SharpGL renderer that draws nothing: the control PCBDiagnose places on its 3D tab.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SharpGL.SceneGraph;
using SharpGL.SceneGraph.Core;

namespace SharpGL
{
    public enum RenderContextType
    {
        DIBSection,
        NativeWindow
    }

    public enum RenderTrigger
    {
        TimerBased
    }

    /// <summary>
    /// A plain control holding a scene. EndInit raises OpenGLInitialized, as SharpGL's control
    /// does, and each paint hands every renderable element of the scene to an OpenGL that draws
    /// nothing.
    /// </summary>
    public class SceneControl : Control, ISupportInitialize
    {
        private readonly OpenGL gl = new OpenGL();

        public bool DrawFPS { get; set; }

        public RenderContextType RenderContextType { get; set; }

        public RenderTrigger RenderTrigger { get; set; }

        public Scene Scene { get; } = new Scene();

        public event EventHandler OpenGLInitialized;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            OpenGLInitialized?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Render(Scene.SceneContainer);
        }

        private void Render(SceneElement element)
        {
            (element as IRenderable)?.Render(gl, RenderMode.Design);
            foreach (SceneElement child in element.Children)
            {
                Render(child);
            }
        }
    }
}
