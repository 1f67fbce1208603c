// Stand-in for Unity's UI namespace, which PlatformManager names and does not use.
namespace UnityEngine.UI { }
