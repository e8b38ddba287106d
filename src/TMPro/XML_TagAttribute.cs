using UnityEngine;
using UnityEngine.SceneManagement;

namespace TMPro
{
	/// <summary>
	/// Structure used to store information regarding XML tags.
	/// </summary>
	public struct XML_TagAttribute
	{
		/// <summary>
		/// A struct: reading one out of an array gives a copy, so field writes must go through the
		/// array element itself.
		/// </summary>
		public int nameHashCode;
		public int valueStartIndex;
		public int valueDecimalIndex;
		public int valueLength;
		public int valueHashCode;
	}
}
