// Stand-ins for namespaces that src/ names in `using` lines and uses nothing from: Unity's
// standard assets' cross-platform input and Unity Ads.
namespace UnityStandardAssets.CrossPlatformInput.PlatformSpecific
{
}

namespace UnityEngine.Advertisements
{
}
