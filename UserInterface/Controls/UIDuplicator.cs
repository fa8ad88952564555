using System;
using System.Reflection;
using UnityEngine;

namespace UserInterface.Controls
{
	/// <summary>
	/// 复制器: when its view wakes, makes count shown copies of the template (named template name +
	/// 0, 1 ...) under the container, its own object when none is set, then calls the method its view
	/// names (functionName, "OnDuplicateEnd" by default) on target, or on the first component up
	/// from here that has it, with the copies as GameObject[] or Object[].
	/// </summary>
	[AddComponentMenu("SylaNo/UIControls/UIDuplicator")]
	public class UIDuplicator : MonoBehaviour
	{
		public GameObject template = null;

		public int count = 0;

		public Transform container = null;

		public MonoBehaviour target = null;

		public string functionName = "OnDuplicateEnd";

		private void Awake()
		{
			GameObject[] copies = new GameObject[count];
			for (int i = 0; i < count; ++i)
			{
				copies[i] = (GameObject)UnityEngine.Object.Instantiate(template);
				copies[i].name = template.name + i;
				copies[i].transform.parent = container != null ? container : transform;
				copies[i].SetActive(true);
			}
			MethodInfo method;
			MonoBehaviour receiver = UIEventDispatcher.FindReceiver(target, gameObject, functionName, out method);
			if (receiver == null)
				return;
			Type type = method.GetParameters()[0].ParameterType;
			Array items = Array.CreateInstance(type.GetElementType(), count);
			Array.Copy(copies, items, count);
			method.Invoke(receiver, new object[] { items });
		}
	}
}
