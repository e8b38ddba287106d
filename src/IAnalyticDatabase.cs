/// <summary>
/// An analytics counter kept in the save data.
/// </summary>
public interface IAnalyticDatabase
{
    void Load();

    void Save();
}
