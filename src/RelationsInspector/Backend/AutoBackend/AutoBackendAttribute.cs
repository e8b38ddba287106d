using System;

namespace RelationsInspector.Backend.AutoBackend
{
   /// <summary> Mark an element class to be automatically parsed by AutoBackend parser.
   /// Use together with RelatedAttribute, to parse reverse relations </summary>
   [AttributeUsage( AttributeTargets.Class )]
   public class AutoBackendAttribute : Attribute {}
}
