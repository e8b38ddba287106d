using UnityEngine;


public class EditorPackageChecker : IPackageChecker
{
   /// <summary>
   /// The packages this platform reports as installed; empty, so every app reads as not installed
   /// unless a test adds one.
   /// </summary>
   internal static System.Collections.Generic.HashSet<string> installedPackages = new System.Collections.Generic.HashSet<string>();

   public bool isPackageInstalled(string packageName, string appID) {
       return installedPackages.Contains(packageName); 
   }
}
