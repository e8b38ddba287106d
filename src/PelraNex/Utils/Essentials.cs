using UnityEngine;

namespace PelraNex.Utils
{
	/// <summary>
	/// Placed in each scene; it makes sure one persistent root with its child objects exists, then
	/// removes itself.
	/// </summary>
	public class Essentials : MonoBehaviour
	{
		/// <summary>
		/// Name of the Essentials game object
		/// </summary>
		const string EssentialsName = "Essentials Game";

		/// <summary>
		/// Gets or sets the EssentialsGame prefab.
		/// </summary>
		public GameObject essentialsGameParent;

		/// <summary>
		/// Gets or sets the objects to be loaded on creation of the Essentials Game object.
		/// </summary>
		/// <value>The objects to load.</value>
		public GameObject[] objectsToLoad;

		void Awake ()
		{
			// Detects an existing root by its exact name, so renaming that object would create a
			// second one.
			GameObject go = GameObject.Find (EssentialsName);
			if (go == null) {
				go = Instantiate (essentialsGameParent);
				go.name = EssentialsName;
				go.AddComponent<PelraNex.Utils.DestroyDuplicates> ();
				// Only the root is marked persistent; the children added below stay with it across
				// loads.
				DontDestroyOnLoad (go);

				for (int i = 0; i < objectsToLoad.Length; i++) {
					GameObject newEssInstance = Instantiate (objectsToLoad [i]);
					newEssInstance.transform.SetParent (go.transform);
				}
			}

			// Always runs, so this bootstrapper never stays in the scene.
			Destroy (gameObject);
		}
	}
}
