/*
 * Reports every package as not installed.
 */
using UnityEngine;


public class EditorPackageChecker : IPackageChecker
{
   public bool isPackageInstalled(string packageName, string appID) {
       return false; 
   }
}
