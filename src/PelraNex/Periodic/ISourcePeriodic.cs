/*
 * Source holding a list of PeriodicGemsModel with load and save calls.
 */
using System.Collections.Generic;


namespace PelraNex.Periodic
{
    public interface ISourcePeriodic
    {
        List<PeriodicGemsModel> getPeriodicModels { get; }

        void LoadData();

        void SaveData();
    }
}
