// Stand-in for DOTween's namespace (DG.Tweening), which Garage_Manager imports and does not use: the
// namespace alone. A namespace exists in an assembly only through a type, so it holds one, empty.
namespace DG.Tweening
{
    internal static class DOTween
    {
    }
}
