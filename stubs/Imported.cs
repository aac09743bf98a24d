// Stand-ins for Standard Assets' Blur camera effect, switched by enabled only, and for the DOTween
// and SuperExtension packages, which the scripts import without calling anything in them.
namespace UnityStandardAssets.ImageEffects
{
    public class Blur : UnityEngine.MonoBehaviour
    {
    }
}

namespace DG.Tweening
{
    static class Imported
    {
    }
}

namespace SuperExtension
{
    static class Imported
    {
    }
}
