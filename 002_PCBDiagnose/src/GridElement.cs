using PCBDiagnose;
using SharpGL;
using SharpGL.SceneGraph.Core;

namespace SharpGLWinformsApplication1
{
    /// <summary>
    /// The 3D temperature surface of a width by height frame, coloured with the palette array it
    /// is given (the form refills that same array when the palette changes).
    /// </summary>
    public class GridElement : SceneElement, IRenderable
    {
        private int width;
        private int height;
        private short[] raws;
        private UVCManage.BGR_PIXEL[] lut;

        public GridElement(int width, int height, short[] raws, UVCManage.BGR_PIXEL[] lut)
        {
            this.width = width;
            this.height = height;
            this.raws = raws;
            this.lut = lut;
        }

        public void UpdateGLPar(int tempWidthType, int tempLineStart, int tempLineEnd, int smoothGrade)
        {
        }

        public void UpdateGL(short[] rawData, float tempWidthMax, float tempWidthMin, bool shortTempWidth)
        {
        }

        public void SetGlLut(UVCManage.BGR_PIXEL[] rgb)
        {
            lut = rgb;
        }

        public void Render(OpenGL gl, RenderMode renderMode)
        {
        }
    }
}
