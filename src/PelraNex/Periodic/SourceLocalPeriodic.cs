/*
 * Hard-coded source of the periodic gem reward tiers. LoadData and SaveData do nothing, so the
 * tiers come only from the constructor.
 */
using System.Collections.Generic;
using UnityEngine;
using PelraNex.Periodic;

namespace PelraNex.Periodic {
    public class SourceLocalPeriodic : ISourcePeriodic {
        List<PeriodicGemsModel> periodicModels = new List<PeriodicGemsModel>();
		public List<PeriodicGemsModel> getPeriodicModels{
			get { return periodicModels; }
		}

        public SourceLocalPeriodic() {
            // The tiers have consecutive ids 0 to 7, which PeriodicDatabase.FindNext relies on
            // when it looks up id + 1. Wait times are in seconds, and rewards rise by 100 per
            // tier. For example, tier 3 waits 1800 s (30 minutes) for 400 gems.
            List<PeriodicGemsModel> newPeriodicModel = new List<PeriodicGemsModel>();
            newPeriodicModel.Add( new PeriodicGemsModel( 0, 0f, 100 ) );
            newPeriodicModel.Add( new PeriodicGemsModel( 1, 300f, 200 ) );
            newPeriodicModel.Add( new PeriodicGemsModel( 2, 600f, 300 ) );
            newPeriodicModel.Add( new PeriodicGemsModel( 3, 1800f, 400 ) );
            newPeriodicModel.Add( new PeriodicGemsModel( 4, 3600f, 500 ) );
            newPeriodicModel.Add( new PeriodicGemsModel( 5, 7200f, 600 ) );
            newPeriodicModel.Add( new PeriodicGemsModel( 6, 14400f, 700 ) );
            newPeriodicModel.Add( new PeriodicGemsModel( 7, 21600f, 800 ) );
            periodicModels.AddRange( newPeriodicModel );
        }

        public void LoadData() {
		}
        public void SaveData() { }
    }
}
