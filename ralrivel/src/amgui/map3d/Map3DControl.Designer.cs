using System;
using System.Runtime.InteropServices;
using System.Threading;
using shared;
using shared.valderen.cs.io;

namespace amgui.map3d
{
    internal class Map3DNativeBridge
    {
        public delegate void CALL_NBBreakTexTile(int x, int y, int z);

        public delegate void CALL_NBBreakTexTileAll();

        public delegate void CALL_NBReleaseResource(IntPtr pData);

        public delegate IntPtr CALL_NBRequestResource([In][MarshalAs(UnmanagedType.LPStr)] string name, ref int len);

        public delegate void CALL_NBRequestTexTile(int x, int y, int z);

        public delegate IntPtr CALL_NBRequestTile(int x, int y);

        public delegate void CALL_NBSendHeight(int height);

        public delegate void CALL_NBToCoordinate(int x, int y, int z, ref float lat, ref float lon);

        public delegate void CALL_NBToPixel(float lat, float lon, ref int x, ref int y);

        [DllImport("Land3D.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void initGame(int width, int height, int bits, bool fullscreen, bool sync, int yoffs,
            int window_id, string working_dir);

        [DllImport("Land3D.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern void initGame3D();

        [DllImport("Land3D.dll")]
        public static extern void RunDrawUpdateGame();

        [DllImport("Land3D.dll")]
        public static extern void quitGame();

        [DllImport("Land3D.dll")]
        public static extern void setKey(int key, bool val);

        [DllImport("Land3D.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void nativeInitMap(
            [In][MarshalAs(UnmanagedType.LPStr)] string name,
            int mapWidth,
            int mapHeight,
            int tiledWidth,
            int tiledHeight,
            double pixelFactor,
            double tlLat,
            double tlLon,
            double brLat,
            double brLon);

        [DllImport("Land3D.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void nativeInitAtlas(
            [In][MarshalAs(UnmanagedType.LPStr)] string name,
            int mapWidth,
            int mapHeight,
            int tiledWidth,
            int tiledHeight,
            double pixelFactor,
            double tlLat,
            double tlLon,
            double brLat,
            double brLon,
            int zoom,
            int proj_type,
            [In][MarshalAs(UnmanagedType.U1)] bool use_cache,
            [In][MarshalAs(UnmanagedType.LPStr)] string atlas_path);

        [DllImport("Land3D.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern void resizeGame(int width, int height);

        [DllImport("Land3D.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void nativeSetLocationLatLon(float north, float east);

        [DllImport("Land3D.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void nativeSetTouch(
            int x1,
            int y1,
            int x2,
            int y2,
            float speedX,
            float speedY,
            int button);

        [DllImport("Land3D.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void nativeSetScale(int zoom);

        [DllImport("Land3D.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void nativeNotifyTileByteArray(
            [In][MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 2)] ref byte[] bytes_map,
            [In][MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 3)] ref byte[] bytes_loc,
            int len_map,
            int len_loc,
            [In][MarshalAs(UnmanagedType.LPStr)] string str_name);

        [DllImport("Land3D.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void NBInitCallbacks(
            CALL_NBRequestResource fp_NBRequestResource,
            CALL_NBReleaseResource fp_NBReleaseResource,
            CALL_NBRequestTile fp_NBRequestTile,
            CALL_NBRequestTexTile fp_NBRequestTexTile,
            CALL_NBBreakTexTile fp_NBBreakTexTile,
            CALL_NBBreakTexTileAll fp_NBBreakTexTileAll,
            CALL_NBToPixel fp_NBToPixel,
            CALL_NBToCoordinate fp_NBToCoordinate,
            CALL_NBSendHeight fp_NBSendHeight);

        private CALL_NBRequestResource _ptrNBRequestResource;
        private CALL_NBReleaseResource _ptrNBReleaseResource;
        private CALL_NBRequestTile _ptrNBRequestTile;
        private CALL_NBRequestTexTile _ptrNBRequestTexTile;
        private CALL_NBBreakTexTile _ptrNBBreakTexTile;
        private CALL_NBBreakTexTileAll _ptrNBBreakTexTileAll;
        private CALL_NBToPixel _ptrNBToPixel;
        private CALL_NBToCoordinate _ptrNBToCoordinate;
        private CALL_NBSendHeight _ptrNBSendHeight;

        public static IMap3DContext Context { get; set; }

        public void NBinitGame(int width, int height, int bits, bool fullscreen, bool sync, int yoffs, int window_id,
            string working_dir)
        {
            initGame(width, height, bits, fullscreen, sync, yoffs, window_id, working_dir);
        }

        public void NBinitGame3D()
        {
            initGame3D();
        }

        public void NBrunDrawUpdateGame()
        {
            RunDrawUpdateGame();
        }

        public void NBquitGame()
        {
            Console.WriteLine("*** QUIT GAME ***");
            quitGame();
        }

        public void NBnativeInitMap(
            string name,
            int mapWidth,
            int mapHeight,
            int tiledWidth,
            int tiledHeight,
            double pixelFactor,
            double tlLat,
            double tlLon,
            double brLat,
            double brLon)
        {
            nativeInitMap(name, mapWidth, mapHeight, tiledWidth, tiledHeight, pixelFactor, tlLat, tlLon, brLat, brLon);
        }

        public void NBnativeInitAtlas(string name,
            int mapWidth,
            int mapHeight,
            int tiledWidth,
            int tiledHeight,
            double pixelFactor,
            double tlLat,
            double tlLon,
            double brLat,
            double brLon,
            int zoom,
            int proj_type,
            bool use_cache,
            string atlas_path)
        {
            nativeInitAtlas(name, mapWidth, mapHeight, tiledWidth, tiledHeight, pixelFactor, tlLat, tlLon, brLat, brLon,
                zoom, proj_type, use_cache, atlas_path);
        }

        public void NBnativeResize(int width, int height)
        {
            resizeGame(width, height);
            Console.WriteLine("SizeChanged: " + width + "," + height);
        }

        public void NBnativeSetLocationLatLon(float north, float east)
        {
            nativeSetLocationLatLon(north, east);
        }

        public void NBnativeSetTouch(int x1, int y1, int button)
        {
            nativeSetTouch(x1, y1, -1, -1, 0, 0, button);
        }

        public void NBnativeSetScale(int zoom)
        {
            nativeSetScale(zoom);
        }

        public void NBsetKey(int key, bool val)
        {
            setKey(key, val);
        }

        public void NBNotifyTileByteArray([In] [Out] ref byte[] bytes_map, [In] [Out] ref byte[] bytes_loc,
            int len_map, int len_loc, string str_name)
        {
            nativeNotifyTileByteArray(ref bytes_map, ref bytes_loc, len_map, len_loc, str_name);
        }

        private static TResult CallContextMethodSafe<TResult>(Func<IMap3DContext, TResult> getter, TResult defaultResult)
        {
            IMap3DContext context = Context;
            if (context == null)
            {
                return defaultResult;
            }
            return getter(context);
        }

        public static IntPtr RequestResource(string name, ref int len)
        {
            Console.WriteLine("called NMRequestResource: " + name);

            int dataLen = 0;
            IntPtr ptr = CallContextMethodSafe(context =>
            {
                byte[] data = context.GetIconBytes(name);

                var result = System.Runtime.InteropServices.Marshal.AllocHGlobal(data.Length);
                System.Runtime.InteropServices.Marshal.Copy(data, 0, result, data.Length);
                dataLen = data.Length;
                return result;
            }, IntPtr.Zero);
            len = dataLen;
            return ptr;
        }

        public static void ReleaseResource(IntPtr pData)
        {
            Console.WriteLine("called NMReleaseResource: " + pData.ToString());

            System.Runtime.InteropServices.Marshal.FreeHGlobal(pData);
        }

        public static IntPtr RequestTile(int x, int y)
        {
            CallContextMethodSafe(context => {
                context.RequestTile(x, y);
                return IntPtr.Zero;
            }, IntPtr.Zero);

            return IntPtr.Zero;
        }

        public static void RequestTexTile(int x, int y, int z)
        {
        }

        public static void BreakTexTile(int x, int y, int z)
        {
        }

        public static void BreakTexTileAll()
        {
        }

        public static void ToPixel(float lat, float lon, ref int x, ref int y)
        {
        }

        public static void ToCoordinate(int x, int y, int z, ref float lat, ref float lon)
        {
        }

        public static void SendHeight(int height)
        {
        }

        public Map3DNativeBridge()
        {
            Console.WriteLine("START Map3DNativeBridge...");

            _ptrNBRequestResource = RequestResource;
            _ptrNBReleaseResource = ReleaseResource;
            _ptrNBRequestTile = RequestTile;
            _ptrNBRequestTexTile = RequestTexTile;
            _ptrNBBreakTexTile = BreakTexTile;
            _ptrNBBreakTexTileAll = BreakTexTileAll;
            _ptrNBToPixel = ToPixel;
            _ptrNBToCoordinate = ToCoordinate;
            _ptrNBSendHeight = SendHeight;

            NBInitCallbacks(_ptrNBRequestResource,
                _ptrNBReleaseResource,
                _ptrNBRequestTile,
                _ptrNBRequestTexTile,
                _ptrNBBreakTexTile,
                _ptrNBBreakTexTileAll,
                _ptrNBToPixel,
                _ptrNBToCoordinate,
                _ptrNBSendHeight);

            Console.WriteLine("Map3DNativeBridge OK");
        }
    }

    public class Map3DControl : System.Windows.Forms.UserControl
    {
        private Map3DNativeBridge mMap3D;
        private bool mActive = false;
        private IMap3DContext mContext;
        private System.ComponentModel.IContainer components;

        public void SetContext(IMap3DContext context)
        {
            if (mContext != null)
            {
                mContext.AtlasChanged -= OnAtlasChanged;
            }

            Map3DNativeBridge.Context = context;
            mContext = context;

            mContext.AtlasChanged += OnAtlasChanged;
        }

        private void OnAtlasChanged(IMapInfo mapInfo)
        {
            if (mMap3D == null)
            {
                return;
            }
            string cachePath = mapInfo.GetCacheDirectory();
            mMap3D.NBnativeInitAtlas("", mapInfo.GetMapSize().Width, mapInfo.GetMapSize().Height,
                mapInfo.GetTileSize().Width, mapInfo.GetTileSize().Height, mapInfo.GetPixelFactor(),
                mapInfo.GetTopLeft().getLatitude(), mapInfo.GetTopLeft().getLongitude(),
                mapInfo.GetBottomRight().getLatitude(), mapInfo.GetBottomRight().getLongitude(),
                mapInfo.GetZoomFactor(), 0,
                cachePath != null, cachePath
                );
        }

        public Map3DControl()
        {
            if (!dradevex.util.ImageManager.IsDesignTime())
            {
                InitializeComponent();
            }
        }

        protected override void OnCreateControl()
        {
            if (!dradevex.util.ImageManager.IsDesignTime())
            {
                base.OnCreateControl();

                this.ParentForm.FormClosing += new System.Windows.Forms.FormClosingEventHandler(ParentForm_FormClosing);
            }
        }

        private void ParentForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            System.Console.WriteLine("Land3D_ParentForm_FormClosing");
            close();
        }

        public void CB_SetKey(int key, bool press)
        {
            if (mMap3D != null && mActive)
            {
                mMap3D.NBsetKey(key, press);
            }
        }

        private void Land3DControl_Load(object sender, EventArgs e)
        {
            KeyboardAsync.Init(new KeyboardAsync.CB_SetKey(CB_SetKey));

            //variables for game	
            int width = this.Width;
            int height = this.Height;
            IntPtr windowId = this.Handle;
            int initVal = -1;

            mMap3D = new Map3DNativeBridge();
            try
            {
                mMap3D.NBinitGame(width, height, 16, false, false, 0, windowId.ToInt32(), "C:\\pelvabex\\java\\android\\jni\\map3d\\Land3D\\data");

                mMap3D.NBinitGame3D();
                mMap3D.NBnativeInitMap("", 18000, 12000, Map3DMapContext.TileSize, Map3DMapContext.TileSize, 0.0, 55.0, 5.0, 45.0, 20.0);
                mMap3D.NBnativeInitAtlas("", 0x100000 << 1, 0x100000 << 1, Map3DMapContext.TileSize, Map3DMapContext.TileSize, 1.0, 85.0,
                    -180.0, -85.0, 180.0, 1, 0, true,
                    "C:\\pelvabex\\java\\android\\jni\\map3d\\Land3D\\data");

                mMap3D.NBnativeSetLocationLatLon((float)47.571735, (float)13.124942);

                mRenderTimer = new Timer(renderProc);
                mRenderTimer.Change(0, 50);
                initVal = 0;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Error: " + ex);
            }

            if (initVal < 0)
            {
                mMap3D = null;
            }

            mActive = true;
        }

        private Timer mRenderTimer;

        private void renderProc(object state)
        {
            Invoke((System.Windows.Forms.MethodInvoker) (() =>
            {
                if (mMap3D != null && mActive)
                {
                    mMap3D.NBrunDrawUpdateGame();
                }
            }));
        }

        public void setEnabled(bool value)
        {
            if (mMap3D != null)
            {
                mActive = value;
                System.Console.WriteLine("Land3D enabled: " + value);
            }
        }

        public void close()
        {
            KeyboardAsync.Exit();

            if (mRenderTimer != null)
            {
                mRenderTimer.Change(-1, -1);
            }
            setEnabled(false);

            Invoke((System.Windows.Forms.MethodInvoker)(() =>
            {
                if (mMap3D != null)
                {
                    mMap3D.NBquitGame();
                    System.Console.WriteLine("Land3D closed!");
                }
            }));
        }

        public void translate(float x, float y)
        {
        }

        private void Land3DControl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (mMap3D != null)
            {
                mMap3D.NBnativeSetTouch(e.X, e.Y, 0);
            }
        }

        private void Land3DControl_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (mMap3D != null)
            {
                mMap3D.NBnativeSetTouch(e.X, e.Y, 2);
            }
        }

        private void Land3DControl_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (mMap3D != null)
            {
                mMap3D.NBnativeSetTouch(e.X, e.Y, 1);
            }
        }

        private void Land3DControl_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            int delta = e.Delta > 0 ? -1 : 1;
            if (mMap3D != null)
            {
                mMap3D.NBnativeSetScale(delta);
            }
        }

        private void Land3DControl_Resize(object sender, EventArgs e)
        {
            if (mMap3D != null)
            {
                mMap3D.NBnativeResize(Width, Height);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // Land3DControl
            // 
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.Name = "Land3DControl";
            this.Size = new System.Drawing.Size(463, 388);
            this.Load += new System.EventHandler(this.Land3DControl_Load);
            this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.Land3DControl_MouseWheel);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Land3DControl_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Land3DControl_MouseDown);
            this.Resize += new System.EventHandler(this.Land3DControl_Resize);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Land3DControl_MouseUp);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
