using UnityEngine;
using UnityEngine.EventSystems;

[ExecuteInEditMode]
public class BezierDump : MonoBehaviour
{
		public string dump;

		#if UNITY_EDITOR
		private bool isDirtyWaiting;
		private bool isFirst = true;
		void Update()
		{
				if (!isDirtyWaiting) {
						return;
				}
				isDirtyWaiting = false;
				UnityEditor.EditorUtility.SetDirty(gameObject);
		}

		void OnValidate()
		{
				if (isFirst) {
						isFirst = false;
						return;
				}
				isDirtyWaiting = true;
		}
		#endif
}
