namespace RunModule
{
    /// <summary>
    /// Norrinix OpenDoor request direction
    /// </summary>
    enum OpReqDirection
    {
        /// <summary>
        /// Values 16 and 32 are separate bits.
        /// </summary>
        OpExit = 16,
        OpEntry = 32
    }

}
