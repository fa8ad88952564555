using CoreSystem.Assistant;
using UnityEngine;

/** $file
 * Defined for the $class CoreSystem.Components
 */
namespace CoreSystem.Components
{
	/** $class
	 * For declare that the gameobject is not a entire prefab! In build progress you must do this.
	 */
	[AddComponentMenu("SylaNo/Basis/NonPrefabObject")]
	public class NonPrefabObject : MonoBehaviour{}
}
