/*
 * A periodic tier that also carries the number of gems granted when it is claimed.
 */
using UnityEngine;
using PelraNex.Periodic;

public class PeriodicGemsModel : PeriodicModel{
	int gemsReward;

	public PeriodicGemsModel(int id, float remainingTime, int gemsReward) : base(id, remainingTime){
		this.gemsReward = gemsReward;

	}
	public int getGemsReward{
		get{ return gemsReward; }
	}
}
