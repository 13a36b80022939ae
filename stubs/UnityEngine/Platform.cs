// Stand-ins for Unity's Android permissions (UnityEngine.Android), the audio namespace
// (UnityEngine.Audio, of which the scripts name nothing) and URP's camera data
// (UnityEngine.Rendering.Universal: the camera stack). Nothing is rendered.
using System.Collections.Generic;

namespace UnityEngine.Android
{
    /// <summary>The stand-in's user grants every permission asked for.</summary>
    public static class Permission
    {
        static readonly HashSet<string> granted = new HashSet<string>();
        public static bool HasUserAuthorizedPermission(string permission) => granted.Contains(permission);
        public static void RequestUserPermission(string permission) => granted.Add(permission);
    }
}

namespace UnityEngine.Audio
{
}

namespace UnityEngine.Rendering.Universal
{
    public class UniversalAdditionalCameraData : MonoBehaviour
    {
        public List<Camera> cameraStack = new List<Camera>();
    }

    public static class CameraExtensions
    {
        public static UniversalAdditionalCameraData GetUniversalAdditionalCameraData(this Camera camera) =>
            camera.GetComponent<UniversalAdditionalCameraData>() ?? camera.gameObject.AddComponent<UniversalAdditionalCameraData>();
    }
}
