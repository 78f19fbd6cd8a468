// Stand-in for the DG.Tweening library: the game only names its namespace (UnitPlate's using).
namespace DG.Tweening
{
	internal static class Namespace { }
}
