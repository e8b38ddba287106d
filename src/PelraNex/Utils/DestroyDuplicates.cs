using UnityEngine;

namespace PelraNex.Utils
{
	/// <summary>
	/// Added to the persistent root so that, after each scene load, a copy with the same name is
	/// destroyed and this one kept.
	/// </summary>
	public class DestroyDuplicates : MonoBehaviour
	{
		void OnLevelWasLoaded (int level)
		{
			// Removes "(Clone)" so both the plain name and the clone name are searched.
			string objectName = gameObject.name.Replace ("(Clone)", string.Empty);

			// find duplicate without (Clone) at the end
			DestroyDuplicateByName (objectName);

			// find duplicate with (Clone) at the end
			DestroyDuplicateByName (objectName + "(Clone)");
		}

		void DestroyDuplicateByName (string objectName)
		{
			// At most one duplicate of each name is removed per load; this object itself is skipped.
			foreach (Transform t in FindObjectsOfType<Transform> ()) {
				if (t.name == objectName && t.gameObject != gameObject) {
					DestroyImmediate (t.gameObject);
					return;
				}
			}
		}
	}
}
