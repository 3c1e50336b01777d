namespace dralaria.driver.zkteco.module.services.repository.models
{
    /// <summary>
    /// Personal details kept apart from the person record, linked back through ZkTecoPerson.
    /// </summary>
    public record ZkTecoPersonInfo
    {
        public int Id { get; set; }

        public string Name { get; set; } = "";

        public string Surname { get; set; } = "";

        public string Card { get; set; } = "";

        public ZkTecoPerson? ZkTecoPerson { get; set; }
    }
}
