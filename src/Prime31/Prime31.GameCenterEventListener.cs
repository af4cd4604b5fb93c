/*
 * Empty MonoBehaviour in the Prime31 namespace, with no members or behaviour.
 */
namespace Prime31
{
	public class GameCenterEventListener : UnityEngine.MonoBehaviour
	{
    }
}
