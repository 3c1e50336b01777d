namespace dralaria.driver.salto.module.api.salto_models
{
    /// <summary>
    /// Adds no members of its own to ObjectWorker for SaltoRoom.
    /// </summary>
    internal class RoomWorker : ObjectWorker<SaltoRoom>
    {
        internal RoomWorker() : base() { }
    }
}
