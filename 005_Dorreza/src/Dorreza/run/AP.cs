namespace Dorreza.run
{
    /// <summary>
    /// Parameter names the tree objects put on the messages they send: the event text and the
    /// measurement of a device, and the root's server id.
    /// </summary>
    static class AP
    {
        internal const string Params0 = "param0";
        internal const string PSigma = Consts.PRM_SIGMA;
        internal const string PIsotope = Consts.PRM_ISOTOPE;
        internal const string SigmaMax = Consts.PRM_SIGMA_MAX;
        internal const string ServerId = Consts.PRM_SERVER_ID;
    }
}
