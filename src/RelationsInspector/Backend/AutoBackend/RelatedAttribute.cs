using System;

namespace RelationsInspector.Backend.AutoBackend
{
   /// <summary> Mark relation element as a target of outgoing relations to be parsed by AutoBackend together with RelatingAttribute field. </summary>
   [AttributeUsage( AttributeTargets.Field | AttributeTargets.Property )]
   public class RelatedAttribute : Attribute {}
}
