/*
 * Hosts a SharpGL scene that shows a 256 by 192 GridElement and lets the user move and zoom it.
 * Once the OpenGL context is ready, the scene is cleared and the look-at camera is placed.
 * InitElements then builds two folders, each with an ArcBallEffect seeded from that camera. The
 * grid sits under the first folder, and keys and the wheel drive only objectArcBallEffect, so they
 * move the grid and leave the axis folder alone.
 */
using System;
using System.Windows.Forms;
using SharpGL;
using SharpGL.SceneGraph;
using SharpGL.SceneGraph.Cameras;
using SharpGL.SceneGraph.Core;
using SharpGL.SceneGraph.Effects;
using SharpGL.SceneGraph.Primitives;
using SharpGL.SceneGraph.Lighting;
using SharpGLWinformsApplication1;

namespace PCBDiagnose
{
    public partial class MyOpenGL : UserControl
    {
        public MyOpenGL()
        {
            InitializeComponent();
            // The designer code wires key and mouse-button handlers but not the wheel, so zooming
            // is attached here.
            sceneControl1.MouseWheel += new MouseEventHandler(sceneControl_3d_MouseWheel);
        }
        
        /// <summary>
        /// Holds 256*192 entries plus 12 more and is handed to GridElement, together with
        /// bgr_pixels, when the scene is built.
        /// </summary>
        public short[] raws = new short[256 * 192+12];
        public UVCManage.BGR_PIXEL[] bgr_pixels = new UVCManage.BGR_PIXEL[256];

        ArcBallEffect objectArcBallEffect;
        ArcBallEffect axisArcBallEffect;
        private GridElement grid;
        const float near = 0.01f;
        const float far = 10000.0f;
        public float temp_width_max;
        public float temp_width_min;

        private void sceneControl1_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void sceneControl1_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void sceneControl1_MouseDown(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Each key press moves the object arc ball one step; the axis arc ball stays where it is.
        /// </summary>
        private void sceneControl1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.W || e.KeyCode ==Keys.Up)
            {
                objectArcBallEffect.ArcBall.GoUp(1);
            }
            else if (e.KeyCode == Keys.S|| e.KeyCode == Keys.Down)
            {
                objectArcBallEffect.ArcBall.GoDown(1);
            }
            else if (e.KeyCode == Keys.A|| e.KeyCode == Keys.Left)
            {
                objectArcBallEffect.ArcBall.GoLeft(1);
            }
            else if (e.KeyCode == Keys.D|| e.KeyCode == Keys.Right)
            {
                objectArcBallEffect.ArcBall.GoRight(1);
            }
        }
        private void sceneControl1_OpenGLInitialized(object sender, EventArgs e)//初始化
        {
            // Clearing the container first keeps a repeated initialization from stacking duplicate
            // folders.
            Scene scene = sceneControl1.Scene;
            //清屏
            scene.SceneContainer.Children.Clear();
            //  Disable bounding volume rendering.
            scene.RenderBoundingVolumes = false;

            //  Setup the perspective camera.
            LookAtCamera lookAtCamera = GetCamera();
            // GetCamera returns null unless the current camera is a LookAtCamera, and these
            // assignments would then throw. The camera is set before InitElements because both arc
            // balls copy its position, target and up vector.
            lookAtCamera.Near = near;
            lookAtCamera.Far = far;
            lookAtCamera.Position = new SharpGL.SceneGraph.Vertex(12.5f, 50, -500f);
            lookAtCamera.Target = new SharpGL.SceneGraph.Vertex(42, 27, 50f);
            lookAtCamera.UpVector = new SharpGL.SceneGraph.Vertex(0f, 0f, 1f);
            //  Add all the elements.
            InitElements(scene);
            //  Setup the axis.
            axisArcBallEffect.ArcBall.SetTranslate(12.4902925491333, -1.5011389255523682, 11.48935604095459);
            axisArcBallEffect.ArcBall.Scale = 0.001f;
        }

        private void sceneControl_3d_MouseWheel(object sender, MouseEventArgs e)
        {
            // One wheel notch forward (Delta 120) lowers Scale by 0.12; a notch back raises it by
            // the same amount.
            objectArcBallEffect.ArcBall.Scale -= e.Delta * 0.001f;
        }

        private LookAtCamera GetCamera()
        {
            return sceneControl1.Scene.CurrentCamera as LookAtCamera;
        }
        private void InitElements(Scene scene)
        {
            //root
            Folder rootFolder = new Folder { Name = "Root" };
            scene.SceneContainer.AddChild(rootFolder);
            LookAtCamera lookAtCamera = GetCamera();
            objectArcBallEffect = new ArcBallEffect(lookAtCamera.Position.X, lookAtCamera.Position.Y, lookAtCamera.Position.Z, lookAtCamera.Target.X, lookAtCamera.Target.Y, lookAtCamera.Target.Z, lookAtCamera.UpVector.X, lookAtCamera.UpVector.Y, lookAtCamera.UpVector.Z);
            rootFolder.AddEffect(objectArcBallEffect);
            //axis
            Folder axisFolder = new Folder { Name = "axis root" };
            scene.SceneContainer.AddChild(axisFolder);
            axisArcBallEffect = new ArcBallEffect(lookAtCamera.Position.X, lookAtCamera.Position.Y, lookAtCamera.Position.Z, lookAtCamera.Target.X, lookAtCamera.Target.Y, lookAtCamera.Target.Z, lookAtCamera.UpVector.X, lookAtCamera.UpVector.Y, lookAtCamera.UpVector.Z);
            axisFolder.AddEffect(axisArcBallEffect);

            InitGridElement(1.5f, 3f, 0f, 3f, 4f, rootFolder);
        }
        private void InitGridElement(float x, float y, float z, float width, float length, SceneElement parent)
        {
            Folder ground = new Folder { Name = "Grid" };
            parent.AddChild(ground);
            // grid stays null until this runs during OpenGL initialization.
            grid = new GridElement(256, 192, raws,bgr_pixels);
            ground.AddChild(grid);
        }
        public void MyUpdateGL3D(short[] rawData)
        {
            if (grid != null)
            {

            }
        }
        /// <summary>
        /// Call only after the OpenGL context has initialized: grid is created then, and before
        /// that this dereferences null.
        /// </summary>
        public void MySetLut(UVCManage.BGR_PIXEL[] rgb)
        {
            grid.SetGlLut(rgb);
        }
    }
}
