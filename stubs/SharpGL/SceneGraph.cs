// Stand-in for the SharpGL renderer that draws nothing: the scene graph PCBDiagnose builds for its 3D view.
using System.Collections.Generic;
using SharpGL.SceneGraph.Cameras;
using SharpGL.SceneGraph.Core;
using SharpGL.SceneGraph.Effects;

namespace SharpGL.SceneGraph
{
    public class Scene
    {
        public SceneContainer SceneContainer { get; } = new SceneContainer();

        public bool RenderBoundingVolumes { get; set; }

        public LookAtCamera CurrentCamera { get; } = new LookAtCamera();
    }

    public class Vertex
    {
        public Vertex(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public float X { get; }

        public float Y { get; }

        public float Z { get; }
    }
}

namespace SharpGL.SceneGraph.Core
{
    public enum RenderMode
    {
        Design,
        Render
    }

    /// <summary>
    /// An element the control hands the OpenGL object to when it paints.
    /// </summary>
    public interface IRenderable
    {
        void Render(OpenGL gl, RenderMode renderMode);
    }

    public class SceneElement
    {
        private readonly List<ArcBallEffect> effects = new List<ArcBallEffect>();

        public string Name { get; set; }

        public List<SceneElement> Children { get; } = new List<SceneElement>();

        public void AddChild(SceneElement child)
        {
            Children.Add(child);
        }

        public void AddEffect(ArcBallEffect effect)
        {
            effects.Add(effect);
        }
    }

    public class SceneContainer : SceneElement
    {
    }

    /// <summary>
    /// Takes the mouse, key and wheel input that would turn, move and scale the scene; nothing is
    /// drawn with it.
    /// </summary>
    public class ArcBall
    {
        private int lastX;
        private int lastY;

        public float Scale { get; set; } = 1f;

        /// <summary>
        /// How far the mouse has been dragged in all, which is what turns the scene.
        /// </summary>
        public int DragX { get; private set; }

        public int DragY { get; private set; }

        public void SetBounds(int width, int height)
        {
        }

        public void MouseDown(int x, int y)
        {
            lastX = x;
            lastY = y;
        }

        public void MouseMove(int x, int y)
        {
            DragX += x - lastX;
            DragY += y - lastY;
            lastX = x;
            lastY = y;
        }

        public void SetTranslate(double x, double y, double z)
        {
        }

        public void GoUp(float step)
        {
        }

        public void GoDown(float step)
        {
        }

        public void GoLeft(float step)
        {
        }

        public void GoRight(float step)
        {
        }
    }
}

namespace SharpGL.SceneGraph.Cameras
{
    public class LookAtCamera
    {
        public double Near { get; set; }

        public double Far { get; set; }

        public Vertex Position { get; set; }

        public Vertex Target { get; set; }

        public Vertex UpVector { get; set; }
    }
}

namespace SharpGL.SceneGraph.Effects
{
    public class ArcBallEffect
    {
        public ArcBallEffect(float eyeX, float eyeY, float eyeZ, float centerX, float centerY, float centerZ, float upX, float upY, float upZ)
        {
        }

        public ArcBall ArcBall { get; } = new ArcBall();
    }
}

namespace SharpGL.SceneGraph.Primitives
{
    public class Folder : SceneElement
    {
    }
}

// The files import these namespaces without using anything from them; a namespace exists only
// through a type, so each holds an internal one.
namespace SharpGL.SceneGraph.Lighting
{
    internal static class NamespaceMarker
    {
    }
}

namespace SharpGL.SceneGraph.Assets
{
    internal static class NamespaceMarker
    {
    }
}
