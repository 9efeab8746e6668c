// Stand-in for DOTween (Demigiant): only its namespace, which three files import without using any member.
// A namespace only exists for other assemblies through a type in it.
namespace DG.Tweening
{
	internal static class Namespace { }
}
