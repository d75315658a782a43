// Stand-in for DOTween, which no registry serves: the scripts only import its namespace.
namespace DG.Tweening
{
}
