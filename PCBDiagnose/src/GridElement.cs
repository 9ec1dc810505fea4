using System;
using PCBDiagnose;
using SharpGL;
using SharpGL.SceneGraph.Core;

namespace SharpGLWinformsApplication1
{
    /// <summary>
    /// The 3D temperature surface of a width by height frame, coloured with the palette array it
    /// is given (the form refills that same array when the palette changes). UpdateGL turns each
    /// frame into one vertex a pixel; Render hands that surface to OpenGL.
    /// </summary>
    public class GridElement : SceneElement, IRenderable
    {
        // Height of the hottest pixel over the coldest, in grid units (one unit a pixel).
        private const float MaxHeight = 64f;

        private int width;
        private int height;
        private UVCManage.BGR_PIXEL[] lut;
        private int tempWidthType;
        private int tempLineStart;
        private int tempLineEnd;
        private int smoothGrade;
        // Per pixel, row by row: the height of its vertex, and its red, green and blue (0..1).
        private float[] heights;
        private float[] colors;

        /// <summary>
        /// raws may still be null: the form builds the grid before its frame buffer exists, and
        /// every frame comes in through UpdateGL.
        /// </summary>
        public GridElement(int width, int height, short[] raws, UVCManage.BGR_PIXEL[] lut)
        {
            this.width = width;
            this.height = height;
            this.lut = lut;
            heights = new float[width * height];
            colors = new float[width * height * 3];
        }

        public void UpdateGLPar(int tempWidthType, int tempLineStart, int tempLineEnd, int smoothGrade)
        {
            this.tempWidthType = tempWidthType;
            this.tempLineStart = tempLineStart;
            this.tempLineEnd = tempLineEnd;
            this.smoothGrade = smoothGrade;
        }

        /// <summary>
        /// The frame's raw span runs from its min code at [width * height + 7] to its max code at
        /// [width * height + 4]; the two fractions cut it from the bottom and the top, as the 2D
        /// image does. Each pixel's place in the cut span gives its height and palette entry.
        /// </summary>
        public void UpdateGL(short[] rawData, float tempWidthMax, float tempWidthMin, bool shortTempWidth)
        {
            int count = width * height;
            if (shortTempWidth)
            {
                tempWidthMax = 0f;
                tempWidthMin = 0f;
            }
            int span = rawData[count + 4] - rawData[count + 7];
            int lower = rawData[count + 7] + (int)(span * tempWidthMin);
            int upper = rawData[count + 4] - (int)(span * tempWidthMax);
            float range = Math.Max(upper - lower, 1);
            for (int i = 0; i < count; i++)
            {
                float level = Math.Min(Math.Max((rawData[i] - lower) / range, 0f), 1f);
                UVCManage.BGR_PIXEL pixel = lut[(int)(level * 255)];
                heights[i] = level * MaxHeight;
                colors[i * 3] = pixel.r / 255f;
                colors[i * 3 + 1] = pixel.g / 255f;
                colors[i * 3 + 2] = pixel.b / 255f;
            }
        }

        public void SetGlLut(UVCManage.BGR_PIXEL[] rgb)
        {
            lut = rgb;
        }

        /// <summary>
        /// One triangle strip between each two rows, centred on the origin. The form's camera has
        /// -Z as up, so the heights go towards -Z.
        /// </summary>
        public void Render(OpenGL gl, RenderMode renderMode)
        {
            for (int y = 0; y + 1 < height; y++)
            {
                gl.Begin(OpenGL.GL_TRIANGLE_STRIP);
                for (int x = 0; x < width; x++)
                {
                    RenderVertex(gl, x, y);
                    RenderVertex(gl, x, y + 1);
                }
                gl.End();
            }
        }

        private void RenderVertex(OpenGL gl, int x, int y)
        {
            int i = y * width + x;
            gl.Color(colors[i * 3], colors[i * 3 + 1], colors[i * 3 + 2]);
            gl.Vertex(x - width / 2f, y - height / 2f, -heights[i]);
        }
    }
}
