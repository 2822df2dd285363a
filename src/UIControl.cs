using UnityEngine;

public class UIControl : MonoBehaviour
{
	protected void Awake()
	{
		// The key is "parent/name" when parented, so equal names in different groups stay apart. A
		// later control with the same key replaces the earlier one.
		string path = name;
		if (transform.parent != null)
			path = transform.parent.name + "/" + name;
		UIManager.GetInstance().controls[path] = this;
	}
}
