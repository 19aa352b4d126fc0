// Stand-in for UnityEngine.Camera and its enums (Unity engine), plus the UnityEngine.Rendering holders its API
// names: real projection math (viewport, screen, rays, matrices) from the transform and the screen size; nothing
// is rendered.
using System.Collections.Generic;

namespace UnityEngine.Rendering
{
    /// <summary>
    /// Has no members in this stub, unlike Unity, where it names the points in the camera's render
    /// loop at which command buffers run.
    /// </summary>
    public enum CameraEvent
    {
    }

    public enum ComputeQueueType
    {
    }

    public enum OpaqueSortMode
    {
    }

    // Holds nothing; no commands are recorded or run.
    public class CommandBuffer
    {
    }
}

namespace UnityEngine
{
    using UnityEngine.Rendering;

    /// <summary>
    /// Only Skybox is defined here; Unity also has solid-colour, depth-only and nothing clear
    /// modes.
    /// </summary>
    public enum CameraClearFlags
    {
        Skybox = 1
    }

    public enum RenderingPath
    {
        UsePlayerSettings = -1,
        Forward = 1
    }

    public enum TransparencySortMode
    {
        Default = 0
    }

    /// <summary>
    /// Only Game is defined here; Unity also has flags for scene-view, preview, VR and reflection
    /// cameras.
    /// </summary>
    [System.Flags]
    public enum CameraType
    {
        Game = 1
    }

    /// <summary>
    /// Has no members here, unlike Unity, which defines None, Depth, DepthNormals and
    /// MotionVectors.
    /// </summary>
    [System.Flags]
    public enum DepthTextureMode
    {
    }

    [System.Flags]
    public enum StereoTargetEyeMask
    {
        Both = 3,
    }

    public class Camera : Behaviour
    {
        public enum MonoOrStereoscopicEye
        {
            Mono = 2,
        }

        /// <summary>
        /// Has no members here, unlike Unity, which defines Left and Right; the stereo getters and
        /// setters below use the cast value as an index into two-element arrays.
        /// </summary>
        public enum StereoscopicEye
        {
        }

        public delegate void CameraCallback(Camera cam);

        public static CameraCallback onPreCull;
        public static CameraCallback onPreRender;
        public static CameraCallback onPostRender;

        // Every Camera ever constructed, in creation order; destroyed ones are pruned when the list is read.
        private static readonly List<Camera> s_cameras = new List<Camera>();

        [SerializeField] private float m_fieldOfView = 60f;
        [SerializeField] private float m_nearClipPlane = 0.3f;
        [SerializeField] private float m_farClipPlane = 1000f;
        [SerializeField] private bool m_orthographic;
        [SerializeField] private float m_orthographicSize = 5f;
        [SerializeField] private float m_depth;
        [SerializeField] private int m_cullingMask = -1;
        [SerializeField] private int m_eventMask = -1;
        [SerializeField] private CameraClearFlags m_clearFlags = CameraClearFlags.Skybox;
        [SerializeField] private Color m_backgroundColor = new Color(0.19215687f, 0.3019608f, 0.4745098f, 0f);
        [SerializeField] private Rect m_rect = new Rect(0f, 0f, 1f, 1f);
        [SerializeField] private RenderTexture m_targetTexture;
        [SerializeField] private int m_targetDisplay;
        [SerializeField] private RenderingPath m_renderingPath = RenderingPath.UsePlayerSettings;
        [SerializeField] private bool m_allowHDR = true;
        [SerializeField] private bool m_allowMSAA = true;
        [SerializeField] private bool m_allowDynamicResolution;
        [SerializeField] private bool m_forceIntoRenderTexture;
        [SerializeField] private OpaqueSortMode m_opaqueSortMode;
        [SerializeField] private TransparencySortMode m_transparencySortMode;
        [SerializeField] private Vector3 m_transparencySortAxis = new Vector3(0f, 0f, 1f);
        [SerializeField] private bool m_layerCullSpherical;
        [SerializeField] private CameraType m_cameraType = CameraType.Game;
        [SerializeField] private float[] m_layerCullDistances = new float[32];
        [SerializeField] private bool m_useOcclusionCulling = true;
        [SerializeField] private DepthTextureMode m_depthTextureMode;
        [SerializeField] private bool m_clearStencilAfterLightingPass;
        [SerializeField] private bool m_usePhysicalProperties;
        [SerializeField] private Vector2 m_sensorSize = new Vector2(36f, 24f);
        [SerializeField] private Vector2 m_lensShift;
        [SerializeField] private float m_stereoSeparation = 0.022f;
        [SerializeField] private float m_stereoConvergence = 10f;
        [SerializeField] private StereoTargetEyeMask m_stereoTargetEye = StereoTargetEyeMask.Both;

        // Script overrides, not serialized (as in Unity).
        private bool m_hasAspect;
        private float m_aspect;
        private bool m_hasProjection;
        private Matrix4x4 m_projection;
        private bool m_hasNonJittered;
        private Matrix4x4 m_nonJittered;
        private bool m_hasWorldToCamera;
        private Matrix4x4 m_worldToCamera;
        private bool m_hasCulling;
        private Matrix4x4 m_culling;
        private bool m_useJittered;
        private readonly Dictionary<CameraEvent, List<CommandBuffer>> m_commandBuffers =
            new Dictionary<CameraEvent, List<CommandBuffer>>();
        private Matrix4x4[] m_stereoProjection;
        private Matrix4x4[] m_stereoView;

        public Camera()
        {
            s_cameras.Add(this);
        }

        // ---- Statics ----

        // The first enabled camera (in allCameras order) whose GameObject is tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (Camera cam in LiveCameras())
                {
                    if (cam.gameObject.CompareTag("MainCamera"))
                    {
                        return cam;
                    }
                }
                return null;
            }
        }

        // Only set while a camera renders; nothing renders here.
        public static Camera current => null;

        public static int allCamerasCount => LiveCameras().Count;

        public static Camera[] allCameras => LiveCameras().ToArray();

        public static int GetAllCameras(Camera[] cameras)
        {
            List<Camera> live = LiveCameras();
            int n = System.Math.Min(cameras.Length, live.Count);
            for (int i = 0; i < n; i++)
            {
                cameras[i] = live[i];
            }
            return n;
        }

        /// <summary>
        /// Empty body in this stub, so Camera.current stays null; Unity makes the given camera the
        /// current one.
        /// </summary>
        public static void SetupCurrent(Camera cur)
        {
        }

        public static float FocalLengthToFOV(float focalLength, float sensorSize)
        {
            return 2f * System.MathF.Atan(sensorSize * 0.5f / focalLength) * Mathf.Rad2Deg;
        }

        public static float FOVToFocalLength(float fov, float sensorSize)
        {
            return sensorSize * 0.5f / Mathf.Tan(fov * 0.5f * Mathf.Deg2Rad);
        }

        // Enabled cameras on live, active scene objects, by depth then creation order.
        private static List<Camera> LiveCameras()
        {
            s_cameras.RemoveAll(c => c == null);
            var live = new List<Camera>();
            foreach (Camera cam in s_cameras)
            {
                GameObject go = cam.gameObject;
                if (cam.enabled && !ReferenceEquals(go, null) && !go.isAsset && go.activeInHierarchy)
                {
                    live.Add(cam);
                }
            }
            // List.Sort is not stable; insertion keeps equal depths in creation order.
            for (int i = 1; i < live.Count; i++)
            {
                Camera c = live[i];
                int j = i - 1;
                while (j >= 0 && live[j].m_depth > c.m_depth)
                {
                    live[j + 1] = live[j];
                    j--;
                }
                live[j + 1] = c;
            }
            return live;
        }

        // ---- Lens and clipping ----

        public float fieldOfView { get => m_fieldOfView; set => m_fieldOfView = value; }
        public float nearClipPlane { get => m_nearClipPlane; set => m_nearClipPlane = value; }
        public float farClipPlane { get => m_farClipPlane; set => m_farClipPlane = value; }
        public bool orthographic { get => m_orthographic; set => m_orthographic = value; }
        public float orthographicSize { get => m_orthographicSize; set => m_orthographicSize = value; }
        public float depth { get => m_depth; set => m_depth = value; }
        public bool usePhysicalProperties { get => m_usePhysicalProperties; set => m_usePhysicalProperties = value; }
        public Vector2 sensorSize { get => m_sensorSize; set => m_sensorSize = value; }
        public Vector2 lensShift { get => m_lensShift; set => m_lensShift = value; }

        // Tied to fieldOfView through the vertical sensor size.
        public float focalLength
        {
            get => FOVToFocalLength(m_fieldOfView, m_sensorSize.y);
            set => m_fieldOfView = FocalLengthToFOV(value, m_sensorSize.y);
        }

        // Width over height of the pixel rect unless a script set it.
        public float aspect
        {
            get
            {
                if (m_hasAspect)
                {
                    return m_aspect;
                }
                Rect r = pixelRect;
                return r.height > 0f ? r.width / r.height : 1f;
            }
            set
            {
                m_aspect = value;
                m_hasAspect = true;
            }
        }

        public void ResetAspect()
        {
            m_hasAspect = false;
        }

        public void Reset()
        {
            m_fieldOfView = 60f;
            m_nearClipPlane = 0.3f;
            m_farClipPlane = 1000f;
            m_orthographic = false;
            m_orthographicSize = 5f;
            m_depth = 0f;
            m_cullingMask = -1;
            m_clearFlags = CameraClearFlags.Skybox;
            m_rect = new Rect(0f, 0f, 1f, 1f);
            m_hasAspect = m_hasProjection = m_hasNonJittered = m_hasWorldToCamera = m_hasCulling = false;
        }

        // ---- Plain rendering settings ----

        public RenderingPath renderingPath { get => m_renderingPath; set => m_renderingPath = value; }
        /// <summary>
        /// UsePlayerSettings always resolves to Forward here, whereas Unity resolves it from the
        /// graphics settings and what the hardware supports.
        /// </summary>
        public RenderingPath actualRenderingPath =>
            m_renderingPath == RenderingPath.UsePlayerSettings ? RenderingPath.Forward : m_renderingPath;
        public bool allowHDR { get => m_allowHDR; set => m_allowHDR = value; }
        public bool allowMSAA { get => m_allowMSAA; set => m_allowMSAA = value; }
        public bool allowDynamicResolution { get => m_allowDynamicResolution; set => m_allowDynamicResolution = value; }
        public bool forceIntoRenderTexture { get => m_forceIntoRenderTexture; set => m_forceIntoRenderTexture = value; }
        public OpaqueSortMode opaqueSortMode { get => m_opaqueSortMode; set => m_opaqueSortMode = value; }
        public TransparencySortMode transparencySortMode { get => m_transparencySortMode; set => m_transparencySortMode = value; }
        public Vector3 transparencySortAxis { get => m_transparencySortAxis; set => m_transparencySortAxis = value; }

        public void ResetTransparencySortSettings()
        {
            m_transparencySortMode = TransparencySortMode.Default;
            m_transparencySortAxis = new Vector3(0f, 0f, 1f);
        }

        // No motion is tracked.
        public Vector3 velocity => Vector3.zero;
        public int cullingMask { get => m_cullingMask; set => m_cullingMask = value; }
        public int eventMask { get => m_eventMask; set => m_eventMask = value; }
        public bool layerCullSpherical { get => m_layerCullSpherical; set => m_layerCullSpherical = value; }
        public CameraType cameraType { get => m_cameraType; set => m_cameraType = value; }

        public float[] layerCullDistances
        {
            get => (float[])m_layerCullDistances.Clone();
            set => m_layerCullDistances = value == null ? new float[32] : (float[])value.Clone();
        }

        public bool useOcclusionCulling { get => m_useOcclusionCulling; set => m_useOcclusionCulling = value; }

        public Matrix4x4 cullingMatrix
        {
            get => m_hasCulling ? m_culling : projectionMatrix * worldToCameraMatrix;
            set
            {
                m_culling = value;
                m_hasCulling = true;
            }
        }

        public void ResetCullingMatrix()
        {
            m_hasCulling = false;
        }

        public Color backgroundColor { get => m_backgroundColor; set => m_backgroundColor = value; }
        public CameraClearFlags clearFlags { get => m_clearFlags; set => m_clearFlags = value; }
        public DepthTextureMode depthTextureMode { get => m_depthTextureMode; set => m_depthTextureMode = value; }
        public bool clearStencilAfterLightingPass { get => m_clearStencilAfterLightingPass; set => m_clearStencilAfterLightingPass = value; }

        /// <summary>
        /// Does nothing in this stub, and ResetReplacementShader below has nothing to undo; in
        /// Unity the camera then renders its objects with the replacement shader.
        /// </summary>
        public void SetReplacementShader(Shader shader, string replacementTag)
        {
        }

        public void ResetReplacementShader()
        {
        }

        // ---- Target ----

        // Normalized viewport rect, clamped to 0..1 as Unity does.
        public Rect rect
        {
            get => m_rect;
            set
            {
                float x0 = Mathf.Clamp01(value.x);
                float y0 = Mathf.Clamp01(value.y);
                float x1 = Mathf.Clamp01(value.x + value.width);
                float y1 = Mathf.Clamp01(value.y + value.height);
                m_rect = new Rect(x0, y0, Mathf.Max(0f, x1 - x0), Mathf.Max(0f, y1 - y0));
            }
        }

        public Rect pixelRect
        {
            get
            {
                float w = TargetWidth();
                float h = TargetHeight();
                return new Rect(m_rect.x * w, m_rect.y * h, m_rect.width * w, m_rect.height * h);
            }
            set
            {
                float w = TargetWidth();
                float h = TargetHeight();
                rect = new Rect(value.x / w, value.y / h, value.width / w, value.height / h);
            }
        }

        public int pixelWidth => (int)Mathf.Round(pixelRect.width);
        public int pixelHeight => (int)Mathf.Round(pixelRect.height);
        /// <summary>
        /// No dynamic-resolution scaling here: both scaled sizes equal the unscaled ones, while
        /// Unity scales them when dynamic resolution is active.
        /// </summary>
        public int scaledPixelWidth => pixelWidth;
        public int scaledPixelHeight => pixelHeight;
        public RenderTexture targetTexture { get => m_targetTexture; set => m_targetTexture = value; }
        public RenderTexture activeTexture => m_targetTexture;
        public int targetDisplay { get => m_targetDisplay; set => m_targetDisplay = value; }

        /// <summary>
        /// Both overloads ignore their buffers in this stub; in Unity the camera then renders into
        /// the given colour and depth buffers.
        /// </summary>
        public void SetTargetBuffers(RenderBuffer colorBuffer, RenderBuffer depthBuffer)
        {
        }

        public void SetTargetBuffers(RenderBuffer[] colorBuffer, RenderBuffer depthBuffer)
        {
        }

        private float TargetWidth() => m_targetTexture != null ? m_targetTexture.width : Screen.width;
        private float TargetHeight() => m_targetTexture != null ? m_targetTexture.height : Screen.height;

        // ---- Matrices ----

        // OpenGL convention: camera space looks down -Z. Built from the transform's position and rotation
        // (the camera's scale does not change its view).
        public Matrix4x4 worldToCameraMatrix
        {
            get
            {
                if (m_hasWorldToCamera)
                {
                    return m_worldToCamera;
                }
                Matrix4x4 view = Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one).inverse;
                // Negate the third row: +Z forward in local space becomes -Z in camera space.
                view.m20 = -view.m20;
                view.m21 = -view.m21;
                view.m22 = -view.m22;
                view.m23 = -view.m23;
                return view;
            }
            set
            {
                m_worldToCamera = value;
                m_hasWorldToCamera = true;
            }
        }

        public Matrix4x4 cameraToWorldMatrix => worldToCameraMatrix.inverse;

        public void ResetWorldToCameraMatrix()
        {
            m_hasWorldToCamera = false;
        }

        public Matrix4x4 projectionMatrix
        {
            get
            {
                if (m_hasProjection)
                {
                    return m_projection;
                }
                float a = aspect;
                if (m_orthographic)
                {
                    float s = m_orthographicSize;
                    return Matrix4x4.Ortho(-s * a, s * a, -s, s, m_nearClipPlane, m_farClipPlane);
                }
                // The generated projection ignores usePhysicalProperties, sensorSize and lensShift
                // here; in Unity a physical camera's lens shift offsets the projection.
                return Matrix4x4.Perspective(m_fieldOfView, a, m_nearClipPlane, m_farClipPlane);
            }
            set
            {
                m_projection = value;
                m_hasProjection = true;
            }
        }

        public void ResetProjectionMatrix()
        {
            m_hasProjection = false;
        }

        public Matrix4x4 nonJitteredProjectionMatrix
        {
            get => m_hasNonJittered ? m_nonJittered : projectionMatrix;
            set
            {
                m_nonJittered = value;
                m_hasNonJittered = true;
            }
        }

        public bool useJitteredProjectionMatrixForTransparentRendering
        {
            get => m_useJittered;
            set => m_useJittered = value;
        }

        public Matrix4x4 previousViewProjectionMatrix => nonJitteredProjectionMatrix * worldToCameraMatrix;

        // Moves the near plane onto clipPlane (camera space) as in Lengyel's oblique frustum method.
        public Matrix4x4 CalculateObliqueMatrix(Vector4 clipPlane)
        {
            Matrix4x4 m = projectionMatrix;
            Matrix4x4 inv = m.inverse;
            var corner = new Vector4(clipPlane.x >= 0f ? 1f : -1f, clipPlane.y >= 0f ? 1f : -1f, 1f, 1f);
            Vector4 q = inv * corner;
            float dot = clipPlane.x * q.x + clipPlane.y * q.y + clipPlane.z * q.z + clipPlane.w * q.w;
            float k = 2f / dot;
            m.m20 = clipPlane.x * k - m.m30;
            m.m21 = clipPlane.y * k - m.m31;
            m.m22 = clipPlane.z * k - m.m32;
            m.m23 = clipPlane.w * k - m.m33;
            return m;
        }

        // ---- Projection ----

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 eye = worldToCameraMatrix.MultiplyPoint3x4(position);
            Vector4 clip = projectionMatrix * new Vector4(eye.x, eye.y, eye.z, 1f);
            float w = clip.w != 0f ? clip.w : 1f;
            return new Vector3((clip.x / w + 1f) * 0.5f, (clip.y / w + 1f) * 0.5f, -eye.z);
        }

        public Vector3 WorldToViewportPoint(Vector3 position, MonoOrStereoscopicEye eye) => WorldToViewportPoint(position);

        public Vector3 WorldToScreenPoint(Vector3 position) => ViewportToScreenPoint(WorldToViewportPoint(position));

        public Vector3 WorldToScreenPoint(Vector3 position, MonoOrStereoscopicEye eye) => WorldToScreenPoint(position);

        // z is the distance in front of the camera, in world units.
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            UnprojectViewport(position.x, position.y, out Vector3 nearEye, out Vector3 farEye);
            float t = (-position.z - nearEye.z) / (farEye.z - nearEye.z);
            Vector3 eye = nearEye + (farEye - nearEye) * t;
            return cameraToWorldMatrix.MultiplyPoint3x4(eye);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position, MonoOrStereoscopicEye eye) => ViewportToWorldPoint(position);

        public Vector3 ScreenToWorldPoint(Vector3 position) => ViewportToWorldPoint(ScreenToViewportPoint(position));

        public Vector3 ScreenToWorldPoint(Vector3 position, MonoOrStereoscopicEye eye) => ScreenToWorldPoint(position);

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            Rect r = pixelRect;
            return new Vector3((position.x - r.x) / r.width, (position.y - r.y) / r.height, position.z);
        }

        public Vector3 ViewportToScreenPoint(Vector3 position)
        {
            Rect r = pixelRect;
            return new Vector3(r.x + position.x * r.width, r.y + position.y * r.height, position.z);
        }

        // Starts on the near plane and runs through the viewport point (z ignored).
        public Ray ViewportPointToRay(Vector3 pos)
        {
            UnprojectViewport(pos.x, pos.y, out Vector3 nearEye, out Vector3 farEye);
            Matrix4x4 toWorld = cameraToWorldMatrix;
            Vector3 origin = toWorld.MultiplyPoint3x4(nearEye);
            Vector3 far = toWorld.MultiplyPoint3x4(farEye);
            return new Ray(origin, far - origin);
        }

        public Ray ViewportPointToRay(Vector3 pos, MonoOrStereoscopicEye eye) => ViewportPointToRay(pos);

        public Ray ScreenPointToRay(Vector3 pos) => ViewportPointToRay(ScreenToViewportPoint(pos));

        public Ray ScreenPointToRay(Vector3 pos, MonoOrStereoscopicEye eye) => ScreenPointToRay(pos);

        // Camera-space vectors (+Z forward) to the four corners of the viewport rect at distance z:
        // bottom-left, top-left, top-right, bottom-right.
        public void CalculateFrustumCorners(Rect viewport, float z, MonoOrStereoscopicEye eye, Vector3[] outCorners)
        {
            var points = new[]
            {
                new Vector2(viewport.xMin, viewport.yMin),
                new Vector2(viewport.xMin, viewport.yMax),
                new Vector2(viewport.xMax, viewport.yMax),
                new Vector2(viewport.xMax, viewport.yMin),
            };
            for (int i = 0; i < 4 && i < outCorners.Length; i++)
            {
                UnprojectViewport(points[i].x, points[i].y, out Vector3 nearEye, out Vector3 farEye);
                float t = (-z - nearEye.z) / (farEye.z - nearEye.z);
                Vector3 p = nearEye + (farEye - nearEye) * t;
                outCorners[i] = new Vector3(p.x, p.y, -p.z);
            }
        }

        // The camera-space points at a viewport position on the near and the far plane.
        private void UnprojectViewport(float vx, float vy, out Vector3 nearEye, out Vector3 farEye)
        {
            Matrix4x4 inv = projectionMatrix.inverse;
            float nx = vx * 2f - 1f;
            float ny = vy * 2f - 1f;
            nearEye = inv.MultiplyPoint(new Vector3(nx, ny, -1f));
            farEye = inv.MultiplyPoint(new Vector3(nx, ny, 1f));
        }

        // ---- Stereo (mono here: both eyes use the camera's own matrices) ----

        public SceneManagement.Scene scene { get; set; }
        /// <summary>
        /// Fixed at false in this stub, as is the single-cull tolerance check below; Unity reports
        /// true while the camera renders in stereo.
        /// </summary>
        public bool stereoEnabled => false;
        public float stereoSeparation { get => m_stereoSeparation; set => m_stereoSeparation = value; }
        public float stereoConvergence { get => m_stereoConvergence; set => m_stereoConvergence = value; }
        public bool areVRStereoViewMatricesWithinSingleCullTolerance => false;
        public StereoTargetEyeMask stereoTargetEye { get => m_stereoTargetEye; set => m_stereoTargetEye = value; }
        public MonoOrStereoscopicEye stereoActiveEye => MonoOrStereoscopicEye.Mono;

        public Matrix4x4 GetStereoNonJitteredProjectionMatrix(StereoscopicEye eye) => GetStereoProjectionMatrix(eye);

        public Matrix4x4 GetStereoViewMatrix(StereoscopicEye eye) =>
            m_stereoView != null ? m_stereoView[(int)eye] : worldToCameraMatrix;

        /// <summary>
        /// Empty body here; Unity copies the device's stereo projection for that eye into the
        /// non-jittered matrix.
        /// </summary>
        public void CopyStereoDeviceProjectionMatrixToNonJittered(StereoscopicEye eye)
        {
        }

        public Matrix4x4 GetStereoProjectionMatrix(StereoscopicEye eye) =>
            m_stereoProjection != null ? m_stereoProjection[(int)eye] : projectionMatrix;

        public void SetStereoProjectionMatrix(StereoscopicEye eye, Matrix4x4 matrix)
        {
            if (m_stereoProjection == null)
            {
                m_stereoProjection = new[] { projectionMatrix, projectionMatrix };
            }
            m_stereoProjection[(int)eye] = matrix;
        }

        public void ResetStereoProjectionMatrices()
        {
            m_stereoProjection = null;
        }

        public void SetStereoViewMatrix(StereoscopicEye eye, Matrix4x4 matrix)
        {
            if (m_stereoView == null)
            {
                m_stereoView = new[] { worldToCameraMatrix, worldToCameraMatrix };
            }
            m_stereoView[(int)eye] = matrix;
        }

        public void ResetStereoViewMatrices()
        {
            m_stereoView = null;
        }

        // ---- Rendering (nothing is drawn) ----

        public bool RenderToCubemap(Cubemap cubemap, int faceMask) => false;
        public bool RenderToCubemap(Cubemap cubemap) => false;
        public bool RenderToCubemap(RenderTexture cubemap, int faceMask) => false;
        public bool RenderToCubemap(RenderTexture cubemap) => false;
        public bool RenderToCubemap(RenderTexture cubemap, int faceMask, MonoOrStereoscopicEye stereoEye) => false;

        // Nothing is drawn: the camera's components get OnRenderImage with a screen-sized source, as after a render.
        public void Render()
        {
            var source = RenderTexture.GetTemporary(pixelWidth, pixelHeight, 24);
            foreach (Component c in gameObject.GetComponents<MonoBehaviour>())
            {
                c.GetType().GetMethod("OnRenderImage", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
                    | System.Reflection.BindingFlags.NonPublic)?.Invoke(c, new object[] { source, targetTexture });
            }
            RenderTexture.ReleaseTemporary(source);
        }

        /// <summary>
        /// Empty body here, and RenderDontRestore below is empty too; in Unity both render the
        /// camera once, the first with the replacement shader.
        /// </summary>
        public void RenderWithShader(Shader shader, string replacementTag)
        {
        }

        public void RenderDontRestore()
        {
        }

        // Copies the settings, the transform's position and rotation, and the layer, as Unity does.
        public void CopyFrom(Camera other)
        {
            m_fieldOfView = other.m_fieldOfView;
            m_nearClipPlane = other.m_nearClipPlane;
            m_farClipPlane = other.m_farClipPlane;
            m_orthographic = other.m_orthographic;
            m_orthographicSize = other.m_orthographicSize;
            m_depth = other.m_depth;
            m_cullingMask = other.m_cullingMask;
            m_eventMask = other.m_eventMask;
            m_clearFlags = other.m_clearFlags;
            m_backgroundColor = other.m_backgroundColor;
            m_rect = other.m_rect;
            m_targetTexture = other.m_targetTexture;
            m_renderingPath = other.m_renderingPath;
            m_allowHDR = other.m_allowHDR;
            m_allowMSAA = other.m_allowMSAA;
            m_depthTextureMode = other.m_depthTextureMode;
            m_usePhysicalProperties = other.m_usePhysicalProperties;
            m_sensorSize = other.m_sensorSize;
            m_lensShift = other.m_lensShift;
            transform.position = other.transform.position;
            transform.rotation = other.transform.rotation;
            gameObject.layer = other.gameObject.layer;
        }

        // ---- Command buffers (kept, never run) ----

        public int commandBufferCount
        {
            get
            {
                int n = 0;
                foreach (List<CommandBuffer> list in m_commandBuffers.Values)
                {
                    n += list.Count;
                }
                return n;
            }
        }

        public CommandBuffer[] GetCommandBuffers(CameraEvent evt) =>
            m_commandBuffers.TryGetValue(evt, out List<CommandBuffer> list) ? list.ToArray() : new CommandBuffer[0];

        public void AddCommandBuffer(CameraEvent evt, CommandBuffer buffer)
        {
            if (!m_commandBuffers.TryGetValue(evt, out List<CommandBuffer> list))
            {
                list = new List<CommandBuffer>();
                m_commandBuffers[evt] = list;
            }
            list.Add(buffer);
        }

        public void AddCommandBufferAsync(CameraEvent evt, CommandBuffer buffer, ComputeQueueType queueType)
        {
            AddCommandBuffer(evt, buffer);
        }

        public void RemoveCommandBuffer(CameraEvent evt, CommandBuffer buffer)
        {
            if (m_commandBuffers.TryGetValue(evt, out List<CommandBuffer> list))
            {
                list.RemoveAll(b => b == buffer);
            }
        }

        public void RemoveCommandBuffers(CameraEvent evt)
        {
            m_commandBuffers.Remove(evt);
        }

        public void RemoveAllCommandBuffers()
        {
            m_commandBuffers.Clear();
        }
    }
}
