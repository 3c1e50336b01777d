/*
 * Holds a person's name, surname and card, with a link back to ZkTecoPerson.
 */
namespace dralaria.driver.zkteco.module.services.repository.models
{
    public record ZkTecoPersonInfo
    {
        public int Id { get; set; }

        public string Name { get; set; } = "";

        public string Surname { get; set; } = "";

        public string Card { get; set; } = "";

        public ZkTecoPerson? ZkTecoPerson { get; set; }

        /// <summary>
        /// Equality and hashing use only the runtime type and the four data fields, ignoring the
        /// back link, so equal fields compare equal.
        /// </summary>
        public virtual bool Equals(ZkTecoPersonInfo? other) =>
            other is not null && EqualityContract == other.EqualityContract &&
            Id == other.Id && Name == other.Name && Surname == other.Surname && Card == other.Card;

        public override int GetHashCode() => System.HashCode.Combine(EqualityContract, Id, Name, Surname, Card);

        /// <summary>
        /// Omits ZkTecoPerson, so a person's generated ToString, which prints Info, never loops
        /// back through it.
        /// </summary>
        protected virtual bool PrintMembers(System.Text.StringBuilder builder)
        {
            builder.Append($"Id = {Id}, Name = {Name}, Surname = {Surname}, Card = {Card}");
            return true;
        }
    }
}
