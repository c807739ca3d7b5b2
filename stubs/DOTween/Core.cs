// Stand-in for DOTween (namespace DG.Tweening.Core) written for this project, not the vendor's code.
namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T value);
}
