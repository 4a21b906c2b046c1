// Stand-in for Unity's advertisements package: src/ names the namespace and calls nothing from it.
namespace UnityEngine.Advertisements
{
}
