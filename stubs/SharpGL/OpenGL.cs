// Stand-in for the SharpGL renderer that draws nothing: the OpenGL calls a surface element makes.
using SharpGL.Enumerations;

namespace SharpGL
{
    /// <summary>
    /// Takes the calls an element makes to draw a surface and draws nothing.
    /// </summary>
    public class OpenGL
    {
        public const uint GL_LINES = 1;
        public const uint GL_TRIANGLES = 4;
        public const uint GL_TRIANGLE_STRIP = 5;
        public const uint GL_QUADS = 7;
        public const uint GL_QUAD_STRIP = 8;

        public void Begin(uint mode)
        {
        }

        public void Begin(BeginMode mode)
        {
        }

        public void End()
        {
        }

        public void Color(float red, float green, float blue)
        {
        }

        public void Vertex(float x, float y, float z)
        {
        }
    }
}

namespace SharpGL.Enumerations
{
    public enum BeginMode : uint
    {
        Lines = OpenGL.GL_LINES,
        Triangles = OpenGL.GL_TRIANGLES,
        TriangleStrip = OpenGL.GL_TRIANGLE_STRIP,
        Quads = OpenGL.GL_QUADS,
        QuadStrip = OpenGL.GL_QUAD_STRIP
    }
}
