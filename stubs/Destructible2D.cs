// Stand-in for Destructible 2D: the scripts only switch this component on and off.
namespace Destructible2D {
	public class D2dColliderlessImpact : UnityEngine.MonoBehaviour { }
}
