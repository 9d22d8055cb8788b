// Stand-in for the HOTween tween library: the game only names its namespaces in `using` lines, so each holds
// one placeholder type to make the namespace exist.
namespace Holoville.HOTween
{
	internal class Placeholder
	{
	}
}

namespace Holoville.HOTween.Core
{
	internal class Placeholder
	{
	}
}
