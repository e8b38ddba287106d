/*
 * Collects periodic tiers from each registered source into one list and looks them up by id. The
 * constructor registers only the local source.
 */
using System.Collections.Generic;
using UnityEngine;
using PelraNex.Periodic;

public class PeriodicDatabase {
    List<ISourcePeriodic> sourcePeriodic = new List<ISourcePeriodic>();
    List<PeriodicGemsModel> periodicModels;
	public List<PeriodicGemsModel> getPeriodicModels{
		get{ return periodicModels; }
	}

    public PeriodicDatabase() {
        SourceLocalPeriodic sourceLocalPeriodic = new SourceLocalPeriodic();
        sourcePeriodic.Add( sourceLocalPeriodic );
        periodicModels = new List<PeriodicGemsModel>();
        initData();
    }

    public PeriodicGemsModel FindById( int id ) {
        // Returns null when no tier has the given id, as List.Find does for reference types.
        return periodicModels.Find( obj => obj.getId == id );
    }

    public PeriodicGemsModel FindNext( int id ) {
        // Returns the tier whose id is one more than the given id. When none exists, it falls back
        // to the last tier, so FindNext(7) with tiers 0 to 7 returns tier 7.
        for( int i = 0 ; i < periodicModels.Count ; i++ ) {
            if( ( id + 1 ) == periodicModels[i].getId )
                return periodicModels[i];
        }

        return periodicModels[ periodicModels.Count - 1 ]; // last
    }

    public void initData() {
        for( int i = 0 ; i < sourcePeriodic.Count ; i++ ) {
            sourcePeriodic[i].LoadData();
            periodicModels.AddRange( sourcePeriodic[i].getPeriodicModels );
        }
    }
}
