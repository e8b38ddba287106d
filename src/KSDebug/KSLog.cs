namespace KSDebug
{
    /// <summary>
    /// KadoSaku debug log; it writes through the developer log.
    /// </summary>
    public static class KSLog
    {
        public static void SetLog(string log)
        {
            DeveloperLog.SetLog(log);
        }
    }
}
