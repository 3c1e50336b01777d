namespace RunModule
{
    /// <summary>
    /// NorrinixPASS work mode
    /// </summary>
    enum WorkMode
    {
        /// <summary>
        /// Full is 0; the two monitoring modes follow at 1 and 2.
        /// </summary>
        Full,
        Monitoring1,
        Monitoring2
    }
}
