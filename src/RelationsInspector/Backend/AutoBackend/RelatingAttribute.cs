using System;

namespace RelationsInspector.Backend.AutoBackend
{
   /// <summary> Mark relation element as a source of relations to be parsed by AutoBackend together with RelatedAttribute field. </summary>
   [AttributeUsage( AttributeTargets.Field | AttributeTargets.Property )]
   public class RelatingAttribute : Attribute {}
}
