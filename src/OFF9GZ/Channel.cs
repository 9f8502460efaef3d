namespace OFF9GZ
{
    /// <summary>
    /// State of the DeviceSession loop; Alpha (the default value) is idle and Finished is Delta, the state that ends the session.
    /// </summary>
    internal enum Channel
    {
        Alpha,
        Beta,
        Gamma,
        Delta,
        Epsilon,
        Zeta,
        AwaitingInfo,
        Theta,
        Iota,
        Kappa,
        Lambda,
        Mu,
        Nu,
        Xi,
        Rho,
        AwaitingResponse,
        Finished = Delta
    }
}
