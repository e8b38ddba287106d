/*
 * Binds the generic periodic timer to PeriodicGemsModel tiers. All behavior comes from
 * PeriodicSystem.
 */
using PelraNex.Periodic;
using UnityEngine;

public class PeriodicBonusSystem : PeriodicSystem<PeriodicGemsModel> {
    
}
